/*
 * A window for managing trading profiles. It lists profile names from ProfileManager on the left
 * and shows a ProfileEditorDex on the right. Selecting, adding and renaming profiles, and closing
 * the window, go through ConfirmSaveAndContinue, which prompts when the editor is dirty. The
 * selectedProfile field holds the name loaded in the editor, and the list's SelectedIndexChanged
 * handler compares the list selection against it. That handler is detached around selection
 * changes made from code, so they neither re-prompt nor reload the editor. Renames and deletions
 * are persisted with WriteProfiles, and closing can be handed off to the PluginClosed subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Translator;
using L2.Business;
using L2.Business.AccountManagement;
using System.Linq;
using Syncfusion.Grouping;

namespace L2.CommonControls.Profiles
{
    /// <summary>
    /// Console for viewing and editing trading profiles.
    /// </summary>
    public class ProfilesFormDex : SnapableForm, IL2DotNetLauncherPlugin
    {
        #region Private Static Fields
        /// <summary>
        /// Returned and replaced through the UniqueID property.
        /// </summary>
        private string uniqueID = "";
        /// <summary>
        /// Fixed key returned by DataID.
        /// </summary>
        private string dataId = "PROFILES";
        /// <summary>
        /// Static because the field initializer for _editor uses it, and a C# field initializer
        /// cannot read instance fields.
        /// </summary>
        private static Translator _translator = Translator.Instance;
        /// <summary>
        /// These message fragments are filled in by PerformTranslations and joined into the prompts
        /// built by ConfirmSaveAndContinue and RenameProfile.
        /// </summary>
        private String _closingMessage;
        private String _changingMessage;
        private String _renameMessage;
        private String _cannotRenameProfile;
        private String _to;
        private String _profileWithNameExists;
        private String _wouldYouLikeToSaveChanges;
        private String _before;
        #endregion

        private L2.Business.ProfileManager _profileManager = ProfileManager.Instance;
        /// <summary>
        /// Name of the profile loaded in the editor, or empty when none is loaded. The selection
        /// handler treats a list selection equal to this name as no change.
        /// </summary>
        private String selectedProfile = string.Empty;
        private L2.GeneralFunctionLibrary.GraphicsManager _graphicsManager;
        private List<Record> listOfActiveProfiles = new List<Record>();
        #region Private Instance Fields - GUI
        private ImageList images;
        #endregion

        private TopSection section1;
        /// <summary>
        /// Created at field initialization; the constructor docks it into _PanelMain.
        /// </summary>
        private ProfileEditorDex _editor = new ProfileEditorDex(_translator);
        private ToolTip toolTip1;
        private ListBox _listBoxProfile;
        private GraphicsButton _buttonNewProfile;
        private GraphicsButton _buttonDelete;
        private ContextMenuStrip contextMenuProfiles;
        private ToolStripMenuItem renameProfileToolStripMenuItem;
        private ToolStripMenuItem deleteProfileToolStripMenuItem;
        private GraphicsButton _buttonRenameProfile;
        private DataColumn dataColumn4;

        DataColumn dataColumn9;
        private Panel _panelLeft;
        private Panel _PanelMain;
        private Panel _panelBackground;
        /// <summary>
        /// Set once CloseProcedure has run, so a later FormClosing skips the save prompt.
        /// </summary>
        private bool _alreadyClosing = false;

        public ProfilesFormDex()
        {
            // The button images must be assigned after InitializeComponent, because the designer
            // code sets Normal, Highlit and Depressed to null.
            InitializeComponent();

            _buttonNewProfile.Highlit = L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            _buttonNewProfile.Normal = L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            _buttonNewProfile.Depressed = L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;

            _buttonDelete.Normal = L2.CommonControls.Properties.Resources.ProceedButtonRedUp_Unlit;
            _buttonDelete.Highlit = L2.CommonControls.Properties.Resources.ProceedButtonRedUp_lit;
            _buttonDelete.Depressed = L2.CommonControls.Properties.Resources.ProceedButtonRedUp_down;

            _buttonRenameProfile.Highlit = L2.CommonControls.Properties.Resources.ButtonYellowUpLit;
            _buttonRenameProfile.Normal = L2.CommonControls.Properties.Resources.ButtonYellowUpUnlit;
            _buttonRenameProfile.Depressed = L2.CommonControls.Properties.Resources.ButtonYellowDown;

            // The list box uses OwnerDrawVariable, so it raises MeasureItem for each item and
            // paints only through these handlers.
            _listBoxProfile.DrawItem += new DrawItemEventHandler(_listBoxProfile_DrawItem);
            _listBoxProfile.MeasureItem += new MeasureItemEventHandler(_listBoxProfile_MeasureItem);

            #region InitialiseImages
            images = new ImageList();
            images.Images.Add((Image)SystemIcons.Asterisk.ToBitmap());
            images.Images.Add((Image)L2.CommonControls.Properties.Resources._2008_10_24___Delete_Unlit);
            #endregion

            _editor.Dock = DockStyle.Fill;
            _PanelMain.Controls.Add(_editor);
            _graphicsManager = L2.GeneralFunctionLibrary.GraphicsManager.Instance;

            // The translated title set here is replaced by the next line, so the caption ends up
            // as "DEX".
            PerformTranslations();

            this.Text = "DEX";
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // When GetEntryAssembly returns null, no profiles are listed and the selection handler
            // is never attached.
            if (Assembly.GetEntryAssembly() == null) return;

            PopulateProfileList();
            if (_listBoxProfile.Items.Count > 0)
            {
                // The handler is called directly because it is only subscribed afterwards.
                // Subscribing later stops this first selection from firing it a second time.
                _listBoxProfile.SelectedIndex = 0;
                _listBoxProfile_SelectedIndexChanged(this, new EventArgs());
            }
            _listBoxProfile.SelectedIndexChanged += new EventHandler(_listBoxProfile_SelectedIndexChanged);
        }

        /// <summary>
        /// Rebuilds the list from the profile manager, adding each profile's Account name as a
        /// string item. Only profiles of the CFD ABR or physical ABR site type are shown, and each
        /// only when the account manager reports matching sub-accounts; all other profiles are left
        /// out.
        /// </summary>
        private void PopulateProfileList()
        {
            _listBoxProfile.SuspendLayout();
            _listBoxProfile.Items.Clear();

            //This allows us to filter out who has subaccounts CFD (ABR) or physical (ABR) and 
            //remove the possibility to filter these accounts.
            foreach (ProfileDefinition profile in _profileManager.Profiles)
            {
                if (AccountManager.Instance.HasCFDSubAccounts && profile.SiteType == AccountSiteType.SiteTypeCfdAbr)
                {
                    _listBoxProfile.Items.Add(profile.Account);
                }
                else if (AccountManager.Instance.HasPhysicalSubAccounts && profile.SiteType == AccountSiteType.SiteTypePhysicalAbr)
                {
                    _listBoxProfile.Items.Add(profile.Account);
                }
            }

            _listBoxProfile.ResumeLayout();
        }

        /// <summary>
        /// Asks whether unsaved editor changes may be dropped before an operation. A dirty profile
        /// with an invalid allocation offers OK or Cancel and is never saved. A dirty valid profile
        /// offers Yes, which saves, No, which discards, or Cancel. A clean editor returns No
        /// without showing anything. Callers stop only on Cancel.
        /// </summary>
        private DialogResult ConfirmSaveAndContinue(string operation)
        {
            DialogResult result;
            CenteredDialogBox MessageBox = new CenteredDialogBox();
            // check status
            if (_editor.Dirty && !_editor.RHSValid)
            {
                MessageBox.SetMessageBoxButtonsToShow(MessageBoxButtons.OKCancel);
                MessageBox.SetDisplayText(string.Format("{0} '{1}' {2} {3} {4}", "Profile ", selectedProfile, "contains an invalid allocation.\nClick OK to continue", operation, "without saving, or Cancel to return to editing."));

                // Centers the dialog horizontally, one third of the way down the form. For
                // example, a form at X=100 and 732 wide with a 400-wide dialog gives
                // X=100+166=266.
                MessageBox.Location = new Point(Location.X + (this.Width - MessageBox.Width) / 2, Location.Y + this.Height / 3);
                MessageBox.Height = MessageBox.Height + 10;
                result = MessageBox.ShowDialog(this);
            }
            else if (_editor.Dirty)
            {
                MessageBox.SetMessageBoxButtonsToShow(MessageBoxButtons.YesNoCancel);
                MessageBox.SetDisplayText(string.Format("{0} '{1}' {2} {3}?", _wouldYouLikeToSaveChanges, selectedProfile, _before, operation));

                MessageBox.Location = new Point(Location.X + (this.Width - MessageBox.Width) / 2, Location.Y + this.Height / 3);
                result = MessageBox.ShowDialog(this);

                if (result == DialogResult.Yes)
                {
                    // Only Yes stores the profile. On No the edits stay unsaved and are lost when
                    // the caller loads another profile.
                    _editor.StoreProfile();
                }               
            }
            else
            {
                result = DialogResult.No;
            }
            return result;
        }

        /// <summary>
        /// Selects the first item equal to the name. If nothing matches, the selection is left as
        /// it is. SetSelected raises SelectedIndexChanged, so callers detach the handler first.
        /// </summary>
        private void SelectProfile(string name)
        {
            for (int i = 0; i < _listBoxProfile.Items.Count; i++)
            {
                if (_listBoxProfile.Items[i].Equals(name))
                {
                    _listBoxProfile.SetSelected(i, true);
                    return;
                }
            }
        }

        /// <summary>
        /// The list box's current text is used as the old name. A profile the manager does not yet
        /// hold, such as a new unsaved one, is refused before any prompt is shown.
        /// </summary>
        private void RenameProfile()
        {
            if (string.IsNullOrEmpty(selectedProfile)) return;

            if (!_profileManager.HasProfile(_listBoxProfile.Text))
            {
                MessageBox.Show(_cannotRenameProfile + " '" + _listBoxProfile.Text + "' ",this.Text);
                return;
            }
            else if (ConfirmSaveAndContinue(_renameMessage) == DialogResult.Cancel) return;
            NameEntryForm dialog = new NameEntryForm();
            // Renaming takes only a new name, so the site-type choice on the dialog is hidden.
            dialog.PanelnlRadioSiteType.Visible = false;
            dialog.Left = (int)(this.Left + (this.Width * 0.5) - (dialog.Width * 0.5));
            dialog.Top = (int)(this.Top + (this.Height * 0.5) - (dialog.Height * 0.5));
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (_profileManager.HasProfile(dialog.ProfileName))
                {
                    MessageBox.Show(_cannotRenameProfile + " '" + _listBoxProfile.Text + "' " + _to + " '" + dialog.ProfileName + "'. " + _profileWithNameExists);
                    return;
                }
                selectedProfile = dialog.ProfileName;
                _profileManager.RenameProfile(_listBoxProfile.Text, dialog.ProfileName);
                int index = _listBoxProfile.SelectedIndex;
                // The handler is detached so that replacing the item text in place does not
                // trigger the change-profile prompt.
                _listBoxProfile.SelectedIndexChanged -= new EventHandler(_listBoxProfile_SelectedIndexChanged);
                _listBoxProfile.Items[index] = dialog.ProfileName;
                _listBoxProfile.SelectedIndexChanged += new EventHandler(_listBoxProfile_SelectedIndexChanged);
                // Assigning the editor's current profile back to itself runs its Profile setter
                // again after the rename.
                _editor.Profile = _editor.Profile;
            }
            // This runs even when the name dialog was cancelled.
            _profileManager.WriteProfiles();
        }

        /// <summary>
        /// An OK result, which comes only from the invalid-allocation prompt, lets
        /// RemoveIncompleteProfile drop an unsaved new profile first. The new profile is added to
        /// the list and the editor but not to the manager. It is marked dirty, so it is saved only
        /// through a later prompt or StoreProfile.
        /// </summary>
        private void _buttonNewProfile_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if ((result = ConfirmSaveAndContinue("creating a new profile")) == DialogResult.Cancel) return;
            RemoveIncompleteProfile(result, selectedProfile);
            NameEntryForm dialog = new NameEntryForm();
            dialog.Left = (int)(this.Left + (this.Width * 0.5) - (dialog.Width * 0.5));
            dialog.Top = (int)(this.Top + (this.Height * 0.5) - (dialog.Height * 0.5));
            DialogResult res = dialog.ShowDialog();
            if (res == DialogResult.OK)
            {
                if (_profileManager.HasProfile(dialog.ProfileName))
                {
                    MessageBox.Show("Cannot create profile! A profile named " + dialog.ProfileName + " already exists!");
                    return;
                }
                // selectedProfile is set before the item is selected. The handler then sees no
                // change, so it neither prompts nor looks up a profile the manager does not hold
                // yet.
                selectedProfile = dialog.ProfileName;
                _listBoxProfile.Items.Add(dialog.ProfileName);
                _listBoxProfile.SelectedItem = dialog.ProfileName;
                ProfileDefinition newProfile = new ProfileDefinition(dialog.ProfileName);
                newProfile.SiteType = dialog.ProfileSiteType;
                _editor.Profile = newProfile;
                _editor.Dirty = true;
                _editor.ResetProfileSiteType();
            }
        }
        
        private void _buttonDelete_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(selectedProfile)) return;

            // The name is copied because selectedProfile is cleared next. Clearing it, together
            // with Dirty=false, lets the selection changes below load the next profile without a
            // prompt.
            string selectedProfileTemp = selectedProfile;
            string text = string.Format("Are you sure you wish to delete the \"{0}\" profile?", selectedProfileTemp);
            if (MessageBox.Show(this, text, "Confirm Deletion", MessageBoxButtons.YesNo) == DialogResult.No) return;

            selectedProfile = string.Empty;
            _profileManager.DeleteProfile(selectedProfileTemp);
            _editor.Dirty = false;
            _listBoxProfile.Items.Remove(_listBoxProfile.SelectedItem);
            // When the list becomes empty, the editor is cleared instead of loading item 0.
            if (_listBoxProfile.Items.Count > 0)
            {
                _listBoxProfile.SelectedIndex = 0;
            }
            else
            {
                _editor.Profile = null;
                _editor.ResetProfileSiteType();
            }
            _profileManager.WriteProfiles();
        }

        /// <summary>
        /// Converts the cursor position into the form's client coordinates and cancels the menu
        /// when the list box reports no child control at that point.
        /// </summary>
        private void contextMenuProfiles_Opening(object sender, CancelEventArgs e)
        {
            Point pt = PointToClient(Control.MousePosition);
            Control control = _listBoxProfile.GetChildAtPoint(pt);
            if (control == null)
            {
                e.Cancel = true;
                return;
            }
        }

        private void _buttonRenameProfile_Click(object sender, EventArgs e)
        {
            RenameProfile();
        }

        private void ProfilesForm_Shown(object sender, EventArgs e)
        {

        }

        void _listBoxProfile_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Every item is a fixed 19 pixels tall.
            e.ItemHeight = 19;
        }

        void _listBoxProfile_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox box = sender as ListBox;
            if (box == null) return;

            // An empty list can draw with Index -1, which would make the Items lookup throw.
            if (e.Bounds.Height == 0 || e.Index < 0) return;

            _listBoxProfile_PaintBackground(e);

            string txt = box.Items[e.Index].ToString();
            SizeF size = e.Graphics.MeasureString(txt, Font);
            // Centers the text vertically. For example, 19-pixel bounds and text 15 pixels high
            // give vOff=2, so the text is drawn at Top+3.
            int vOff = (int)((e.Bounds.Height - size.Height) * 0.5);
            e.Graphics.DrawString(txt, Font, new SolidBrush(Color.White), e.Bounds.Left + 4, e.Bounds.Top + vOff + 1);
        }

        /// <summary>
        /// Paints one list row: a vertical gradient from c1 to c2 over the top half, solid c over
        /// the bottom half, and a dark grey outline. Selected rows use orange shades and other rows
        /// dark greys.
        /// </summary>
        void _listBoxProfile_PaintBackground(DrawItemEventArgs e)
        {
            Rectangle r = e.Bounds;
            // Shrinks the rectangle by one pixel on each side horizontally and leaves its height
            // unchanged.
            r.Inflate(-1, 0);

            Color c, c1, c2;

            // Set Colour Rules
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                c = Color.FromArgb(224, 128, 64); c1 = Color.FromArgb(112, 64, 32); c2 = Color.FromArgb(224, 128, 64);
            }
            else
            {
                c = Color.FromArgb(34, 34, 34); c1 = Color.FromArgb(34, 34, 34); c2 = Color.FromArgb(78, 78, 78);
            }

            // Integer truncation applies here: 19-pixel bounds give halves 9 pixels tall.
            int height = (int)(r.Height * 0.5);
            Rectangle rect = new Rectangle(r.Left, r.Top, r.Width, height);

            Graphics g = e.Graphics;
            Rectangle rect2 = new Rectangle(r.Left, r.Top, r.Width, (int)(r.Height * 0.5));

            _graphicsManager.RenderBackground(g, new LinearGradientBrush(rect2, c1, c2, LinearGradientMode.Vertical), rect2);
            _graphicsManager.RenderBackground(g, new SolidBrush(c), new Rectangle(r.Left, r.Top + height, r.Width, height));

            // Draw Outer Outline
            SolidBrush myBrush = new SolidBrush(Color.DarkGray);
            // The pen comes from the shared graphics manager, so its brush must be set on that
            // manager first.
            _graphicsManager.GfxSolidBrush = myBrush;
            e.Graphics.DrawRectangle(_graphicsManager.CreatePenWithBrush(), r);
        }

        #region change
        private void _listBoxProfile_DoubleClick(object sender, EventArgs e)
        {
            RenameProfile();
        }

        /// <summary>
        /// Acts only when the list selection differs from the loaded profile and the save prompt
        /// was not cancelled. Otherwise it restores the previous selection. The lookup loop does
        /// not stop at the first match, so when names repeat, the last matching profile is the one
        /// loaded.
        /// </summary>
        private void _listBoxProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            DialogResult result = DialogResult.Cancel;
            if (!selectedProfile.Equals(_listBoxProfile.SelectedItem) && (result = ConfirmSaveAndContinue(_changingMessage)) != DialogResult.Cancel)
            {
                SuspendLayout();
                RemoveIncompleteProfile(result, selectedProfile);
                
                if ((_listBoxProfile.SelectedItem != null) && 
                        ((string)_listBoxProfile.SelectedItem != "New") )
                {
                    foreach (ProfileDefinition profile in _profileManager.Profiles)
                    {
                        if (profile.Account == (string)_listBoxProfile.SelectedItem)
                        {
                            _editor.Profile = profile;
                            _editor.SetSiteType(profile.SiteTypeFullText);
                            selectedProfile = profile.Account;
                            _editor.ReloadAccountSelector();
                        }
                    }
                }
                ResumeLayout();
            }
            else
            {
                // revert back to last selected
                _listBoxProfile.SelectedIndexChanged -= new EventHandler(_listBoxProfile_SelectedIndexChanged);
                SelectProfile(selectedProfile);
                _listBoxProfile.SelectedIndexChanged += new EventHandler(_listBoxProfile_SelectedIndexChanged);
            }
        }

        #endregion

        /// <summary>
        /// Acts only on OK, which comes from the invalid-allocation prompt. If the manager has no
        /// profile by that name, meaning it was never stored, the name is removed from the list and
        /// the editor state is cleared. Yes and No leave the list as it is.
        /// </summary>
        private void RemoveIncompleteProfile(DialogResult result, string savedProfile)
        {
            if (result == DialogResult.OK)
            {
                if (!_profileManager.HasProfile(savedProfile))
                {
                    selectedProfile = string.Empty;
                    _editor.Dirty = false;
                    _listBoxProfile.Items.Remove(savedProfile);
                }
            }
        }
        
        #region IL2DotNetLauncherPlugin Members//

        /// <summary>
        /// Raised by CloseProcedure when the window closes.
        /// </summary>
        public event EventHandler PluginClosed;

        public string UniqueID
        {
            get
            {
                return uniqueID;
            }
            set
            {
                uniqueID = value;
            }
        }
        /// <summary>
        /// Set the initialisation parameters.
        /// </summary>
        public PluginParameters PluginParam
        {
            // The value passed in is ignored.
            set
            {
            }
        }
        /// <summary>
        /// Gets the data identifier for this reopendable data.
        /// </summary>
        public string DataID
        {
            get
            {
                return dataId;
            }
        }
        /// <summary>
        /// Gets whether the last user-specified location should be restored as the startup location.
        /// </summary>
        public bool RestoreLocationAfterShutdown
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets whether the last user-specified size should be restored as the startup size.
        /// </summary>
        public bool RestoreSizeAfterShutdown
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets whether the user may be allowed to reposition this form.
        /// </summary>
        public bool RepositionAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The first close attempt asks about unsaved changes, and Cancel keeps the window open.
        /// Otherwise CloseProcedure runs and the flag is set, so later attempts skip the prompt.
        /// </summary>
        private void ProfilesFormDex_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_alreadyClosing || ConfirmSaveAndContinue(_closingMessage) != DialogResult.Cancel)
            {
                CloseProcedure(sender, e);
                _alreadyClosing = true;
            }
            else
            {
                e.Cancel = true;
                _alreadyClosing = false;
            }
        }

        /// <summary>
        /// Closure procedures.
        /// </summary>
        private void CloseProcedure(object sender, FormClosingEventArgs e)
        {
            // Raise the event to mark this form is closed.
            if (PluginClosed != null)
            {
                // While any handler is subscribed, the close is cancelled and each handler is
                // called asynchronously on a thread-pool thread, not the UI thread. Each receives
                // the same sender and event args.
                e.Cancel = true;
                foreach (System.EventHandler del in PluginClosed.GetInvocationList())
                {
                    del.BeginInvoke(sender, e, null, del);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the titles, captions, text, etc., of controls for the current language.
        /// </summary>
        private void PerformTranslations()
        {
            this.Text = _translator.GetWord("PROFILE_MANAGER");
            section1.Title = _translator.GetWord("PROFILE_MYPROFILES");
            section1.Caption = _translator.GetWord("PROFILE_MYPROFILES");
            _buttonRenameProfile.LabelText = _translator.GetWord("PROFILE_RENAME");
            renameProfileToolStripMenuItem.Text = _translator.GetWord("PROFILE_RENAME");
            _buttonNewProfile.LabelText = _translator.GetWord("PROFILE_ADD");
            _buttonDelete.LabelText = _translator.GetWord("PROFILE_DELETE");
            deleteProfileToolStripMenuItem.Text = _translator.GetWord("PROFILE_DELETE");

            // This one word is a fixed English string, not looked up through the translator.
            _closingMessage = "closing";
            _changingMessage = _translator.GetWord("PROFILE_MSG_CHANGING");
            _renameMessage = _translator.GetWord("PROFILE_MSG_RENAME");
            _cannotRenameProfile = _translator.GetWord("PROFILE_MSG_CANNOT_RENAME1");
            _to = _translator.GetWord("PROFILE_MSG_CANNOT_RENAME2");
            _profileWithNameExists = _translator.GetWord("PROFILE_MSG_CANNOT_RENAME3");
            _wouldYouLikeToSaveChanges = _translator.GetWord("PROFILE_MSG_SAVE1");
            _before = _translator.GetWord("PROFILE_MSG_SAVE2");
        }  
      
        #region InitializeComponent

        /// <summary>
        /// Holds the tooltip and context menu so that Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._listBoxProfile = new System.Windows.Forms.ListBox();
            this.contextMenuProfiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._buttonNewProfile = new L2.CommonControls.GraphicsButton();
            this._buttonDelete = new L2.CommonControls.GraphicsButton();
            this._buttonRenameProfile = new L2.CommonControls.GraphicsButton();
            this._panelLeft = new System.Windows.Forms.Panel();
            this.section1 = new L2.CommonControls.Profiles.TopSection();
            this._PanelMain = new System.Windows.Forms.Panel();
            this._panelBackground = new System.Windows.Forms.Panel();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.contextMenuProfiles.SuspendLayout();
            this._panelLeft.SuspendLayout();
            this._panelBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // _listBoxProfile
            // 
            this._listBoxProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this._listBoxProfile.BackColor = System.Drawing.Color.Black;
            this._listBoxProfile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._listBoxProfile.ContextMenuStrip = this.contextMenuProfiles;
            this._listBoxProfile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this._listBoxProfile.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._listBoxProfile.FormattingEnabled = true;
            this._listBoxProfile.Location = new System.Drawing.Point(3, 26);
            this._listBoxProfile.Name = "_listBoxProfile";
            this._listBoxProfile.Size = new System.Drawing.Size(133, 361);
            this._listBoxProfile.TabIndex = 115;
            this._listBoxProfile.DoubleClick += new System.EventHandler(this._listBoxProfile_DoubleClick);
            // 
            // contextMenuProfiles
            // 
            this.contextMenuProfiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameProfileToolStripMenuItem,
            this.deleteProfileToolStripMenuItem});
            this.contextMenuProfiles.Name = "contextMenuProfiles";
            this.contextMenuProfiles.Size = new System.Drawing.Size(158, 48);
            this.contextMenuProfiles.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuProfiles_Opening);
            // 
            // renameProfileToolStripMenuItem
            // 
            this.renameProfileToolStripMenuItem.Name = "renameProfileToolStripMenuItem";
            this.renameProfileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.renameProfileToolStripMenuItem.Text = "Rename Profile";
            // 
            // deleteProfileToolStripMenuItem
            // 
            this.deleteProfileToolStripMenuItem.Name = "deleteProfileToolStripMenuItem";
            this.deleteProfileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.deleteProfileToolStripMenuItem.Text = "Delete Profile";
            // 
            // _buttonNewProfile
            // 
            this._buttonNewProfile.AllowKeyboard = true;
            this._buttonNewProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this._buttonNewProfile.Depressed = null;
            this._buttonNewProfile.DialogResult = System.Windows.Forms.DialogResult.None;
            this._buttonNewProfile.Disabled = null;
            this._buttonNewProfile.DrawDropDownArrow = false;
            this._buttonNewProfile.DrawFocusRectangle = false;
            this._buttonNewProfile.ForeColor = System.Drawing.Color.White;
            this._buttonNewProfile.Highlit = null;
            this._buttonNewProfile.Icon = null;
            this._buttonNewProfile.LabelColor = System.Drawing.Color.White;
            this._buttonNewProfile.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonNewProfile.LabelText = "Add New Profile";
            this._buttonNewProfile.Location = new System.Drawing.Point(0, 392);
            this._buttonNewProfile.Name = "_buttonNewProfile";
            this._buttonNewProfile.Normal = null;
            this._buttonNewProfile.Size = new System.Drawing.Size(138, 21);
            this._buttonNewProfile.TabIndex = 116;
            this._buttonNewProfile.Click += new System.EventHandler(this._buttonNewProfile_Click);
            // 
            // _buttonDelete
            // 
            this._buttonDelete.AllowKeyboard = true;
            this._buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this._buttonDelete.Depressed = null;
            this._buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this._buttonDelete.Disabled = null;
            this._buttonDelete.DrawDropDownArrow = false;
            this._buttonDelete.DrawFocusRectangle = false;
            this._buttonDelete.ForeColor = System.Drawing.Color.White;
            this._buttonDelete.Highlit = null;
            this._buttonDelete.Icon = null;
            this._buttonDelete.LabelColor = System.Drawing.Color.White;
            this._buttonDelete.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonDelete.LabelText = "Delete Profile";
            this._buttonDelete.Location = new System.Drawing.Point(0, 438);
            this._buttonDelete.Name = "_buttonDelete";
            this._buttonDelete.Normal = null;
            this._buttonDelete.Size = new System.Drawing.Size(138, 21);
            this._buttonDelete.TabIndex = 117;
            this._buttonDelete.Click += new System.EventHandler(this._buttonDelete_Click);
            // 
            // _buttonRenameProfile
            // 
            this._buttonRenameProfile.AllowKeyboard = true;
            this._buttonRenameProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this._buttonRenameProfile.Depressed = null;
            this._buttonRenameProfile.DialogResult = System.Windows.Forms.DialogResult.None;
            this._buttonRenameProfile.Disabled = null;
            this._buttonRenameProfile.DrawDropDownArrow = false;
            this._buttonRenameProfile.DrawFocusRectangle = false;
            this._buttonRenameProfile.ForeColor = System.Drawing.Color.White;
            this._buttonRenameProfile.Highlit = null;
            this._buttonRenameProfile.Icon = null;
            this._buttonRenameProfile.LabelColor = System.Drawing.Color.White;
            this._buttonRenameProfile.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonRenameProfile.LabelText = "Rename Profile";
            this._buttonRenameProfile.Location = new System.Drawing.Point(0, 415);
            this._buttonRenameProfile.Name = "_buttonRenameProfile";
            this._buttonRenameProfile.Normal = null;
            this._buttonRenameProfile.Size = new System.Drawing.Size(138, 21);
            this._buttonRenameProfile.TabIndex = 118;
            this._buttonRenameProfile.Click += new System.EventHandler(this._buttonRenameProfile_Click);
            // 
            // _panelLeft
            // 
            this._panelLeft.Controls.Add(this._buttonDelete);
            this._panelLeft.Controls.Add(this._buttonRenameProfile);
            this._panelLeft.Controls.Add(this._buttonNewProfile);
            this._panelLeft.Controls.Add(this._listBoxProfile);
            this._panelLeft.Controls.Add(this.section1);
            this._panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._panelLeft.Location = new System.Drawing.Point(1, 1);
            this._panelLeft.Margin = new System.Windows.Forms.Padding(0);
            this._panelLeft.Name = "_panelLeft";
            this._panelLeft.Size = new System.Drawing.Size(139, 462);
            this._panelLeft.TabIndex = 119;
            // 
            // section1
            // 
            this.section1.BackColor = System.Drawing.Color.Black;
            this.section1.Caption = "My Profiles";
            this.section1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.section1.ForeColor = System.Drawing.Color.Silver;
            this.section1.GradBackground = false;
            this.section1.HelpButtonVisible = false;
            this.section1.Location = new System.Drawing.Point(0, 0);
            this.section1.Name = "section1";
            this.section1.Size = new System.Drawing.Size(139, 462);
            this.section1.TabIndex = 0;
            this.section1.Title = "My Profiles";
            // 
            // _PanelMain
            // 
            this._PanelMain.BackColor = System.Drawing.Color.Black;
            this._PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PanelMain.Location = new System.Drawing.Point(140, 1);
            this._PanelMain.Margin = new System.Windows.Forms.Padding(0);
            this._PanelMain.Name = "_PanelMain";
            this._PanelMain.Size = new System.Drawing.Size(573, 462);
            this._PanelMain.TabIndex = 120;
            // 
            // _panelBackground
            // 
            this._panelBackground.BackColor = System.Drawing.Color.Black;
            this._panelBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._panelBackground.Controls.Add(this._PanelMain);
            this._panelBackground.Controls.Add(this._panelLeft);
            this._panelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBackground.Location = new System.Drawing.Point(0, 0);
            this._panelBackground.Margin = new System.Windows.Forms.Padding(0);
            this._panelBackground.Name = "_panelBackground";
            this._panelBackground.Padding = new System.Windows.Forms.Padding(1);
            this._panelBackground.Size = new System.Drawing.Size(716, 466);
            this._panelBackground.TabIndex = 0;
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "AccObj";
            this.dataColumn9.DataType = typeof(object);
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "AccObj";
            this.dataColumn4.DataType = typeof(object);
            // 
            // ProfilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(716, 466);
            this.Controls.Add(this._panelBackground);
            this.MaximumSize = new System.Drawing.Size(732, 10000);
            this.MinimumSize = new System.Drawing.Size(732, 38);
            this.Name = "ProfilesForm";
            this.Text = "Profile Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProfilesFormDex_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.ProfilesForm_Shown);
            this.contextMenuProfiles.ResumeLayout(false);
            this._panelLeft.ResumeLayout(false);
            this._panelBackground.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region IL2DotNetLauncherPlugin Members

        /// <summary>
        /// Explicit interface implementation that returns the form's own Location.
        /// </summary>
        Point IL2DotNetLauncherPlugin.Location
        {
            get { return base.Location; }
        }

        #endregion
    }
    /// <summary>
    /// A Section whose title is the translated word for PROFILE_NAME, looked up once through the
    /// translator passed to its constructor.
    /// </summary>
    internal class BottomSection : Section
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        public BottomSection(Translator translator)
        {
            InitializeComponent(translator);
        }

        private void InitializeComponent(Translator translator)
        {
            this.SuspendLayout();
            // 
            // BottomSection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "BottomSection";
            this.Title = translator.GetWord("PROFILE_NAME");
            this.ResumeLayout(false);
        }
    }
}
