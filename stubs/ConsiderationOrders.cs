// Stand-in for two outside services of the shares ticket, which can't be had: the consideration
// (cash-amount) order estimate REST service of the IG.L2.FrontEnd.DealingRest client, which works
// out how many shares an amount buys at the order's level (whole shares of the amount, converted
// at the data's currency rates, with the charges the estimate-charges stand-in prices for that
// size), and the tax bucket service of L2.Business, which serves the clearing accounts the data
// lists for a physical account (its ClearingAccount elements). Both answer on their own thread
// and print one line per request and answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using IG.L2.FrontEnd.DealingRest.Exceptions;
using IG.L2.FrontEnd.DealingRest.Requests;
using IG.L2.FrontEnd.DealingRest.Responses;
using L2.StandIn;

namespace IG.L2.FrontEnd.DealingRest.Requests
{
    /// <summary>An amount of money to deal in shares at a level; numbers are sent as text.</summary>
    public class ConsiderationOrderEstimateRequest
    {
        public ConsiderationOrderEstimateRequest(string accountId, string epic, string direction, string considerationAmount, string considerationCurrencyCode, string tradeCurrencyCode, string orderLevel)
        {
            AccountId = accountId;
            Epic = epic;
            Direction = direction;
            ConsiderationAmount = considerationAmount;
            ConsiderationCurrencyCode = considerationCurrencyCode;
            TradeCurrencyCode = tradeCurrencyCode;
            OrderLevel = orderLevel;
        }

