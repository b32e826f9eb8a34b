// Stand-in for the rest of the order types of L2.Business.OrderManager (market, stop, stop-limit,
// OTC stop and grouped order types, the class factory that makes an order type from its
// identifier, the display list of the types an exchange takes, the time-in-force types) and for
// the volume formatters of L2.Business, which can't be had.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace L2.Business.OrderManager
{
    /// <summary>Identifier and display text pairs, in order, for a selector to list.</summary>
    public class DisplayList : List<KeyValuePair<string, string>>
    {
        public void Add(string data, string display)
        {
            Add(new KeyValuePair<string, string>(data, display));
        }
    }

    /// <summary>Dealt at once at the best price on the market.</summary>
    public class OrderType_Market : OrderType
    {
        public static string Type
        {
            get { return "1"; }
        }

        public OrderType_Market(InstrumentDefinitionClass instrument) : base(instrument, Type, "Market")
        {
        }
    }

    /// <summary>An exchange order that becomes a market order when the price reaches the stop.</summary>
    public class OrderType_Stop : OrderType, IOrderType_StopPrice
    {
        public static string Type
        {
            get { return Stop; }
        }

        public OrderType_Stop(InstrumentDefinitionClass instrument) : base(instrument, Type, "Stop")
        {
        }

        public double StopPrice { get; set; }
    }

    /// <summary>An exchange order that becomes a limit order when the price reaches the stop.</summary>
    public class OrderType_StopLimit : OrderType, IOrderType_LimitPrice, IOrderType_StopPrice
    {
        public static string Type
        {
            get { return Stop_limit; }
        }

        public OrderType_StopLimit(InstrumentDefinitionClass instrument) : base(instrument, Type, "Stop Limit")
        {
        }

        public double LimitPrice { get; set; }
        public double StopPrice { get; set; }
    }

    /// <summary>A working OTC order dealt when the quote moves through the level.</summary>
    public class OrderType_StopOTC : OrderType, IOrderType_StopPrice
    {
        public static string Type
        {
            get { return "OS"; }
        }

        public OrderType_StopOTC(InstrumentDefinitionClass instrument) : base(instrument, Type, "Stop")
        {
        }

        public double StopPrice { get; set; }
    }

    /// <summary>A limit whose level follows the market at a difference (PegDifference).</summary>
    public interface IOrderType_PegDifference
    {
        double PegDifference { get; set; }
    }

    /// <summary>An exchange order pegged to the market: its limit follows the touch at the peg difference.</summary>
    public class OrderType_Pegged : OrderType, IOrderType_LimitPrice, IOrderType_PegDifference
    {
        public static string Type
        {
            get { return "P"; }
        }

        public OrderType_Pegged(InstrumentDefinitionClass instrument) : base(instrument, Type, "Pegged")
        {
        }

        public double LimitPrice { get; set; }
        public double PegDifference { get; set; }
    }

    /// <summary>The order type of several orders placed together; it reads as the type of the first.</summary>
    public class MultipleOrderType : OrderType
    {
        public MultipleOrderType(IList<OrderType> orderTypes)
            : base(orderTypes[0].Instrument, orderTypes[0].ID, orderTypes[0].Name)
        {
            OrderTypeOfFirst = orderTypes[0];
            // The group has a type of its own only when every order shares it.
            GroupType = orderTypes.All(t => t.ID == OrderTypeOfFirst.ID) ? OrderTypeOfFirst : null;
        }

        public OrderType OrderTypeOfFirst { get; private set; }
        public OrderType GroupType { get; private set; }
    }

    /// <summary>An expiry that carries a date and time.</summary>
    public interface ITimeInForce_Date
    {
        DateTime Date { get; set; }
    }

    /// <summary>How long an order works; Type is the FIX time-in-force value.</summary>
    public abstract class TimeInForce
    {
        protected TimeInForce(string type, string name)
        {
            Type = type;
            Name = name;
        }

        public string Type { get; private set; }
        public string Name { get; private set; }

        /// <summary>The time in force of that FIX value, or null.</summary>
        public static TimeInForce Create(string type)
        {
            if (type == TimeInForce_Day.Id) return new TimeInForce_Day();
            if (type == TimeInForce_GTC.Id) return new TimeInForce_GTC();
            if (type == TimeInForce_GTD.Id) return new TimeInForce_GTD();
            return null;
        }

        /// <summary>
        /// The times in force an order type takes: an order dealt at once lasts the day; a working
        /// order also until cancelled or until a date.
        /// </summary>
        public static DisplayList GetTypes(OrderType orderType)
        {
            var list = new DisplayList();
            if (orderType == null) return list;
            list.Add(TimeInForce_Day.Id, new TimeInForce_Day().Name);
            if (IsDealtAtOnce(orderType)) return list;
            list.Add(TimeInForce_GTC.Id, new TimeInForce_GTC().Name);
            list.Add(TimeInForce_GTD.Id, new TimeInForce_GTD().Name);
            return list;
        }

        /// <summary>Day for an order dealt at once, until cancelled for a working order.</summary>
        public static TimeInForce DefaultFor(OrderType orderType)
        {
            return IsDealtAtOnce(orderType) ? (TimeInForce)new TimeInForce_Day() : new TimeInForce_GTC();
        }

        private static bool IsDealtAtOnce(OrderType orderType)
        {
            return orderType is OrderType_AtQuote || orderType is OrderType_Market;
        }

    }

    public class TimeInForce_Day : TimeInForce
    {
        public const string Id = "0";

        public TimeInForce_Day() : base(Id, "Day")
        {
        }
    }

    public class TimeInForce_GTC : TimeInForce
    {
        public const string Id = "1";

        public TimeInForce_GTC() : base(Id, "Good Till Cancelled")
        {
        }
    }

    /// <summary>The time-in-force kinds by their FIX value (TifId), as the equities tickets name them.</summary>
    public class TimeInForceTypeDay
    {
        public const string TifId = TimeInForce_Day.Id;
    }

    public class TimeInForceTypeDayPlus
    {
        public const string TifId = "DP";
    }

    public class TimeInForceTypeIOC
    {
        public const string TifId = "3";
    }

    public class TimeInForceTypeFOK
    {
        public const string TifId = "4";
    }

    /// <summary>The FIX value (StaticType) of a time-in-force kind.</summary>
    public static class TimeInForce<T>
    {
        public static string StaticType
        {
            get { return (string)typeof(T).GetField("TifId").GetRawConstantValue(); }
        }
    }

    /// <summary>Works until the date; it starts at the end of today.</summary>
    public class TimeInForce_GTD : TimeInForce, ITimeInForce_Date
    {
        public const string Id = "6";

        public TimeInForce_GTD() : base(Id, "Good Till Date")
        {
            Date = DateTime.Today.AddDays(1).AddSeconds(-1);
        }

        public DateTime Date { get; set; }
    }
}

