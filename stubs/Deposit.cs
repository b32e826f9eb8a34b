// Stand-in for the deposit side of L2.Business, which can't be had: the deposit providers
// (L2.Business.Deposit), the consideration strategies, the scale factor service
// (L2.Business.ScaleFactor) and the margin server reached through AccountTieredMarginsRequester
// (L2.Business.BetInputAccountService). The margin server answers an account's tiered margins on
// an instrument from the instrument's "marginTiers" attribute in the stand-in data, on its own
// thread, and prints one line per request and answer; the deposit of a deal is worked out from
// those tiers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using L2.Business.BetInputAccountService;
using L2.Business.ScaleFactor;
using L2.GeneralFunctionLibrary.Logger;
using L2.StandIn;

namespace L2.Business.ScaleFactor
{
    /// <summary>The factor an instrument's quoted prices are scaled by.</summary>
    public class ScaleFactorService
    {
        private static readonly ScaleFactorService _instance = new ScaleFactorService();

        public static ScaleFactorService Instance
        {
            get { return _instance; }
        }

        /// <summary>The instrument's scale factor: an OTC instrument's own, otherwise 1.</summary>
        public decimal GetScaleFactor(InstrumentDefinitionClass instrument)
        {
            var otc = instrument as InstrumentDefinitionOTC;
            return otc != null && otc.ScaleFactor > 0 ? otc.ScaleFactor : 1m;
        }
    }
}

namespace L2.Business.BetInputAccountService
{
    /// <summary>One tier: the positions from From up to To (open-ended when null) are margined at MarginFactor percent.</summary>
    public class TieredMarginBand
    {
        public decimal From { get; set; }
        public decimal? To { get; set; }
        public decimal MarginFactor { get; set; }

        public string BandText
        {
            get { return To.HasValue ? Format(From) + " - " + Format(To.Value) : Format(From) + "+"; }
        }

        public string MarginText
        {
            get { return Format(MarginFactor) + "%"; }
        }

        private static string Format(decimal value)
        {
            return value.ToString("#,0.##", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>An account's tiered margins on an instrument (its epic); no bands when the server has none to give.</summary>
    public class AccountTieredMarginsV2
    {
        public string Account { get; set; }
        public string Epic { get; set; }
        public List<TieredMarginBand> Bands { get; set; }
    }

    /// <summary>Asks the margin server for an account's tiered margins; a disposed requester drops late answers.</summary>
    public class AccountTieredMarginsRequester : IAccountMarginDataProvider
    {
        private volatile bool _disposed;

        /// <summary>The tiers do not depend on the deal size (the lot size of the market-info window).</summary>
        public void GetTieredMargins(string account, string epic, string lotSize, Action<AccountTieredMarginsV2> callback)
        {
            GetTieredMargins(account, epic, callback);
        }

        public void GetTieredMargins(string account, string epic, Action<AccountTieredMarginsV2> callback)
        {
            StandInData.Print("Margins", "request: tiers for {0} on {1}", account, epic);
            ThreadPool.QueueUserWorkItem(state =>
            {
                AccountTieredMarginsV2 margins = MarginServer.Answer(account, epic);
                if (!_disposed) callback(margins);
            });
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }

    internal static class MarginServer
    {
        /// <summary>The tiers of the instrument's "marginTiers" attribute ("from:percent" pairs), for a known account.</summary>
        internal static AccountTieredMarginsV2 Answer(string account, string epic)
        {
            var margins = new AccountTieredMarginsV2 { Account = account, Epic = epic, Bands = new List<TieredMarginBand>() };
            var instruments = StandInData.Document.Root.Element("Instruments");
            var instrument = instruments == null ? null : instruments.Elements("Instrument").FirstOrDefault(i => StandInData.Attribute(i, "symbol") == epic);
            string reason = instrument == null ? "unknown instrument"
                            : !AccountManager.Instance.SubAccounts.Any(a => a.Account == account) ? "unknown account"
                            : StandInData.Attribute(instrument, "marginTiers") == null ? "no tiers for the instrument"
                            : null;
            if (reason != null)
            {
                StandInData.Print("Margins", "answer: no tiers for {0} on {1}: {2}", account, epic, reason);
                return margins;
            }

            string[][] tiers = StandInData.Attribute(instrument, "marginTiers").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Split(':')).ToArray();
            for (int i = 0; i < tiers.Length; i++)
            {
                margins.Bands.Add(new TieredMarginBand
                {
                    From = decimal.Parse(tiers[i][0], CultureInfo.InvariantCulture),
                    To = i + 1 < tiers.Length ? decimal.Parse(tiers[i + 1][0], CultureInfo.InvariantCulture) : (decimal?)null,
                    MarginFactor = decimal.Parse(tiers[i][1], CultureInfo.InvariantCulture)
                });
            }
            StandInData.Print("Margins", "answer: {0} tiers for {1} on {2}: {3}", margins.Bands.Count, account, epic,
                string.Join(", ", margins.Bands.Select(b => b.BandText + " at " + b.MarginText)));
            return margins;
        }
    }
}

namespace L2.Business.Deposit
{
    /// <summary>Tells the ticket whether the deposit could be worked out, and why not.</summary>
    public class DepositMessageEventArgs : EventArgs
    {
        public DepositMessageEventArgs()
        {
        }

        public DepositMessageEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; private set; }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(ErrorMessage); }
        }
    }

