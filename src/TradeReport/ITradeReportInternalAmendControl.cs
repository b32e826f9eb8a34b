/*
 * Contract for an amendable trade report control. It holds a settable instrument, price, size,
 * side, settlement, date-time and FIX order, and raises change events for the order, the
 * instrument and the default account, which is write-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.TradeReport
{
    public interface ITradeReportInternalAmendControl : IDisposable
    {
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the designer never
        /// writes the instrument into generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        InstrumentDefinitionClass Instrument { get; set; }

        double OrderPrice { get; set; }

        bool IsTradeReport { get; set; }

        int OrderSize { get; set; }

        int Settlement { get; set; }

        TradeDirection OrderSide { get; set; }

        DateTime OrderDateTime { get; set; }

        L2Order_Fix Order { get; set; }

        bool Internal { get; }

        int MyHeight { get; }

        string DefaultAccount { set; }

        event MethodInvoker OrderChanged, InstrumentChanged, DefaultAccountChanged;

        void Nullify();

        void SetupPrices();
    }
}
