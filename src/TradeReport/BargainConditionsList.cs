/*
 * Presents a fixed list of fourteen translated bargain conditions and mirrors the user's selection
 * into the bargain conditions of the attached internal trade report order. Assigning L2OrderFix
 * raises OrderChanged, which the constructor wires to UpdateOrder, so assigning an order rewrites
 * its conditions from the current selection. Each selection change goes through
 * WhenSelectedIndexChanged, which enforces a limit of eight. Over the limit it rolls back the
 * newest picks; otherwise it records the selection and rewrites the order.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.TradeReport
{
    using Business;
    using Business.OrderManager;

    internal class BargainConditionsList : ListBox
    {
        /// <summary>
        /// Stays null until a qualifying order is assigned, and after that only holds orders whose
        /// Type is OrderType_InternalTradeReport, which the casts in UpdateOrder rely on.
        /// </summary>
        private L2Order_Fix _l2OrderFix;

        public event MethodInvoker OrderChanged;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get => _l2OrderFix;
            set
            {
                // Null orders and orders of any other type are ignored without notice, leaving the
                // previous order and its conditions untouched.
                if (value == null) return;
                if (!(value.Type is OrderType_InternalTradeReport)) return;
                _l2OrderFix = value;
                OrderChanged();
            }
        }
        
        /// <summary>
        /// Indices of the last accepted selection, used to tell which items the user has just added
        /// when the limit is exceeded.
        /// </summary>
        private List<int> previousSelection = new List<int>();
        private readonly Translator translator = Translator.Instance;
        public BargainConditionsList()
        {
            Items.AddRange(new object[]
            {
                translator.GetWord("TradeReport_Bargain1"),
                translator.GetWord("TradeReport_Bargain2"),
                translator.GetWord("TradeReport_Bargain3"),
                translator.GetWord("TradeReport_Bargain4"),
                translator.GetWord("TradeReport_Bargain5"),
                translator.GetWord("TradeReport_Bargain6"),
                translator.GetWord("TradeReport_Bargain7"),
                translator.GetWord("TradeReport_Bargain8"),
                translator.GetWord("TradeReport_Bargain9"),
                translator.GetWord("TradeReport_Bargain10"),
                translator.GetWord("TradeReport_Bargain11"),
                translator.GetWord("TradeReport_Bargain12"),
                translator.GetWord("TradeReport_Bargain13"),
                translator.GetWord("TradeReport_Bargain14")
            });
            OrderChanged += UpdateOrder;
            SelectedIndexChanged += WhenSelectedIndexChanged;
        }

        private void UpdateOrder()
        {
            if (L2OrderFix == null) return;
            ((OrderType_TradeReport)L2OrderFix.Type).BargainConditions.Clear();
            // Each selected text is reduced to the run of capital letters before the first " - ",
            // e.g. "ABC - description" gives "ABC".
            foreach(string s in SelectedItems)
            {
                ((OrderType_TradeReport)(OrderType_InternalTradeReport)L2OrderFix.Type).BargainConditions.Add(Regex.Match(s, "([A-Z]*?) - .*").Groups[1].Value);
            }
        }

        protected void WhenSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedItems.Count > 8)
            {
                // Detached so that deselecting items below doesn't re-enter this handler; the
                // finally block reattaches it even if SetSelected throws.
                SelectedIndexChanged -= WhenSelectedIndexChanged;
                MessageBox.Show("Too many bargain conditions selected!" + Environment.NewLine + "You can only select 8!");
                try
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        // Only items absent from the last accepted selection are cleared,
                        // returning the list to that selection, e.g. with 8 accepted and a ninth
                        // clicked, only the ninth is cleared; neither previousSelection nor the
                        // order changes in this branch.
                        if (SelectedIndices.Contains(i) &&
                            !previousSelection.Contains(i))
                        {
                            SetSelected(i, false);
                        }
                    }
                }
                finally
                {
                    SelectedIndexChanged += WhenSelectedIndexChanged;
                }
            }
            else
            {
                // The accepted selection is recorded before UpdateOrder, so a later over-limit
                // change can be rolled back to it.
                previousSelection.Clear();
                foreach (int index in SelectedIndices)
                {
                    previousSelection.Add(index);
                }
                UpdateOrder();
            }
        }
    }
}
