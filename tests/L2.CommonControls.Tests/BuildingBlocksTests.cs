/*
 * Tests the shared display pieces by hosting each in a real window and asserting on what the user
 * would see. The price summary is given an instrument, and the test then follows a price change
 * from the feed. The section header is clicked in code, and the test checks its state and events.
 * The instrument header's info link is clicked, and the test reads the info window it opens. Raise
 * and Host drive the controls without a user: Raise calls protected handlers by reflection, and
 * Host gives a control a shown window to live in.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.Algos.AlgoSectionControl;
using L2.CommonControls.Equities.Controls;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The shared building blocks: price summary, section header and instrument header.</summary>
    public class BuildingBlocksTests
    {

        /// <summary>Raises a protected On... method of the control, as a user's click would.</summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The lookup needs an exact parameter type, so e must be the very EventArgs class the
            // handler takes (MouseEventArgs for OnMouseClick). Otherwise GetMethod returns null
            // and Invoke throws. Invoke dispatches virtually, so an override in the control's own
            // class runs.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Shows the control in a new form and pumps once so its handle exists and it lays out.
        /// Disposing the returned form also disposes the control.
        /// </summary>
        private static Form Host(Control control)
        {
            var form = new Form();
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void SummaryPanelShowsTheFeedsPriceAndFollowsAChange()
        {
            var panel = new SummaryPanel();
            using (Host(panel))
            {
                panel.Instrument = InstrumentDefinitionService.Instance.GetInstrument("BP.L");
                Application.DoEvents();
                // The current price is the midpoint of bid and ask: 470.00 and 470.10 give 470.05.
                var current = Find<PriceLabel>(panel, "_priceLabelCurr");
                Assert.Equal("480.20", current.Text);

                PriceFeed.SetPrice("BP.L", 470.00, 470.10);
                Application.DoEvents();
                Assert.Equal("470.05", current.Text);
                Assert.Equal(VisualStyle.PreDefinedColours.L2TickColours.Down, current.ForeColor);
                // The low label follows the new price because 470.05 is below the earlier 480.20.
                Assert.Equal("470.05", Find<PriceLabel>(panel, "_priceLabelLo").Text);
            }
        }

        [Fact]
        public void SectionClickTogglesTheStateAndRaisesExpansionChangedOnce()
        {
            var section = new SectionControl();
            var raised = new System.Collections.Generic.List<bool>();
            section.ExpansionChanged += (sender, e) => raised.Add(e.Expanded);

            // A new section starts expanded, so the first click contracts it and reports Expanded
            // false.
            Raise(section, "OnClick", EventArgs.Empty);
            Assert.Equal(SectionControl.State.Contracted, section.ExpandState);
            Assert.Equal(new[] { false }, raised);

            section.ExpansionAllowed = false;
            // With ExpansionAllowed off, a click neither changes the state nor raises the event,
            // so the list keeps its single entry.
            Raise(section, "OnClick", EventArgs.Empty);
            Assert.Equal(SectionControl.State.Contracted, section.ExpandState);
            Assert.Single(raised);
        }

        [Fact]
        public void InfoLinkOpensTheInfoFormFilledFromTheInstrument()
        {
            var header = new SectionControlInformation();
            using (Host(header))
            {
                header.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L");
                // the net-change label sits left of the news icon, the leftmost one shown
                Assert.True(Find<Control>(header, "lblToggleNetChg").Right <= Find<Label>(header, "lblNews").Left);
                Raise(Find<Label>(header, "lblInfo"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Application.DoEvents();

                // Single fails if the click opened no info window or left an earlier one open.
                EquitiesInfoForm info = Application.OpenForms.OfType<EquitiesInfoForm>().Single();
                try
                {
                    Assert.Equal("GB00BH4HKS39", Find<Label>(info, "lblISIN").Text);
                    Assert.Equal("L - London", Find<Label>(info, "lblExchange").Text);
                    Assert.Equal("Telecommunications", Find<Label>(info, "lblSector").Text);
                }
                finally
                {
                    // The info window has an owner, which is closed as well. Other tests look up
                    // forms with OpenForms plus Single, so a leftover window would make them fail.
                    info.Owner.Close();
                    info.Close();
                }
            }
        }
    }
}
