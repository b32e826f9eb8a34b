/*
 * Contract for a trade report control with a settable instrument, price, size and side, a
 * read-only FIX order, and change events for the order, the instrument and the default account.
 * Unlike the amend control, it has no settlement, date-time or trade report flag, and its order
 * cannot be set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.TradeReport
{
    public interface ITradeReportInternalControl : IDisposable
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        InstrumentDefinitionClass Instrument { get; set; }

        double OrderPrice { get; set; }

        int OrderSize { get; set; }

        TradeDirection OrderSide { get; set; }

        L2Order_Fix Order { get; }

        bool Internal { get; }

        int MyHeight { get; }

        string DefaultAccount { set; }

        event MethodInvoker OrderChanged, InstrumentChanged, DefaultAccountChanged;

        void Nullify();

        void SetupPrices();
    }
}
