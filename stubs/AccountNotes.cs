// Stand-in for the agreements REST service of IG.L2.FrontEnd.DealingRest (AgreementsService and its
// request, response and environment), whose server can't be had: a client has unsigned agreements
// when its Client element in the stand-in data says unsignedAgreements="true". It answers at once on
// the caller's thread and prints one line per request and answer.
using System;
using System.Linq;
using System.Threading.Tasks;
using L2.StandIn;

namespace IG.L2.FrontEnd.DealingRest.Environments
{
    /// <summary>The environment of the agreements service.</summary>
    public class AgreementsEnvironment
    {
    }
}

namespace IG.L2.FrontEnd.DealingRest.Requests
{
    public class UnsignedAgreementsRequest
    {
        public UnsignedAgreementsRequest(string clientId)
        {
            ClientId = clientId;
        }

        public string ClientId { get; private set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Responses
{
    public class AgreementsResponse
    {
        public bool HasUnsignedAgreements { get; set; }
    }
}

namespace IG.L2.FrontEnd.DealingRest.Services
{
    using IG.L2.FrontEnd.DealingRest.Requests;
    using IG.L2.FrontEnd.DealingRest.Responses;

    /// <summary>Tells whether a client has agreements it hasn't signed.</summary>
    public class AgreementsService
    {
        public IAsyncResult BeginAgreements(UnsignedAgreementsRequest request, AsyncCallback callback, object state)
        {
            StandInData.Print("Agreements", "request: unsigned agreements of client {0}", request.ClientId);
            var clients = StandInData.Document.Root.Element("Clients");
            var client = clients == null ? null : clients.Elements("Client").FirstOrDefault(c => StandInData.Attribute(c, "id") == request.ClientId);
            var response = new AgreementsResponse { HasUnsignedAgreements = client != null && StandInData.Attribute(client, "unsignedAgreements") == "true" };
            StandInData.Print("Agreements", "answer: client {0} {1} unsigned agreements", request.ClientId, response.HasUnsignedAgreements ? "has" : "has no");
            var answer = new TaskCompletionSource<AgreementsResponse>(state);
            answer.SetResult(response);
            if (callback != null) callback(answer.Task);
            return answer.Task;
        }

        public AgreementsResponse EndAgreements(IAsyncResult result)
        {
            return ((Task<AgreementsResponse>)result).Result;
        }
    }
}
