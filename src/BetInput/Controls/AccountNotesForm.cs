/*
 * Shows a single shared, top-most window of client and account notes, built from eight read-only
 * coloured sections stacked in a top-down flow panel. CreateForm, under a static lock, keeps the
 * open window when client and account are equal, or closes it and shows a new one. Show raises
 * OnLoad, which creates an AccountNotesFormPresenter that fills the sections through their models.
 * Text or visibility changes in a section rerun DoLayout, which sizes the visible sections to fit
 * the primary monitor, and the auto-sized panel's SizeChanged handler then fits the form around
 * it. A click, or a key the presenter handles, closes the form, and its Closed event clears the
 * shared instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;

namespace L2.CommonControls.BetInput.Controls
{
    public class AccountNotesForm : Form, IAccountNotesFormView
    {
        /// <summary>
        /// The eight sections in the order given to InitializeTextBoxes, which is also the order
        /// they are added to the top-down panel and so the order shown: client details, agreements,
        /// title, black, red, green, account restrictions, client restrictions.
        /// </summary>
        private IClientNotesTextBoxView[] _textBoxes;
        /// <summary>
        /// Set by OnClosing; once true, DoLayout and the panel's size handler return at once, so
        /// content changes during closing no longer resize, re-centre or focus the form.
        /// </summary>
        private bool _closing;

        private readonly IClientDetails _clientDetails;
        private readonly IAccountDetails _accountDetails;

        /// <summary>
        /// Serialises CreateForm so two callers cannot replace the shared instance at the same
        /// time.
        /// </summary>
        private static readonly object InstanceLock = new object();

        /// <summary>
        /// The form currently open, or null; set in ShowNotes and cleared by CloseInstance or by
        /// the form's Closed event.
        /// </summary>
        private static IAccountNotesFormView _instance;

        /// <summary>
        /// Handed to the presenter; null means the agreement state is unknown and makes the
        /// presenter show a service-error warning.
        /// </summary>
        private bool? _hasUnsignedAgreements;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private ClientNotesTextBox agreementsTextBox;
        private ClientNotesTextBox textBoxGreenSection;
        private ClientNotesTextBox textBoxRedSection;
        private ClientNotesTextBox textBoxBlackSection;
        private ClientNotesTextBox textBoxTitleSection;
        private ClientNotesTextBox textBoxClientDetailsSection;
        private ClientNotesTextBox textBoxClientTradingRestrictionsSection;
        private ClientNotesTextBox textBoxAccountTradingestrictionsSection;
        /// <summary>
        /// Disposed with the form; holds the panel, the sections and, after OnLoad, the presenter,
        /// so disposing the form also unhooks the presenter's key handler.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        private AccountNotesForm()
        {
            InitializeComponent();

            // Reading Handle forces each text box's window handle to be created now, before
            // InitializeTextBoxes hooks events and hides the boxes. Not under Mono: it leaves a box
            // whose handle is made before the panel's out of the panel, so no section shows.
            if (Type.GetType("Mono.Runtime") == null)
            {
                _ = this.textBoxClientDetailsSection.Handle;
                _ = this.textBoxTitleSection.Handle;
                _ = this.textBoxBlackSection.Handle;
                _ = this.textBoxRedSection.Handle;
                _ = this.textBoxGreenSection.Handle;
                _ = this.agreementsTextBox.Handle;
                _ = this.textBoxAccountTradingestrictionsSection.Handle;
                _ = this.textBoxClientTradingRestrictionsSection.Handle;
            }
            InitializeTextBoxes(this.textBoxClientDetailsSection, this.agreementsTextBox, this.textBoxTitleSection, this.textBoxBlackSection,
                this.textBoxRedSection, this.textBoxGreenSection, this.textBoxAccountTradingestrictionsSection, this.textBoxClientTradingRestrictionsSection);
        }

        /// <summary>
        /// Must run after InitializeComponent, since it moves the already-built sections into
        /// flowLayoutPanel1; each view must be both a Component and a Control or the casts throw.
        /// Every section starts hidden, and layout is suspended so the panel is laid out once after
        /// all eight are in.
        /// </summary>
        private void InitializeTextBoxes(params IClientNotesTextBoxView[] textBoxes)
        {
            _textBoxes = textBoxes;

            SuspendLayout();
            foreach (IClientNotesTextBoxView textBoxView in _textBoxes)
            {
                components.Add((Component)textBoxView);

                textBoxView.Visible = false;
                flowLayoutPanel1.Controls.Add((Control)textBoxView);

                textBoxView.TextChanged += OnTextboxTextChanged;
                textBoxView.VisibleChanged += OnTextboxVisibleChanged;
                textBoxView.KeyDown += OnTextboxKeyDown;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Any click on the form closes it; OnLoad also routes each section's clicks here.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Close();
        }

        /// <summary>
        /// Re-raises the key on the form so subscribers to IAccountNotesFormView.KeyDown, such as
        /// the presenter's Enter/Escape handler, see keys pressed while a section has focus.
        /// </summary>
        private void OnTextboxKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// The panel is AutoSize with GrowAndShrink, so its size follows the sections DoLayout has
        /// sized; the form gets 25 px extra width and 50 px extra height, then the panel is centred
        /// horizontally. Example: a 505 by 400 panel gives a 530 by 450 form, offset 530 - 505 - 5
        /// = 20, panel X = 10.
        /// </summary>
        private void FlowLayoutPanel1SizeChanged(object sender, EventArgs e)
        {
            if (_closing)
            {
                return;
            }

            Height = flowLayoutPanel1.Height + 50;
            Width = flowLayoutPanel1.Width + 25;

            int flowLayoutPanelOffset = Width - flowLayoutPanel1.Width - 5;
            flowLayoutPanel1.Location = new Point(flowLayoutPanelOffset / 2, flowLayoutPanel1.Location.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 2, 2, ClientRectangle.Width - 4, ClientRectangle.Height - 4);
        }

        private void OnTextboxVisibleChanged(object sender, EventArgs e)
        {
            DoLayout();
        }

        private void OnTextboxTextChanged(object sender, EventArgs e)
        {
            DoLayout();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            _closing = true;
            base.OnClosing(e);
        }

        /// <summary>
        /// All visible sections get the widest desired width, capped at the primary monitor width
        /// less 100. Their heights are scaled by one common factor when their sum exceeds the
        /// monitor height less 100. Example: desired heights 300, 500 and 400 on a 1080 px monitor
        /// give a cap of 980 and a factor of 980 / 1200, about 0.817, so heights become 245, 408
        /// and 327. The form is then laid out, centred on screen and focused.
        /// </summary>
        private void DoLayout()
        {
            if (_closing)
            {
                return;
            }

            IClientNotesTextBoxView[] textBoxes = Array.FindAll(_textBoxes,
                c => c.Visible);

            if (textBoxes.Length == 0)
            {
                return;
            }

            int totalHeight = 0;
            int maxWidth = 0;

            foreach (IClientNotesTextBoxView text in textBoxes)
            {
                Size preferredSize = text.DesiredSize;
                totalHeight += preferredSize.Height;
                maxWidth = Math.Max(maxWidth, preferredSize.Width);
            }

            int maxHeight = SystemInformation.PrimaryMonitorSize.Height - 100;
            int maxWidth2 = SystemInformation.PrimaryMonitorSize.Width - 100;

            double scaleHeight = totalHeight > maxHeight ? Convert.ToDouble(maxHeight) / Convert.ToDouble(totalHeight): 1.0;

            foreach (ClientNotesTextBox textBox in textBoxes)
            {
                textBox.Height = Convert.ToInt32(scaleHeight * textBox.DesiredSize.Height);
                textBox.Width = Math.Min(maxWidth2, maxWidth);
            }

            PerformLayout();
            CenterToScreen();
            Focus();
        }

        /// <summary>
        /// Called by the presenter after it changes section models; runs the panel's size handler
        /// directly, so the form is refitted even when the panel's size stayed the same and
        /// SizeChanged did not fire.
        /// </summary>
        public void AdjustSize()
        {
            FlowLayoutPanel1SizeChanged(this, EventArgs.Empty);
        }

        private static void CloseInstance()
        {
            if (_instance != null)
            {
                _instance.Close();
                _instance = null;
            }
        }

        public static IAccountNotesFormView GetForm()
        {
            return _instance;
        }

        /// <summary>
        /// Compares client and account with static object.Equals, so two nulls count as equal. When
        /// both match the open form, that form is kept as it is and hasUnsignedAgreements is not
        /// applied; otherwise any open form is closed and a new one shown. The final check throws
        /// InvalidOperationException if no instance is set afterwards.
        /// </summary>
        public static void CreateForm(IClientDetails clientDetails, IAccountDetails accountDetails, bool? hasUnsignedAgreements)
        {
            lock (InstanceLock)
            {
                if (_instance != null)
                {
                    if (!Equals(clientDetails, _instance.ClientDetails) ||
                        !Equals(accountDetails, _instance.AccountDetails))
                    {
                        CloseInstance();
                        CreateInstance(clientDetails, accountDetails, hasUnsignedAgreements);
                    }
                }
                else
                {
                    CreateInstance(clientDetails, accountDetails, hasUnsignedAgreements);
                }

                if (_instance == null)
                {
                    throw new InvalidOperationException("AccountNotesForm instance not set");
                }
            }
        }

        private static void CreateInstance(IClientDetails clientDetails, IAccountDetails accountDetails, bool? hasUnsignedAgreements)
        {
            var accountNotesForm = new AccountNotesForm(clientDetails, accountDetails, hasUnsignedAgreements);

            ShowNotes(accountNotesForm);
        }

        /// <summary>
        /// Switches the calling thread's culture and UI culture to en-GB, which stays in force for
        /// all later work on that thread, not only this form. _instance is stored before Show so
        /// GetForm already returns this form while Show raises OnLoad.
        /// </summary>
        private static void ShowNotes(AccountNotesForm accountNotesForm)
        {
            var cultureUnitedKingdom = new CultureInfo("en-GB");

            Thread.CurrentThread.CurrentCulture = cultureUnitedKingdom;
            Thread.CurrentThread.CurrentUICulture = cultureUnitedKingdom;

            _instance = accountNotesForm;

            accountNotesForm.TopMost = true;

            accountNotesForm.Closing += AccountNotesFormOnClosing;
            accountNotesForm.Closed += AccountNotesFormOnClosed;

            accountNotesForm.Show();
        }

        private static void AccountNotesFormOnClosing(object sender, CancelEventArgs e)
        {
            var form = (Form)sender;
            form.Visible = false;
            Thread.Sleep(100);
        }

        /// <summary>
        /// Clears the shared reference atomically so GetForm returns null and the next CreateForm
        /// builds a new form.
        /// </summary>
        private static void AccountNotesFormOnClosed(object sender, EventArgs e)
        {
            Interlocked.Exchange(ref _instance, null);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so all controls exist and are wired
        /// before these fields are stored; OnLoad later reads them through the public properties.
        /// </summary>
        private AccountNotesForm(IClientDetails clientDetails, IAccountDetails accountDetails, bool? hasUnsignedAgreements) : this()
        {
            _clientDetails = clientDetails;
            _accountDetails = accountDetails;
            _hasUnsignedAgreements = hasUnsignedAgreements;
        }

        /// <summary>
        /// Runs when Show first displays the form. The presenter fills the section models during
        /// its own constructor and is added to components so it is disposed with the form. Each
        /// section's click is forwarded to OnClick, so clicking any section closes the form.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var presenter = new AccountNotesFormPresenter(this, ClientDetails, AccountDetails, HasUnsignedAgreements);
            components.Add(presenter);

            EventHandler onClick = (sender, eForDel) => OnClick(eForDel);
            textBoxTitleSection.Click += onClick;
            agreementsTextBox.Click += onClick;
            textBoxBlackSection.Click += onClick;
            textBoxRedSection.Click += onClick;
            textBoxGreenSection.Click += onClick;
            textBoxClientDetailsSection.Click += onClick;
            textBoxAccountTradingestrictionsSection.Click += onClick;
            textBoxClientTradingRestrictionsSection.Click += onClick;
        }

        public IClientDetails ClientDetails
        {
            get
            {
                return _clientDetails;
            }
        }

        public IAccountDetails AccountDetails
        {
            get
            {
                return _accountDetails;
            }
        }

        public bool? HasUnsignedAgreements
        {
            get
            {
                return _hasUnsignedAgreements;
            }
        }

        public ClientNotesTextBox1Model BlackSectionModel
        {
            get
            {
                return textBoxBlackSection.Model;
            }
        }

        public ClientNotesTextBox1Model ClientTradingRestrictionsModel
        {
            get
            {
                return textBoxClientTradingRestrictionsSection.Model;
            }
        }


        public ClientNotesTextBox1Model AccountTradingRestrictionsModel
        {
            get
            {
                return textBoxAccountTradingestrictionsSection.Model;
            }
        }


        public ClientNotesTextBox1Model GreenSectionModel
        {
            get
            {
                return textBoxGreenSection.Model;
            }
        }

        public ClientNotesTextBox1Model RedSectionModel
        {
            get
            {
                return textBoxRedSection.Model;
            }
        }

        public ClientNotesTextBox1Model TitleModel
        {
            get
            {
                return textBoxTitleSection.Model;
            }
        }

        public ClientNotesTextBox1Model AgreementsModel
        {
            get
            {
                return agreementsTextBox.Model;
            }
        }

        public ClientNotesTextBox1Model ClientDetailsModel
        {
            get
            {
                return textBoxClientDetailsSection.Model;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountNotesForm));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.textBoxTitleSection = new ClientNotesTextBox();
            this.agreementsTextBox = new ClientNotesTextBox();
            this.textBoxClientDetailsSection = new ClientNotesTextBox();
            this.textBoxGreenSection = new ClientNotesTextBox();
            this.textBoxRedSection = new ClientNotesTextBox();
            this.textBoxBlackSection = new ClientNotesTextBox();
            this.textBoxAccountTradingestrictionsSection = new ClientNotesTextBox();
            this.textBoxClientTradingRestrictionsSection = new ClientNotesTextBox();
            this.components.Add(this.flowLayoutPanel1);
            this.components.Add(this.textBoxTitleSection);
            this.components.Add(this.agreementsTextBox);
            this.components.Add(this.textBoxClientDetailsSection);
            this.components.Add(this.textBoxGreenSection);
            this.components.Add(this.textBoxRedSection);
            this.components.Add(this.textBoxBlackSection);
            this.components.Add(this.textBoxAccountTradingestrictionsSection);
            this.components.Add(this.textBoxClientTradingRestrictionsSection);
            this.SuspendLayout();
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(10, 12);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.FlowLayoutPanel1SizeChanged);
            // 
            // textBoxTitleSection
            // 
            resources.ApplyResources(this.textBoxTitleSection, "textBoxTitleSection");
            this.textBoxTitleSection.BackColor = System.Drawing.Color.White;
            this.textBoxTitleSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Bold);
            this.textBoxTitleSection.MinimumSize = new System.Drawing.Size(505, 4);
            this.textBoxTitleSection.Name = "textBoxTitleSection";
            this.textBoxTitleSection.ReadOnly = true;
            this.textBoxTitleSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // agreementsTextBox
            // 
            resources.ApplyResources(this.agreementsTextBox, "agreementsTextBox");
            this.agreementsTextBox.BackColor = System.Drawing.Color.White;
            this.agreementsTextBox.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Bold);
            this.agreementsTextBox.MinimumSize = new System.Drawing.Size(505, 4);
            this.agreementsTextBox.Name = "agreementsTextBox";
            this.agreementsTextBox.ReadOnly = true;
            this.agreementsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxClientDetailsSection
            // 
            resources.ApplyResources(this.textBoxClientDetailsSection, "textBoxClientDetailsSection");
            this.textBoxClientDetailsSection.BackColor = System.Drawing.Color.White;
            this.textBoxClientDetailsSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Bold);
            this.textBoxClientDetailsSection.MinimumSize = new System.Drawing.Size(505, 4);
            this.textBoxClientDetailsSection.Name = "textBoxClientDetailsSection";
            this.textBoxClientDetailsSection.ReadOnly = true;
            this.textBoxClientDetailsSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxGreenSection
            // 
            resources.ApplyResources(this.textBoxGreenSection, "textBoxGreenSection");
            this.textBoxGreenSection.BackColor = System.Drawing.Color.ForestGreen;
            this.textBoxGreenSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Regular);
            this.textBoxGreenSection.MinimumSize = new System.Drawing.Size(504, 4);
            this.textBoxGreenSection.Name = "textBoxGreenSection";
            this.textBoxGreenSection.ReadOnly = true;
            this.textBoxGreenSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // textBoxRedSection
            // 
            resources.ApplyResources(this.textBoxRedSection, "textBoxRedSection");
            this.textBoxRedSection.BackColor = System.Drawing.Color.Red;
            this.textBoxRedSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Regular);
            this.textBoxRedSection.MinimumSize = new System.Drawing.Size(504, 4);
            this.textBoxRedSection.Name = "textBoxRedSection";
            this.textBoxRedSection.ReadOnly = true;
            this.textBoxRedSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // textBoxBlackSection
            // 
            resources.ApplyResources(this.textBoxBlackSection, "textBoxBlackSection");
            this.textBoxBlackSection.BackColor = System.Drawing.Color.Black;
            this.textBoxBlackSection.ForeColor = System.Drawing.Color.White;
            this.textBoxBlackSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Regular);
            this.textBoxBlackSection.MinimumSize = new System.Drawing.Size(504, 4);
            this.textBoxBlackSection.Name = "textBoxBlackSection";
            this.textBoxBlackSection.ReadOnly = true;
            this.textBoxBlackSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;

            resources.ApplyResources(this.textBoxAccountTradingestrictionsSection, "textBoxBlackSection");
            this.textBoxAccountTradingestrictionsSection.BackColor = System.Drawing.Color.Black;
            this.textBoxAccountTradingestrictionsSection.ForeColor = System.Drawing.Color.White;
            this.textBoxAccountTradingestrictionsSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Regular);
            this.textBoxAccountTradingestrictionsSection.MinimumSize = new System.Drawing.Size(504, 4);
            this.textBoxAccountTradingestrictionsSection.Name = "textBoxAccountTradingestrictionsSection";
            this.textBoxAccountTradingestrictionsSection.ReadOnly = true;
            this.textBoxAccountTradingestrictionsSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;

            resources.ApplyResources(this.textBoxClientTradingRestrictionsSection, "textBoxBlackSection");
            this.textBoxClientTradingRestrictionsSection.BackColor = System.Drawing.Color.Black;
            this.textBoxClientTradingRestrictionsSection.ForeColor = System.Drawing.Color.White;
            this.textBoxClientTradingRestrictionsSection.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 12F, System.Drawing.FontStyle.Regular);
            this.textBoxClientTradingRestrictionsSection.MinimumSize = new System.Drawing.Size(504, 4);
            this.textBoxClientTradingRestrictionsSection.Name = "textBoxClientTradingRestrictionsSection";
            this.textBoxClientTradingRestrictionsSection.ReadOnly = true;
            this.textBoxClientTradingRestrictionsSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;


            // 
            // AccountNotesForm
            // 
            resources.ApplyResources(this, "$this");
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "AccountNotesForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
        #endregion

        #region IAccountNotesFormView Members

        /// <summary>
        /// Subscribers to the view's KeyDown are attached to the form's own KeyDown event, which
        /// OnTextboxKeyDown also raises for keys pressed in a section.
        /// </summary>
        event KeyEventHandler IAccountNotesFormView.KeyDown
        {
            add { KeyDown += value; }
            remove { KeyDown -= value; }
        }

        void IAccountNotesFormView.Close() => Close();

        #endregion
    } // class AccountNotesForm
} // namespace 
