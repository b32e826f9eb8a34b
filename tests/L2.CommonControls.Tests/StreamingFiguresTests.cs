using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.BetInputAccountService;
using L2.CommonControls.AccountStreamingFigures.Balances;
using L2.CommonControls.AccountStreamingFigures.Facade;
using L2.CommonControls.MarginDetails;
using L2.GeneralFunctionLibrary.StreamingFigures;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The account balances (streaming figures), the choice of figures shown, and margin details.</summary>
    public class StreamingFiguresTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void UntickingAFigureInTheBalanceViewHidesItThroughTheFacadeAndIsSaved()
        {
            File.Delete(StreamingFiguresRepository.Instance.FilePath);
            IStreamingFiguresViewStateFacade facade = StreamingFiguresViewStateFacade.Instance;
            facade.LoadStreamingFigures();
            using (var window = new Form { AutoSize = true, Controls = { (Control)Launcher.Program.CreateControl("BalanceView", null) } })
            {
                window.Show();
                Pump();
                var list = Find<CheckedListBox>(window, "checkedListBox");
                Assert.Equal(new[] { "Funds", "Margin", "Equity" }, list.CheckedItems.Cast<StreamingFigureViewState>().Select(s => s.StreamingFigureName));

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

            public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ErrorMessage")); } }
            public double MarginAmount { get { return _marginAmount; } set { _marginAmount = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MarginAmount")); } }
            public IAccountDetails AccountDetails { get { return new AccountDetails(Account); } }
            public bool HasError { get { return !string.IsNullOrEmpty(_errorMessage); } }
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
            Assert.Equal("Unknown account NOPE01", MarginShown("NOPE01", "DP103", "FTSE.DFB"));
            Assert.Equal("Share dealing accounts are not margined", MarginShown("XYZ789", "DP105", "VOD.L"));
            Assert.Equal("No margin data for Order ID:DP101 instrument VOD.L", MarginShown("ABC123", "DP101", "VOD.L"));
        }
    }
}
