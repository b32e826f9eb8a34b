using System;
using System.Collections.Generic;
using L2.Business.Rest.Comms;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// The trade types a report can be booked as (code and name), from the trade capture
    /// dictionaries; TradeTypesDataLoaded is raised, possibly on another thread, once they are in.
    /// </summary>
    public class TradeReportModel
    {
        private readonly ITradeCaptureDictionariesService _dictionaries;

        /// <summary>The trade types come from the trade capture dictionaries whether or not the reports are booked through the trade capture service.</summary>
        public TradeReportModel(bool tradeCaptureEnabled)
        {
            _dictionaries = new TradeCaptureDictionariesRestService();
        }

        public event EventHandler TradeTypesDataLoaded;

        public Dictionary<string, string> TradeTypeData { get; private set; }

        public void RequestData()
        {
            _dictionaries.GetTradeCaptureDictionariesTradeTypes(tradeTypes =>
            {
                TradeTypeData = tradeTypes;
                if (TradeTypesDataLoaded != null) TradeTypesDataLoaded(this, EventArgs.Empty);
            });
        }
    }
}
