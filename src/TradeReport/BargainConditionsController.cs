/*
 * Binds a list box of the fourteen translated bargain conditions to a trade report order:
 * selections are capped at eight, and after each change the codes of the selected lines are
 * written to the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// Fills a plain list with the bargain conditions ("CODE - description"), shows the booked
    /// ones and writes the codes of the chosen ones (at most 8) to the trade report.
    /// </summary>
    class BargainConditionsController
    {
        private const int MaximumConditions = 8;
        private readonly ListBox _listBox;
        private L2Order_Fix _l2OrderFix;

        public BargainConditionsController(ListBox listBox)
        {
            _listBox = listBox;
            // Lines come from the words TradeReport_Bargain1 to 14, each expected to read like "AB
            // - text" so that Code can find its code.
            for (int i = 1; i <= 14; i++) _listBox.Items.Add(Translator.Instance.GetWord("TradeReport_Bargain" + i));
            _listBox.SelectedIndexChanged += ListBoxOnSelectedIndexChanged;
        }

        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                // A null order, or one whose type is not an internal trade report, is ignored and
                // the previous order stays.
                if (value == null || !(value.Type is OrderType_InternalTradeReport)) return;
                _l2OrderFix = value;
                UpdateOrder();
            }
        }

        /// <summary>The booked conditions' codes: their lines are selected.</summary>
        public List<string> OldListBargainConditions
        {
            set
            {
                _listBox.ClearSelected();
                for (int i = 0; i < _listBox.Items.Count; i++)
                {
                    if (value != null && value.Contains(Code(_listBox.Items[i]))) _listBox.SetSelected(i, true);
                }
            }
        }

        private static string Code(object item)
        {
            // Takes the capital letters before " - ": "AB - text" gives "AB"; with no match the
            // group value is empty.
            return Regex.Match(item.ToString(), "([A-Z]*?) - .*").Groups[1].Value;
        }

        private void ListBoxOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndices lists indices in ascending order, so the loop drops the selected
            // lines furthest down the list, not necessarily the one just clicked.
            while (_listBox.SelectedIndices.Count > MaximumConditions)
            {
                _listBox.SetSelected(_listBox.SelectedIndices[_listBox.SelectedIndices.Count - 1], false);
            }
            UpdateOrder();
        }

        private void UpdateOrder()
        {
            var tradeReport = _l2OrderFix == null ? null : _l2OrderFix.Type as OrderType_TradeReport;
            // Only an OrderType_TradeReport receives the codes, which replace any earlier list.
            if (tradeReport != null) tradeReport.BargainConditions = _listBox.SelectedItems.Cast<object>().Select(Code).ToList();
        }
    }
}
