/*
 * Passes each level-one update through the price-in-size service, which combines the update, the
 * order and the current quotes into new ask, bid and volumes plus an optional ladder. When there
 * is a ladder, the depth panel receives it. The panel is shown only if the ladder has more than
 * one row and price-in-size is enabled for the instrument's currency and the order's symbol. The
 * labels are laid out again after load and after every update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.Pricing.L1;
using L2.Business.Pricing.L1.Tier;
using L2.CommonControls.Grids;

namespace L2.CommonControls.DepthYellowStrip;

public class PriceAndSizeStrip : InternationalDepthYellowStrip
{
    private PriceAndSizeDepthPanel _depthPanel;

    public PriceAndSizeStrip(PriceAndSizeDepthPanel depthPanel, IPriceInSizeService priceInSizeService)
        : base(priceInSizeService)
    {
        _depthPanel = depthPanel;
    }

    protected override void Dispose(bool disposing)
    {
        // The depth panel is reset before base disposal; the null check covers a strip that has no
        // panel.
        _depthPanel?.Reset();
        base.Dispose(disposing);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        SetLabelsLocations();
    }

    private void SetLabelsLocations()
    {
        this.BeginInvoke(new MethodInvoker(() =>
        {
            // The width is split into ten slots, and the labels are centred on tenths 1, 3, 5, 7
            // and 9. For example, with a width of 500 each slot is 50, so the bid price label
            // centres at x 150. The two volume labels are pushed further outward by a fifth of the
            // column modifier.
            var labelWidth = this.Width / 10.0;
            var columnModifier = this.Width * PriceInSizeConsts.COLUMN_SIZE_MODIFIER;

            _lblBidVol.Location = new Point((int)(1 * labelWidth - (columnModifier / 5)) - (_lblBidVol.Width / 2), _lblBidVol.Location.Y);
            _lblBidPx.Location = new Point((int)(3 * labelWidth) - (_lblBidPx.Width / 2), _lblBidPx.Location.Y);
            fxTriangle1.Location = new Point((int)(5 * labelWidth) - (fxTriangle1.Width / 2), fxTriangle1.Location.Y);
            _lblAskPx.Location = new Point((int)(7 * labelWidth) - (_lblAskPx.Width / 2), _lblAskPx.Location.Y);
            _lblAskVol.Location = new Point((int)(9 * labelWidth + (columnModifier / 5)) - (_lblAskVol.Width / 2), _lblAskVol.Location.Y);
        }));
    }

    internal void SetDepthPanel(PriceAndSizeDepthPanel depthPanel)
    {
        _depthPanel = depthPanel;
    }

    public override void ProcessPriceAndSizeUpdate(IPriceUpdateL1 update, IL2Order l2Order_Fix)
    {
        // The service receives the current quotes together with the update, and its result
        // replaces all four fields.
        var priceUpdated= PriceInSizeService.GetPriceInSize(update, l2Order_Fix, Ask, Bid, AskVol, BidVol);

        Ask = priceUpdated.Ask;
        Bid = priceUpdated.Bid;
        AskVol = priceUpdated.AskVol;
        BidVol = priceUpdated.BidVol;

        if (priceUpdated.Ladder != null)
        {
            _depthPanel.Visible = priceUpdated.Ladder.Count > 1 && PriceInSizeService.PriceInSizeEnabled(Instrument.Currency, l2Order_Fix?.Instrument?.Symbol);
            _depthPanel.Update(priceUpdated.Ladder, l2Order_Fix);
        }

        SetLabelsLocations();
    }

    public override InstrumentDefinitionClass Instrument
    {
        set
        {
            base.Instrument = value;
        }
    }
}
