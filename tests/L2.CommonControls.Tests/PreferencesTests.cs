/*
 * Tests the Preferences window, which the launcher creates with the name of the page to show
 * first. Changes made on a page reach the launcher's option store only when Apply is clicked. The
 * window's state then reflects the store: for windows already open, when preferences are opened
 * again, and when the store changes while preferences are open. Tests that change shared settings
 * put them back in finally blocks, so later tests start from the same state.
 */
using System.Linq;
using System.Windows.Forms;
using L2.CommonControls.Portfolio;
using L2.CommonControls.Preferences;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The Preferences window: pages send their options to the launcher's store on Apply.</summary>
    public class PreferencesTests
    {
        /// <summary>
        /// The page argument names the page control to select; an unknown name falls back to the
        /// first page.
        /// </summary>
        private static PreferencesForm Open(string page)
        {
            var form = (PreferencesForm)Launcher.Program.CreatePlugin("PreferencesForm", page);
            form.Show();
            Application.DoEvents();
            return form;
        }


        [Fact]
        public void ApplyOnGeneralChangesSnappingOfAnOpenWindow()
        {
            // The portfolio window is opened first, so the test can see Apply reach a window that
            // already exists.
            using (var window = new EditPortfolio())
            using (PreferencesForm form = Open("ctrlGeneral"))
            {
                Assert.True(window.SnappingEnabled);
                var apply = Find<GraphicsButton>(form, "btnApply");
                // Apply stays disabled until an option changes, and it is disabled again after
                // applying.
                Assert.False(apply.Enabled);

                Find<CheckBox>(form, "checkGENERAL_SNAP_TO_EDGE").Checked = false;
                Assert.True(apply.Enabled);
                apply.PerformClick();

                Assert.False(window.SnappingEnabled);
                Assert.False(apply.Enabled);
                // Turning snapping back on restores the shared setting for other tests and shows
                // that Apply works in both directions.
                Find<CheckBox>(form, "checkGENERAL_SNAP_TO_EDGE").Checked = true;
                apply.PerformClick();
                Assert.True(window.SnappingEnabled);
            }
        }

        [Fact]
        public void AnAppliedTradebookSettingIsShownWhenPreferencesOpenAgain()
        {
            using (PreferencesForm form = Open("ctrlTradebook"))
            {
                Find<CheckBox>(form, "heatmapCheckBox").Checked = true;
                Find<GraphicsButton>(form, "btnApply").PerformClick();
            }
            try
            {
                using (PreferencesForm form = Open("ctrlTradebook"))
                {
                    Assert.True(Find<CheckBox>(form, "heatmapCheckBox").Checked);
                }
            }
            finally
            {
                // Resets the TradebookDiffFromTouch option through the launcher so that the
                // applied setting does not carry into later tests.
                new L2.GeneralFunctionLibrary.Launcher.PluginConfigOptions().InformLauncherOfConfigChange("TradebookDiffFromTouch", "False");
            }
        }

        [Fact]
        public void WithoutMifid2ComplianceLadderDealingStaysOff()
        {
            // The user data is shared by all tests, so the attribute is restored in finally even
            // if an assertion fails.
            var user = StandInData.Document.Root.Element("User");
            user.SetAttributeValue("mifid2Compliant", "false");
            try
            {
                using (PreferencesForm form = Open("ctrlEquities"))
                {
                    // Setting one-click dealing while the page is open shows that the ladder box
                    // ignores it when the user is not compliant.
                    new L2.GeneralFunctionLibrary.Launcher.PluginConfigOptions()
                        .InformLauncherOfConfigChange("EquitiesOneClickDealing", "True");
                    Application.DoEvents();
                    Assert.False(Find<CheckBox>(form, "checkLadderDealing").Checked);
                }
            }
            finally
            {
                user.SetAttributeValue("mifid2Compliant", "true");
            }
        }

        [Fact]
        public void PageIsSelectedByItsControlName()
        {
            using (PreferencesForm form = Open("ctrlFX"))
            {
                Assert.True(Find<FXPreferences>(form, "ctrlFX").Visible);
                Assert.Equal("FX", Find<ListBox>(form, "listMain").SelectedItem.ToString());
            }
            // An unknown page name selects list entry 0, which shows the dealing page.
            using (PreferencesForm form = Open("noSuchPage"))
            {
                Assert.Equal(0, Find<ListBox>(form, "listMain").SelectedIndex);
                Assert.True(Find<DealingPreferences>(form, "ctrlDealing").Visible);
            }
        }
    }
}
