// Stand-in for the client and account lookup of L2.Business.AccountManagement (.Accounts, .Clients,
// .Coordination), whose servers can't be had: the client details service (ClientDetailsService) and the
// account details service's lookups (AccountDetailsService) answer from the stand-in data's Clients
// and Accounts; the identity coordinator (BetInputIdentityCoordinator) keeps the recent identifiers,
// the accounts that can be dealt on and the chosen client and account, telling its listeners of each
// change. Lookups answer at once on the caller's thread and print one line per request and answer.
// Also the bet-input account service's messages (AccountRequester's delegates and their serializer),
// the recent-accounts file and timed lock of the GFL, the trade-input desk's event aggregator and the
// profile manager's interface the account pickers resolve.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.StandIn;

namespace L2.Business.AccountManagement
{
    /// <summary>The details of a stand-in data Account element (a user's account or a client's).</summary>
    public partial interface IAccountDetails
    {
        string Name { get; }
        string Currency { get; }
        /// <summary>"Plus", "Trader", "Select", "Limited Risk" or empty.</summary>
        string AccountType { get; }
        string SiteTypeFullText { get; }
        string WebSiteID { get; }
        string Label { get; }
        string NegativeBalanceProtection { get; }
        string AccountFundingRestrictions { get; }
        string LinkedCollateralAccount { get; }
        bool IsMetaTraderAccount { get; }
        bool HasSubAccounts { get; }
        /// <summary>The account itself, then its sub-accounts: the accounts that can be dealt on.</summary>
        List<string> SubAccounts { get; }
        /// <summary>The exchanges the account may deal on, sorted.</summary>
        List<string> Exchanges { get; }
        string Banner { get; }
        string BlackSection { get; }
        string RedSection { get; }
        string GreenSection { get; }
        string ClientTradingRestrictionsSection { get; }
        string AccountTradingRestrictionsSection { get; }
    }

    public partial class AccountDetails
    {
        public string Name { get { return AccountAttribute("name") ?? ClientName; } }
        public string Currency { get { return AccountAttribute("currency") ?? "GBP"; } }
        public string AccountType { get { return AccountAttribute("accountType") ?? string.Empty; } }
        public string SiteTypeFullText { get { return AccountSiteType.FullText(AccountAttribute("siteType") ?? string.Empty); } }
        public string WebSiteID { get { return AccountAttribute("webSiteId") ?? string.Empty; } }
        public string Label { get { return AccountAttribute("label") ?? string.Empty; } }
        public string NegativeBalanceProtection { get { return AccountAttribute("nbp") ?? string.Empty; } }
        public string AccountFundingRestrictions { get { return AccountAttribute("restrictions") ?? string.Empty; } }
        public string LinkedCollateralAccount { get { return AccountAttribute("linkedCollateral"); } }
        public bool IsMetaTraderAccount { get { return AccountAttribute("metaTrader") == "true"; } }
        public bool HasSubAccounts { get { return SubAccounts.Count > 1; } }
        public List<string> SubAccounts { get { return new[] { Account }.Concat(Words("subAccounts")).ToList(); } }
        public List<string> Exchanges { get { return Words("exchanges").OrderBy(e => e, StringComparer.Ordinal).ToList(); } }
        public string Banner { get { return AccountAttribute("banner"); } }
        public string BlackSection { get { return AccountAttribute("black"); } }
        public string RedSection { get { return AccountAttribute("red"); } }
        public string GreenSection { get { return AccountAttribute("green"); } }
        public string ClientTradingRestrictionsSection { get { return AccountAttribute("clientRestrictions"); } }
        public string AccountTradingRestrictionsSection { get { return AccountAttribute("tradingRestrictions"); } }

        /// <summary>The name of the data's Client the account belongs to, or null.</summary>
        private string ClientOfAccount()
        {
            XElement account = ClientStore.FindAccount(Account);
            return account == null || account.Parent.Name != "Client" ? null : StandInData.Attribute(account.Parent, "name");
        }

