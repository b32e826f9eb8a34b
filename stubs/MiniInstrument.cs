// Stand-in for what the mini deal window (RootPanel) uses outside the library: the FX and HS
// instrument definitions of L2.Business, its number helper, the trade-time converter of
// L2.GeneralFunctionLibrary, the launcher's groupable-control interface and its TRADEBASKET
// watchlist container, the market summary REST service of the dealing REST client (the market of
// the store's instrument, one line per request and answer) and the margin provider interface.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using IG.L2.FrontEnd.DealingRest.Requests;
using IG.L2.FrontEnd.DealingRest.Responses;
using L2.StandIn;

namespace L2.Business
{
    /// <summary>A currency pair.</summary>
    public class InstrumentDefinitionForex : InstrumentDefinitionClass
    {
    }

    /// <summary>An instrument of the HS desk.</summary>
    public class InstrumentDefinitionHS : InstrumentDefinitionClass
    {
    }
}

namespace L2.GeneralFunctionLibrary.PTimeZoneInformation
{
    /// <summary>Converts the feed's trade times (UK time) to universal, UK or local time.</summary>
    public static class L2TradeTimeZoneConvert
    {
        private static readonly TimeZoneInfo _uk = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == "Europe/London" || z.Id == "GMT Standard Time") ?? TimeZoneInfo.Utc;

