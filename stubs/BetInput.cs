// Stand-in for the LORROTEC.L2.FrontEnd.DealingRest REST services the bet-input action bar uses (the
// factory, the reverse-trade validation service of the straight-through-processing environment,
// its request, responses and REST exceptions), whose server can't be had: a physical trade's
// linked order is looked up among the store's Deals of the account on the trade date, one line per
// request and answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using L2.StandIn;

namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public class StraightThroughProcessingEnvironment
    {
    }
}

namespace LORROTEC.L2.FrontEnd.DealingRest.Factory
{
    /// <summary>Creates the REST services of an environment.</summary>
    public class RestfulFactory
    {
        private static readonly RestfulFactory _instance = new RestfulFactory();

        public static RestfulFactory GetInstance
        {
            get { return _instance; }
        }

        public TService CreateService<TService, TEnvironment>() where TService : new()
        {
            return new TService();
        }
    }
}

namespace LORROTEC.L2.FrontEnd.DealingRest.Exceptions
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

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    /// <summary>The linked order of a physical trade: account, trade date (dd/MM/yyyy) and order id.</summary>
    public class ReverseTradeValidationRequest
    {
        public ReverseTradeValidationRequest(string account, string tradeDate, string orderId)
        {
            Account = account;
            TradeDate = tradeDate;
            OrderId = orderId;
        }

        public string Account { get; private set; }
        public string TradeDate { get; private set; }
        public string OrderId { get; private set; }
    }
}

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class GlobalErrorsResponse
    {
        public List<string> GlobalErrors { get; } = new List<string>();
    }

    public class ReverseTradeValidationPayload
    {
        /// <summary>dd/MM/yyyy</summary>
        public string SettlementDate { get; set; }
    }

    public class ReverseTradeValidationResponse
    {
        public bool Success { get; set; }
        public ReverseTradeValidationPayload Payload { get; set; }
    }
}

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>The reverse-trade validation server: the linked order must be a deal of the account on the trade date.</summary>
    public class ReverseTradeValidationService
    {
        public IAsyncResult BeginReverseTradeValidation(ReverseTradeValidationRequest request, AsyncCallback callback, object state)
        {
            StandInData.Print("ReverseTrade", "request: order {0} of {1} on {2}", request.OrderId, request.Account, request.TradeDate);
            Task<ReverseTradeValidationResponse> answer = Task.Run(() => Validate(request));
            if (callback != null) answer.ContinueWith(t => callback(t));
            return answer;
        }

        public ReverseTradeValidationResponse EndReverseTradeValidation(IAsyncResult result)
        {
            return ((Task<ReverseTradeValidationResponse>)result).Result;
        }

        private static ReverseTradeValidationResponse Validate(ReverseTradeValidationRequest request)
        {
            XElement deals = StandInData.Document.Root.Element("Deals");
            XElement deal = deals == null ? null : deals.Elements("Deal").FirstOrDefault(d =>
                StandInData.Attribute(d, "id") == request.OrderId && StandInData.Attribute(d, "account") == request.Account
                && DateTime.Parse(StandInData.Attribute(d, "date")).ToString("dd/MM/yyyy") == request.TradeDate);
            var response = new ReverseTradeValidationResponse { Success = deal != null };
            if (deal != null)
                response.Payload = new ReverseTradeValidationPayload { SettlementDate = DateTime.Parse(StandInData.Attribute(deal, "settlement")).ToString("dd/MM/yyyy") };
            StandInData.Print("ReverseTrade", "answer: {0}", deal == null ? "no such order" : "settles " + response.Payload.SettlementDate);
            return response;
        }
    }
}