        private IEnumerable<string> Words(string name)
        {
            return (AccountAttribute(name) ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>An account id and, once looked up, its details.</summary>
    public class AccountIdentifier : IAbstractIdentifier<IAccountDetails>
    {
        public AccountIdentifier(string account, IAccountDetails details)
        {
            Account = account;
            Details = details;
            IdentifierType = IdentifierType.Account;
        }

        /// <summary>A sub-account that can be dealt on; its details are looked up when chosen.</summary>
        public AccountIdentifier(string subAccount) : this(subAccount, null)
        {
            IdentifierType = IdentifierType.SubAccount;
        }

        public string Account { get; private set; }
        public string Identifier { get { return Account; } }
        public IdentifierType IdentifierType { get; private set; }
        public IAccountDetails Details { get; set; }

        /// <summary>The account's details have been looked up.</summary>
        public bool IsLoaded
        {
            get { return Details != null; }
        }
    }

    /// <summary>The looked-up client, user name or account is not known.</summary>
    public class IdentifierNotFoundException : Exception
    {
        public IdentifierNotFoundException(string identifier) : base("Identifier not found: " + identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; private set; }
    }

    /// <summary>Finds Client and Account elements of the stand-in data.</summary>
    internal static class ClientStore
    {
        public static IEnumerable<XElement> Clients
        {
            get
            {
                XElement clients = StandInData.Document.Root.Element("Clients");
                return clients == null ? Enumerable.Empty<XElement>() : clients.Elements("Client");
            }
        }

        /// <summary>The Account element with this id (any case), or null.</summary>
        public static XElement FindAccount(string id)
        {
            return StandInData.Document.Root.Descendants("Account").FirstOrDefault(a => string.Equals(StandInData.Attribute(a, "id"), id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A finished request whose End call gives the answer or throws the failure.</summary>
        public static IAsyncResult Answer<T>(Func<T> lookup, AsyncCallback callback, object state)
        {
            var answer = new TaskCompletionSource<T>(state);
            try
            {
                answer.SetResult(lookup());
            }
            catch (Exception ex)
            {
                answer.SetException(ex);
            }
            if (callback != null) callback(answer.Task);
            return answer.Task;
        }

        public static T End<T>(IAsyncResult result)
        {
            return ((Task<T>)result).GetAwaiter().GetResult();
        }
    }
}

namespace L2.Business.AccountManagement.Accounts
{
    public interface IAccountDetailsService
    {
        IAsyncResult BeginAccountLookup(string account, AsyncCallback callback, object state);
        IAccountDetails EndAccountLookup(IAsyncResult result);
        AccountDetails AccountLookup(string account);
    }

    public partial class AccountDetailsService : IAccountDetailsService, IDisposable
    {
        /// <summary>Looks the account up; End gives its details or throws IdentifierNotFoundException.</summary>
        public IAsyncResult BeginAccountLookup(string account, AsyncCallback callback, object state)
        {
            return ClientStore.Answer<IAccountDetails>(() =>
            {
                XElement element = ClientStore.FindAccount(account);
                StandInData.Print("AccountDetails", "request: account {0}: {1}", account, element == null ? "not found" : "found");
                if (element == null) throw new IdentifierNotFoundException(account);
                return AccountLookup(StandInData.Attribute(element, "id"));
            }, callback, state);
        }

        public IAccountDetails EndAccountLookup(IAsyncResult result)
        {
            return ClientStore.End<IAccountDetails>(result);
        }

        public void Dispose()
        {
        }
    }
}

namespace L2.Business.AccountManagement.Clients
{
    /// <summary>What kind of identifier a client lookup was made with.</summary>
    public enum ClientIdentifierType
    {
        Client,
        Username,
        BetAccount,
        SubAccount
    }

    /// <summary>An account of a client.</summary>
    public interface IClientAccount
    {
        string AccountId { get; }
        string NickName { get; }
        string AccountFundingRestrictions { get; }
        bool IsMetaTraderAccount { get; }
    }

    /// <summary>A client found by a lookup, and what the lookup was made with.</summary>
    public interface IClientDetails
    {
        string ClientId { get; }
        string Username { get; }
        string Name { get; }
        string PreferredAccountId { get; }
        string AccountFundingRestrictions { get; }
        string ClientStatusCode { get; }
        Color ClientStatusForegroundColor { get; }
        Color ClientStatusBackgroundColor { get; }
        List<IClientAccount> Accounts { get; }
        /// <summary>The identifier as looked up (upper case).</summary>
        string QueriedClientIdentifier { get; }
        ClientIdentifierType IdentifierType { get; }
        /// <summary>False when the looked-up account belongs to no client.</summary>
        bool HasAssociatedClient { get; }
    }

    public interface IClientDetailsService
    {
        IAsyncResult BeginClientLookup(string identifier, AsyncCallback callback, object state);
        IClientDetails EndClientLookup(IAsyncResult result);
    }

    /// <summary>The client details server: finds a client by id, user name or one of its accounts.</summary>
    public class ClientDetailsService : IClientDetailsService
    {
        public IAsyncResult BeginClientLookup(string identifier, AsyncCallback callback, object state)
        {
            return ClientStore.Answer<IClientDetails>(() => Lookup(identifier), callback, state);
        }

        public IClientDetails EndClientLookup(IAsyncResult result)
        {
            return ClientStore.End<IClientDetails>(result);
        }

        private static IClientDetails Lookup(string identifier)
        {
            StandInData.Print("ClientDetails", "request: {0}", identifier);
            string id = (identifier ?? string.Empty).ToUpperInvariant();
            foreach (XElement client in ClientStore.Clients)
            {
                ClientIdentifierType? type = null;
                if (Same(client, "id", id)) type = ClientIdentifierType.Client;
                else if (Same(client, "username", id)) type = ClientIdentifierType.Username;
                else
                {
                    XElement account = client.Elements("Account").FirstOrDefault(a => Same(a, "id", id));
                    XElement sub = client.Elements("Account").FirstOrDefault(a => ((StandInData.Attribute(a, "subAccounts") ?? string.Empty).ToUpperInvariant()).Split(' ').Contains(id));
                    if (account != null) type = ClientIdentifierType.BetAccount;
                    else if (sub != null) type = ClientIdentifierType.SubAccount;
                }
                if (type != null)
                {
                    StandInData.Print("ClientDetails", "answer: {0} is {1} of client {2} ({3})", id, type, StandInData.Attribute(client, "id"), StandInData.Attribute(client, "name"));
                    return new ClientDetails(client, id, type.Value, true);
                }
            }
            XElement own = ClientStore.FindAccount(id);
            if (own != null)
            {
                StandInData.Print("ClientDetails", "answer: {0} is an account of no client", id);
                return new ClientDetails(null, id, ClientIdentifierType.BetAccount, false);
            }
            StandInData.Print("ClientDetails", "answer: {0} not found", id);
            throw new IdentifierNotFoundException(id);
        }

        private static bool Same(XElement element, string name, string id)
        {
            return string.Equals(StandInData.Attribute(element, name), id, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A Client element of the data (null for an account of no client).</summary>
        private class ClientDetails : IClientDetails
        {
            private readonly XElement _client;

            public ClientDetails(XElement client, string queried, ClientIdentifierType type, bool hasClient)
            {
                _client = client;
                QueriedClientIdentifier = queried;
                IdentifierType = type;
                HasAssociatedClient = hasClient;
            }

            public string ClientId { get { return Attribute("id"); } }
            public string Username { get { return Attribute("username"); } }
            public string Name { get { return Attribute("name"); } }
            public string PreferredAccountId { get { return Attribute("preferredAccount"); } }
            public string AccountFundingRestrictions { get { return Attribute("restrictions"); } }
            public string ClientStatusCode { get { return Attribute("status"); } }
            public Color ClientStatusForegroundColor { get { return ClientStatusCode == "Active" ? Color.Black : Color.White; } }
            public Color ClientStatusBackgroundColor { get { return ClientStatusCode == "Active" ? Color.LightGreen : Color.Red; } }
            public string QueriedClientIdentifier { get; private set; }
            public ClientIdentifierType IdentifierType { get; private set; }
            public bool HasAssociatedClient { get; private set; }

            public List<IClientAccount> Accounts
            {
                get
                {
                    return _client == null ? new List<IClientAccount>()
                        : _client.Elements("Account").Select(a => (IClientAccount)new ClientAccount(a)).ToList();
                }
            }

            private string Attribute(string name)
            {
                return _client == null ? null : StandInData.Attribute(_client, name);
            }
        }

        private class ClientAccount : IClientAccount
        {
            private readonly XElement _account;

            public ClientAccount(XElement account)
            {
                _account = account;
            }

            public string AccountId { get { return StandInData.Attribute(_account, "id"); } }
            public string NickName { get { return StandInData.Attribute(_account, "name") ?? string.Empty; } }
            public string AccountFundingRestrictions { get { return StandInData.Attribute(_account, "restrictions") ?? string.Empty; } }
            public bool IsMetaTraderAccount { get { return StandInData.Attribute(_account, "metaTrader") == "true"; } }
        }
    }

    /// <summary>A client and, once looked up, its details.</summary>
    public class ClientIdentifier : IAbstractIdentifier<IClientDetails>
    {
        public ClientIdentifier(string identifier, IClientDetails details)
        {
            Identifier = identifier;
            Details = details;
        }

        public string Identifier { get; private set; }
        public IdentifierType IdentifierType { get { return IdentifierType.Client; } }
        public IClientDetails Details { get; set; }
        public bool IsLoaded { get { return Details != null; } }
    }

    /// <summary>An account of a client and, once looked up, the account's details.</summary>
    public class ClientAccountIdentifier : IAbstractIdentifier<IAccountDetails>
    {
        public ClientAccountIdentifier(string identifier, IClientAccount clientAccount)
        {
            Identifier = identifier;
            ClientAccount = clientAccount;
        }

        public string Identifier { get; private set; }
        public IClientAccount ClientAccount { get; private set; }
        public IdentifierType IdentifierType { get { return IdentifierType.ClientAccount; } }
        public IAccountDetails Details { get; set; }
        public bool IsLoaded { get { return Details != null; } }
    }
}

namespace L2.Business.AccountManagement.Coordination
{
    public enum IdentifierType
    {
        Deferred,
        Client,
        Account,
        ClientAccount,
        SubAccount,
        Bonus
    }

    public enum IdentifiersChangedAction
    {
        Add,
        Remove,
        Clear
    }

    /// <summary>A client or account identifier.</summary>
    public interface IAbstractIdentifier
    {
        string Identifier { get; }
        IdentifierType IdentifierType { get; }
        bool IsLoaded { get; }
    }

    /// <summary>An identifier whose kind (client or account) is known once it is looked up.</summary>
    public class DeferredIdentifier : IAbstractIdentifier<IAbstractIdentifier>
    {
        public DeferredIdentifier(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; private set; }
        public IdentifierType IdentifierType { get { return IdentifierType.Deferred; } }
        public IAbstractIdentifier Details { get; set; }
        public bool IsLoaded { get { return Details != null; } }
    }

    public class IdentifierChangedEventArgs : EventArgs
    {
        public IdentifierChangedEventArgs(IAbstractIdentifier identifier)
        {
            Identifier = identifier;
        }

        public IAbstractIdentifier Identifier { get; private set; }
    }

    public class AvailableIdentifiersChangedEventArgs<T> : EventArgs
    {
        public AvailableIdentifiersChangedEventArgs(IdentifiersChangedAction action, List<T> added, List<T> removed)
        {
            Action = action;
            Added = added;
            Removed = removed;
        }

        public IdentifiersChangedAction Action { get; private set; }
        public List<T> Added { get; private set; }
        public List<T> Removed { get; private set; }
    }

    public class TokenAcquisitionException : Exception
    {
        public TokenAcquisitionException(string message) : base(message)
        {
        }
    }

    /// <summary>The right to read and change a coordinator's identifiers, until disposed.</summary>
    public class IdentityCoordinationToken<T> : IDisposable
    {
        public IdentityCoordinationToken(T coordinator)
        {
            Coordinator = coordinator;
        }

        public T Coordinator { get; private set; }

        public void Dispose()
        {
        }
    }

    public interface ICoordinatationServiceFactory
    {
        /// <summary>The recent clients and accounts looked up.</summary>
        AbstractIdentityCoordinationService<IAbstractIdentifier> CreateIdentifierService();
        /// <summary>The accounts that can be dealt on.</summary>
        AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> CreateAccountIdentifierService();
    }

    /// <summary>A list of identifiers of a coordinator; updating one makes it the chosen one.</summary>
    public class AbstractIdentityCoordinationService<T> : IEnumerable<T> where T : class, IAbstractIdentifier
    {
        private readonly List<T> _identifiers;
        private readonly Action<T> _choose;
        private readonly Action<IdentifiersChangedAction, List<T>, List<T>> _changed;

        public AbstractIdentityCoordinationService(List<T> identifiers, Action<T> choose, Action<IdentifiersChangedAction, List<T>, List<T>> changed)
        {
            _identifiers = identifiers;
            _choose = choose;
            _changed = changed;
        }

        public int Count
        {
            get { return _identifiers.Count; }
        }

        public List<T> GetIdentifiers()
        {
            return new List<T>(_identifiers);
        }

        public T GetIdentifier(string identifier)
        {
            return _identifiers.FirstOrDefault(i => string.Equals(i.Identifier, identifier, StringComparison.OrdinalIgnoreCase));
        }

        public void AddIdentifier(T identifier)
        {
            _identifiers.Add(identifier);
            _changed(IdentifiersChangedAction.Add, new List<T> { identifier }, new List<T>());
        }

        public void RemoveIdentifier(T identifier)
        {
            if (_identifiers.Remove(identifier)) _changed(IdentifiersChangedAction.Remove, new List<T>(), new List<T> { identifier });
        }

        /// <summary>Puts the identifier in place of the one with its id and makes it the chosen one.</summary>
        public void UpdateIdentifier(T identifier)
        {
            int index = _identifiers.FindIndex(i => string.Equals(i.Identifier, identifier.Identifier, StringComparison.OrdinalIgnoreCase));
            if (index >= 0) _identifiers[index] = identifier;
            _choose(identifier);
        }

        public void Clear()
        {
            List<T> removed = new List<T>(_identifiers);
            _identifiers.Clear();
            _changed(IdentifiersChangedAction.Clear, new List<T>(), removed);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _identifiers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Keeps the recent identifiers, the accounts that can be dealt on and the chosen ones.</summary>
    public abstract class AbstractIdentityCoordinator<T> : ICoordinatationServiceFactory
    {
        private readonly List<IAbstractIdentifier> _identifiers = new List<IAbstractIdentifier>();
        private readonly List<IAbstractIdentifier<IAccountDetails>> _accountIdentifiers = new List<IAbstractIdentifier<IAccountDetails>>();
        private IAbstractIdentifier<IAccountDetails> _accountIdentifier;

        public event EventHandler<IdentifierChangedEventArgs> IdentifierChanged;
        public event EventHandler<AvailableIdentifiersChangedEventArgs<IAbstractIdentifier>> AvailableIdentifiersChanged;
        public event EventHandler<AccountIdentifierChangedEventArgs> AccountIdentifierChanged;
        public event EventHandler<AvailableIdentifiersChangedEventArgs<IAbstractIdentifier<IAccountDetails>>> AvailableAccountIdentifiersChanged;

        /// <summary>The chosen client or account.</summary>
        public IAbstractIdentifier Identifier { get; private set; }

        /// <summary>The account to deal on; setting it tells AccountIdentifierChanged's listeners.</summary>
        public IAbstractIdentifier<IAccountDetails> AccountIdentifier
        {
            get { return _accountIdentifier; }
            set
            {
                _accountIdentifier = value;
                StandInData.Print("Coordinator", "account to deal on: {0}", value == null ? "none" : value.Identifier);
                var handler = AccountIdentifierChanged;
                if (handler != null) handler(this, new AccountIdentifierChangedEventArgs(value));
            }
        }

        public ICoordinatationServiceFactory Factory
        {
            get { return this; }
        }

        public AbstractIdentityCoordinationService<IAbstractIdentifier> CreateIdentifierService()
        {
            return new AbstractIdentityCoordinationService<IAbstractIdentifier>(_identifiers, ChooseIdentifier,
                (action, added, removed) => AvailableIdentifiersChanged?.Invoke(this, new AvailableIdentifiersChangedEventArgs<IAbstractIdentifier>(action, added, removed)));
        }

        public AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> CreateAccountIdentifierService()
        {
            return new AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>>(_accountIdentifiers, a => AccountIdentifier = a,
                (action, added, removed) => AvailableAccountIdentifiersChanged?.Invoke(this, new AvailableIdentifiersChangedEventArgs<IAbstractIdentifier<IAccountDetails>>(action, added, removed)));
        }

        /// <summary>Gives the token at once (the stand-in has one user at a time).</summary>
        public IAsyncResult BeginAcquireIdentityCoordinationToken(int millisecondsTimeout, AsyncCallback callback, object state)
        {
            return ClientStore.Answer(() => new IdentityCoordinationToken<AbstractIdentityCoordinator<T>>(this), callback, state);
        }

        public IdentityCoordinationToken<AbstractIdentityCoordinator<T>> EndAcquireIdentityCoordinationToken(IAsyncResult result)
        {
            return ClientStore.End<IdentityCoordinationToken<AbstractIdentityCoordinator<T>>>(result);
        }

        /// <summary>Looks the chosen account up again and tells the listeners.</summary>
        public void Refresh()
        {
            if (_accountIdentifier == null) return;
            _accountIdentifier.Details = new L2.Business.AccountManagement.Accounts.AccountDetailsService().AccountLookup(_accountIdentifier.Identifier);
            AccountIdentifier = _accountIdentifier;
        }

        private void ChooseIdentifier(IAbstractIdentifier identifier)
        {
            Identifier = identifier;
            StandInData.Print("Coordinator", "client or account: {0}", identifier == null ? "none" : identifier.Identifier);
            IdentifierChanged?.Invoke(this, new IdentifierChangedEventArgs(identifier));
        }
    }

    /// <summary>The trade-input desk's coordinator.</summary>
    public interface ITradeInputCoordinator
    {
    }

    /// <summary>The bet-input desk's coordinator: the client account the desk books for.</summary>
    public interface IBetInputCoordinator
    {
        event EventHandler<AccountIdentifierChangedEventArgs> AccountIdentifierChanged;
        IAbstractIdentifier<IAccountDetails> AccountIdentifier { get; }
    }

    /// <summary>The client account the desk books for; none until one is looked up.</summary>
    public class BetInputIdentityCoordinator : AbstractIdentityCoordinator<IBetInputCoordinator>, IBetInputCoordinator
    {
        private static readonly BetInputIdentityCoordinator _instance = new BetInputIdentityCoordinator();

        public static BetInputIdentityCoordinator Instance
        {
            get { return _instance; }
        }
    }
}

namespace L2.Business.BetInputAccountService
{
    public delegate void AccountRequesterSearchInitiatedDelegate(string account);

    /// <summary>A control that tells of account lookups it starts, and of their answers.</summary>
    public interface IAccountServiceMessagePropagator
    {
        event AccountRequesterResultDelegate AccountLookupComplete;
        event AccountRequesterFailedResultDelegate AccountLookupFailed;
        event AccountRequesterSearchInitiatedDelegate AccountLookupInitiated;
    }

    /// <summary>Delivers the account service's messages one at a time, in the order sent.</summary>
    public class AccountDetailsMessageSerializer
    {
        private static readonly AccountDetailsMessageSerializer _instance = new AccountDetailsMessageSerializer();
        private readonly object _lock = new object();

        public static AccountDetailsMessageSerializer Instance
        {
            get { return _instance; }
        }

        internal void Deliver(Action message)
        {
            lock (_lock)
            {
                message();
            }
        }
    }

    /// <summary>Calls a lookup listener (if any) through the message serializer.</summary>
    public static class AccountServiceMessageInvoker
    {
        public static void InvokeRequesterSearchInitiatedDelegate(AccountRequesterSearchInitiatedDelegate listener, string account, AccountDetailsMessageSerializer queue)
        {
            if (listener != null) queue.Deliver(() => listener(account));
        }

        public static void InvokeAccountRequesterResultDelegate(AccountRequesterResultDelegate listener, L2.Business.AccountManagement.AccountDetails account, AccountDetailsMessageSerializer queue)
        {
            if (listener != null) queue.Deliver(() => listener(account));
        }

        public static void InvokeRequesterFailedResultDelegate(AccountRequesterFailedResultDelegate listener, string account, AccountDetailsMessageSerializer queue)
        {
            if (listener != null) queue.Deliver(() => listener(account));
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    /// <summary>Saves an object to a file and reads it back (binary serialisation).</summary>
    public static class SerializeToFromFile
    {
        public static void SaveObj<T>(T obj, string path)
        {
            using (var stream = System.IO.File.Create(path))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, obj);
            }
        }

        public static T RestoreObj<T>(string path)
        {
            using (var stream = System.IO.File.OpenRead(path))
            {
                return (T)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
            }
        }
    }

    /// <summary>Holds a lock for a using block if it can be had within the wait.</summary>
    public sealed class TimedAccessLock<T> : IDisposable where T : class
    {
        private readonly T _lock;

        public TimedAccessLock(T lockObject, int millisecondsTimeout)
        {
            _lock = lockObject;
            LockSuccessful = System.Threading.Monitor.TryEnter(_lock, millisecondsTimeout);
        }

        public bool LockSuccessful { get; private set; }

        public void Dispose()
        {
            if (LockSuccessful) System.Threading.Monitor.Exit(_lock);
            LockSuccessful = false;
        }
    }
}

namespace L2.Business.TradeInput.EventAggregator
{
    /// <summary>Tells the trade-input desk's parts of the instrument chosen.</summary>
    public interface ITradeInputEventAggregator
    {
        event EventHandler InstrumentChanged;
        InstrumentDefinitionClass InstrumentDefinition { get; }
    }
}

namespace L2.Business
{
    /// <summary>The user's stored profiles, as the account pickers resolve them (ProfileManager).</summary>
    public interface IProfileManager
    {
    }
}
