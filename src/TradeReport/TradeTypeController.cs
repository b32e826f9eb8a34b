/*
 * Binds a combo box to the trade types loaded by TradeReportModel and keeps the chosen code on the
 * order's internal trade report. The load may finish on another thread, so the fill is moved to
 * the combo's thread before items are added and the booked type is selected. Each selection change
 * recolours the box and writes the code through UpdateOrder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// Fills a plain combo with the trade types of TradeReportModel, shows the booked trade type
    /// and writes the chosen code to the trade report; the box is red while none is chosen.
    /// </summary>
    class TradeTypeController
    {
        private readonly ComboBox _comboBox;
        private readonly TradeReportModel _model = new TradeReportModel(L2.Business.TradeCaptureService.TradeCaptureFeatureFlagService.HasFeatureFlag());
        private L2Order_Fix _l2OrderFix;
        private string _tradeTypeOld;

        public TradeTypeController(ComboBox comboBox)
        {
            _comboBox = comboBox;
            // Items are code-to-name pairs, so the list shows the name while Value reads the code.
            _comboBox.DisplayMember = "Value";
            _comboBox.SelectedIndexChanged += (s, e) => Validate();
            // The handler is attached before the request so that a reply arriving during
            // RequestData is still handled.
            _model.TradeTypesDataLoaded += ModelOnTradeTypesDataLoaded;
            _model.RequestData();
        }

        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                // A null order or another order type is ignored, and the previous order stays.
                if (value == null || !(value.Type is OrderType_InternalTradeReport)) return;
                _l2OrderFix = value;
                UpdateOrder();
            }
        }

        /// <summary>The code of the chosen trade type, or null.</summary>
        public string Value
        {
            get { return _comboBox.SelectedItem == null ? null : ((KeyValuePair<string, string>)_comboBox.SelectedItem).Key; }
        }

        /// <summary>The booked trade type: it is chosen once the trade types are in.</summary>
        public string TradeTypeOld
        {
            get { return _tradeTypeOld; }
            set
            {
                _tradeTypeOld = value;
                // Until the trade types arrive the combo is empty and nothing is selected, so the
                // load handler calls SelectOld again.
                SelectOld();
            }
        }

        private void ModelOnTradeTypesDataLoaded(object sender, EventArgs e)
        {
            if (_comboBox.InvokeRequired)
            {
                // Re-runs this handler on the combo's thread with the same arguments.
                _comboBox.BeginInvoke(new EventHandler(ModelOnTradeTypesDataLoaded), sender, e);
                return;
            }
            foreach (KeyValuePair<string, string> tradeType in _model.TradeTypeData) _comboBox.Items.Add(tradeType);
            SelectOld();
            Validate();
        }

        private void SelectOld()
        {
            foreach (KeyValuePair<string, string> tradeType in _comboBox.Items)
            {
                // With no matching code the selection stays as it was. A match raises
                // SelectedIndexChanged, which runs Validate.
                if (tradeType.Key != _tradeTypeOld) continue;
                _comboBox.SelectedItem = tradeType;
                break;
            }
        }

        private void Validate()
        {
            _comboBox.BackColor = _comboBox.SelectedIndex != -1 ? Color.White : Color.LightCoral;
            UpdateOrder();
        }

        private void UpdateOrder()
        {
            var tradeReport = _l2OrderFix == null ? null : _l2OrderFix.Type as OrderType_InternalTradeReport;
            // A missing choice leaves the report's trade type as it is rather than clearing it.
            if (tradeReport != null && Value != null) tradeReport.TradeType = Value;
        }
    }
}
