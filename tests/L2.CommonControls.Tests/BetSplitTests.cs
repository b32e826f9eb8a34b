/*
 * Opens the split form on the open position DP201 and types sizes, stops and stop types into its
 * grid as a user would. It then checks whether Split is enabled, the remaining quantity, and what
 * the order server prints and answers. Split captures the console while the form sends its
 * requests, and it keeps only the lines the order server marks with "[Orders]".
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business.Positions;
using L2.CommonControls.BetSplits;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The split of an open position (DP201: a long of 10, stop 8050 N, limit 8200) into parts.</summary>
    public class BetSplitTests
    {
        /// <summary>The form as another program opens it, on the store's position.</summary>
        private static BetSplitForm Open()
        {
            // The position is taken from PositionsController.Instance, so the form starts from the
            // stored quantity of 10, stop 8050 N and limit 8200.
            var form = new BetSplitForm(PositionsController.Instance.GetPosition("DP201"));
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Types the text into the cell of the split's row, as the user does.</summary>
        private static void Type(Form form, int split, string column, string text)
        {
            // The grid sits one level inside the children of betSplitGridControl. Single throws
            // unless exactly one DataGridView is found there.
            DataGridView grid = Find<Control>(form, "betSplitGridControl").Controls.OfType<Control>()
                .SelectMany(c => c.Controls.OfType<DataGridView>()).Single();
            // Splits are numbered from 1, so split 2 is row index 1. The column is chosen by name.
            grid.CurrentCell = grid.Rows[split - 1].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // EndEdit commits the text the same way a typed value is committed, so the form's
            // validation and totals run.
            grid.EndEdit();
            Pump();
        }

        private static bool SplitEnabled(Form form)
        {
            return Find<GraphicsButton>(form, "btnSplit").Enabled;
        }

        /// <summary>Clicks Split and returns the lines the order server printed until the status shows the state.</summary>
        private static string[] Split(Form form, string state)
        {
            TextWriter console = Console.Out;
            var printed = new StringWriter();
            // The writer is made synchronized because the server's lines may be written from
            // another thread while the test waits.
            Console.SetOut(TextWriter.Synchronized(printed));
            try
            {
                Find<GraphicsButton>(form, "btnSplit").PerformClick();
                Until(() => Find<Label>(form, "_lblTradeState").Text == state);
            }
            finally
            {
                // The original console is restored even when the wait for the state fails.
                Console.SetOut(console);
            }
            // Splitting on '\n' leaves a '\r' at the end of CRLF lines, and Trim removes it before
            // the StartsWith checks.
            return printed.ToString().Split('\n').Where(l => l.StartsWith("[Orders]")).Select(l => l.Trim()).ToArray();
        }

        [Fact]
        public void APositionOfTenSplitSixAndFourSendsTwoSplitsThatTheServerAccepts()
        {
            using (BetSplitForm form = Open())
            {
                Type(form, 1, "Size", "6");
                Type(form, 2, "Size", "4");
                Assert.True(SplitEnabled(form));

                string[] lines = Split(form, "Accepted");

                // Each of the two splits prints a request followed by its answer, so requests sit
                // at 0 and 2 and answers at 1 and 3.
                Assert.Equal(4, lines.Length);
                // Each split keeps the position's stop 8050 N and limit 8200, because only the
                // sizes were typed.
                Assert.StartsWith("[Orders] request: split DEF456 DP201: 6 stop 8050 N limit 8200", lines[0]);
                Assert.StartsWith("[Orders] request: split DEF456 DP201: 4 stop 8050 N limit 8200", lines[2]);
                Assert.All(new[] { lines[1], lines[3] }, l => Assert.StartsWith("[Orders] answer: split of DP201 accepted", l));
                Assert.Equal("Accepted", Find<Label>(form, "_lblTradeState").Text);
                Assert.True(Find<GraphicsButton>(form, "btnCancel").Enabled);
            }
        }

        [Fact]
        public void SplitStaysDisabledUnlessTwoOrMoreSizesSumToTheQuantityWithAStopForAGuaranteedType()
        {
            using (BetSplitForm form = Open())
            {
                Type(form, 1, "Size", "6");
                Type(form, 2, "Size", "3");
                // 6 plus 3 is 9, so 1 of the 10 remains and Split stays off.
                Assert.False(SplitEnabled(form));
                Assert.Equal("1", Find<Label>(form, "lblRemaining").Text);

                // Row 2 is cleared before row 1 is set to 10, so the total never becomes 13. A
                // single size of 10 is still refused, because a split needs two or more sizes.
                Type(form, 2, "Size", "");
                Type(form, 1, "Size", "10");
                Assert.False(SplitEnabled(form));

                Type(form, 1, "Size", "6");
                Type(form, 2, "Size", "4");
                Type(form, 2, "Stop", "");
                Type(form, 2, "StopType", "G");
                // The sizes now total 10, but row 2 has type G with no stop, so Split stays off.
                Assert.False(SplitEnabled(form));
            }
        }

        [Fact]
        public void FractionalSizesThatSumToTheQuantityAllowTheSplit()
        {
            using (BetSplitForm form = Open())
            {
                Type(form, 1, "Size", "0.1");
                Type(form, 2, "Size", "9.7");
                Type(form, 3, "Size", "0.2");
                // 0.1, 9.7 and 0.2 total exactly 10, and Remaining must show 0 with no rounding
                // leftover.
                Assert.True(SplitEnabled(form));
                Assert.Equal("0", Find<Label>(form, "lblRemaining").Text);
            }
        }

        [Fact]
        public void ASplitWithItsStopOnTheWrongSideIsRejectedWithTheServersReason()
        {
            using (BetSplitForm form = Open())
            {
                Type(form, 1, "Size", "6");
                Type(form, 2, "Size", "4");
                Type(form, 2, "Stop", "8150");

                string[] lines = Split(form, "Rejected");

                // Only the second split has its stop moved to 8150, so the first is still answered
                // as accepted.
                Assert.Contains(lines, l => l.StartsWith("[Orders] answer: split of DP201 accepted"));
                Assert.Equal("The stop 8150 is on the wrong side of the market", Find<Label>(form, "lblMessage").Text);
            }
        }
    }
}