namespace L2.Business.OrderManager.OrderTypes
{
    /// <summary>Makes an order type from its identifier.</summary>
    public static class ClassFactory
    {
        /// <summary>The order type for the instrument with no price set yet (NaN), or null for an unknown identifier.</summary>
        public static object CreateInstance(string type, InstrumentDefinitionClass instrument)
        {
            return OrderType.Create(type, instrument, double.NaN);
        }
    }
}

namespace L2.Business
{
    /// <summary>Shows an order size with the decimal places its instrument deals in.</summary>
    public interface IVolumeFormatter
    {
        int DecimalPlaces { get; }
        string FormatVolume(decimal volume);
    }

    public class VolumeFormatter : IVolumeFormatter
    {
        public VolumeFormatter(int decimalPlaces)
        {
            DecimalPlaces = decimalPlaces;
        }

        public int DecimalPlaces { get; private set; }

        public string FormatVolume(decimal volume)
        {
            return volume.ToString("N" + DecimalPlaces, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>Sizes of bet-input bookings, which keep the client's size to four decimal places.</summary>
    public class BetInputVolumeFormatter : VolumeFormatter
    {
        public BetInputVolumeFormatter(InstrumentDefinitionClass instrument)
            : base(Math.Max(4, instrument.CreateVolumeFormatter().DecimalPlaces))
        {
        }
    }
}
