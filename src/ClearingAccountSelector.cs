/*
 * A drop-down list of clearing accounts filled from a tax bucket service, with each entry's
 * description shown as a tooltip beside the highlighted item. Initialise must be called before
 * RequestClearingAccounts; until then, RequestClearingAccounts does nothing. Each status event
 * from the service rebuilds the list as a fixed "Default" entry followed by the returned accounts,
 * then selects the first entry. The rebuild helpers marshal themselves onto the control's thread,
 * and disposing the control unhooks and disposes the service.
 */
using L2.Business;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls
{
    public class ComboBoxItem
    {
        public string TooltipText { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Returning Value makes the account code both the text the combo shows and what
        /// GetSelectedClearingAccount returns.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }


    public class ClearingAccountSelector : ComboBox, IDisposable
    {
        private TaxBucketService _taxbucketservice;

        private readonly IUserManager _userManager;

        public ClearingAccountSelector() : this(UserManager.Instance)
        {
            
        }

        private delegate void SetIndexDelegate();
        private delegate void UpdateComboDelegate(string account, string text);


        
        public ClearingAccountSelector(IUserManager userManager)
        {
            _userManager = userManager;
            InitializeComponent();

            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // Zero delays make the tooltip appear as soon as Show is called from the draw handler.
            var tool = new ToolTip { AutoPopDelay = 0, InitialDelay = 0, ReshowDelay = 0, ShowAlways = true };

            // Owner drawing is what reveals which item is highlighted while the list is open; the
            // tooltip is placed just below that item's bounds.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += (s, e) =>
            {
                // DrawItem can be raised with an index of -1 when there is no item to draw.
                if (e.Index < 0) return;
                e.DrawBackground();

                string item = ((ComboBoxItem)Items[e.Index]).Value;
                string itemText = ((ComboBoxItem) Items[e.Index]).TooltipText;
                using (var brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(item, e.Font, brush, e.Bounds);
                }

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && DroppedDown)
                    tool.Show(itemText, this, e.Bounds.Right, e.Bounds.Bottom + 4);

                e.DrawFocusRectangle();
            };

            this.DropDownClosed += (s, e) => tool.Hide(this);
        }

        void _taxbucketservice_OnUpdateStatus(object sender, TaxStatusEventArgs e)
        {
            ClearItems();

            // The default entry is added first on every rebuild, so index 0 is valid when
            // UpdateSelectedIndex runs.
            UpdateComboProc("Default", "No override");

            
            foreach (var clearingaccount in e.ClearingAccounts)
            {
                UpdateComboProc(clearingaccount.Account, clearingaccount.Description); 
            }

            UpdateSelectedIndex();
        }

        private void ClearItems()
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the clear, the adds and the selection keep their order
                // even when the event fires on another thread.
                this.Invoke(new SetIndexDelegate(ClearItems));
            }
            else
            {
                this.Items.Clear();
            }
        }

        private void UpdateSelectedIndex()
        {
            if (InvokeRequired)
            {
                this.Invoke(new SetIndexDelegate(UpdateSelectedIndex));
            }
            else
            {
                this.SelectedIndex = 0;
            }
        }

        private void UpdateComboProc(string account, string text)
        {
            if (InvokeRequired)
            {
                this.Invoke(new UpdateComboDelegate(UpdateComboProc), account, text);
            }
            else
            {

                this.Items.Add(new ComboBoxItem {Value = account, TooltipText = text});
            }
        }


        public void Initialise()
        {
            // Only the first call creates and subscribes to the service, so repeated calls don't
            // add duplicate handlers.
            if (_taxbucketservice == null)
            {
                _taxbucketservice = new TaxBucketService();
                _taxbucketservice.OnUpdateStatus+= _taxbucketservice_OnUpdateStatus;
            }
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public void RequestClearingAccounts(string instrument, string exchange, string account)
        {
            if (_taxbucketservice != null)
            {
                _taxbucketservice.RequestClearingAccounts(_userManager.L2UserName, instrument, exchange, account);
            }
        }

        public string GetSelectedClearingAccount()
        {
            // Requires a selection: when SelectedIndex is -1, the Items indexer throws.
            return Items[this.SelectedIndex].ToString();
        }


        public new void Dispose()
        {
            base.Dispose();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _taxbucketservice != null)
            {
                // Unsubscribing before disposal and nulling the field make a second Dispose skip
                // this block.
                _taxbucketservice.OnUpdateStatus -= _taxbucketservice_OnUpdateStatus;
                _taxbucketservice.Dispose();
                _taxbucketservice = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }

}