    /// <summary>The deposit of a deal, the tiers it was worked out from, or the reason there is none.</summary>
    public class DepositResult
    {
        public decimal Deposit { get; set; }
        public string Currency { get; set; }
        public AccountTieredMarginsV2 Margins { get; set; }
        public string ErrorMessage { get; set; }
    }

    public interface IDepositProvider : IDisposable
    {
        /// <summary>
        /// Works out the deposit of a deal of that quantity and consideration, on top of the
        /// positions already held, and answers through the callback (possibly on another thread).
        /// </summary>
        void RequestDeposit(decimal quantity, decimal consideration, decimal positionsQuantity, Action<DepositResult> callback);
    }

    /// <summary>What the deposit of an order's instrument is worked out with.</summary>
    public class InstrumentDepositSettings
    {
        public string Epic { get; private set; }
        public string Currency { get; private set; }

        public static InstrumentDepositSettings FromOrder(L2Order_Fix order)
        {
            return new InstrumentDepositSettings { Epic = order.Instrument.Symbol, Currency = order.Instrument.Currency };
        }
    }

    /// <summary>
    /// The deposit of deals on one account and instrument: the account's tiered margins are asked
    /// for once, and each tier margins the part of the aggregate position that falls in it.
    /// </summary>
    public class DepositProvider : IDepositProvider
    {
        private readonly InstrumentDepositSettings _settings;
        private readonly string _account;
        private readonly Logger _logger;
        private readonly AccountTieredMarginsRequester _requester;
        private readonly object _lock = new object();
        private AccountTieredMarginsV2 _margins;
        private Action _pending;
        private bool _requested;
        private bool _disposed;

        public DepositProvider(InstrumentDepositSettings settings, string account, Logger logger, AccountTieredMarginsRequester requester)
        {
            _settings = settings;
            _account = account;
            _logger = logger;
            _requester = requester;
        }

        public void RequestDeposit(decimal quantity, decimal consideration, decimal positionsQuantity, Action<DepositResult> callback)
        {
            bool ask = false;
            lock (_lock)
            {
                if (_disposed) return;
                if (_margins == null)
                {
                    // Only the latest request waits for the tiers; the first one asks for them.
                    _pending = () => Answer(quantity, consideration, positionsQuantity, callback);
                    ask = !_requested;
                    _requested = true;
                }
            }
            if (ask) _requester.GetTieredMargins(_account, _settings.Epic, OnMargins);
            else if (_margins != null) Answer(quantity, consideration, positionsQuantity, callback);
        }

        private void OnMargins(AccountTieredMarginsV2 margins)
        {
            Action pending;
            lock (_lock)
            {
                if (_disposed) return;
                _margins = margins;
                pending = _pending;
                _pending = null;
            }
            if (pending != null) pending();
        }

        private void Answer(decimal quantity, decimal consideration, decimal positionsQuantity, Action<DepositResult> callback)
        {
            var result = new DepositResult { Currency = _settings.Currency, Margins = _margins };
            if (!_margins.Bands.Any())
            {
                result.ErrorMessage = "Deposit not available for " + _settings.Epic;
                _logger.Error(result.ErrorMessage + " on account " + _account);
            }
            else
            {
                decimal from = Math.Abs(positionsQuantity);
                decimal to = from + quantity;
                decimal valuePerUnit = consideration / quantity;
                foreach (TieredMarginBand band in _margins.Bands)
                {
                    decimal inBand = Math.Min(to, band.To ?? decimal.MaxValue) - Math.Max(from, band.From);
                    if (inBand > 0) result.Deposit += inBand * valuePerUnit * band.MarginFactor / 100m;
                }
            }
            callback(result);
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                _pending = null;
            }
            _requester.Dispose();
        }
    }

    /// <summary>A profile splits the deal over several accounts, so no one deposit can be given.</summary>
    public class ProfileDepositProvider : IDepositProvider
    {
        public void RequestDeposit(decimal quantity, decimal consideration, decimal positionsQuantity, Action<DepositResult> callback)
        {
            callback(new DepositResult { ErrorMessage = "Deposit not available for profiles" });
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Works out the consideration (the value) of a deal of a volume at a price.</summary>
    public abstract class CalculateConsiderationStrategy : IDisposable
    {
        /// <summary>The consideration, or decimal.MinValue when it can't be worked out.</summary>
        public abstract decimal CalculateConsideration(decimal volume, double price);

        public virtual void Dispose()
        {
        }
    }

    /// <summary>Volume times price, unscaled by the instrument's scale factor.</summary>
    public class CalculateBaseConsiderationStrategy : CalculateConsiderationStrategy
    {
        private L2Order_Fix _order;
        private InstrumentDefinitionService _instruments;
        private ScaleFactorService _scaleFactors;

        public CalculateBaseConsiderationStrategy(L2Order_Fix order, InstrumentDefinitionService instruments, ScaleFactorService scaleFactors)
        {
            _order = order;
            _instruments = instruments;
            _scaleFactors = scaleFactors;
        }

        public override decimal CalculateConsideration(decimal volume, double price)
        {
            if (_order == null || _order.Instrument == null || volume == decimal.MinValue || double.IsNaN(price) || double.IsInfinity(price))
                return decimal.MinValue;
            InstrumentDefinitionClass instrument = _instruments.GetInstrument(_order.Instrument.Symbol) ?? _order.Instrument;
            return volume * (decimal)price / _scaleFactors.GetScaleFactor(instrument);
        }

        public override void Dispose()
        {
            _order = null;
            _instruments = null;
            _scaleFactors = null;
        }
    }
}
