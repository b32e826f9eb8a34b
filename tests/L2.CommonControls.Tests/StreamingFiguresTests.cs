/*
 * Exercises the account-balance controller, the balance-view checklist and the margin-details
 * controller against the application's services and singletons. FiguresView and MarginView only
 * record what the controllers tell them, so the tests assert on plain strings. Balances wires a
 * StreamingFiguresController to a coordinator, and setting the coordinator's AccountIdentifier is
 * what makes it load and show figures. MarginShown builds a model for one deal, hands it to
 * MarginDetailsController and returns what the view last showed. The view-state facade and the
 * repository file are shared singletons, so each test first sets the state it depends on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Accounts;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.Business.AccountStreamingFigures;
using L2.Business.BetInputAccountService;
using L2.CommonControls.AccountStreamingFigures;
using L2.CommonControls.AccountStreamingFigures.Balances;
using L2.CommonControls.AccountStreamingFigures.Facade;
using L2.CommonControls.MarginDetails;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.StreamingFigures;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The account balances (streaming figures), the choice of figures shown, and margin details.</summary>
    public class StreamingFiguresTests
    {
        /// <summary>The caller's balances panel: the figures shown, each figure's value and currency, the account.</summary>
        private class FiguresView : IStreamingFiguresView
        {
            /// <summary>
            /// Names of the figures the controller added as visible, in order. Figures added hidden
            /// are left out.
            /// </summary>
            public readonly List<string> Shown = new List<string>();
            /// <summary>
            /// Keyed by figure name; a later value for the same figure replaces the earlier one.
            /// </summary>
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
            public string Account;

            public void UpdateAccountText(string account) { }
            public void ShowNotesIcon() { }
            public void HideNotesIcon() { }
            public void ShowAccountLookupIcon() { }
            public void HideAccountLookupIcon() { }
            public void AddStreamingFigure(string streamingFigureName, bool isVisible) { if (isVisible) Shown.Add(streamingFigureName); }
            public void RemoveStreamingFigure(string streamingFigureName) { Shown.Remove(streamingFigureName); }
            public void ClearStreamingFigures() { Shown.Clear(); }
            public void UpdateStreamingFigureVisibility(string streamingFigureName, bool isVisible) { }
            public void UpdateStreamingFigureDisplayName(string streamingFigureName, string displayName, string toolTip) { }
            public void UpdateStreamingFigureDisplayOrder(string streamingFigureName, int displayOrder) { }
            public void UpdateStreamingFigureValue(string streamingFigureName, decimal streamingFigure, string currencySymbol)
            {
                // decimal.ToString keeps the scale the value carries, so 25000.00 prints with two
                // places while 26000m prints none. The asserts depend on this exact text, for
                // example "GBP 25000.00".
                Values[streamingFigureName] = currencySymbol + " " + streamingFigure.ToString(CultureInfo.InvariantCulture);
            }
            public void ResetStreamingFigureValues() { Values.Clear(); }
            public void ShowTriangleIcon() { }
            public void HideTriangleIcon() { }
            public void UpdateSubAccounts(List<AccountDefinition> subAccounts) { }
            public void ToggleSubAccountsVisibility() { }
            public void ShowNotes(IAccountDetails accountDetails) { }
            /// <summary>
            /// Only the account is recorded. It stays null if the controller never reports account
            /// details, which the refusal test checks.
            /// </summary>
            public void UpdateAccountDetails(IAbstractIdentifier<IAccountDetails> abstractIdentifier) { Account = abstractIdentifier.Details.Account; }
            public void FocusAccountSearch() { }
        }

        private static StreamingFiguresController Balances(FiguresView view, IBetInputCoordinator coordinator)
        {
            // The controller is given the AccountManager, StreamingFiguresService and facade
            // singletons, so balances pushed through StreamingFiguresService.ChangeBalance reach
            // this view.
            return new StreamingFiguresController(view, new ResourcesAdapter(), AccountManager.Instance, coordinator, new ClientDetailsService(),
                new AccountDetailsService(), StreamingFiguresService.Instance, StreamingFiguresViewStateFacade.Instance, new Logger(typeof(StreamingFiguresController)));
        }

        [Fact]
        public void TheBalancesOfTheCoordinatorsAccountAreShownAndFollowAPushedChange()
        {
            // Loads the facade's figure lists before the controller is built, so there are figures
            // to add to the view.
            StreamingFiguresViewStateFacade.Instance.LoadStreamingFigures();
            var view = new FiguresView();
            var coordinator = new BetInputIdentityCoordinator();
            Balances(view, coordinator);

            // Setting AccountIdentifier makes the controller show ABC123's figures: Funds
            // 25000.00, Margin 2037.5 (the DP103 margin also checked below) and Equity 24687.50.
            coordinator.AccountIdentifier = new AccountIdentifier("ABC123", new AccountDetailsService().AccountLookup("ABC123"));
            Assert.Equal("ABC123", view.Account);
            Assert.Equal("GBP 25000.00", view.Values["Funds"]);
            Assert.Equal("GBP 2037.5", view.Values["Margin"]);
            Assert.Equal("GBP 24687.50", view.Values["Equity"]);

            // A pushed cash balance of 26000 updates Funds and raises Equity by the same 1000,
            // from 24687.50 to 25687.50, without setting the account again.
            StreamingFiguresService.ChangeBalance("ABC123", "cash", 26000m);
            Assert.Equal("GBP 26000", view.Values["Funds"]);
            Assert.Equal("GBP 25687.50", view.Values["Equity"]);

            // A share-dealing account switches the panel to the physical figures.
            coordinator.AccountIdentifier = new AccountIdentifier("XYZ789", new AccountDetailsService().AccountLookup("XYZ789"));
            // Switching to XYZ789 changes the facade's shared active view to PhysicalView. There,
            // Value Of Holdings is among the figures shown and Total Account Value reads 7216.00.
            Assert.Equal(StreamingFigureViewType.PhysicalView, StreamingFiguresViewStateFacade.Instance.ActiveView);
            Assert.Contains("Value Of Holdings", view.Shown);
            Assert.Equal("GBP 7216.00", view.Values["Total Account Value"]);
        }

        [Fact]
        public void AnAccountTheUserMayNotSeeIsRefused()
        {
            var view = new FiguresView();
            // HC1002 is a client's account, neither the user's own nor seen by staff.
            Balances(view, new BetInputIdentityCoordinator()).FindIdentifier("hc1002");
            Assert.Null(view.Account);
            Assert.Empty(view.Values);
        }

        [Fact]
        public void UntickingAFigureInTheBalanceViewHidesItThroughTheFacadeAndIsSaved()
        {
            // Deleting the saved file first means no earlier run's choice is loaded, so the list
            // starts with Funds, Margin and Equity checked.
            File.Delete(StreamingFiguresRepository.Instance.FilePath);
            IStreamingFiguresViewStateFacade facade = StreamingFiguresViewStateFacade.Instance;
            // The facade singleton may have been left on PhysicalView by another test, so the
            // default view is chosen before loading.
            facade.ActiveView = StreamingFigureViewType.DefaultView;
            facade.LoadStreamingFigures();
            // The control is created by name through the launcher, as the application opens
            // plug-ins, and hosted in a shown form so its list is filled before it is read.
            using (var window = new Form { AutoSize = true, Controls = { (Control)Launcher.Program.CreateControl("BalanceView", null) } })
            {
                window.Show();
                Pump();
                var list = Find<CheckedListBox>(window, "checkedListBox");
                Assert.Equal(new[] { "Funds", "Margin", "Equity" }, list.CheckedItems.Cast<StreamingFigureViewState>().Select(s => s.StreamingFigureName));

                // Unchecking item 0 (Funds) must turn that figure's IsVisible off in the facade.
                // After saving, the repository's default list holds only Margin and Equity.
                list.SetItemChecked(0, false);
                Pump();

                Assert.False(facade.GetStreamingFigureViewState(StreamingFigureViewType.DefaultView, "Funds").IsVisible);
                facade.SaveStreamingFigures();
                Assert.Equal(new[] { "Margin", "Equity" }, StreamingFiguresRepository.Instance.GetDefautStreamingFigures());
            }
        }
    
        /// <summary>The caller's margin details view: what it was last told to show.</summary>
        private class MarginView : IMarginDetailsView
        {
            /// <summary>
            /// Holds the last thing shown: an error message, "..." for progress, or the margin
            /// currency and amount.
            /// </summary>
            public string Shown;

            public event EventHandler RefreshRequested;
            public event EventHandler ViewClosed;

            public void Initialize(IMarginDetailsModel model) { }
            public void SetUIValues() { }
            public void SetupForm() { }
            public void ShowError(string errorMessage) { Shown = errorMessage; }
            public void ShowDetails() { }
            public void ShowProgress() { Shown = "..."; }
            public void UpdateAmountDisplay(string marginCurrencyIsoCode, double marginAmount, string accountCurrencyIsoCode, double accountAmount, bool currenciesAreSame)
            {
                // Only the margin currency and amount are kept; for example GBP and 2037.5 give
                // "GBP 2037.5".
                Shown = marginCurrencyIsoCode + " " + marginAmount;
            }
            public void Close() { }
        }

        /// <summary>The caller's model of one deal on an account: it tells of each change.</summary>
        private class MarginModel : IMarginDetailsModel
        {
            private string _errorMessage;
            private double _marginAmount;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Each setter raises PropertyChanged with the property's name, so a controller
            /// listening to the model sees every change. HasError follows ErrorMessage.
            /// </summary>
            public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ErrorMessage")); } }
            public double MarginAmount { get { return _marginAmount; } set { _marginAmount = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MarginAmount")); } }
            public IAccountDetails AccountDetails { get { return new AccountDetails(Account); } }
            public bool HasError { get { return !string.IsNullOrEmpty(_errorMessage); } }
            /// <summary>
            /// Both currencies default to GBP, so CurrenciesAreSame is true unless a currency is
            /// replaced.
            /// </summary>
            public bool CurrenciesAreSame { get { return MarginCurrency.IsoCode == AccountCurrency.IsoCode; } }
            public DateTime RequestTime { get; set; }
            public string Account { get; set; }
            public string DealID { get; set; }
            public double AccountAmount { get; set; }
            public Currency AccountCurrency { get; set; } = new Currency { IsoCode = "GBP" };
            public string DisplayName { get { return DealID; } }
            public bool IsRateReady { get; set; }
            public double CurrencyRate { get; set; }
            public Currency MarginCurrency { get; set; } = new Currency { IsoCode = "GBP" };
            public string Symbol { get; set; }
            public bool UseAccountCurrency { get; set; }
            public ToolTipOrderDetails ToolTipOrder { get { return null; } }
        }

        private static string MarginShown(string account, string dealId, string symbol)
        {
            var view = new MarginView();
            // Shown is read straight after construction. So the result must reach the view before
            // the controller's constructor returns, since nothing waits for it.
            new MarginDetailsController(view, new MarginModel { Account = account, DealID = dealId, Symbol = symbol }, new CoreDealingAccountMarginService());
            return view.Shown;
        }

        [Fact]
        public void MarginDetailsOfADealShowTheStoresMargin()
        {
            // DP103: 5 FTSE.DFB at 8150 in the first tier, at 5%.
            Assert.Equal("GBP 2037.5", MarginShown("ABC123", "DP103", "FTSE.DFB"));
        }

        [Fact]
        public void MarginDetailsShowWhyThereIsNoMargin()
        {
            // Each case shows error text instead of an amount: an unknown account, a share-dealing
            // account, and a deal with no margin data for its instrument.
            Assert.Equal("Unknown account NOPE01", MarginShown("NOPE01", "DP103", "FTSE.DFB"));
            Assert.Equal("Share dealing accounts are not margined", MarginShown("XYZ789", "DP105", "VOD.L"));
            Assert.Equal("No margin data for Order ID:DP101 instrument VOD.L", MarginShown("ABC123", "DP101", "VOD.L"));
        }
    }
}