        public string AccountId { get; private set; }
        public string Epic { get; private set; }
        public string Direction { get; private set; }
        public string ConsiderationAmount { get; private set; }
        public string ConsiderationCurrencyCode { get; private set; }
        public string TradeCurrencyCode { get; private set; }
        public string OrderLevel { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>The whole shares the amount buys, with the charges of a deal of that size.</summary>
    public class ConsiderationOrderEstimateResponse
    {
        public int Size { get; set; }
        public List<StockbrokingCharge> Charges { get; set; }
        public StockbrokingCharge Commission { get; set; }
        public MonetaryAmount TotalChargesAndCommissionTradeCurrency { get; set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Services
{
    /// <summary>The consideration estimate server: checks the request against the stand-in data and sizes the order.</summary>
    public class ConsiderationOrderEstimateService
    {
        public IAsyncResult BeginEstimateOrderSize(ConsiderationOrderEstimateRequest request, AsyncCallback callback, object state)
        {
            StandInData.Print("Consideration", "request: {0} {1} {2} of {3} at {4} {5} on {6}", request.Direction, request.ConsiderationAmount, request.ConsiderationCurrencyCode, request.Epic, request.OrderLevel, request.TradeCurrencyCode, request.AccountId);
            var answer = new TaskCompletionSource<ConsiderationOrderEstimateResponse>(state);
            Task.Run(() =>
            {
                try
                {
                    answer.SetResult(Estimate(request));
                }
                catch (Exception e)
                {
                    answer.SetException(e);
                }
                if (callback != null) callback(answer.Task);
            });
            return answer.Task;
        }

        public ConsiderationOrderEstimateResponse EndEstimateOrderSize(IAsyncResult result)
        {
            try
            {
                return ((Task<ConsiderationOrderEstimateResponse>)result).Result;
            }
            catch (AggregateException e)
            {
                throw e.InnerException;
            }
        }

        private static ConsiderationOrderEstimateResponse Estimate(ConsiderationOrderEstimateRequest request)
        {
            decimal amount = 0, level = 0;
            string error = request.Direction != "BUY" && request.Direction != "SELL" ? "direction.invalid"
                           : !decimal.TryParse(request.ConsiderationAmount, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || amount <= 0 ? "consideration.invalid"
                           : !decimal.TryParse(request.OrderLevel, NumberStyles.Number, CultureInfo.InvariantCulture, out level) || level <= 0 ? "level.invalid"
                           : global::L2.Business.CurrencyMap.Rate(request.ConsiderationCurrencyCode) == 0 || global::L2.Business.CurrencyMap.Rate(request.TradeCurrencyCode) == 0 ? "currency.unknown"
                           : null;
            if (error == null)
            {
                // The amount is converted into the trade currency at the data's rates, and buys
                // as many whole shares as it covers at the order's level.
                amount = amount / global::L2.Business.CurrencyMap.Rate(request.ConsiderationCurrencyCode) * global::L2.Business.CurrencyMap.Rate(request.TradeCurrencyCode);
                decimal size = Math.Floor(amount / level);
                if (size < 1) error = "consideration.tooSmall";
                else
                {
                    // The charges of a deal of that size come from the estimate-charges server,
                    // which also checks the account and the instrument.
                    var chargesService = new EstimateChargesService();
                    StockbrokingChargeEstimateResponse charges;
                    try
                    {
                        charges = chargesService.EndEstimateCharges(chargesService.BeginEstimateCharges(
                            new StockbrokingChargeEstimateL2Request(request.Epic, request.Direction, request.OrderLevel, request.TradeCurrencyCode, size.ToString(CultureInfo.InvariantCulture), request.AccountId, null), null, null));
                    }
                    catch (RestfulException e)
                    {
                        StandInData.Print("Consideration", "answer: rejected: {0}", e.Message);
                        throw;
                    }
                    StandInData.Print("Consideration", "answer: size {0}, total charges {1} {2}", size, charges.TotalChargesAndCommissionTradeCurrency.Amount, charges.TotalChargesAndCommissionTradeCurrency.CurrencyCode);
                    return new ConsiderationOrderEstimateResponse { Size = (int)size, Charges = charges.Charges, Commission = charges.Commission, TotalChargesAndCommissionTradeCurrency = charges.TotalChargesAndCommissionTradeCurrency };
                }
            }

            StandInData.Print("Consideration", "answer: rejected: {0}", error);
            throw new RestfulException<GlobalErrorsResponse>(new GlobalErrorsResponse(error), error);
        }
    }
}

namespace L2.Business
{
    /// <summary>A clearing account (tax bucket) an order of a physical account may settle in.</summary>
    public class ClearingAccount
    {
        public string Account { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The clearing accounts the tax bucket service found for a request.</summary>
    public class TaxStatusEventArgs : EventArgs
    {
        public TaxStatusEventArgs(List<ClearingAccount> clearingAccounts)
        {
            ClearingAccounts = clearingAccounts;
        }

        public List<ClearingAccount> ClearingAccounts { get; private set; }
    }

    /// <summary>
    /// The tax bucket server: for a physical account of the data and an instrument listed on the
    /// exchange, the account's clearing accounts; none otherwise. Answers by OnUpdateStatus on
    /// its own thread, and no more once disposed.
    /// </summary>
    public class TaxBucketService : IDisposable
    {
        private volatile bool _disposed;

        public event EventHandler<TaxStatusEventArgs> OnUpdateStatus;

        public void RequestClearingAccounts(string userName, string instrument, string exchange, string account)
        {
            StandInData.Print("TaxBucket", "request: {0} for {1} on {2}, user {3}", account, instrument, exchange, userName);
            Task.Run(() =>
            {
                XElement root = StandInData.Document.Root;
                XElement accounts = root.Element("Accounts");
                XElement instruments = root.Element("Instruments");
                XElement clearing = root.Element("ClearingAccounts");
                bool physical = accounts != null && accounts.Elements("Account").Any(a => StandInData.Attribute(a, "id") == account && StandInData.Attribute(a, "siteType") == "P");
                bool listed = instruments != null && instruments.Elements("Instrument").Any(i => StandInData.Attribute(i, "symbol") == instrument && StandInData.Attribute(i, "exchange") == exchange);
                List<ClearingAccount> found = !physical || !listed || clearing == null ? new List<ClearingAccount>()
                    : clearing.Elements("ClearingAccount").Where(c => StandInData.Attribute(c, "account") == account)
                              .Select(c => new ClearingAccount { Account = StandInData.Attribute(c, "id"), Description = StandInData.Attribute(c, "description") }).ToList();
                StandInData.Print("TaxBucket", "answer: {0} clearing accounts{1}", found.Count, physical ? listed ? string.Empty : " (instrument not listed there)" : " (not a physical account)");

                EventHandler<TaxStatusEventArgs> handler = OnUpdateStatus;
                if (!_disposed && handler != null) handler(this, new TaxStatusEventArgs(found));
            });
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
