/*
 * Shows a market summary for one instrument in a fixed tool window with an embedded Chromium
 * browser. The constructors resolve the instrument's epic and lot size. They then decide whether
 * the account is internal (the user's static account, or one AccountManager knows) or external. On
 * Load, tiered margins are requested for that account; the margin callback stores them and starts
 * an asynchronous market-summary REST call. The result is marshalled back to the UI thread and
 * rendered as HTML, or as an error page. When CloseRequest has subscribers, closing is cancelled
 * and left to them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CefSharp;
using IG.L2.FrontEnd.DealingRest.Exceptions;
using IG.L2.FrontEnd.DealingRest.Factory;
using IG.L2.FrontEnd.DealingRest.Requests;
using IG.L2.FrontEnd.DealingRest.Responses;
using IG.L2.FrontEnd.DealingRest.Services;
using L2.Business;
using L2.Business.AccountManagement.Coordination;
using L2.Business.BetInputAccountService;
using L2.Business.InstrumentDistanceRules;
using L2.CommonControls.Utils;
using L2.GeneralFunctionLibrary.Logger;
using System.Linq;
using System.Diagnostics;
using L2.Business.AccountManagement;

namespace L2.CommonControls.DealTicket
{
    public class MarketInfoForm : Form
    {
        private const string GENERIC_ERROR_MESSAGE = "Error returned from Dealing Rest Market Summary : {0}";
        private const string MARKET_INFO_UNAVAILABLE = "Market information not available.";

        /// <summary>
        /// Account sent with the summary request. In the external case set by the four-argument
        /// constructor, it keeps the AccountManager value.
        /// </summary>
        private readonly string _account;
        /// <summary>
        /// Set only for external accounts. OnLoad uses it in place of _account when
        /// _isInternalAccount is false.
        /// </summary>
        private readonly string _externalAccount;
        private readonly bool _isInternalAccount;
        private readonly IMarketService _marketService;
        private readonly AccountManager _accountManager;
        private readonly IAbstractIdentifier<IAccountDetails> _accountDetails;
        private readonly InstrumentDistanceRule _instrumentDistanceRule;
        private readonly InstrumentDefinitionClass _instrumentDefinition;
        private readonly MarketInfoLayoutService _marketInfoLayoutService;
        /// <summary>
        /// Symbol used for both the margin request and the summary request, filled by
        /// GetInstrumentDetails.
        /// </summary>
        private string _epic;
        /// <summary>
        /// Stays 0 unless an OTC definition (the instrument itself or its alternative) supplies a
        /// lot size.
        /// </summary>
        private decimal _lotSize;
        /// <summary>
        /// Stored by CallBack before the summary request starts, so HandleRestResponse builds the
        /// HTML with the margins of that load.
        /// </summary>
        private AccountTieredMarginsV2 _margins;
        private IAccountMarginDataProvider _marginsRequester;
        /// <summary>
        /// True by default. It is cleared only when the account details say the account is not CFD,
        /// which switches which key-info page the link opens.
        /// </summary>
        private bool _isCFD = true;

        public event EventHandler CloseRequest;

        #region Constructors

        public MarketInfoForm(InstrumentDefinitionClass instrumentDefinition)
            : this(instrumentDefinition, UserManager.Instance)
        {
           
        }

        /// <summary>
        /// The account comes from AccountManager. It is internal when it equals the user's static
        /// account ignoring case; otherwise it is stored as the external account.
        /// </summary>
        public MarketInfoForm(InstrumentDefinitionClass instrumentDefinition, IUserManager userManager)
        {
            if (instrumentDefinition == null) { throw new ArgumentNullException("instrumentDefinition"); }

            InitializeComponent();

            GetInstrumentDetails(instrumentDefinition);
            _accountManager = AccountManager.Instance;
            _account = _accountManager.Account;
            if (userManager.AccountStatic.Equals(_account, StringComparison.InvariantCultureIgnoreCase))
            {
                _isInternalAccount = true;
            }
            else
            {
                _externalAccount = _account;
            }
            _instrumentDefinition = instrumentDefinition;
            _marginsRequester = new AccountTieredMarginsRequester();
            _marketInfoLayoutService = new MarketInfoLayoutService();
            _marketService = RestfulFactory.GetInstance.CreateService<MarketService>();
        }

        public MarketInfoForm(InstrumentDefinitionClass instrumentDefinition, string account, InstrumentDistanceRule instrumentDistanceRule)
            : this(instrumentDefinition, account, instrumentDistanceRule, UserManager.Instance)
        {
        }
		
		/// <summary>
		/// Runs the two-argument constructor first, then replaces its account decision with the
		/// supplied account. LoadMarketInformation always sends _account, while the margin request
		/// in OnLoad uses _externalAccount when the account is external.
		/// </summary>
		public MarketInfoForm(InstrumentDefinitionClass instrumentDefinition, string account, InstrumentDistanceRule instrumentDistanceRule, IUserManager userManager)
            : this(instrumentDefinition, userManager)
        {
            // An empty string is rejected as well as null, both with ArgumentNullException.
            if (String.IsNullOrEmpty(account)) { throw new ArgumentNullException("account"); }

            if (userManager.AccountStatic.Equals(account, StringComparison.InvariantCultureIgnoreCase))
            {
                _isInternalAccount = true;
                _account = account;
            }
            else
            {
                _isInternalAccount = false;
                _externalAccount = account;
            }
            if (instrumentDistanceRule != null)
            {
                _instrumentDistanceRule = instrumentDistanceRule;
            }
        }

        /// <summary>
        /// Chains through the single-argument constructor, so AccountManager and
        /// UserManager.Instance set the defaults first. With details present, the account counts as
        /// internal only if AccountManager knows it. The distance rule is stored only when the
        /// account is external or no details were given.
        /// </summary>
        public MarketInfoForm(InstrumentDefinitionClass instrumentDefinition, IAbstractIdentifier<IAccountDetails> account, InstrumentDistanceRule instrumentDistanceRule):this(instrumentDefinition)
        {
            _accountDetails = account;
            if (_accountDetails != null)
            {
                if (!_accountDetails.Details.IsCFDAccount) _isCFD = false;
                _isInternalAccount = (_accountManager.GetAccount(_accountDetails.Details.Account) != null);
                if (!_isInternalAccount) _externalAccount = _accountDetails.Details.Account;
            }
            if (_isInternalAccount &&  _accountDetails != null)
            {
                _account = _accountDetails.Details.Account;
            }
            else if(instrumentDistanceRule != null)
            {
                _instrumentDistanceRule = instrumentDistanceRule;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Raises the System.Windows.Forms.Form.Paint event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // colorFar darkens each channel by 100 and colorCenter brightens each by 60, clamped
            // to 0–255. The designer grey (64,64,64) gives (0,0,0) and (124,124,124). colorFar
            // becomes the brush centre colour and colorCenter the surround colour.
            var colorFar = Color.FromArgb(Math.Max(0, BackColor.R - 100), Math.Max(0, BackColor.G - 100), Math.Max(0, BackColor.B - 100));
            var colorCenter = Color.FromArgb(Math.Min(255, BackColor.R + 60), Math.Min(255, BackColor.G + 60), Math.Min(255, BackColor.B + 60));
            var rectangle = new Rectangle(0, 0, Width, Height);

            var gpath = new GraphicsPath();
            var rect = new Rectangle(0, 0, Width, Height);
            gpath.AddRectangle(rect);
            var brush = new PathGradientBrush(gpath);
            
            brush.SetSigmaBellShape(.6f, .9f);
            brush.FocusScales = new PointF(0.2f, 0.99f);
            // The gradient centre is placed at the middle of the right edge.
            brush.CenterPoint = new Point(rectangle.Width, rectangle.Height / 2);
            brush.CenterColor = colorFar;
            brush.SurroundColors = new[]{ colorCenter };
            var blend = new Blend {Positions = new[] { 0.0f, 1.0f }, Factors = new[] { .99f, .10f }};
            brush.Blend = blend;
            e.Graphics.FillRectangle(brush, rectangle);
            // Only the brush is disposed here; the Graphics object belongs to the paint event.
            brush.Dispose();
            e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
        }

        #endregion

        private void LoadMarketInformation()
        {
            // AsyncCallback is the completion callback and may run off the UI thread, which it
            // handles.
            var request = new MarketInfoRequest(_account, _epic);
            _marketService.BeginMarketSummary(request, AsyncCallback, null);
        }

        /// <summary>
        /// Prefers an OTC definition for epic and lot size, then the alternative instrument if that
        /// is OTC. Otherwise it uses the plain symbol and leaves the lot size at 0.
        /// </summary>
        private void GetInstrumentDetails(InstrumentDefinitionClass instrument)
        {
            var otc = instrument as InstrumentDefinitionOTC;
            if (otc != null)
            {
                _epic = otc.Symbol;
                _lotSize = otc.LotSize;
            }
            else
            {
                var altOtc = instrument.AltInstrument as InstrumentDefinitionOTC;
                if (altOtc != null)
                {
                    _epic = altOtc.Symbol;
                    _lotSize = altOtc.LotSize;
                }
                else
                {
                    _epic = instrument.Symbol;
                }
            }
        }

        private void AsyncCallback(IAsyncResult ar)
        {
            // Completions arriving after the form is disposed are dropped.
            if (IsDisposed) return;
            try
            {
                // Marshals to the UI thread only when a handle exists and the call is on another
                // thread; otherwise the response is handled on the current thread.
                if (IsHandleCreated && InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        // EndMarketSummary runs inside the delegate. Invoke passes any exception
                        // it throws back to the catch blocks below.
                        HandleRestResponse(_marketService.EndMarketSummary(ar));
                    }));
                }
                else
                {
                    HandleRestResponse(_marketService.EndMarketSummary(ar));
                }
            }
            catch (RestfulException<GlobalErrorsResponse> exception)
            {
                if (IsHandleCreated && InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                                                 {
                                                     ProcessErrors(exception);
                                                 }));
                }
                else
                {
                    ProcessErrors(exception);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(String.Format(GENERIC_ERROR_MESSAGE, ex));
            }
        }

        private void ProcessErrors(RestfulException<GlobalErrorsResponse> exception)
        {
            var globalError = String.Empty;
            // Only a non-empty global error list produces the unavailable message, and only its
            // first entry is logged. Otherwise an empty message is passed to the error page.
            if (exception.ErrorResponse != null && exception.ErrorResponse.GlobalErrors != null && exception.ErrorResponse.GlobalErrors.Count > 0)
            {
                globalError = MARKET_INFO_UNAVAILABLE;
                Logger.LogError(String.Format(GENERIC_ERROR_MESSAGE, exception.ErrorResponse.GlobalErrors[0]));
            }
            HandleErrorResponse(globalError);
        }

        private void HandleErrorResponse(string globalError)
        {
            lblLoading.Visible = false;
            marketSummaryBrowser.LoadHtml(_marketInfoLayoutService.CreateHtmlErrorSummary(globalError));
            marketSummaryBrowser.Visible = true;
        }

        private void HandleRestResponse(MarketInfoResponse marketInfoResponse)
        {
            // A null response leaves the loading label visible and the browser hidden.
            if (marketInfoResponse != null)
            {
                lblLoading.Visible = false;
                if (marketInfoResponse.MarketInfoDescription != null)
                {
                    var marketName = marketInfoResponse.MarketInfoDescription.MarketName;
                    // Names longer than 35 characters are cut; a 40-character name shows its first
                    // 35 characters followed by " ...".
                    lblMarket.Text = marketName.Length > 35 ? string.Format("{0} ...", marketName.Substring(0,35)) : marketName;
                    lblDate.Text = marketInfoResponse.MarketInfoDescription.DisplayPeriod;                    
                }
                marketSummaryBrowser.LoadHtml(
                    _marketInfoLayoutService.CreateHtmlSummary(marketInfoResponse, _margins, _instrumentDefinition, _instrumentDistanceRule, _accountDetails));
                marketSummaryBrowser.Visible = true;
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Margins are requested first and the summary request starts only from CallBack, so
            // both are available when the HTML is built.
            var account = _account;
            if(!_isInternalAccount) account = _externalAccount;         
            _marginsRequester.GetTieredMargins(account, _epic, _lotSize.ToString(), CallBack);
            
        }

        private void CallBack(AccountTieredMarginsV2 margins)
        {
            // An empty band list queues the error page with BeginInvoke, but execution continues.
            // The margins are still stored and the summary still requested, so a later successful
            // response can replace the error page.
            if (!margins.Bands.Any())
            {
                this.BeginInvoke(new MethodInvoker(() =>
                      {
                          HandleErrorResponse(MARKET_INFO_UNAVAILABLE);
                      }));
            }

            _margins = margins;
            LoadMarketInformation();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // With subscribers, the close is cancelled and they decide what happens. With none,
            // the form closes normally.
            if (CloseRequest != null)
            {
                e.Cancel = true;
                CloseRequest(this, EventArgs.Empty);
            }
        }

        private void LocalDispose()
        {
            // Setting the field to null after disposing the requester makes a repeated Dispose
            // call skip it.
            if (_marginsRequester != null)
            {
                _marginsRequester.Dispose();
                _marginsRequester = null;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The account type found in the constructor decides which of two key-information pages
            // opens in the default browser.
            if (!_isCFD)
            {
                Process.Start("https://www.broker.example/uk/kid/fsb-ncr");
            }
            else
            {
                Process.Start("https://www.broker.example/uk/kid/cfd-ncr ");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // LocalDispose runs whether or not disposing is true.
            LocalDispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketInfoForm));
            this.label1 = new System.Windows.Forms.Label();
            this.marketSummaryBrowser = new CefSharp.WinForms.ChromiumWebBrowser(string.Empty);
            this.lblMarket = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblLoading = new System.Windows.Forms.Label();
            this.btnClose = new GridButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 384);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.label1.Size = new System.Drawing.Size(354, 44);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please note: we have tried to ensure that the information here is as \r\naccurate as" +
    " possible, but it is intended for guidance only and any errors \r\nwill not be bind" +
    "ing on us.";
            // 
            // marketSummaryBrowser
            // 
            this.marketSummaryBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marketSummaryBrowser.Location = new System.Drawing.Point(0, 52);
            this.marketSummaryBrowser.Margin = new System.Windows.Forms.Padding(4);
            this.marketSummaryBrowser.MinimumSize = new System.Drawing.Size(27, 25);
            this.marketSummaryBrowser.Name = "marketSummaryBrowser";
            this.marketSummaryBrowser.Size = new System.Drawing.Size(456, 485);
            this.marketSummaryBrowser.TabIndex = 1;
            this.marketSummaryBrowser.Visible = false;
            // 
            // lblMarket
            // 
            this.lblMarket.AutoSize = true;
            this.lblMarket.BackColor = System.Drawing.Color.Transparent;
            this.lblMarket.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarket.ForeColor = System.Drawing.Color.White;
            this.lblMarket.Location = new System.Drawing.Point(12, 16);
            this.lblMarket.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMarket.Name = "lblMarket";
            this.lblMarket.Size = new System.Drawing.Size(0, 18);
            this.lblMarket.TabIndex = 17;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.Location = new System.Drawing.Point(440, 0);
            this.lblDate.Margin = new System.Windows.Forms.Padding(0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Padding = new System.Windows.Forms.Padding(0, 16, 16, 0);
            this.lblDate.Size = new System.Drawing.Size(16, 34);
            this.lblDate.TabIndex = 18;
            // 
            // lblLoading
            // 
            this.lblLoading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(125, 255);
            this.lblLoading.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(201, 31);
            this.lblLoading.TabIndex = 19;
            this.lblLoading.Text = "Loading data ...";
            // 
            // btnClose
            // 
            this.btnClose.AllowKeyboard = true;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Depressed = ((System.Drawing.Image)(resources.GetObject("btnClose.Depressed")));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.Disabled = null;
            this.btnClose.DrawDropDownArrow = false;
            this.btnClose.DrawFocusRectangle = false;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Highlit = ((System.Drawing.Image)(resources.GetObject("btnClose.Highlit")));
            this.btnClose.Icon = null;
            this.btnClose.LabelColor = System.Drawing.Color.White;
            this.btnClose.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.LabelText = "Close";
            this.btnClose.Location = new System.Drawing.Point(307, 551);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Normal = ((System.Drawing.Image)(resources.GetObject("btnClose.Normal")));
            this.btnClose.Size = new System.Drawing.Size(133, 32);
            this.btnClose.TabIndex = 15;
            this.btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(150, 551);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(92, 17);
            this.linkLabel1.TabIndex = 20;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "View Key Info";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // MarketInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(456, 598);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblMarket);
            this.Controls.Add(this.marketSummaryBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarketInfoForm";
            this.Text = "Info";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CefSharp.WinForms.ChromiumWebBrowser marketSummaryBrowser;
        private GridButton btnClose;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMarket;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
