/*
 * Drives the client and account lookup form, the account notes pop-up and the legacy account
 * selector as a user would, then checks what they show and what they push to shared singletons.
 * Each test opens a form, acts on it through LookUp or DealOn, and reads the results from named
 * controls or from BetInputIdentityCoordinator.Instance and AccountChangeNotifier.Instance. Those
 * singletons and the document behind StandInData.Document outlive each test. That is why the tests
 * that edit the document undo their edits in finally blocks.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.BetInput;
using L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney;
using L2.CommonControls.BetInput.Controls;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>
    /// The client and account lookup form (client C1001 Harriet Cole: HC1001 preferred, HC1002, the
    /// MetaTrader account MT4001, unsigned agreements), the notes pop-up and the legacy account selector.
    /// </summary>
    public class AccountLookupTests
    {
        /// <summary>
        /// Callers dispose the returned form with using. Pump runs once after Show, before any test
        /// step.
        /// </summary>
        private static ClientAccountsLookupForm Open()
        {
            var form = new ClientAccountsLookupForm();
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Types the identifier into "Client / Account:" and presses Enter.</summary>
        private static void LookUp(Form form, string identifier)
        {
            var box = Find<ComboBox>(form, "comboBoxIdentifier");
            box.Text = identifier;
            // OnKeyDown is protected, so it is reached through reflection with NonPublic. Invoking
            // the virtual method through its MethodInfo runs the most derived override and raises
            // KeyDown, as a real Enter press would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
            Pump();
        }

        /// <summary>Picks the account in "Can Deal On:".</summary>
        private static void DealOn(Form form, string account)
        {
            var box = Find<ComboBox>(form, "comboBoxAccountIdentifier");
            // Single throws if the account is not in the list or is listed twice, so a misspelt
            // account fails here rather than at a later assert.
            box.SelectedItem = box.Items.Cast<IAbstractIdentifier>().Single(i => i.Identifier == account);
            // Setting SelectedItem in code does not raise SelectionChangeCommitted; that event
            // only follows a user's choice. The protected handler is therefore invoked directly,
            // so the form reacts as it would to a click.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            Pump();
        }

        private static string DealingOn
        {
            // Gives null when the coordinator has no account, so an assert on it fails with a null
            // rather than throwing.
            get { return BetInputIdentityCoordinator.Instance.AccountIdentifier?.Identifier; }
        }

        private static string[] DealOnList(Form form)
        {
            // The items are kept in the box's own order, so the tests compare the sequence as well
            // as the contents.
            return Find<ComboBox>(form, "comboBoxAccountIdentifier").Items.Cast<IAbstractIdentifier>().Select(i => i.Identifier).ToArray();
        }

        [Fact]
        public void LookingUpAClientFillsTheStripAndTheAccountsToDealOn()
        {
            using (var form = Open())
            {
                // The identifier is lower case, so the lookup must match C1001 regardless of case.
                LookUp(form, "c1001");

                Assert.Equal("Harriet Cole", Find<Label>(Find<Control>(form, "accountInfoPanel"), "labelAccountName").Text);
                Control accountStrip = Find<Control>(form, "powerOfAttorneyPanel");
                Assert.Equal("IGI", Find<Label>(accountStrip, "labelSiteId").Text);
                Assert.Equal("Plus", Find<Label>(accountStrip, "labelAccountType").Text);
                Assert.Equal(new[] { "HC1001", "HC1002", "MT4001" }, DealOnList(form));
                // Only the lookup ran, so HC1001 must be chosen on its own, as the client's
                // preferred account.
                Assert.Equal("HC1001", DealingOn);
                Assert.Equal("HCOLE", BetInputIdentityCoordinator.Instance.Identifier.Identifier);
            }
        }

        [Fact]
        public void AnUnknownIdentifierTurnsTheBoxRedAndChangesNothing()
        {
            using (var form = Open())
            {
                // A known account is looked up first, so the failed lookup that follows has a
                // prior state to leave unchanged.
                LookUp(form, "ABC123");
                LookUp(form, "NOSUCH1");

                Assert.Equal(L2ScreenColours.L2ErrorBackground, Find<ComboBox>(form, "comboBoxIdentifier").BackColor);
                // The failed lookup must keep ABC123 as the account being dealt on and keep the
                // list at that single entry.
                Assert.Equal("ABC123", DealingOn);
                Assert.Equal(new[] { "ABC123" }, DealOnList(form));
            }
        }

        [Fact]
        public void ChoosingAnAccountToDealOnPushesItAndWarnsOfMetaTrader()
        {
            using (var form = Open())
            {
                string warning = null;
                // The handler is attached before the lookup, so a warning raised during the lookup
                // itself would be caught too.
                Find<NewPowerOfAttorneyPanel>(form, "powerOfAttorneyPanel").MetaTraderAccountWarning += (s, e) => warning = e.Warning;
                LookUp(form, "C1001");

                DealOn(form, "HC1002");
                Assert.Equal("HC1002", DealingOn);
                // Only the MetaTrader account raises the warning, so after HC1002 the captured
                // text is still null.
                Assert.Null(warning);

                DealOn(form, "MT4001");
                Assert.Equal("MT4001", DealingOn);
                Assert.Equal("MetaTrader 4 Account. Do not trade.", warning);
            }
        }

        [Fact]
        public void ANotesPopUpWarnsOfUnsignedAgreements()
        {
            XElement user = StandInData.Document.Root.Element("User");
            // The flag is written to the shared document, so every form opened after this line
            // sees it until the finally block clears it.
            user.SetAttributeValue("igUser", "true");
            try
            {
                using (var form = Open())
                {
                    // Looked up by the user name HCOLE rather than by the client or account
                    // number.
                    LookUp(form, "HCOLE");
                    var notes = (Form)AccountNotesForm.GetForm();

                    Assert.True(notes.TopMost);
                    Assert.Equal("Harriet Cole - C1001 - Active", Find<TextBox>(notes, "textBoxClientDetailsSection").Text);
                    Assert.Equal("CLIENT HAS UNSIGNED AGREEMENTS - DO NOT DEAL!", Find<TextBox>(notes, "agreementsTextBox").Text);
                    Assert.Equal("Prefers phone dealing", Find<TextBox>(notes, "textBoxTitleSection").Text);
                    Assert.Equal("Margin call 3 Nov", Find<TextBox>(notes, "textBoxRedSection").Text);
                    // The notes form comes from a static GetForm rather than from the lookup
                    // form's using, so it is closed here on its own.
                    notes.Close();
                }
            }
            finally
            {
                user.SetAttributeValue("igUser", "false");
                // Pump runs after the flag is reset so that the form can act on the change before
                // the next test starts.
                Pump();
            }
        }

        [Fact]
        public void TheLegacySelectorBroadcastsTheAccountFound()
        {
            using (var window = new Form())
            {
                var selector = new AccountSelector();
                var other = new AccountSelector();
                window.Controls.Add(selector);
                window.Controls.Add(other);
                window.Show();
                Pump();

                selector.TriggerSearch("XYZ789");
                Pump();

                // The search runs on one selector only, so the other showing XYZ789 proves the
                // account was broadcast to it.
                Assert.Equal("XYZ789", other.Text);
                Assert.Equal("XYZ789", AccountChangeNotifier.Instance.LastAccount);
                Assert.Equal("XYZ789", AccountChangeNotifier.Instance.AccountDetailsMostRecent.Account);
            }
        }

        [Fact]
        public void TheRecentListKeepsAtMostFifteenAndATypedAccountOfAClientIsDealtOn()
        {
            XElement accounts = StandInData.Document.Root.Element("Accounts");
            // Sixteen accounts, one more than the list's limit: "00" formatting gives RC01 to
            // RC16.
            var added = Enumerable.Range(1, 16).Select(i => new XElement("Account", new XAttribute("id", "RC" + i.ToString("00")), new XAttribute("siteType", "C"))).ToList();
            accounts.Add(added);
            try
            {
                using (var form = Open())
                {
                    added.ForEach(a => LookUp(form, (string)a.Attribute("id")));
                    string[] recent = Find<ComboBox>(form, "comboBoxIdentifier").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    // After 16 lookups the list holds 15, and the first, RC01, is the one dropped.
                    Assert.Equal(15, recent.Length);
                    Assert.DoesNotContain("RC01", recent);
                    Assert.Contains("RC16", recent);

                    LookUp(form, "HC1002");
                    Assert.Equal("HC1002", DealingOn);
                    // Typing an account of a client must also switch the identity to that client,
                    // HCOLE, and not only the account dealt on.
                    Assert.Equal("HCOLE", BetInputIdentityCoordinator.Instance.Identifier.Identifier);
                }
            }
            finally
            {
                // The added elements are removed from the shared document even if an assert fails,
                // so the other tests see only the original accounts.
                added.ForEach(a => a.Remove());
            }
        }
    }
}