        /// <summary>The UK date (yyyyMMdd) and time (HH:mm:ss) as universal time; null when they don't parse.</summary>
        public static DateTime? ConvertGMTToUTC(string date, string time)
        {
            DateTime uk;
            if (!DateTime.TryParseExact(date + " " + time, "yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out uk)) return null;
            return TimeZoneInfo.ConvertTimeToUtc(uk, _uk);
        }

        public static string ConvertUTCToGMTlString(DateTime utc)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(utc, _uk).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string ConvertUTCToLocalString(DateTime utc)
        {
            return utc.ToLocalTime().ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}

namespace L2.GeneralFunctionLibrary.Launcher
{
    /// <summary>A plug-in control the launcher may group with others in one window; it loads its parameters when placed.</summary>
    public interface IL2GroupablePluginCtrl
    {
        bool Grouped { get; set; }
        string Title { get; }
        void SetGroupedContextMenu();
        void RestoreOriginalContextMenu();
        void InitialiseControlsOnLoad();
    }
}

namespace IG.L2.FrontEnd.DealingRest.Requests
{
    /// <summary>The summary of a market (its epic) for an account.</summary>
    public class MarketInfoRequest
    {
        public MarketInfoRequest(string account, string epic)
        {
            Account = account;
            Epic = epic;
        }

        public string Account { get; private set; }
        public string Epic { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Responses
{
    public class MarketInfoDescription
    {
        public string MarketName { get; set; }
        public string DisplayPeriod { get; set; }
        public string Currency { get; set; }
        public string Exchange { get; set; }
    }

    public class MarketInfoResponse
    {
        public MarketInfoDescription MarketInfoDescription { get; set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Services
{
    public interface IMarketService
    {
        IAsyncResult BeginMarketSummary(MarketInfoRequest request, AsyncCallback callback, object state);
        MarketInfoResponse EndMarketSummary(IAsyncResult result);
    }

    /// <summary>The market summary server: the store's instrument of that epic; an unknown epic is refused.</summary>
    public class MarketService : IMarketService
    {
        public IAsyncResult BeginMarketSummary(MarketInfoRequest request, AsyncCallback callback, object state)
        {
            StandInData.Print("MarketInfo", "request: summary of {0} for {1}", request.Epic, request.Account);
            Task<MarketInfoResponse> answer = Task.Run(() => Summary(request));
            if (callback != null) answer.ContinueWith(t => callback(t));
            return answer;
        }

        public MarketInfoResponse EndMarketSummary(IAsyncResult result)
        {
            var task = (Task<MarketInfoResponse>)result;
            if (task.IsFaulted) throw task.Exception.InnerException;
            return task.Result;
        }

        private static MarketInfoResponse Summary(MarketInfoRequest request)
        {
            var instrument = global::L2.Business.InstrumentDefinitionService.Instance.GetInstrument(request.Epic);
            if (instrument == null)
            {
                StandInData.Print("MarketInfo", "answer: unknown market {0}", request.Epic);
                throw new IG.L2.FrontEnd.DealingRest.Exceptions.RestfulException<GlobalErrorsResponse>(new GlobalErrorsResponse("error.market.unknown"), "unknown market");
            }
            var description = new MarketInfoDescription { MarketName = instrument.Name, DisplayPeriod = instrument.Period ?? "DFB", Currency = instrument.Currency, Exchange = instrument.Exchange == null ? null : instrument.Exchange.Name };
            StandInData.Print("MarketInfo", "answer: {0}, {1}", description.MarketName, description.DisplayPeriod);
            return new MarketInfoResponse { MarketInfoDescription = description };
        }
    }
}

namespace L2.Business.BetInputAccountService
{
    /// <summary>Gives an account's tiered margins on an instrument (its epic) for a deal size.</summary>
    public interface IAccountMarginDataProvider : IDisposable
    {
        void GetTieredMargins(string account, string epic, string lotSize, Action<AccountTieredMarginsV2> callback);
    }
}

namespace L2.Business.OrderManager
{
    /// <summary>An FX order dealt at once at the best price (FIX market).</summary>
    public class OrderType_MarketForex : OrderType_Market
    {
        public OrderType_MarketForex(InstrumentDefinitionClass instrument) : base(instrument)
        {
        }
    }

    /// <summary>An FX limit order (FIX limit).</summary>
    public class OrderType_LimitForex : OrderType_Limit
    {
        public OrderType_LimitForex(InstrumentDefinitionClass instrument) : base(instrument)
        {
        }
    }
}

namespace L2.GeneralFunctionLibrary.ComponentInterfaces
{
    /// <summary>The watchlist plug-in (TRADEBASKET): its lists, and adding symbols to one.</summary>
    public interface IWatchlistContainer
    {
        string[] Watchlists { get; }
        void AddToWatchlist(string watchlist, string[] symbols, bool save);
    }
}

namespace L2.GeneralFunctionLibrary.Renderers
{
    /// <summary>The launcher's dark menu colours.</summary>
    public class L2ColorTable : System.Windows.Forms.ProfessionalColorTable
    {
        public override System.Drawing.Color ToolStripDropDownBackground
        {
            get { return System.Drawing.Color.FromArgb(34, 34, 34); }
        }

        public override System.Drawing.Color ImageMarginGradientBegin
        {
            get { return ToolStripDropDownBackground; }
        }

        public override System.Drawing.Color ImageMarginGradientMiddle
        {
            get { return ToolStripDropDownBackground; }
        }

        public override System.Drawing.Color ImageMarginGradientEnd
        {
            get { return ToolStripDropDownBackground; }
        }
    }

    public class L2Renderer : System.Windows.Forms.ToolStripProfessionalRenderer
    {
        public L2Renderer(System.Windows.Forms.ProfessionalColorTable colorTable) : base(colorTable)
        {
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    public static partial class L2Application
    {
        /// <summary>The running plug-ins of a component type: the watchlist plug-in (TRADEBASKET) runs when the data has Watchlists.</summary>
        public static Launcher.IL2DotNetLauncherPlugin[] GetExecutingPlugins(string componentType)
        {
            if (componentType == "TRADEBASKET" && StandInData.Document.Root.Element("Watchlists") != null)
                return new Launcher.IL2DotNetLauncherPlugin[] { WatchlistContainer.Instance };
            return new Launcher.IL2DotNetLauncherPlugin[0];
        }

        public static void MoveAllFormsToLeft()
        {
            StandInData.Print("Launcher", "move all windows to the left");
        }

        public static void MoveAllFormsToBottomLeft()
        {
            StandInData.Print("Launcher", "move all windows to the bottom left");
        }

        public static void RestorePositionsOfAllForms()
        {
            StandInData.Print("Launcher", "restore the positions of all windows");
        }
    }
}

namespace L2.StandIn
{
    /// <summary>The running watchlist plug-in: the data's Watchlists, each a list of symbols; an added symbol joins the list (a new name makes a list).</summary>
    public class WatchlistContainer : L2.GeneralFunctionLibrary.Launcher.IL2DotNetLauncherPlugin, L2.GeneralFunctionLibrary.ComponentInterfaces.IWatchlistContainer
    {
        public static readonly WatchlistContainer Instance = new WatchlistContainer();

        public event EventHandler PluginClosed;
        public string UniqueID { get; set; }
        public L2.GeneralFunctionLibrary.PluginParameters PluginParam { set { } }
        public string DataID { get { return "TRADEBASKET"; } }
        public bool RestoreLocationAfterShutdown { get { return false; } }
        public bool RestoreSizeAfterShutdown { get { return false; } }
        public bool RepositionAllowed { get { return false; } }
        public System.Drawing.Point Location { get { return System.Drawing.Point.Empty; } }

        public string[] Watchlists
        {
            get { return StandInData.Document.Root.Element("Watchlists").Elements("Watchlist").Select(w => StandInData.Attribute(w, "name")).ToArray(); }
        }

        public void AddToWatchlist(string watchlist, string[] symbols, bool save)
        {
            var lists = StandInData.Document.Root.Element("Watchlists");
            var list = lists.Elements("Watchlist").FirstOrDefault(w => StandInData.Attribute(w, "name") == watchlist);
            if (list == null) lists.Add(list = new System.Xml.Linq.XElement("Watchlist", new System.Xml.Linq.XAttribute("name", watchlist), new System.Xml.Linq.XAttribute("symbols", "")));
            var all = (StandInData.Attribute(list, "symbols") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Union(symbols).ToArray();
            list.SetAttributeValue("symbols", string.Join(" ", all));
            StandInData.Print("Watchlist", "{0}: added {1} ({2} symbols)", watchlist, string.Join(", ", symbols), all.Length);
        }
    }
}
