/*
 * Lets an operator type or pick a client or account identifier in a combo box, sends it to an
 * AccountInfoController for lookup, and shows the details the controller reports back in an
 * embedded details view. The controller is created in OnLoad, so a PositionsMode set before
 * loading is kept in a field and passed on then. The controller calls back through the explicit
 * IAccountInfoView and IAccountView members. Each of these wraps a worker in a try/catch that logs
 * errors, and every worker except ShowNotesInternal re-posts itself to the UI thread with
 * BeginInvoke when called from another thread. Lookup outcomes are raised again as the
 * IdentifierLookupSuccess and IdentifierLookupFailure events.
 */
namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
  using Business.AccountManagement;
  using Business.AccountManagement.Clients;
  using Business.AccountManagement.Coordination;
  using Common;
  using Controls;
  using Controls.AccountDetailsControl;
  using GeneralFunctionLibrary.Logger;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using VisualStyle.PreDefinedColours;

  public class NewAccountInfoPanel : Themes.ThemedUserControl, IAccountInfoView, IAccountView
  {
    #region Public Events

    /// <summary>
    /// Occurs when [identifier look up success].
    /// </summary>
    public event EventHandler<IdentifierLookupSuccessEventArgs> IdentifierLookupSuccess;

    /// <summary>
    /// Occurs when [identifier look up failure].
    /// </summary>
    public event EventHandler<IdentifierLookupFailureEventArgs> IdentifierLookupFailure;

    #endregion Public Events

    #region Private Fields

    /// <summary>
    /// Null until OnLoad creates it, which is why OnPositionsModeChanged and Dispose check for null
    /// before using it.
    /// </summary>
    private AccountInfoController _controller;
    /// <summary>
    /// The last client or account whose details were shown. It is set only after an IsLoaded check
    /// passes, and cleared when a null identifier arrives.
    /// </summary>
    private IAbstractIdentifier _identifier;
    /// <summary>
    /// Holds the mode while no controller exists yet, so that OnLoad can hand the value to the
    /// controller.
    /// </summary>
    private bool _positionsMode;
    private TableLayoutPanel tableLayoutPanel;
    private Label labelAccount;
    private GraphicsButton graphicsButtonNotes;
    /// <summary>
    /// Shows the loaded client or account. Its PositionsMode is set through UpdatePositionsMode
    /// when the controller reports a mode.
    /// </summary>
    protected AccountManagement.Controls.AccountDetailsControl.AccountDetailsView accountDetailsControlView;
    /// <summary>
    /// Items are the Identifier values of the identifiers the controller adds. The handlers read
    /// them back as strings, so lookups and Contains checks compare those values, not identifier
    /// objects.
    /// </summary>
    protected ComboBox comboBoxIdentifier;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="NewAccountInfoPanel"/> class.
    /// </summary>
    public NewAccountInfoPanel()
    {
      this.InitializeComponent();

      // Pressing Enter submits the typed text, and committing a list choice submits the chosen
      // item; both paths end in the controller's FindIdentifier.
      this.comboBoxIdentifier.KeyDown += this.ComboBoxAccountSelectorOnKeyDown;
      this.comboBoxIdentifier.SelectionChangeCommitted += this.ComboBoxAccountSelectorOnSelectionChangeCommitted;
      this.comboBoxIdentifier.MeasureItem += this.ComboBoxAccountIdentifierOnMeasureItem;
      this.comboBoxIdentifier.DrawItem += this.ComboBoxAccountIdentifierOnDrawItem;
      this.comboBoxIdentifier.DropDown += this.ComboBoxAccountIdentifierOnDropDown;
      this.comboBoxIdentifier.Click += this.ComboBoxIdentifierOnClick;
      this.graphicsButtonNotes.Click += this.GraphicsButtonNotesOnClick;
    }

    #endregion Public Constructors

    #region Protected Methods

    /// <summary>
    /// Applies the theme.
    /// </summary>
    protected override void ApplyTheme()
    {
      // Only the combo box font follows the theme; other colours are set in ConfigureTheme.
      this.comboBoxIdentifier.Font = GeneralFunctionLibrary.GraphicsManager.Instance.SmallFont;
    }

    #endregion Protected Methods

    private void OnIdentifierLookupSuccess(IdentifierLookupSuccessEventArgs args)
    {
      // The delegate is copied to a local so that a handler removed between the null check and the
      // call cannot leave a null to invoke.
      EventHandler<IdentifierLookupSuccessEventArgs> handler = this.IdentifierLookupSuccess;

      if (handler == null) return;

      handler(this, args);
    }

    private void OnIdentifierLookupFailure(IdentifierLookupFailureEventArgs e)
    {
      EventHandler<IdentifierLookupFailureEventArgs> handler = this.IdentifierLookupFailure;

      if (handler == null) return;

      handler(this, e);
    }

    public IAbstractIdentifier Identifier
    {
      get { return this._identifier; }
      private set { this._identifier = value; }
    }

    public bool PositionsMode
    {
      get { return this._positionsMode; }
      set
      {
        this._positionsMode = value;

        this.OnPositionsModeChanged(value);
      }
    }

    #region Public Methods

    #region Private Methods

    #region Event Handlers

    /// <summary>
    /// Only the Return key triggers a lookup. The raw text goes to the controller as typed, and it
    /// need not match any list item.
    /// </summary>
    private void ComboBoxAccountSelectorOnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        this._controller.FindIdentifier(this.comboBoxIdentifier.Text);
    }

    private void ComboBoxAccountSelectorOnSelectionChangeCommitted(object sender, EventArgs eventArgs)
    {
      // SelectedItem is read instead of Text, because during SelectionChangeCommitted the Text
      // property may still hold the previous value.
      string identifer = this.comboBoxIdentifier.SelectedItem as string;

      if (identifer == null) return;

      this._controller.FindIdentifier(identifer);
    }

    private void ComboBoxAccountIdentifierOnDrawItem(object sender, DrawItemEventArgs e)
    {
      // An index of -1 means there is no item to draw, so nothing is painted.
      if (e.Index < 0) return;

      ComboBox cbo = sender as ComboBox;

      if (cbo == null) return;

      string item = cbo.Items[e.Index] as string;
      if (item == null) return;

      //
      // Work out the dimensions.
      //
      SizeF itemSize = e.Graphics.MeasureString(item, cbo.Font);
      // The measured size is rounded up and widened by the scroll bar width so the text is not
      // clipped. For example, a width of 61.3 with a 17 px scroll bar becomes 62 + 17 = 79.
      itemSize.Height = (float)Math.Ceiling(itemSize.Height);
      itemSize.Width = (float)Math.Ceiling(itemSize.Width);
      itemSize.Width += SystemInformation.VerticalScrollBarWidth;
      // 
      // Draw the action box.
      //
      e.DrawBackground();

      // 
      // Get the colors.
      //
      bool isSelected = (e.State & DrawItemState.Focus) == DrawItemState.Focus;
      // If the item has any of the focus, hot-light or selected states, its text is drawn in white
      // over the highlight that DrawBackground painted; otherwise it is drawn in black.
      bool isHighlighted = (e.State & DrawItemState.HotLight) == DrawItemState.HotLight;
      bool isSelect = (e.State & DrawItemState.Selected) == DrawItemState.Selected;


      if (isSelected || isHighlighted || isSelect)
      {
        e.Graphics.DrawString(item, this.Font, new SolidBrush(Color.White),
                                               new RectangleF(e.Bounds.Location, itemSize));
      }
      else
      {
        e.Graphics.DrawString(item, this.Font, new SolidBrush(Color.Black),
                                               new RectangleF(e.Bounds.Location, itemSize));
      }
    }

    private void ComboBoxAccountIdentifierOnMeasureItem(object sender, MeasureItemEventArgs e)
    {
      if (e.Index < 0) return;

      ComboBox cbo = sender as ComboBox;

      if (cbo == null) return;

      string item = cbo.Items[e.Index] as string;

      if (item == null) return;

      //
      // Work out the dimensions.
      //
      SizeF itemSize = e.Graphics.MeasureString(item, cbo.Font);
      itemSize.Height = (float)Math.Ceiling(itemSize.Height);
      itemSize.Width = (float)Math.Ceiling(itemSize.Width);
      itemSize.Width += SystemInformation.VerticalScrollBarWidth;

      // These casts lose nothing, because the values were already rounded up to whole numbers.
      e.ItemHeight = (int)itemSize.Height;
      e.ItemWidth = (int)itemSize.Width;
    }

    private void ComboBoxAccountIdentifierOnDropDown(object sender, EventArgs eventArgs)
    {
      ComboBox lpCtl = (ComboBox)sender;

      // The drop-down is at least 70 px wide and grows to the widest item plus the scroll bar
      // width. Items measuring 40.2 and 90.6 with a 17 px bar give 58 and 108, so the width
      // becomes 108. An empty list stays at 70.
      int hWidth = 70;

      using (Graphics gfx = lpCtl.CreateGraphics())
      {
        // Every item must be a string, because the foreach casts each one to string.
        foreach (string inputItem in lpCtl.Items)
        {
          var itemSize = gfx.MeasureString(inputItem, lpCtl.Font);
          int currentLen = (int)Math.Ceiling(itemSize.Width);
          currentLen += SystemInformation.VerticalScrollBarWidth;

          if (hWidth < currentLen)
            hWidth = currentLen;
        }
      }
      //
      // Apply the width;
      //
      lpCtl.DropDownWidth = hWidth;
    }

    private void ComboBoxIdentifierOnClick(object sender, EventArgs eventArgs)
    {
      // Clicking the combo box gives it focus, so typing and Enter go to it.
      this.comboBoxIdentifier.Select();
    }

    private void GraphicsButtonNotesOnClick(object sender, EventArgs e)
    {
      this._controller.ShowNotes();
    }

    #endregion Event Handlers

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // The controller is built with this panel as its view and the shared coordinator.
      // PositionsMode is copied in before ConfigureIdentifiers, so configuration runs with the
      // mode the host has already set.
      this._controller = new AccountInfoController(this, BetInputIdentityCoordinator.Instance);

      this._controller.PositionsMode = this._positionsMode;

      this._controller.ConfigureIdentifiers();

      // Runs on load, when ParentForm can be resolved.
      this.ConfigureTheme();
    }
    
    private void OnPositionsModeChanged(bool positionsMode)
    {
      // Before OnLoad there is no controller; the value stays in _positionsMode and OnLoad passes
      // it on.
      if (this._controller == null) return;

      this._controller.PositionsMode = positionsMode;
    }

    private void ConfigureTheme()
    {
      // The panel and the details view are recoloured only inside a BetInputForm; elsewhere they
      // keep the designer's black.
      if (this.ParentForm is BetInputForm)
      {
        this.BackColor = BetInputThemes.POAPanelBackColour;
        this.accountDetailsControlView.BackColor = BetInputThemes.POAPanelBackColour;
      }
    }

    #endregion Private Methods

    #endregion Public Methods

    #region IAccountInfoView Methods

    void IAccountInfoView.UpdateIdentifier(IAbstractIdentifier identifier)
    {
      try
      {
        // Exceptions are logged and not rethrown, so a failed update does not reach the controller
        // that called it.
        this.UpdateIdentifierInternal(identifier);
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void UpdateIdentifierInternal(IAbstractIdentifier identifier)
    {
      if (this.InvokeRequired)
      {
        // From another thread, the method queues itself on the UI thread and returns at once. The
        // surrounding try/catch therefore covers only the queuing, not the later run.
        this.BeginInvoke((MethodInvoker)(() => this.UpdateIdentifierInternal(identifier)));
      }
      else
      {
        // The combo selection changes before any of the checks below. A deferred or unloaded
        // identifier therefore updates the selection but leaves the details view and Identifier
        // unchanged.
        this.comboBoxIdentifier.SelectedItem = identifier == null ? null : identifier.Identifier;

        if (identifier == null)
        {
          this.accountDetailsControlView.ClearAccountDetails();
          this.Identifier = null;
        }
        else
        {
          // A deferred identifier is resolved through its Details only once it has loaded; the
          // Details type then picks the client or account path.
          if (identifier.IdentifierType == IdentifierType.Deferred)
          {
            //
            // try to determine the type through an identifier.
            //
            DeferredIdentifier deferred = identifier as DeferredIdentifier;

            if (deferred == null) return;

            if (!deferred.IsLoaded) return;

            // If Details is neither a client nor an account, the details view is left as it was.
            if (deferred.Details.IdentifierType == IdentifierType.Client)
            {
              ClientIdentifier clientIdentifier = deferred.Details as ClientIdentifier;

              this.UpdateClientIdentifier(clientIdentifier);
            }
            else if (deferred.Details.IdentifierType == IdentifierType.Account)
            {
              AccountIdentifier accountIdentifier = deferred.Details as AccountIdentifier;

              this.UpdateAccountIdentifier(accountIdentifier);
            }
          }
          else if (identifier.IdentifierType == IdentifierType.Client)
          {
            ClientIdentifier clientIdentifier = identifier as ClientIdentifier;

            this.UpdateClientIdentifier(clientIdentifier);
          }
          else if (identifier.IdentifierType == IdentifierType.Account)
          {
            AccountIdentifier accountIdentifier = identifier as AccountIdentifier;

            this.UpdateAccountIdentifier(accountIdentifier);
          }
        }
      }
    }

    private void UpdateClientIdentifier(ClientIdentifier clientIdentifier)
    {
      // A null (for example, from a failed cast) or an unloaded client is ignored, so Identifier
      // keeps its previous value.
      if (clientIdentifier == null) return;

      if (!clientIdentifier.IsLoaded) return;

      // The details view is updated first, and then Identifier is recorded.
      this.accountDetailsControlView.UpdateAccountDetails(clientIdentifier);

      this.Identifier = clientIdentifier;
    }

    private void UpdateAccountIdentifier(AccountIdentifier accountIdentifier)
    {
      if (accountIdentifier == null) return;

      if (!accountIdentifier.IsLoaded) return;

      this.accountDetailsControlView.UpdateAccountDetails(accountIdentifier);

      // Same rule as the client path: only a loaded account replaces the shown details and
      // Identifier.
      this.Identifier = accountIdentifier;
    }

    void IAccountInfoView.AddIdentifiers(IEnumerable<IAbstractIdentifier> identifiers)
    {
      try
      {
        this.AddIdentifiersInternal(identifiers);
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void AddIdentifiersInternal(IEnumerable<IAbstractIdentifier> identifiers)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker)(() => this.AddIdentifiersInternal(identifiers)));
      }
      else
      {
        // The posted call enumerates the same sequence later, so the sequence should not change
        // before the UI thread runs it.
        foreach (var identifier in identifiers)
        {
          // The Contains check prevents duplicates: adding an identifier already in the list
          // leaves a single entry.
          if (!this.comboBoxIdentifier.Items.Contains(identifier.Identifier))
            this.comboBoxIdentifier.Items.Add(identifier.Identifier);
        }
      }
    }

    /// <summary>
    /// Removes identifiers from the collection.
    /// </summary>
    void IAccountInfoView.RemoveIdentifiers(IEnumerable<IAbstractIdentifier> identifiers)
    {

      try
      {
        this.RemoveIdentifiersInternal(identifiers);
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void RemoveIdentifiersInternal(IEnumerable<IAbstractIdentifier> identifiers)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker)(() => this.RemoveIdentifiersInternal(identifiers)));
      }
      else
      {
        foreach (var identifier in identifiers)
        {
          // Identifiers that are not in the list are skipped without error.
          if (this.comboBoxIdentifier.Items.Contains(identifier.Identifier))
          {
            this.comboBoxIdentifier.Items.Remove(identifier.Identifier);
          }
        }
      }
    }

    void IAccountView.ClearIdentifiers()
    {
      try
      {
        this.ClearIdentifiersInternal();
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void ClearIdentifiersInternal()
    {
      if (this.InvokeRequired)
      {
        // A method group cast to MethodInvoker, because this method takes no arguments to capture.
        this.BeginInvoke((MethodInvoker)(this.ClearIdentifiersInternal));
      }
      else
      {
        this.comboBoxIdentifier.Items.Clear();
      }
    }

    void IAccountView.ShowNotes(IClientDetails clientDetails, IAccountDetails accountDetails)
    {
      try
      {
        this.ShowNotesInternal(clientDetails, accountDetails);
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void ShowNotesInternal(IClientDetails clientDetails, IAccountDetails accountDetails)
    {
      // Notes are skipped when there are no client details and the account is empty. In every
      // other case, including both details being null, the call goes ahead on the calling thread.
      if (clientDetails == null && accountDetails != null && accountDetails.IsEmptyAccount)
        return;

      BetInput.Controls.AccountPOAPanelUtils.ShowNotes(this, clientDetails, accountDetails);
    }

    void IAccountInfoView.ShowIdentifierLookupError(string identifier)
    {
      try
      {
        this.ShowAccountLookupErrorInternal(identifier); 
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e); 
      }
    }

    private void ShowAccountLookupErrorInternal(string identifier)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker) (() => this.ShowAccountLookupErrorInternal(identifier)));
      }
      else
      {
        // A lookup error is shown only by tinting the combo box background;
        // HideAccountLookupErrorInternal turns it back to white.
        this.comboBoxIdentifier.BackColor = L2ScreenColours.L2ErrorBackground;
      }
    }

    void IAccountInfoView.HideIdentifierLookupError()
    {
      try
      {
        this.HideAccountLookupErrorInternal();
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void HideAccountLookupErrorInternal()
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker)(this.HideAccountLookupErrorInternal));
      }
      else
      {
        // This sets plain white, not whatever colour the combo box had before the error.
        this.comboBoxIdentifier.BackColor = System.Drawing.Color.White;
      }
    }

    void IAccountInfoView.IdentifierLookupSucceeded(IAbstractIdentifier identifier)
    {
      try
      {
        this.IdentifierLookupSucceededInternal(identifier);
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e); 
      }
    }

    private void IdentifierLookupSucceededInternal(IAbstractIdentifier identifier)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker)(() => this.IdentifierLookupSucceededInternal(identifier)));
      }
      else
      {
        // The event is raised on the UI thread, so subscribers may touch controls directly.
        this.OnIdentifierLookupSuccess(new IdentifierLookupSuccessEventArgs(identifier));
      }
    }

    void IAccountInfoView.IdentifierLookupFailed(string identifier)
    {
      try
      {
        this.IdentifierLookupFailedInternal(identifier);
      }
      catch (Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void IdentifierLookupFailedInternal(string identifier)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker) (() => this.IdentifierLookupFailedInternal(identifier)));
      }
      else
      {
        // Subscribers receive the text that failed to resolve, not an identifier object.
        this.OnIdentifierLookupFailure(new IdentifierLookupFailureEventArgs(identifier)); 
      }
    }

    void IAccountView.UpdatePositionsMode(bool positionsMode)
    {
      try
      {
        this.UpdatePositionsModeInternal(positionsMode);
      }
      catch(Exception e)
      {
        Logger.LogError(e.Message, e);
      }
    }

    private void UpdatePositionsModeInternal(bool positionsMode)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker)(() => this.UpdatePositionsModeInternal(positionsMode)));
      }
      else
      {
        // The mode the controller reports is passed straight to the details view; the
        // PositionsMode property above sends changes in the other direction.
        this.accountDetailsControlView.PositionsMode = positionsMode;
      }
    }

    #endregion IAccountInfoView Methods
    
    #region Protected Methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      // The controller is disposed only on the disposing path, after the components and before the
      // base control.
      if (this._controller != null && disposing) this._controller.Dispose();

      base.Dispose(disposing);
    }
    #endregion Protected Methods
    #region Private and Public Fields

    private IContainer components = null;

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAccountInfoPanel));
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.labelAccount = new System.Windows.Forms.Label();
      this.accountDetailsControlView = new AccountManagement.Controls.AccountDetailsControl.AccountDetailsView();
      this.comboBoxIdentifier = new System.Windows.Forms.ComboBox();
      this.graphicsButtonNotes = new GraphicsButton();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.ColumnCount = 5;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.Controls.Add(this.labelAccount, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.accountDetailsControlView, 4, 0);
      this.tableLayoutPanel.Controls.Add(this.comboBoxIdentifier, 1, 0);
      this.tableLayoutPanel.Controls.Add(this.graphicsButtonNotes, 2, 0);
      this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 1;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel.Size = new System.Drawing.Size(450, 50);
      this.tableLayoutPanel.TabIndex = 0;
      // 
      // labelAccount
      // 
      this.labelAccount.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelAccount.AutoSize = true;
      this.labelAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelAccount.ForeColor = System.Drawing.Color.White;
      this.labelAccount.Location = new System.Drawing.Point(29, 9);
      this.labelAccount.Margin = new System.Windows.Forms.Padding(0);
      this.labelAccount.Name = "labelAccount";
      this.labelAccount.Size = new System.Drawing.Size(71, 34);
      this.labelAccount.TabIndex = 0;
      this.labelAccount.Text = "Client / Αccount:";
      // 
      // accountDetailsControlView
      // 
      this.accountDetailsControlView.BackColor = System.Drawing.Color.Black;
      this.accountDetailsControlView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.accountDetailsControlView.Font = new System.Drawing.Font("Arial", 8.25F);
      this.accountDetailsControlView.Location = new System.Drawing.Point(254, 4);
      this.accountDetailsControlView.Margin = new System.Windows.Forms.Padding(4);
      this.accountDetailsControlView.Name = "accountDetailsControlView";
      this.accountDetailsControlView.PositionsMode = false;
      this.accountDetailsControlView.Size = new System.Drawing.Size(192, 44);
      this.accountDetailsControlView.TabIndex = 5;
      // 
      // comboBoxIdentifier
      // 
      this.comboBoxIdentifier.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.comboBoxIdentifier.DropDownHeight = 200;
      this.comboBoxIdentifier.FormattingEnabled = true;
      this.comboBoxIdentifier.IntegralHeight = false;
      this.comboBoxIdentifier.Location = new System.Drawing.Point(103, 14);
      this.comboBoxIdentifier.MaxDropDownItems = 15;
      this.comboBoxIdentifier.Name = "comboBoxIdentifier";
      this.comboBoxIdentifier.Size = new System.Drawing.Size(94, 24);
      this.comboBoxIdentifier.TabIndex = 6;
      // 
      // graphicsButtonNotes
      // 
      this.graphicsButtonNotes.AllowKeyboard = true;
      this.graphicsButtonNotes.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.graphicsButtonNotes.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonNotes.Depressed")));
      this.graphicsButtonNotes.DialogResult = System.Windows.Forms.DialogResult.None;
      this.graphicsButtonNotes.Disabled = null;
      this.graphicsButtonNotes.DrawDropDownArrow = false;
      this.graphicsButtonNotes.DrawFocusRectangle = false;
      this.graphicsButtonNotes.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonNotes.Highlit")));
      this.graphicsButtonNotes.Icon = null;
      this.graphicsButtonNotes.LabelColor = System.Drawing.Color.Black;
      this.graphicsButtonNotes.LabelFont = new System.Drawing.Font("Arial", 8.25F);
      this.graphicsButtonNotes.LabelText = "";
      this.graphicsButtonNotes.Location = new System.Drawing.Point(204, 18);
      this.graphicsButtonNotes.Name = "graphicsButtonNotes";
      this.graphicsButtonNotes.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonNotes.Normal")));
      this.graphicsButtonNotes.Size = new System.Drawing.Size(16, 16);
      this.graphicsButtonNotes.TabIndex = 3;
      // 
      // NewAccountInfoPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Black;
      this.Controls.Add(this.tableLayoutPanel);
      this.Font = new System.Drawing.Font("Arial", 8.25F);
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.Name = "NewAccountInfoPanel";
      this.Size = new System.Drawing.Size(450, 50);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }

  #endregion

}
