/*
 * The default IFXTriangle strategy. It writes the formatted ask-minus-bid spread into the given
 * label on the label's UI thread, or blanks the label when the spread is not positive.
 */
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;

namespace L2.CommonControls.MiniInstrument.Panels.Types
{
    public class FXTriangleUpdate : IFXTriangle
    {
        public void UpdateSpread(bool isHandleCreated, InstrumentDefinitionClass instrument, Label label, double ask, double bid)
        {
            if (isHandleCreated && (instrument != null))
            {
                label.BeginInvoke(new MethodInvoker(
                                      delegate
                                          {
                                              // ask and bid are captured as parameters, so each
                                              // queued update shows the prices from its own call.
                                              // Equal or crossed prices, for example ask 1.1 and
                                              // bid 1.2, give an empty label.
                                              if (ask > bid)
                                              {
                                                  label.Text = instrument.FormatPriceAsStringNoScaling(ask - bid);
                                              }
                                              else
                                              {
                                                  label.Text = string.Empty;
                                              }
                                          }));
            }
        }
    }
}
