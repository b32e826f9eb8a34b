/*
 * Displays bid and ask prices and volumes on four labels placed around an FX triangle control, and
 * a double-click on either side raises a trade request. The constructor builds the controls and
 * then subscribes to the base class's price and volume change events, whose handlers move the
 * label updates onto the UI thread. ProcessPriceAndSizeUpdate passes the incoming update and the
 * current values to the injected IPriceInSizeService and writes its result back to Ask, Bid,
 * AskVol and BidVol.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1.Tier;
using L2.CommonControls.MiniInstrument.Panels.Types;
using L2.GeneralFunctionLibrary.EnumTypes;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls.DepthYellowStrip {
  public class InternationalDepthYellowStrip : DepthYellowStripL1 {
    public IPriceInSizeService PriceInSizeService { get; }

    private IContainer components = null;

    public InternationalDepthYellowStrip(IPriceInSizeService priceInSizeService) {
      this.PriceInSizeService = priceInSizeService;
      UseMarketStatus = true;
      // Controls are created before the handlers are attached, because the handlers touch the
      // labels and the triangle.
      InitializeComponent();
      OnAskChanged += International_OnAskChanged;
      OnBidChanged += International_OnBidChanged;
      OnAskVolChanged += International_OnAskVolChanged;
      OnBidVolChanged += International_OnBidVolChanged;
    }
    
    protected override void OnLoad(System.EventArgs e) {
      base.OnLoad(e);
    }

    public override InstrumentDefinitionClass Instrument {
      set {
        // The getter is inherited; only assignment is extended, so the triangle stays in step with
        // the strip.
        base.Instrument = value;
        fxTriangle1.Instrument = value;
      }
    }

    private void International_OnBidChanged(double param) {
      // Price changes that arrive before the window handle exists are not shown. Otherwise the
      // update is always posted with BeginInvoke, even from the UI thread, and it reads
      // FormattedBid when it runs.
      if (!IsHandleCreated) return;
      BeginInvoke(new MethodInvoker(delegate() {
        _lblBidPx.Text = FormattedBid;
        fxTriangle1.Bid = param;
      }));
    }

    private void International_OnAskChanged(double param) {
      if (!IsHandleCreated) return;
      BeginInvoke(new MethodInvoker(delegate() {
        _lblAskPx.Text = FormattedAsk;
        fxTriangle1.Ask = param;
      }));
    }

    private void International_OnBidVolChanged(decimal param) {
      // Volume updates run directly on the UI thread and are posted only from other threads; a
      // zero volume hides the label.
      if (InvokeRequired) {
        BeginInvoke(new MethodInvoker(delegate() {
          _lblBidVol.Text = FormattedBidVol;
          _lblBidVol.Visible = BidVol != decimal.Zero;
        }));
      } else {
        _lblBidVol.Text = FormattedBidVol;
        _lblBidVol.Visible = BidVol != decimal.Zero;
      }
    }

    private void International_OnAskVolChanged(decimal param) {
      if (InvokeRequired) {
        BeginInvoke(new MethodInvoker(delegate() {
          _lblAskVol.Text = FormattedAskVol;
          _lblAskVol.Visible = AskVol != decimal.Zero;
        }));
      } else {
        _lblAskVol.Text = FormattedAskVol;
        _lblAskVol.Visible = AskVol != decimal.Zero;
      }
    }

    /// <summary>
    /// Double-clicking the bid side requests a Sell, and the ask side a Buy.
    /// </summary>
    private void BidSide_DoubleClick(object sender, System.EventArgs e) {
      FireDoubleClicked(TradeDirection.Sell);
    }

    private void AskSide_DoubleClick(object sender, System.EventArgs e) {
      FireDoubleClicked(TradeDirection.Buy);
    }

    public override void ProcessPriceAndSizeUpdate(IPriceUpdateL1 update, IL2Order l2Order_Fix) {
      // The service receives the current Ask, Bid, AskVol and BidVol and returns the values to
      // keep; all four are assigned even if unchanged.
      var psUpdated = PriceInSizeService.GetPriceInSize(update, l2Order_Fix, Ask, this.Bid, AskVol, BidVol);

      Ask = psUpdated.Ask;
      this.Bid = psUpdated.Bid;
      AskVol = psUpdated.AskVol;
      BidVol = psUpdated.BidVol;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this._lblBidVol = new System.Windows.Forms.Label();
      this._lblBidPx = new System.Windows.Forms.Label();
      this._lblAskPx = new System.Windows.Forms.Label();
      this._lblAskVol = new System.Windows.Forms.Label();
      this.fxTriangle1 =
        new L2.CommonControls.MiniInstrument.Panels.Types.FXTriangle(
          new FXTriangleUpdate());
      this.SuspendLayout();
      //  
      // _lblBidVol
      // 
      this._lblBidVol.BackColor = System.Drawing.Color.Transparent;
      this._lblBidVol.Font = new System.Drawing.Font("Arial", 11.25F,
        System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
        ((byte) (0)));
      this._lblBidVol.Location = new System.Drawing.Point(45, 14);
      this._lblBidVol.Name = "_lblBidVol";
      this._lblBidVol.AutoSize = true;
      this._lblBidVol.TabIndex = 1;
      this._lblBidVol.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this._lblBidVol.DoubleClick += new System.EventHandler(this.BidSide_DoubleClick);
      // 
      // _lblBidPx
      // 
      this._lblBidPx.BackColor = System.Drawing.Color.Transparent;
      this._lblBidPx.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
        ((byte) (0)));
      this._lblBidPx.Location = new System.Drawing.Point(127, 14);
      this._lblBidPx.Margin = new System.Windows.Forms.Padding(0);
      this._lblBidPx.Name = "_lblBidPx";
      this._lblBidPx.AutoSize = true;
      this._lblBidPx.TabIndex = 3;
      this._lblBidPx.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this._lblBidPx.DoubleClick += new System.EventHandler(this.BidSide_DoubleClick);
      // 
      // _lblAskPx
      // 
      this._lblAskPx.BackColor = System.Drawing.Color.Transparent;
      this._lblAskPx.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
        ((byte) (0)));
      this._lblAskPx.Location = new System.Drawing.Point(215, 14);
      this._lblAskPx.Margin = new System.Windows.Forms.Padding(0);
      this._lblAskPx.Name = "_lblAskPx";
      this._lblAskPx.AutoSize = true;
      this._lblAskPx.TabIndex = 4;
      this._lblAskPx.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this._lblAskPx.DoubleClick += new System.EventHandler(this.AskSide_DoubleClick);
      // 
      // _lblAskVol
      // 
      this._lblAskVol.BackColor = System.Drawing.Color.Transparent;
      this._lblAskVol.Font = new System.Drawing.Font("Arial", 11.25F,
        System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
        ((byte) (0)));
      this._lblAskVol.Location = new System.Drawing.Point(320, 14);
      this._lblAskVol.Name = "_lblAskVol";
      this._lblAskVol.AutoSize = true;
      this._lblAskVol.TabIndex = 5;
      this._lblAskVol.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this._lblAskVol.DoubleClick += new System.EventHandler(this.AskSide_DoubleClick);

      this.fxTriangle1.BackColor = System.Drawing.Color.Black;
      this.fxTriangle1.ForeColor = System.Drawing.Color.Transparent;
      this.fxTriangle1.Location = new System.Drawing.Point(167, 0);
      this.fxTriangle1.Name = "fxTriangle1";
      this.fxTriangle1.Size = new System.Drawing.Size(70, 28);
      this.fxTriangle1.TabIndex = 12;
      this.fxTriangle1.Visible = true;
      // 
      // InternationalDepthYellowStrip
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.fxTriangle1);
      this.Controls.Add(this._lblAskVol);
      this.Controls.Add(this._lblAskPx);
      this.Controls.Add(this._lblBidPx);
      this.Controls.Add(this._lblBidVol);
      this.Name = "InternationalDepthYellowStrip";
      this.Controls.SetChildIndex(this._lblBidVol, 0);
      this.Controls.SetChildIndex(this._lblBidPx, 0);
      this.Controls.SetChildIndex(this._lblAskPx, 0);
      this.Controls.SetChildIndex(this._lblAskVol, 0);
      this.Controls.SetChildIndex(this.fxTriangle1, 0);
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Created in InitializeComponent, and protected so derived strips can reach them.
    /// </summary>
    protected Label _lblBidVol;
    protected Label _lblBidPx;
    protected Label _lblAskPx;
    protected Label _lblAskVol;
    protected L2.CommonControls.MiniInstrument.Panels.Types.FXTriangle fxTriangle1;
  }
}
