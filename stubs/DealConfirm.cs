// Stand-in for the parts of L2.GeneralFunctionLibrary and L2.Business that the deal ticket's
// buttons and deal confirmation use, which can't be had: the worker queue (WorkerQueueWrapper),
// the bool event delegate, the direction symbols, the instrument helper (test instruments), the
// equity instrument type and the order details the confirmation lists (tranche size, time in
// force, multiple and working orders, the size unit of an instrument). Test instruments and size
// units come from the stand-in data (the Instrument attributes test and sizeUnit).
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using L2.StandIn;

namespace L2.GeneralFunctionLibrary
{
    /// <summary>
    /// Hands each queued item, in the order queued, to ProcessItem on its own worker thread. An
    /// item that ProcessItem reports as not processed, or that throws, is logged and dropped.
    /// </summary>
    public abstract class WorkerQueueWrapper<T> : IDisposable
    {
        private readonly BlockingCollection<T> _items = new BlockingCollection<T>();
        private readonly int _batchSize;

        protected WorkerQueueWrapper() : this(1)
        {
        }

        /// <summary>Hands the queued items to ProcessItems in batches of at most batchSize.</summary>
        protected WorkerQueueWrapper(int batchSize)
        {
            _batchSize = batchSize;
            new Thread(Run) { IsBackground = true, Name = GetType().Name }.Start();
        }

        public void Enqueue(T item)
        {
            if (!_items.IsAddingCompleted) _items.Add(item);
        }

        protected virtual bool ProcessItem(T item)
        {
            return false;
        }

        protected virtual bool ProcessItems(System.Collections.Generic.IList<T> items)
        {
            return items.Count(ProcessItem) == items.Count;
        }

        private void Run()
        {
            foreach (T item in _items.GetConsumingEnumerable())
            {
                var batch = new System.Collections.Generic.List<T> { item };
                T next;
                while (batch.Count < _batchSize && _items.TryTake(out next)) batch.Add(next);
                try
                {
                    if (!ProcessItems(batch)) Logger.Logger.LogError(GetType().Name + ": item not processed");
                }
                catch (Exception ex)
                {
                    Logger.Logger.LogError(GetType().Name + ": item failed", ex);
                }
            }
        }

        /// <summary>Stops taking items; the worker ends once the queued ones are done.</summary>
        public void Dispose()
        {
            _items.CompleteAdding();
        }
    }
}

namespace L2.GeneralFunctionLibrary.Delegates
{
    public delegate void BoolEventHandler(object sender, bool value);
}

namespace L2.GeneralFunctionLibrary.EnumTypes
{
    /// <summary>The sign shown before a size: + for a buy, - for a sell.</summary>
    public enum TradeDirectionSymbol
    {
        [Description("+")] Buy,
        [Description("-")] Sell
    }
}

namespace L2.Business.InstrumentDefinition.Core.Misc
{
    public static class InstrumetHelperCls
    {
        /// <summary>The symbol the instrument is shown and looked up by.</summary>
        public static string GetDisplaySymbolFromInstrument(L2.Business.InstrumentDefinitionClass instrument)
        {
            return instrument == null ? null : instrument.Symbol;
        }

        /// <summary>The exchange of that symbol suffix deals with Dordalix users (the data's Config dordalixExchanges lists it).</summary>
        public static bool IsDordaLixExchange(string symbolSuffix)
        {
            XElement config = StandInData.Document.Root.Element("Config");
            string exchanges = config == null ? null : StandInData.Attribute(config, "dordalixExchanges");
            return symbolSuffix != null && exchanges != null && exchanges.Split(' ').Contains(symbolSuffix);
        }

        /// <summary>A test instrument (the data's Instrument test="true"), dealt without the MiFID II gate.</summary>
        public static bool IsTest(L2.Business.InstrumentDefinitionClass instrument)
        {
            XElement list = instrument == null ? null : StandInData.Document.Root.Element("Instruments");
            return list != null && list.Elements("Instrument").Any(e => StandInData.Attribute(e, "symbol") == instrument.Symbol && StandInData.Attribute(e, "test") == "true");
        }
    }
}

namespace L2.Business.OrderManager
{
    /// <summary>What an order's size counts for an instrument.</summary>
    public class SizeUnitTypeResolver
    {
        public SizeUnitType Resolve(InstrumentDefinitionOTC instrument)
        {
            return instrument == null ? SizeUnitType.InvalidValue : instrument.SizeUnitType;
        }
    }

    /// <summary>An order type that is dealt in tranches of a set size.</summary>
    public interface IOrderType_TranchQty
    {
        decimal TranchSize { get; }
    }

}

namespace L2.Business
{
    /// <summary>A share dealt through the firm rather than directly on an exchange's book.</summary>
    public class InstrumentDefinitionEquity : InstrumentDefinitionClass
    {
    }

    /// <summary>A working order of the trade book, as the order screens show it.</summary>
    public class WorkingOrderDefinition : BaseOrder
    {
        public string DisplayOrderType
        {
            get { return OrderTypeFriendly; }
        }
    }
}
