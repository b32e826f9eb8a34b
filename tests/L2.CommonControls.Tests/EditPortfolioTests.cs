/*
 * Tests the book cost amend window. Open builds it through the launcher from an account and
 * holding joined by a colon, shows it and runs Application.DoEvents once before returning it.
 * Proceed writes the new cost into the holding that AmendPortfolioRequester finds, and the tests
 * then read back the current cost label and the update status control. An unknown account is
 * rejected and leaves the previous cost shown. Cancel with nothing set disposes the form, and the
 * proceed button follows whether the entered cost is valid.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using L2.Business.Positions.Portfolio;
using L2.CommonControls;
using L2.CommonControls.Portfolio;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The first job: amend a holding's book cost through the EditPortfolio plug-in.</summary>
    public class EditPortfolioTests
    {
        private static EditPortfolio Open(string holding)
        {
            // The colon-joined string names the same account and holding pair that FindHolding
            // later takes as two arguments.
            var form = (EditPortfolio)Launcher.Program.CreatePlugin("EditPortfolio", holding);
            form.Show();
            Application.DoEvents();
            return form;
        }


        [Fact]
        public void ProceedStoresTheNewCostAndShowsIt()
        {
            using (EditPortfolio form = Open("ABC123:BP PLC (BP.L)"))
            {
                Assert.Equal("Amend Book Cost", form.Text);
                // The label shows thousands separators and two decimals.
                Assert.Equal("5,120.00", Find<Label>(form, "lblCurrentBookCostValue").Text);

                Find<PriceSelector>(form, "numBookCost").Value = 5432.1;
                Find<GraphicsButton>(form, "btnProceed").PerformClick();

                var holding = AmendPortfolioRequester.Instance.FindHolding("ABC123", "BP PLC (BP.L)");
                // The stored attribute is parsed with the invariant culture, so it uses a dot
                // decimal whatever the machine culture; the double 5432.1 comes back as 5432.1m.
                Assert.Equal(5432.1m, decimal.Parse(StandInData.Attribute(holding, "bookCost"), CultureInfo.InvariantCulture));
                // The store is checked straight after the click, but the label only after DoEvents
                // has run.
                Application.DoEvents();
                Assert.Equal("5,432.10", Find<Label>(form, "lblCurrentBookCostValue").Text);
                var status = Find<PortfolioUpdateStatus>(form, "portfolioUpdateStatus");
                Assert.Equal(PortfolioUpdateStatus.UpdateStatus.EStatusAccepted, status.Status);
                Assert.Equal("Book Cost Update Successful....", status.Message);
            }
        }

        [Fact]
        public void AmendOfAHoldingTheStoreDoesNotHaveFails()
        {
            // The account matches no holding, and the previous cost "10" is what the label shows
            // as "10.00".
            var update = new L2.Business.Positions.Updates.BookCostUpdate
            {
                Account = "NOSUCH", StockDescription = "BP PLC (BP.L)", PreviousBookCost = "10"
            };
            using (var form = new EditPortfolio())
            {
                // The update object is passed as the plug-in parameter instead of a string.
                form.CreatePluginParams(update, string.Empty);
                form.Show();
                Application.DoEvents();
                Find<PriceSelector>(form, "numBookCost").Value = 12;
                Find<GraphicsButton>(form, "btnProceed").PerformClick();

                var status = Find<PortfolioUpdateStatus>(form, "portfolioUpdateStatus");
                Assert.Equal(PortfolioUpdateStatus.UpdateStatus.EStatusRejected, status.Status);
                Assert.Equal("10.00", Find<Label>(form, "lblCurrentBookCostValue").Text);
            }
        }

        [Fact]
        public void CancelWithNoBookCostClosesTheWindow()
        {
            // No using block: Cancel itself disposes the form, which IsDisposed confirms.
            var form = new EditPortfolio();
            form.Show();
            Application.DoEvents();
            Find<GraphicsButton>(form, "btnCancel").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void NegativeCostKeepsProceedDisabled()
        {
            using (EditPortfolio form = Open("XYZ789:Tesco PLC (TSCO.L)"))
            {
                var proceed = Find<GraphicsButton>(form, "btnProceed");
                var cost = Find<PriceSelector>(form, "numBookCost");
                // Proceed starts disabled with no cost entered; 900 enables it, and -1 disables it
                // again and marks the selector invalid.
                Assert.False(proceed.Enabled);
                cost.Value = 900;
                Assert.True(proceed.Enabled);
                cost.Value = -1;
                Assert.False(proceed.Enabled);
                Assert.False(cost.IsValid);
            }
        }
    }
}
