/*
 * Tests the profile manager window and its editor against a private copy of the data file. The
 * constructor copies the default file to a temporary file and loads it, and Dispose reloads the
 * default and deletes the copy, so profiles saved by one test stay out of the others. xUnit builds
 * a new instance of the class for each test, so this setup and cleanup run around every test.
 * ClickAnswering presses a button while a timer answers the modal dialogs it opens and records
 * their text. EnterName fills in the name entry dialog and closes any other dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using L2.Business;
using L2.CommonControls.Profiles;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The profile manager: profiles are created, edited and stored through ProfileManager.</summary>
    public class ProfilesTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName already creates an empty file, which is why the copy overwrites.
        /// </summary>
        private readonly string _dataFile = Path.GetTempFileName();

        public ProfilesTests()
        {
            File.Copy(StandInData.DefaultPath, _dataFile, true);
            StandInData.Load(_dataFile);
        }

        public void Dispose()
        {
            StandInData.Load(StandInData.DefaultPath);
            File.Delete(_dataFile);
        }


        /// <summary>Clicks the button while the timer answers each dialog it opens, as a user would.</summary>
        private static List<string> ClickAnswering(GraphicsButton button, Action<Form> answer)
        {
            var seen = new List<string>();
            // A Forms timer ticks on the UI thread, so it runs only while the click's modal
            // dialogs keep messages flowing.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot because answering closes forms and changes OpenForms
                // during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A message box draws its text; its string fields hold it.
                    var texts = dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog) as string);
                    // Each entry reads "title: texts", which lets a test search for words such as
                    // "already exists".
                    seen.Add(dialog.Text + ": " + string.Join(" ", texts));
                    // A dialog left open after its answer is recorded again on the next tick.
                    answer(dialog);
                }
            };
            timer.Start();
            button.PerformClick();
            // Stopped once the click returns, so later dialogs are not answered.
            timer.Stop();
            return seen;
        }

        private static void EnterName(Form dialog, string name)
        {
            var entry = dialog as NameEntryForm;
            if (entry != null)
            {
                Find<TextBox>(entry, "textName").Text = name;
                Find<GraphicsButton>(entry, "btnOK").PerformClick();
            }
            else
            {
                // Any other dialog, such as a message box, is closed unanswered.
                dialog.Close();
            }
        }

        [Fact]
        public void NewProfileWithAValidAllocationIsStored()
        {
            using (var form = (ProfilesFormDex)Launcher.Program.CreatePlugin("ProfilesFormDex", null))
            {
                form.Show();
                Application.DoEvents();
                ClickAnswering(Find<GraphicsButton>(form, "_buttonNewProfile"), d => EnterName(d, "Income"));

                Assert.Equal("Income", Find<ListBox>(form, "_listBoxProfile").SelectedItem);
                Find<ComboBox>(form, "comboAccounts").SelectedItem = "DEF456";
                Find<GraphicsButton>(form, "btnAdd").PerformClick();
                var grid = Find<DataGridView>(form, "gridAllocations");
                // The quantity goes in as text, and the save stores it as a CumulativeQuantity of
                // 250 and writes the profile to the temporary file.
                grid.Rows[0].Cells["Quantity"].Value = "250";
                Find<GraphicsButton>(form, "btnSave").PerformClick();

                ProfileDefinition stored = ProfileManager.Instance.Profiles.Single(p => p.Account == "Income");
                Assert.Equal("C", stored.SiteType);
                Assert.Equal(250m, stored.CumulativeQuantity);
                var written = XDocument.Load(_dataFile).Root.Element("Profiles").Elements("Profile");
                Assert.Contains(written, p => (string)p.Attribute("name") == "Income");
            }
        }

        [Fact]
        public void ANameThatExistsIsRefused()
        {
            using (var form = (ProfilesFormDex)Launcher.Program.CreatePlugin("ProfilesFormDex", null))
            {
                form.Show();
                Application.DoEvents();
                var list = Find<ListBox>(form, "_listBoxProfile");
                int before = list.Items.Count;

                // "Growth" already exists in the loaded data, so the list keeps its count and only
                // one such profile remains.
                List<string> dialogs = ClickAnswering(Find<GraphicsButton>(form, "_buttonNewProfile"), d => EnterName(d, "Growth"));

                Assert.Contains(dialogs, d => d.Contains("already exists"));
                Assert.Equal(before, list.Items.Count);
                Assert.Single(ProfileManager.Instance.Profiles, p => p.Account == "Growth");
            }
        }

        [Fact]
        public void AllocationIsValidOnlyWithPositiveQuantitiesOnAccountsOfTheSiteType()
        {
            // The editor is tested on its own, with no form.
            var editor = new ProfileEditorDex(L2.GeneralFunctionLibrary.Translator.Translator.Instance);
            editor.Profile = new ProfileDefinition("New") { SiteType = "C" };
            Assert.False(editor.RHSValid);

            editor.Profile.Allocations.Add(new ProfileAllocation("ABC123", 10));
            // RHSValid is read only after Profile is assigned again, the step taken after each
            // change here.
            editor.Profile = editor.Profile;
            Assert.True(editor.RHSValid);

            editor.Profile.Allocations.Add(new ProfileAllocation("DEF456", 0));
            editor.Profile = editor.Profile;
            // A zero quantity makes the allocation invalid.
            Assert.False(editor.RHSValid);

            editor.Profile.Allocations[1].Quantity = 5;
            editor.Profile.Allocations.Add(new ProfileAllocation("XYZ789", 5));
            editor.Profile = editor.Profile;
            // All quantities are now positive (10, 5, 5), yet adding XYZ789 keeps it invalid,
            // which the test treats as an account outside site type C.
            Assert.False(editor.RHSValid);
        }
    }
}
