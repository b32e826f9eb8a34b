/*
 * Shows a picture button on a deal ticket that opens a quick profile form for the bound order.
 * Assigning L2OrderFix decides whether the button is enabled and visible. A click builds a
 * ProfileDefinition and launches a QuickProfileForm above a BlanketForm that covers the parent
 * form. The ProfileDefinition is built from the order's profile, or is a fresh one after a
 * site-type choice when SiteType is "P+C+M+". When the form closes, an OK result writes the
 * profile and its cumulative quantity back to the order, and QpFormClosing is raised; the _order
 * and _blanketForm fields carry state from the click to that closing handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.Profiles;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.InstrumentDefinition.InstrumentTypes;


namespace L2.CommonControls.DealTicket
{
    public class QuickProfileButton : GraphicsButton, IOrderBoundControl
    {

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // QuickProfileButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Depressed = global::L2.CommonControls.Properties.Resources.QPDefault;
            this.Disabled = global::L2.CommonControls.Properties.Resources.QPDisabled;
            this.DrawFocusRectangle = false;
            this.Highlit = global::L2.CommonControls.Properties.Resources.QPDefault;
            this.Name = "QuickProfileButton";
            this.Normal = global::L2.CommonControls.Properties.Resources.QPDefault;
            this.Size = new System.Drawing.Size(48, 40);
            this.Click += new System.EventHandler(this.QuickProfileButton_Click);
            this.ResumeLayout(false);

        }

        #endregion

        public QuickProfileButton()
        {
            InitializeComponent();
            // The field is set directly because the DrawFocusRectangle setter below discards every
            // value, including the one InitializeComponent assigns.
            m_DrawFocusRectangle = false;
        }

        /// <summary>
        /// Raised at the end of qpf_FormClosing whatever the dialog result, after any OK result has
        /// already been written to the order.
        /// </summary>
        public event MethodInvoker QpFormClosing;


        private L2Order_Fix _order;


        public L2Order_Fix L2OrderFix
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;

                try
                {
                    // Enabled only for a non-null order with neither BaseOrder nor ParentOrder
                    // set, so a child order leaves the button disabled.
                    Enabled = _order != null && _order.BaseOrder == null && _order.ParentOrder == null;
                }
                catch (Exception e)
                {
                    // A failure here disables the button and does not stop the visibility check
                    // below, which runs in its own try.
                    Enabled = false;
                    Logger.LogError("Failed to assign enabled property of quick profile button.", e);
                }
                                
                try
                {
                    //Show quick profile button if customer is an internal user or has subaccounts 
                    //and instrument is equity, a plain instrument or over the counter
                    Visible = (AccountManager.Instance.HasSubAccounts || AccountManager.Instance.IGUser)
                        && _order != null && (_order.Instrument is InstrumentDefinitionEquity
                            || !(_order.Instrument == null || _order.Instrument.AltInstrument != null) 
                            || _order.Instrument is InstrumentDefinitionOTC);
                }
                catch (Exception e)
                {
                    Visible = false;
                    Logger.LogError("Failed to assign visible property of quick profile button.", e);
                }
            }
        }

        /// <summary>
        /// Assignments are ignored, so the focus rectangle stays as m_DrawFocusRectangle, which the
        /// constructor sets to false.
        /// </summary>
        public override bool DrawFocusRectangle
        {
            get { return m_DrawFocusRectangle; }
            set { }
        }

        private string _siteType;
        public string SiteType
        {
            get { return _siteType; }
            set { _siteType = value; }
        }

        /// <summary>
        /// Chooses which QuickProfileForm constructor LaunchQuickProfileScreen calls.
        /// </summary>
        private bool _isOTC;
        public bool IsOTC
        {
            get { return _isOTC; }
            set { _isOTC = value; }
        }

        private void LaunchQuickProfileScreen(ProfileDefinition profile)
        {
            // A MinValue quantity is treated as unset and passed as 0; other values are truncated
            // to int, e.g. 12.7 becomes 12.
            int qty = _order.Quantity.IsMinValue()? 0 : (int)_order.Quantity;
            double fractionalSize =_order.Instrument.Exchange.FractionalSize;

            QuickProfileForm fm;
            if (_isOTC)
            {
                // In this branch the fourth argument !_isOTC is false.
                fm = new QuickProfileForm(profile, qty, fractionalSize, !_isOTC);
            }
            else
            {
                fm = new QuickProfileForm(profile, qty, fractionalSize);
            }            

            // The parent form is made topmost and covered by a new BlanketForm; the quick profile
            // form is then owned by the blanket so it stays above it.
            if (ParentForm != null)
            {
                ParentForm.TopMost = true;
                _blanketForm = new BlanketForm(ParentForm);
            }
            _blanketForm.Show();
            _blanketForm.TopMost = true;
            fm.FormClosing += qpf_FormClosing;
            fm.Show();
            fm.TopMost = true;
            fm.Owner = _blanketForm;
        }


        /// <summary>
        /// Created for each launch and closed when the quick profile form closes.
        /// </summary>
        Form _blanketForm;

        private void qpf_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuickProfileForm qpf = sender as QuickProfileForm;
            // Unsubscribing means the handler runs once for each form instance.
            qpf.FormClosing -= qpf_FormClosing;
            _blanketForm.Close();

            Form ownerForm = ParentForm;
            // Setting TopMost true then false brings the parent form forward and then stops it
            // staying on top.
            ownerForm.TopMost = true;
            ownerForm.TopMost = false;


            ProfileDefinition profile = qpf.Profile;

            // Only OK writes back: the order takes the edited profile, and its quantity becomes
            // the profile's CumulativeQuantity.
            if (qpf.DialogResult == DialogResult.OK)
            {
                _order.AccountProfile = profile;
                _order.Quantity = profile.CumulativeQuantity;
            }

            if (QpFormClosing != null)
                QpFormClosing();

        }


        private void CreateProfileAndLaunchScreen(ProfileDefinition profile, string siteType)
        {
            profile.Account = "Quick Profile";
            profile.SiteType = siteType;
            LaunchQuickProfileScreen(profile);

        }

        private void QuickProfileButton_Click(object sender, EventArgs e)
        {
            // For "P+C+M+" the user first picks a site type in a modal dialog; anything but OK
            // launches nothing, and the using block disposes the dialog either way.
            if (_siteType == "P+C+M+")
            {
                using (
                    SiteTypeSelectForm siteTypeForm = new SiteTypeSelectForm()
                    {
                        StartPosition = FormStartPosition.CenterParent
                    })
                {
                    if (siteTypeForm.ShowDialog(this) == DialogResult.OK)
                    {
                        CreateProfileAndLaunchScreen(new ProfileDefinition(), siteTypeForm.ProfileSiteType);
                    }
                }
            }
            else
            {
                // A new ProfileDefinition is built from the order's profile when that is a
                // ProfileDefinition, otherwise an empty one is used; the order's AccountProfile
                // changes only on OK.
                CreateProfileAndLaunchScreen(
                    ((_order.AccountProfile as ProfileDefinition) != null) ?
                        new ProfileDefinition(_order.AccountProfile as ProfileDefinition) :
                        new ProfileDefinition(),
                      _siteType
                  );

            }
        }

        /// <summary>
        /// Each image getter returns a fixed resource and each setter stores that same resource
        /// whatever is assigned, so the designer assignments in InitializeComponent cannot change
        /// the artwork.
        /// </summary>
        public Image Normal
        {
            get { return Properties.Resources.QPDefault; }
            set { m_normalImage = Properties.Resources.QPDefault; }
        }

        public Image Highlit
        {
            get { return Properties.Resources.QPDefault; }
            set { m_highlitImage = Properties.Resources.QPDefault; }
        }

        public Image Depressed
        {
            get { return Properties.Resources.QPDefault; }
            set { m_depressedImage = Properties.Resources.QPDefault; }
        }

        public Image Disabled
        {
            get { return Properties.Resources.QPDisabled; }
            set { m_disabledImage = Properties.Resources.QPDisabled; }
        }

    }
}
