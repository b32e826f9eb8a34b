/*
 * A WinForms panel that lets the user pick the account to deal on from an owner-drawn combo box
 * and hands that choice to a PowerOfAttorneyController. Typed text and list picks both go through
 * the text-change handler, which matches the text to a list entry and starts a lookup only when
 * the identifier differs from _lastSelectedId. The controller is created in OnLoad and drives the
 * panel through the IPowerOfAttorneyView and IAccountView members. Each of those members logs any
 * exception and marshals onto the UI thread with Invoke. Most of them do nothing until the
 * relevant window handle exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl;
using L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo;
using L2.CommonControls.BetInput.AccountManagement.Panels.Common;
using L2.CommonControls.BetInput.Controls;
using L2.CommonControls.VisualStyle.PreDefinedColours;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    /// <summary>
    /// User control with combo box for selecting an account identifier and logic for mapping from an identifier to a <see cref="IAccountDetails"/>.
    /// </summary>
    public class NewPowerOfAttorneyPanel : Themes.ThemedUserControl, IPowerOfAttorneyView, IAccountView
    {
        /// <summary>
        /// Created in OnLoad and null until then, so any member that uses it directly (refresh,
        /// notes, selection, SetLinkedAccountVisibility) needs the panel to have loaded first.
        /// </summary>
        private PowerOfAttorneyController _controller;
        /// <summary>
        /// Set only by UpdateAccountIdentifierInternal: to the identifier when its details are
        /// shown, or to null when they are cleared.
        /// </summary>
        private IAbstractIdentifier<IAccountDetails> _accountIdentifier;
        /// <summary>
        /// Holds positions mode before the controller exists; OnLoad copies it to the controller
        /// before configuring identifiers.
        /// </summary>
        private bool _positionsMode;
        /// <summary>
        /// Last identifier selected or pushed in by the controller; the text-change handler
        /// compares against it so the same identifier does not start a second lookup.
        /// </summary>
        IAbstractIdentifier<IAccountDetails> _lastSelectedId;
        /// <summary>
        /// Designer container that owns the tool tip; disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Create and initialise a new instance of the <see cref="NewPowerOfAttorneyPanel"/> class.
        /// </summary>
        public NewPowerOfAttorneyPanel()
        {
            // Must run first, because it creates comboBoxAccountIdentifier, which the next line
            // uses.
            InitializeComponent();
            // Only in effect until OnLoad, where ConfigureTheme replaces it with GraphicsManager's
            // small font.
            comboBoxAccountIdentifier.Font = SystemFonts.DefaultFont; // smaller font to fit panel
            _lastSelectedId = null;
        }

        /// <summary>
        /// Get/set the current account identifier.
        /// </summary>
        public IAbstractIdentifier<IAccountDetails> AccountIdentifier
        {
            get { return _accountIdentifier; }
            set { _accountIdentifier = value; }
        }

        /// <summary>
        /// Get/set a boolean to indicate whether this object should operate in positions mode.
        /// </summary>
        public bool PositionsMode
        {
            get { return _positionsMode; }
            set
            {
                _positionsMode = value;
                // Before OnLoad the controller is null, so the value is only stored here and
                // handed over at load.
                OnPositionsModeChanged(value);
            }
        }

        /// <summary>
        /// Override the current formatting for IAbstractIdentifiers in the combo box.
        /// </summary>
        private void ComboBoxAccountIdentifierFormat(object sender, ListControlConvertEventArgs e)
        {
            // Format decides the text shown in the edit part of the box, which is the account id
            // alone, while the drop-down rows are drawn with the fuller text from
            // GetItemText(item, false).
            var item = e.ListItem as IAbstractIdentifier<IAccountDetails>;
            if (item != null)
                e.Value = GetItemText(item, true);
            else
            {
                // Items that are not identifiers show as blank rather than as their ToString text.
                e.Value = "";
            }
        }

        /// <summary>
        /// Runs for user picks and is also called directly from the text-change handler when
        /// matched text names a new identifier.
        /// </summary>
        private void ComboBoxAccountIdentifierOnSelectionChangeCommitted(object sender, EventArgs e)
        {
            var id = comboBoxAccountIdentifier.SelectedItem as IAbstractIdentifier<IAccountDetails>;

            // Recorded before the null checks, so choosing a blank entry clears the remembered
            // identifier and the next real pick is treated as new.
            _lastSelectedId = id; // record regardless of what was selected
            if (id == null) return;
            // Blank identifiers are not looked up.
            if (string.IsNullOrEmpty(id.Identifier)) return;

            // Starts the controller's lookup by the identifier text.
            _controller.FindIdentifier(id.Identifier);
        }

        /// <summary>
        /// Event that triggers when the selected item is changed in the combobox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxAccountIdentifierOnSelectedValueChanged(object sender, EventArgs e)
        {
            // Only the blank-item case is handled; the selection of a real item is handled through
            // SelectionChangeCommitted and the text-change handler.
            var id = comboBoxAccountIdentifier.SelectedItem as IAbstractIdentifier<IAccountDetails>;

            // If user has selected blank line, close any open notes for previous item
            if (id == null)
            {
                // GetForm returns the notes form that is open, or null when none is.
                IAccountNotesFormView accountNotesForm = AccountNotesForm.GetForm();
                if (accountNotesForm != null)
                {
                    accountNotesForm.Close();
                }
            }
        }

        /// <summary>
        /// The box uses DrawMode.OwnerDrawVariable, so every row is painted here with the full text
        /// (id, nickname and funding restrictions).
        /// </summary>
        private void ComboBoxAccountIdentifierOnDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is nothing to draw, for example in an empty list.
            if (e.Index < 0) return;
            var control = sender as ComboBox;
            if (control == null) return;
            var item = control.Items[e.Index] as IAbstractIdentifier<IAccountDetails>;
            if (item == null) return;

            String itemText = GetItemText(item, false);
            // Same size calculation as in MeasureItem, so the text rectangle matches the measured
            // row height.
            SizeF stringSize = e.Graphics.MeasureString(itemText, control.Font);
            stringSize.Height = (float)Math.Ceiling(stringSize.Height);
            stringSize.Width = (float)Math.Ceiling(stringSize.Width);
            // Adds the scroll bar width so a row's text is not clipped when the list shows a
            // vertical scroll bar.
            stringSize.Width += SystemInformation.VerticalScrollBarWidth;

            // Paints the normal or highlight background for the item's state before the text is
            // drawn over it.
            e.DrawBackground();

            bool focus = (e.State & DrawItemState.Focus) == DrawItemState.Focus;
            bool hot = (e.State & DrawItemState.HotLight) == DrawItemState.HotLight;
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

            // Highlighted rows get white text to contrast with the highlight background that
            // DrawBackground painted; other rows get black.
            if (focus || hot || selected)
            {
                e.Graphics.DrawString(itemText, control.Font, new SolidBrush(Color.White), new RectangleF(e.Bounds.Location, stringSize));
            }
            else
            {
                e.Graphics.DrawString(itemText, control.Font, new SolidBrush(Color.Black), new RectangleF(e.Bounds.Location, stringSize));
            }
        }

        /// <summary>
        /// Called for each row because of OwnerDrawVariable; row height and width come from the
        /// rounded-up size of the full text.
        /// </summary>
        private void ComboBoxAccountIdentifierOnMeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index < 0) return;

            var control = sender as ComboBox;
            if (control == null) return;

            var item = control.Items[e.Index] as IAbstractIdentifier<IAccountDetails>;
            if (item == null) return;

            String itemText = GetItemText(item, false);
            SizeF stringSize = e.Graphics.MeasureString(itemText, control.Font);
            stringSize.Height = (float)Math.Ceiling(stringSize.Height);
            stringSize.Width = (float)Math.Ceiling(stringSize.Width);
            stringSize.Width += SystemInformation.VerticalScrollBarWidth;

            // For example, a measured height of 13.4 is rounded up to 14, so the row is 14 pixels
            // high.
            e.ItemHeight = (int)stringSize.Height;
            e.ItemWidth = (int)stringSize.Width;
        }

        /// <summary>
        /// Widens the drop-down before it opens so the widest full row text fits, even though the
        /// box itself is only 94 pixels wide.
        /// </summary>
        private void ComboBoxAccountIdentifierOnDropDown(object sender, EventArgs eventArgs)
        {
            var control = (ComboBox)sender;
            // Floor for the drop-down width when all items are short or the list is empty.
            int maxWidth = 70;

            using (Graphics graphics = control.CreateGraphics())
            {
                // The foreach casts every item to the identifier type, so this loop expects the
                // list to hold only identifiers.
                foreach (IAbstractIdentifier<IAccountDetails> item in control.Items)
                {
                    String itemText = GetItemText(item, false);
                    SizeF stringSize = graphics.MeasureString(itemText, control.Font);
                    int width = (int)Math.Ceiling(stringSize.Width);
                    // For example, a widest text of 142.3 pixels becomes 143, plus a scroll bar
                    // width of 17 gives a drop-down width of 160.
                    width += SystemInformation.VerticalScrollBarWidth;

                    if (maxWidth < width)
                        maxWidth = width;
                }
            }
            control.DropDownWidth = maxWidth;
        }

        /// <summary>
        /// Builds the text for an identifier: with idOnly true it is the account id alone, which is
        /// what the box shows, what auto-complete offers and what FindIdentifierIndex matches; with
        /// idOnly false it is the id, nickname and funding restrictions for the drop-down rows.
        /// </summary>
        private static String GetItemText(IAbstractIdentifier<IAccountDetails> abstractIdentifier, bool idOnly)
        {
            String text = "";
            // Client accounts must be ClientAccountIdentifier instances to reach their account
            // data; any other object of this type gives an empty string.
            if (abstractIdentifier.IdentifierType == IdentifierType.ClientAccount)
            {
                var ai = abstractIdentifier as ClientAccountIdentifier;
                if (ai == null)
                    return string.Empty;

                IClientAccount clientAccount = ai.ClientAccount;

                // For example, an account id of AB12 with a nickname of Main gives the row text
                // "AB12 Main " followed by the restrictions value, and gives "AB12" when idOnly is
                // true.
                if (!idOnly)
                    text = string.Format("{0} {1} {2}", clientAccount.AccountId, clientAccount.NickName, clientAccount.AccountFundingRestrictions);
                else
                    text = string.Format("{0}", clientAccount.AccountId);
            }
            else if (abstractIdentifier.IdentifierType == IdentifierType.SubAccount)
            {
                // Sub-accounts use their identifier string for both forms of text, and any other
                // identifier type gives an empty string.
                text = abstractIdentifier.Identifier;
            }
            return text;
        }

        private void GraphicsButtonRefreshOnClick(object sender, EventArgs e)
        {
            // Delegates the refresh entirely to the controller.
            _controller.Refresh();
        }

        private void GraphicsButtonNotesClickHandler(object sender, EventArgs eventArgs)
        {
            var id = comboBoxAccountIdentifier.SelectedItem as IAbstractIdentifier<IAccountDetails>;

            // Not looked up first - ignore
            if (id == null) return;
            // Only an item with a non-empty identifier can have notes, so a blank selection is
            // ignored.
            if (string.IsNullOrEmpty(id.Identifier)) return;

            _controller.ShowNotes(id.Identifier);
        }

        /// <summary>
        /// Event that triggers once the form has been loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs the base load first, and then wires up the controller and event handlers, so no
            // handler runs before the controller exists.
            base.OnLoad(e);

            // The panel passes itself as the view, so the controller can call back through
            // IPowerOfAttorneyView and IAccountView.
            _controller = new PowerOfAttorneyController(this, BetInputIdentityCoordinator.Instance);

            comboBoxAccountIdentifier.SelectionChangeCommitted += ComboBoxAccountIdentifierOnSelectionChangeCommitted;
            comboBoxAccountIdentifier.SelectedValueChanged += ComboBoxAccountIdentifierOnSelectedValueChanged;
            comboBoxAccountIdentifier.MeasureItem += ComboBoxAccountIdentifierOnMeasureItem;
            comboBoxAccountIdentifier.DrawItem += ComboBoxAccountIdentifierOnDrawItem;
            comboBoxAccountIdentifier.DropDown += ComboBoxAccountIdentifierOnDropDown;
            comboBoxAccountIdentifier.Format += ComboBoxAccountIdentifierFormat;
            // SelectedIndexChanged is routed to the text-change handler, so a pick from the list
            // and typed text go through the same matching.
            comboBoxAccountIdentifier.SelectedIndexChanged += ComboBoxSelectedIndexChanged;
            comboBoxAccountIdentifier.TextChanged += ComboBoxAccountIdentifierTextChanged;

            graphicsButtonRefresh.Click += GraphicsButtonRefreshOnClick;
            graphicsButtonNotes.Click += GraphicsButtonNotesClickHandler;

            // Must come before ConfigureAccountIdentifiers so the identifiers are configured for
            // the mode that was set before load.
            _controller.PositionsMode = _positionsMode;
            _controller.ConfigureAccountIdentifiers();

            // Runs after load because the theme depends on ParentForm, which the control can read
            // only once it is placed on a form.
            ConfigureTheme();
            // Needs _controller, which was set above.
            SetLinkedAccountVisibility();
        }

        /// <summary>
        /// Event that triggers when the text is changed in the combobox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxAccountIdentifierTextChanged(object sender, EventArgs e)
        {
            string text = comboBoxAccountIdentifier.Text;

            // Matching ignores case: typing ab12 finds an entry whose id is AB12.
            int index = FindIdentifierIndex(text);
            if (index >= 0)
            {
                comboBoxAccountIdentifier.BackColor = SystemColors.Window;

                // Setting SelectedIndex can raise SelectedIndexChanged and TextChanged again,
                // which re-enters this method; by the time control returns here, the inner call
                // may already have recorded the identifier, so the check below does not start a
                // duplicate lookup.
                comboBoxAccountIdentifier.SelectedIndex = index;
                var id = comboBoxAccountIdentifier.SelectedItem as IAbstractIdentifier<IAccountDetails>;
                // A lookup starts only when the identifier differs from the last one, so typing
                // again the text of the current account does not look it up again.
                if (_lastSelectedId == null || _lastSelectedId.Identifier != id.Identifier)
                {
                    ComboBoxAccountIdentifierOnSelectionChangeCommitted(comboBoxAccountIdentifier, new EventArgs());
                }

                // Recorded after the commit call, which also sets it, so that it holds even when
                // no lookup was started.
                _lastSelectedId = id;
            }
            else
            {
                comboBoxAccountIdentifier.BackColor = L2ScreenColours.L2ErrorBackground;
            }
        }

        /// <summary>
        /// Event that triggers when the selected index changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reuses the text matching, so selection and typing keep the same colour and lookup
            // rules.
            ComboBoxAccountIdentifierTextChanged(sender, e);
        }

        /// <summary>
        /// Called from the PositionsMode setter; the value reaches the controller only after OnLoad
        /// has created it.
        /// </summary>
        private void OnPositionsModeChanged(bool positionsMode)
        {
            if (_controller == null)
                return;

            _controller.PositionsMode = positionsMode;
        }

        /// <summary>
        /// Called from OnLoad and from ApplyTheme, so a theme change restores the panel colours and
        /// the small combo box font.
        /// </summary>
        private void ConfigureTheme()
        {
            // Only panels hosted on a BetInputForm get the power-of-attorney background; other
            // hosts keep the designer colours.
            if (ParentForm is BetInputForm)
            {
                BackColor = BetInputThemes.POAPanelBackColour;
                accountDetailsControlView.BackColor = BetInputThemes.POAPanelBackColour;
            }

            comboBoxAccountIdentifier.Font = GraphicsManager.Instance.SmallFont;
        }

        #region Implementation of IPowerOfAttorneyView

        /// <summary>
        /// Updates the current account identifier.
        /// </summary>
        /// <param name="identifier"></param>
        void IPowerOfAttorneyView.UpdateAccountIdentifier(IAbstractIdentifier<IAccountDetails> identifier)
        {
            // Every view method follows this pattern: failures are logged and not passed back to
            // the caller.
            try
            {
                UpdateAccountIdentifierInternal(identifier);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Shows the identifier chosen by the controller: it selects the identifier in the box and
        /// fills or clears the details view.
        /// </summary>
        private void UpdateAccountIdentifierInternal(IAbstractIdentifier<IAccountDetails> identifier)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the nested call has finished on the UI thread, where it runs
                // the else branch.
                Invoke(new MethodInvoker(() =>
                                         {
                                             UpdateAccountIdentifierInternal(identifier);
                                         }));
            }
            else
            {
                // Set before SelectedItem is changed, so the text-change events that follow see
                // the same identifier and do not start another lookup.
                _lastSelectedId = identifier;
                if (IsHandleCreated)
                {
                    if (comboBoxAccountIdentifier.IsHandleCreated)
                    {
                        // If the identifier is not in Items, the box keeps its current selection.
                        comboBoxAccountIdentifier.SelectedItem = identifier;
                    }
                    if (accountDetailsControlView.IsHandleCreated)
                    {
                        // Null clears the details; an identifier that is not yet loaded leaves
                        // both the details and AccountIdentifier as they were.
                        if (identifier == null)
                        {
                            accountDetailsControlView.ClearAccountDetails();
                            AccountIdentifier = null;
                        }
                        else if (identifier.IsLoaded)
                        {
                            accountDetailsControlView.UpdateAccountDetails(identifier);
                            AccountIdentifier = identifier;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the position counter at the first entry whose account id (client
        /// accounts) or identifier (sub-accounts) equals the text, compared in upper case with
        /// ordinal rules; returns -1 when nothing matches.
        /// </summary>
        private int FindIdentifierIndex(string id)
        {
            int pos = 0;
            // Both sides are upper-cased before CompareOrdinal, which makes the match
            // case-insensitive.
            id = id.ToUpper();
            foreach (object obj in comboBoxAccountIdentifier.Items)
            {
                var item = obj as IAbstractIdentifier<IAccountDetails>;

                if (item == null)
                {
                    // Entries that are not identifiers are passed over by continue, before the
                    // counter is increased.
                    continue;
                }
                if (item.IdentifierType == IdentifierType.ClientAccount)
                {
                    var ai = item as ClientAccountIdentifier;
                    if (ai == null)
                    {
                        continue;
                    }
                    IClientAccount clientAccount = ai.ClientAccount;
                    if (String.CompareOrdinal(id, clientAccount.AccountId.ToUpper()) == 0) return pos;
                }
                else if (item.IdentifierType == IdentifierType.SubAccount)
                {
                    if (String.CompareOrdinal(id, item.Identifier.ToUpper()) == 0) return pos;
                }
                pos++;
            }
            return -1;
        }

        /// <summary>
        /// Adds the specified identifiers to the list of available identifiers.
        /// </summary>
        /// <param name="identifiers"></param>
        void IPowerOfAttorneyView.AddIdentifiers(IEnumerable<IAbstractIdentifier<IAccountDetails>> identifiers)
        {
            try
            {
                AddIdentifiersInternal(identifiers);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds each identifier that is not already in the list, together with its id-only
        /// auto-complete entry.
        /// </summary>
        private void AddIdentifiersInternal(IEnumerable<IAbstractIdentifier<IAccountDetails>> identifiers)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    AddIdentifiersInternal(identifiers);
                }));
            }
            else
            {
                // If the box has no handle yet, the identifiers are not added and no error is
                // raised.
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    foreach(var identifier in identifiers)
                    {
                        // Contains uses the items' equality, so an identifier passed twice is
                        // added only once and does not give a second auto-complete entry.
                        if(comboBoxAccountIdentifier.Items.Contains(identifier))
                        {
                            continue;
                        }
                        comboBoxAccountIdentifier.Items.Add(identifier);
                        // The auto-complete entry uses the id-only text, which is also what the
                        // combo box shows and what FindIdentifierIndex compares against. Accepting a
                        // suggestion therefore turns the box back to the normal colour and selects
                        // the entry. Removal uses the same text so the two lists stay in step.
                        comboBoxAccountIdentifier.AutoCompleteCustomSource.Add(GetItemText(identifier, true));
                    }
                }
            }
        }

        /// <summary>
        /// Remove the specified identifiers from the list of available identifiers.
        /// </summary>
        /// <param name="identifiers"></param>
        void IPowerOfAttorneyView.RemoveIdentifiers(IEnumerable<IAbstractIdentifier<IAccountDetails>> identifiers)
        {
            try
            {
                RemoveIdentifiersInternal(identifiers);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes each listed identifier from the items and from auto-complete, and forgets it as
        /// the last selection.
        /// </summary>
        private void RemoveIdentifiersInternal(IEnumerable<IAbstractIdentifier<IAccountDetails>> identifiers)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    RemoveIdentifiersInternal(identifiers);
                }));
            }
            else
            {
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    foreach (var identifier in identifiers)
                    {
                        // Identifiers that are not in the list are ignored, so their id text is
                        // not taken out of auto-complete.
                        if (comboBoxAccountIdentifier.Items.Contains(identifier))
                        {
                            comboBoxAccountIdentifier.Items.Remove(identifier);
                            comboBoxAccountIdentifier.AutoCompleteCustomSource.Remove(GetItemText(identifier, true));
                            // Clearing this means that if the identifier is added back and chosen
                            // again, a new lookup is started.
                            if (_lastSelectedId != null && _lastSelectedId.Identifier == identifier.Identifier) _lastSelectedId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clear the list of available identifiers.
        /// </summary>
        void IAccountView.ClearIdentifiers()
        {
            try
            {
                ClearIdentifiersInternal();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Empties the items and auto-complete together so the two stay in step.
        /// </summary>
        private void ClearIdentifiersInternal()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ClearIdentifiersInternal));
            }
            else
            {
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    comboBoxAccountIdentifier.Items.Clear(); // This is a bit rubbish as there are no delete events
                    comboBoxAccountIdentifier.AutoCompleteCustomSource.Clear();
                    // Reset so that the first selection after a reload always starts a lookup.
                    _lastSelectedId = null;
                }
            }
        }

        /// <summary>
        /// Enable the account identifier control.
        /// </summary>
        void IPowerOfAttorneyView.EnableAccountIdentifier()
        {
            try
            {
                EnableAccountIdentifierInternal();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like the other Internal methods, it does nothing when the box has no handle yet.
        /// </summary>
        private void EnableAccountIdentifierInternal()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(EnableAccountIdentifierInternal));
            }
            else
            {
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    comboBoxAccountIdentifier.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Disable the account identifier control.
        /// </summary>
        void IPowerOfAttorneyView.DisableAccountIdentifier()
        {
            try
            {
                DisableAccountIdentifierInternal();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        private void DisableAccountIdentifierInternal()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DisableAccountIdentifierInternal));
            }
            else
            {
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    comboBoxAccountIdentifier.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows an error that there has been an account lookup error.
        /// </summary>
        void IPowerOfAttorneyView.ShowAccountIdentifierLookupError(string identifier)
        {
            try
            {
                ShowAccountLookupErrorInternal();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses the same error background that the text-change handler applies to text with no
        /// match.
        /// </summary>
        private void ShowAccountLookupErrorInternal()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowAccountLookupErrorInternal));
            }
            else
            {
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    // The identifier passed to the interface method is not used here, and the box
                    // text is left as it is.
                    comboBoxAccountIdentifier.BackColor = L2ScreenColours.L2ErrorBackground;
                }
            }
        }

        /// <summary>
        /// Hides the account identifier lookup error display.
        /// </summary>
        void IPowerOfAttorneyView.HideAccountIdentifierLookupError()
        {
            try
            {
                HideAccountLookupErrorInternal();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Hiding sets Color.White, while a successful text match sets SystemColors.Window.
        /// </summary>
        private void HideAccountLookupErrorInternal()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideAccountLookupErrorInternal));
            }
            else
            {
                if (comboBoxAccountIdentifier.IsHandleCreated)
                {
                    comboBoxAccountIdentifier.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Raised when succeeded lookup for an account identifier.
        /// </summary>
        public event EventHandler<AccountIdentifierLookupSuccessEventArgs> IdentifierLookupSuccess;

        /// <summary>
        /// Raises IdentifierLookupSuccess with this panel as the sender; it does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnIdentifierLookupSuccess(AccountIdentifierLookupSuccessEventArgs args)
        {
            if (IdentifierLookupSuccess == null) return;
            IdentifierLookupSuccess(this, args);
        }

        /// <summary>
        /// Notification that the account look up succeeded for the specified account identifier.
        /// </summary>
        /// <param name="identifier"></param>
        void IPowerOfAttorneyView.AccountIdentifierLookupSucceeded(IAbstractIdentifier<IAccountDetails> identifier)
        {
            try
            {
                AccountIdentifierLookupSucceededInternal(identifier);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Raises the success event on the UI thread, so subscribers can change controls directly.
        /// </summary>
        private void AccountIdentifierLookupSucceededInternal(IAbstractIdentifier<IAccountDetails> identifier)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    AccountIdentifierLookupSucceededInternal(identifier);
                }));
            }
            else
            {
                // Before the panel's handle exists, the notice is dropped instead of raised.
                if (IsHandleCreated)
                {
                    OnIdentifierLookupSuccess(new AccountIdentifierLookupSuccessEventArgs(identifier));
                }
            }
        }

        /// <summary>
        /// Raised when there was a failed lookup for an account identifier.
        /// </summary>
        public event EventHandler<AccountIdentifierLookupFailureEventArgs> IdentifierLookupFailure;

        /// <summary>
        /// Raises IdentifierLookupFailure with this panel as the sender; it does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnIdentifierLookupFailure(AccountIdentifierLookupFailureEventArgs e)
        {
            if (IdentifierLookupFailure == null) return;
            IdentifierLookupFailure(this, e);
        }

        /// <summary>
        /// Notification that the account look up failed for the specified account identifier.
        /// </summary>
        /// <param name="identifier"></param>
        void IPowerOfAttorneyView.AccountIdentifierLookupFailed(string identifier)
        {
            try
            {
                AccountIdentifierLookupFailedInternal(identifier);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Raises the failure event on the UI thread with the identifier text that failed.
        /// </summary>
        private void AccountIdentifierLookupFailedInternal(string identifier)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    AccountIdentifierLookupFailedInternal(identifier);
                }));
            }
            else
            {
                // Before the panel's handle exists, the notice is dropped instead of raised.
                if (IsHandleCreated)
                {
                    OnIdentifierLookupFailure(new AccountIdentifierLookupFailureEventArgs(identifier));
                }
            }
        }

        /// <summary>
        /// Show the notes relating to the specified account.
        /// </summary>
        void IAccountView.ShowNotes(IClientDetails clientDetails, IAccountDetails accountDetails)
        {
            try
            {
                ShowNotesInternal(clientDetails, accountDetails);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the other view members, this one has no Invoke step of its own; showing the notes
        /// is handed to AccountPOAPanelUtils.
        /// </summary>
        private void ShowNotesInternal(IClientDetails clientDetails, IAccountDetails accountDetails)
        {
            //Needs to be on the ui thread so sending account details across will have to do
            if (accountDetails != null && accountDetails.IsEmptyAccount) return;
            AccountPOAPanelUtils.ShowNotes(this, clientDetails, accountDetails);
        }

        /// <summary>
        /// Update the positions mode to the specified value.
        /// </summary>
        void IAccountView.UpdatePositionsMode(bool positionsMode)
        {
            try
            {
                UpdatePositionsModeInternal(positionsMode);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the stored mode and the details view without notifying the controller.
        /// </summary>
        private void UpdatePositionsModeInternal(bool positionsMode)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        UpdatePositionsModeInternal(positionsMode);
                    }));
            }
            else
            {
                // Writes the field directly instead of the PositionsMode property, so the value is
                // not sent back to the controller that supplied it.
                _positionsMode = positionsMode;
                // If the details view has no handle yet, only the field changes.
                if (accountDetailsControlView.IsHandleCreated)
                {
                    accountDetailsControlView.PositionsMode = positionsMode;
                }
            }
        }

        /// <summary>
        /// Raised with the warning text from ShowMetaTraderAccountWarning.
        /// </summary>
        public event EventHandler<MetaTraderAccountWarningEventArgs> MetaTraderAccountWarning;
        /// <summary>
        /// Public raise method; it does nothing when no handler is attached.
        /// </summary>
        public void OnMetaTraderAccountWarning(MetaTraderAccountWarningEventArgs e)
        {
            if (MetaTraderAccountWarning == null) return;
            MetaTraderAccountWarning(this, e);
        }

        void IPowerOfAttorneyView.ShowMetaTraderAccountWarning(string warning)
        {
            try
            {
                ShowMetaTraderAccountWarningInternal(warning);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Raises MetaTraderAccountWarning on the UI thread, and only once the panel's handle
        /// exists.
        /// </summary>
        private void ShowMetaTraderAccountWarningInternal(string warning)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { ShowMetaTraderAccountWarningInternal(warning); }));
            }
            else
            {
                if (IsHandleCreated)
                {
                    OnMetaTraderAccountWarning(new MetaTraderAccountWarningEventArgs(warning));
                }
            }
        }

        /// <summary>
        /// Re-evaluates the linked-account button after the controller's collateral account
        /// changes; before the handle exists this does nothing, and OnLoad sets the visibility
        /// instead.
        /// </summary>
        void IPowerOfAttorneyView.SetLinkedCollateralAccount()
        {
            try
            {
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() => { SetLinkedAccountVisibility(); }));
                    }
                    else
                    {
                        SetLinkedAccountVisibility();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Raised when refresh an account started.
        /// </summary>
        public event AccountInfo.RefreshStartedEventHandler RefreshStarted;

        /// <summary>
        /// Raises RefreshStarted with this panel as the sender; it does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnRefreshStarted(AccountInfo.RefreshStartedEventArgs args)
        {
            if (RefreshStarted == null) return;
            RefreshStarted(this, args);
        }

        #endregion

        /// <summary>
        /// Reads the collateral account from the controller, so it must not be called before OnLoad
        /// has created the controller.
        /// </summary>
        private void SetLinkedAccountVisibility()
        {
            string collateralAccount = _controller.LinkedCollateralAccount;
            // The button is shown only for a non-empty account; the tool tip is still set when the
            // account is empty and the button is hidden.
            linkedAccountButton.Visible = !string.IsNullOrEmpty(collateralAccount);

            toolTipLinkedCollateralAccount.SetToolTip(
                linkedAccountButton,
                "Linked Collateral Account: " + collateralAccount
            );
        }

        /// <summary>
        /// The theme hook reuses ConfigureTheme, which OnLoad also calls.
        /// </summary>
        protected override void ApplyTheme()
        {
            ConfigureTheme();
        }

        /// <summary>
        /// The controller is disposed only on an explicit dispose, and only if OnLoad created it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (_controller != null & disposing) _controller.Dispose();

            base.Dispose(disposing);
        }

        #region Component designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewPowerOfAttorneyPanel));
            tableLayoutPanel = new TableLayoutPanel();
            linkedAccountButton = new GraphicsButton();
            accountDetailsControlView = new AccountDetailsView();
            graphicsButtonRefresh = new GraphicsButton();
            graphicsButtonNotes = new GraphicsButton();
            comboBoxAccountIdentifier = new ComboBox();
            labelPowerOfAttorney = new Label();
            toolTipLinkedCollateralAccount = new ToolTip(components);
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 6;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel.Controls.Add(linkedAccountButton, 0, 0);
            tableLayoutPanel.Controls.Add(accountDetailsControlView, 5, 0);
            tableLayoutPanel.Controls.Add(graphicsButtonRefresh, 3, 0);
            tableLayoutPanel.Controls.Add(graphicsButtonNotes, 4, 0);
            tableLayoutPanel.Controls.Add(comboBoxAccountIdentifier, 2, 0);
            tableLayoutPanel.Controls.Add(labelPowerOfAttorney, 1, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(450, 50);
            tableLayoutPanel.TabIndex = 0;
            // 
            // linkedAccountButton
            // 
            linkedAccountButton.AllowKeyboard = true;
            linkedAccountButton.Anchor = AnchorStyles.None;
            linkedAccountButton.Depressed = (Image)resources.GetObject("linkedAccountButton.Depressed");
            linkedAccountButton.DialogResult = DialogResult.None;
            linkedAccountButton.Disabled = null;
            linkedAccountButton.DrawDropDownArrow = false;
            linkedAccountButton.DrawFocusRectangle = false;
            linkedAccountButton.Highlit = (Image)resources.GetObject("linkedAccountButton.Highlit");
            linkedAccountButton.Icon = null;
            linkedAccountButton.LabelColor = Color.Black;
            linkedAccountButton.LabelFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            linkedAccountButton.LabelText = "";
            linkedAccountButton.Location = new Point(3, 16);
            linkedAccountButton.Name = "linkedAccountButton";
            linkedAccountButton.Normal = (Image)resources.GetObject("linkedAccountButton.Normal");
            linkedAccountButton.Size = new Size(14, 18);
            linkedAccountButton.TabIndex = 132;
            linkedAccountButton.TabStop = false;
            linkedAccountButton.Visible = false;
            // 
            // accountDetailsControlView
            // 
            accountDetailsControlView.AutoSize = true;
            accountDetailsControlView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            accountDetailsControlView.BackColor = Color.Black;
            accountDetailsControlView.Dock = DockStyle.Fill;
            accountDetailsControlView.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            accountDetailsControlView.Location = new Point(264, 4);
            accountDetailsControlView.Margin = new Padding(4);
            accountDetailsControlView.Name = "accountDetailsControlView";
            accountDetailsControlView.PositionsMode = false;
            accountDetailsControlView.Size = new Size(182, 42);
            accountDetailsControlView.TabIndex = 5;
            // 
            // graphicsButtonRefresh
            // 
            graphicsButtonRefresh.AllowKeyboard = true;
            graphicsButtonRefresh.Anchor = AnchorStyles.None;
            graphicsButtonRefresh.Depressed = (Image)resources.GetObject("graphicsButtonRefresh.Depressed");
            graphicsButtonRefresh.DialogResult = DialogResult.None;
            graphicsButtonRefresh.Disabled = null;
            graphicsButtonRefresh.DrawDropDownArrow = false;
            graphicsButtonRefresh.DrawFocusRectangle = false;
            graphicsButtonRefresh.Highlit = (Image)resources.GetObject("graphicsButtonRefresh.Highlit");
            graphicsButtonRefresh.Icon = null;
            graphicsButtonRefresh.LabelColor = Color.Black;
            graphicsButtonRefresh.LabelFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            graphicsButtonRefresh.LabelText = "";
            graphicsButtonRefresh.Location = new Point(214, 17);
            graphicsButtonRefresh.Name = "graphicsButtonRefresh";
            graphicsButtonRefresh.Normal = (Image)resources.GetObject("graphicsButtonRefresh.Normal");
            graphicsButtonRefresh.Size = new Size(16, 16);
            graphicsButtonRefresh.TabIndex = 7;
            // 
            // graphicsButtonNotes
            // 
            graphicsButtonNotes.AllowKeyboard = true;
            graphicsButtonNotes.Anchor = AnchorStyles.None;
            graphicsButtonNotes.Depressed = (Image)resources.GetObject("graphicsButtonNotes.Depressed");
            graphicsButtonNotes.DialogResult = DialogResult.None;
            graphicsButtonNotes.Disabled = null;
            graphicsButtonNotes.DrawDropDownArrow = false;
            graphicsButtonNotes.DrawFocusRectangle = false;
            graphicsButtonNotes.Highlit = (Image)resources.GetObject("graphicsButtonNotes.Highlit");
            graphicsButtonNotes.Icon = null;
            graphicsButtonNotes.LabelColor = Color.Black;
            graphicsButtonNotes.LabelFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            graphicsButtonNotes.LabelText = "";
            graphicsButtonNotes.Location = new Point(239, 17);
            graphicsButtonNotes.Name = "graphicsButtonNotes";
            graphicsButtonNotes.Normal = (Image)resources.GetObject("graphicsButtonNotes.Normal");
            graphicsButtonNotes.Size = new Size(16, 16);
            graphicsButtonNotes.TabIndex = 2;
            // 
            // comboBoxAccountIdentifier
            // 
            comboBoxAccountIdentifier.Anchor = AnchorStyles.None;
            comboBoxAccountIdentifier.AutoCompleteMode = AutoCompleteMode.Suggest;
            comboBoxAccountIdentifier.AutoCompleteSource = AutoCompleteSource.CustomSource;
            comboBoxAccountIdentifier.DrawMode = DrawMode.OwnerDrawVariable;
            comboBoxAccountIdentifier.DropDownHeight = 200;
            comboBoxAccountIdentifier.FormattingEnabled = true;
            comboBoxAccountIdentifier.IntegralHeight = false;
            comboBoxAccountIdentifier.Location = new Point(113, 13);
            comboBoxAccountIdentifier.MaxDropDownItems = 15;
            comboBoxAccountIdentifier.Name = "comboBoxAccountIdentifier";
            comboBoxAccountIdentifier.Size = new Size(94, 24);
            comboBoxAccountIdentifier.TabIndex = 6;
            // 
            // labelPowerOfAttorney
            // 
            labelPowerOfAttorney.Anchor = AnchorStyles.Right;
            labelPowerOfAttorney.AutoSize = true;
            labelPowerOfAttorney.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPowerOfAttorney.ForeColor = Color.White;
            labelPowerOfAttorney.Location = new Point(31, 8);
            labelPowerOfAttorney.Margin = new Padding(0);
            labelPowerOfAttorney.Name = "labelPowerOfAttorney";
            labelPowerOfAttorney.Size = new Size(79, 34);
            labelPowerOfAttorney.TabIndex = 0;
            labelPowerOfAttorney.Text = "Can Deal On:";
            // 
            // NewPowerOfAttorneyPanel
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            Controls.Add(tableLayoutPanel);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4, 3, 4, 3);
            Name = "NewPowerOfAttorneyPanel";
            Size = new Size(450, 50);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The controls below are created and laid out in InitializeComponent, which the
        /// constructor runs before anything else.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private Label labelPowerOfAttorney;
        private GraphicsButton graphicsButtonNotes;
        private AccountDetailsView accountDetailsControlView;
        /// <summary>
        /// Owner-drawn with variable row heights, with auto-complete suggestions taken from a
        /// custom source that AddIdentifiersInternal and RemoveIdentifiersInternal keep filled.
        /// </summary>
        private ComboBox comboBoxAccountIdentifier;
        private GraphicsButton graphicsButtonRefresh;
        /// <summary>
        /// Hidden in the designer; SetLinkedAccountVisibility shows it when there is a linked
        /// collateral account.
        /// </summary>
        private GraphicsButton linkedAccountButton;
        /// <summary>
        /// Owned by the components container, so it is disposed with that container.
        /// </summary>
        private ToolTip toolTipLinkedCollateralAccount;
    }
}
