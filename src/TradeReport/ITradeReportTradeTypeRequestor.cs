/*
 * Exposes a trade types request call, a DataLoaded event and a string-to-string dictionary of
 * trade types.
 */
using System;
using System.Collections.Generic;

namespace L2.CommonControls.TradeReport
{
    public interface ITradeReportTradeTypeRequestor
    {
        event EventHandler DataLoaded;

        Dictionary<string, string> TradeTypes { get; }

        void SendTradeTypesRequest();
    }
}
