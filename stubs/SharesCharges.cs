// Stand-in for the estimate-charges REST service of the IG.L2.FrontEnd.DealingRest client (the
// factory, EstimateChargesService, its request, responses and REST exceptions), which can't be
// had. The service works out a share deal's charges on the stand-in data: the commission of the
// account (its "commission" attribute) and, on a buy, the stamp duty of the instrument (its
// "stampDuty" attribute, a percentage of the consideration). It answers on its own thread and
// prints one line per request and answer. Also the instrument identifier (L2.Business) by which
// the charges grid looks up a share's other listing.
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

namespace L2.Business
{
    /// <summary>How an instrument is identified: the kind of definition it belongs to.</summary>
    public class InstrumentIdentifier
    {
        public InstrumentIdentifier(InstrumentDefinitionType type)
        {
            Type = type;
        }

        public InstrumentDefinitionType Type { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Factory
{
    /// <summary>Creates the REST services.</summary>
    public class RestfulFactory
    {
        private static readonly RestfulFactory _instance = new RestfulFactory();

        public static RestfulFactory GetInstance
        {
            get { return _instance; }
        }

        public T CreateService<T>() where T : new()
        {
            return new T();
        }

        /// <summary>A service of the given environment.</summary>
        public TService CreateService<TService, TEnvironment>() where TService : new()
        {
            return new TService();
        }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Exceptions
{
    /// <summary>A REST call the server refused.</summary>
    public class RestfulException : Exception
    {
        public RestfulException(string message) : base(message)
        {
        }
    }

    /// <summary>A REST call the server refused, with the error body it sent.</summary>
    public class RestfulException<T> : RestfulException
    {
        public RestfulException(T errorResponse, string message) : base(message)
        {
            ErrorResponse = errorResponse;
        }

        public T ErrorResponse { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Requests
{
    /// <summary>A share deal to estimate the charges of; numbers are sent as text.</summary>
    public class StockbrokingChargeEstimateL2Request
    {
        public StockbrokingChargeEstimateL2Request(string epic, string direction, string price, string currency, string size, string account, string channel)
        {
            Epic = epic;
            Direction = direction;
            Price = price;
            Currency = currency;
            Size = size;
            Account = account;
            Channel = channel;
        }

        public string Epic { get; private set; }
        public string Direction { get; private set; }
        public string Price { get; private set; }
        public string Currency { get; private set; }
        public string Size { get; private set; }
        public string Account { get; private set; }
        public string Channel { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Responses
{
    public class MonetaryAmount
    {
        public decimal Amount { get; set; }
        public string CurrencyCode { get; set; }
    }

    /// <summary>One charge of a deal; Key tells the charges apart.</summary>
    public class StockbrokingCharge : MonetaryAmount
    {
        public string DisplayName { get; set; }
        public string Key { get; set; }
    }

    public class StockbrokingChargeEstimateResponse
    {
        public List<StockbrokingCharge> Charges { get; set; }
        public StockbrokingCharge Commission { get; set; }
        public MonetaryAmount TotalChargesAndCommissionTradeCurrency { get; set; }
    }

    /// <summary>The error body of a refused call.</summary>
    public class GlobalErrorsResponse
    {
        public GlobalErrorsResponse(params string[] errors)
        {
            GlobalErrors = errors.ToList();
        }

        public List<string> GlobalErrors { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Services
{
    public interface IEstimateChargesService
    {
        IAsyncResult BeginEstimateCharges(StockbrokingChargeEstimateL2Request request, AsyncCallback callback, object state);

        StockbrokingChargeEstimateResponse EndEstimateCharges(IAsyncResult result);
    }

    /// <summary>The estimate-charges server: checks the deal against the stand-in data and prices its charges.</summary>
    public class EstimateChargesService : IEstimateChargesService
    {
        public IAsyncResult BeginEstimateCharges(StockbrokingChargeEstimateL2Request request, AsyncCallback callback, object state)
        {
            StandInData.Print("Charges", "request: {0} {1} {2} at {3} {4} on {5}", request.Direction, request.Size, request.Epic, request.Price, request.Currency, request.Account);
            var answer = new TaskCompletionSource<StockbrokingChargeEstimateResponse>(state);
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

        public StockbrokingChargeEstimateResponse EndEstimateCharges(IAsyncResult result)
        {
            var task = (Task<StockbrokingChargeEstimateResponse>)result;
            try
            {
                return task.Result;
            }
            catch (AggregateException e)
            {
                throw e.InnerException;
            }
        }

        private static StockbrokingChargeEstimateResponse Estimate(StockbrokingChargeEstimateL2Request request)
        {
            XElement instrument = Find("Instruments", "Instrument", "symbol", request.Epic);
            XElement account = Find("Accounts", "Account", "id", request.Account);
            decimal size = 0, price = 0;
            string error = instrument == null ? "instrument.unknown"
                           : account == null ? "account.unknown"
                           : !decimal.TryParse(request.Size, NumberStyles.Number, CultureInfo.InvariantCulture, out size) || size <= 0 ? "size.invalid"
                           : !decimal.TryParse(request.Price, NumberStyles.Number, CultureInfo.InvariantCulture, out price) || price <= 0 ? "price.invalid"
                           : null;
            if (error != null)
            {
                StandInData.Print("Charges", "answer: rejected: {0}", error);
                throw new RestfulException<GlobalErrorsResponse>(new GlobalErrorsResponse(error), error);
            }

            string currency = string.IsNullOrEmpty(request.Currency) ? StandInData.Attribute(instrument, "currency") : request.Currency;
            var charges = new List<StockbrokingCharge>();
            decimal stampDuty = Number(instrument, "stampDuty");
            if (request.Direction == "BUY" && stampDuty > 0)
                charges.Add(new StockbrokingCharge { Key = "STAMP_DUTY", DisplayName = "Stamp duty", Amount = Math.Round(size * price * stampDuty / 100m, 2), CurrencyCode = currency });
            var commission = new StockbrokingCharge { Key = "COMMISSION", DisplayName = "Commission", Amount = Number(account, "commission"), CurrencyCode = currency };
            var total = new MonetaryAmount { Amount = charges.Sum(c => c.Amount) + commission.Amount, CurrencyCode = currency };
            StandInData.Print("Charges", "answer: {0} charges, commission {1}, total {2} {3}", charges.Count, commission.Amount, total.Amount, currency);
            return new StockbrokingChargeEstimateResponse { Charges = charges, Commission = commission, TotalChargesAndCommissionTradeCurrency = total };
        }

        private static XElement Find(string list, string element, string key, string value)
        {
            XElement records = StandInData.Document.Root.Element(list);
            return records == null ? null : records.Elements(element).FirstOrDefault(e => StandInData.Attribute(e, key) == value);
        }

        private static decimal Number(XElement element, string name)
        {
            return decimal.Parse(StandInData.Attribute(element, name) ?? "0", CultureInfo.InvariantCulture);
        }
    }
}
