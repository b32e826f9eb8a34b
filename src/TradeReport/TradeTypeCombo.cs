/*
 * Shows trade types loaded from a key-to-value dictionary and writes the chosen type's key back
 * into an internal trade-report order. LoadData fills the items and a lookup table and preselects
 * the key "O" if present. It then wires the validation handlers. Each validation colours the box
 * by whether an item is selected and calls UpdateOrder. UpdateOrder looks up the key for the
 * selected value and stores it as the order's trade type. Assigning L2OrderFix also pushes the
 * current selection into the new order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.TradeReport
{
    internal class TradeTypeCombo : ComboBox
    {
        private L2Order_Fix _l2OrderFix;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get => _l2OrderFix;
            set
            {
                // A null order, or one whose type is not OrderType_InternalTradeReport, is ignored
                // and the previous order is kept.
                if (value == null)
                    return;

                if (!(value.Type is OrderType_InternalTradeReport))
                    return;

                _l2OrderFix = value;
                UpdateOrder();
            }
        }

        public string Value
        {
            get
            {
                // Requires a selected item: with no selection, SelectedItem is null and casting it
                // to the KeyValuePair struct throws. UpdateOrder checks for this before calling.
                var key = ((KeyValuePair<string, string>)SelectedItem).Key;
                // _tradeTypes holds the same pairs as Items, so this normally returns the selected
                // pair's value; the fallback covers an item that is not in the dictionary.
                return _tradeTypes.ContainsKey(key) ? _tradeTypes[key] : ((KeyValuePair<string, string>)SelectedItem).Value;
            }
        }

        private readonly Dictionary<string, string> _tradeTypes = new Dictionary<string, string>();
        /// <summary>
        /// The key that LoadData preselects when it appears in the loaded data.
        /// </summary>
        private readonly string _defaultTradeType = "O";
        /// <summary>
        /// Binds the displayed text to each KeyValuePair's Value property.
        /// </summary>
        private readonly string _displayName = "Value";

        public TradeTypeCombo()
        {
        }

        private void SetupEventHandlers()
        {
            // All these events funnel into one Validate, so the order follows selection, typing
            // and drop-down changes alike.
            SelectedIndexChanged += Validate;
            TextChanged += Validate;
            SelectedValueChanged += Validate;
            KeyPress += Validate;
            DropDownClosed += Validate;
            //To make validation color good to go when dropdown opens
            DropDown += (a, b) =>
            {
                BackColor = Color.White;
            };
        }

        private void UpdateOrder()
        {
            if (L2OrderFix != null && SelectedItem != null)
            {
                if (L2OrderFix.Type is OrderType_InternalTradeReport tradeReport)
                {
                    // Stays empty if no entry matches, and the empty string is then written to the
                    // order.
                    var tradeTypeFromModel = string.Empty;

                    foreach (var k in _tradeTypes)
                    {
                        // A reverse lookup takes the first key whose value matches. With
                        // {"X":"First","Y":"Second"} and "Second" selected, it yields "Y". If two
                        // keys share a value, the earlier one in enumeration order wins.
                        if (k.Value == Value)
                        {
                            // this is the key value
                            tradeTypeFromModel = k.Key;
                            break;
                        }
                    }

                    // Writes only on change, so repeated validations leave an unchanged order
                    // untouched.
                    if (tradeReport.TradeType != tradeTypeFromModel)
                    {
                        tradeReport.TradeType = tradeTypeFromModel;
                    }
                }
            }
        }

        private void Validate()
        {
            // GetEntryAssembly is null when the process has no managed entry assembly; validation,
            // including the order update, is then skipped entirely.
            if (Assembly.GetEntryAssembly() == null) return;

            // An index of -1 means nothing is selected, which turns the box light coral.
            BackColor = SelectedIndex != -1 ? Color.White : Color.LightCoral;

            UpdateOrder();
        }

        private void Validate(object sender, EventArgs e)
        {
            Validate();
        }

        private void Validate(object sender, KeyPressEventArgs e)
        {
            Validate();
        }

        public void LoadData(Dictionary<string, string> modelTradeTypeData)
        {
            // Starting at -1 makes the counter equal the index of the item just added, provided
            // Items was empty before loading.
            var counter = -1;
            if (modelTradeTypeData == null)
            {
                Logger.LogCritical("Trade Types are missing");
            }
            else
            {
                foreach (KeyValuePair<string, string> pair in modelTradeTypeData)
                {
                    counter++;
                    Items.Add(pair);

                    // LoadData must run only once: a second call would throw here on the repeated
                    // keys and would also wire the handlers twice.
                    _tradeTypes.Add(pair.Key, pair.Value);

                    if (pair.Key.Equals(_defaultTradeType))
                    {
                        // The handlers are not wired yet, so this selection triggers no validation
                        // until the explicit call below.
                        SelectedIndex = counter;
                    }
                }

                DisplayMember = _displayName;
                // When the data is null this point is never reached, so the box gets no handlers
                // and no validation colouring.
                SetupEventHandlers();
                Validate();
            }
        }
    }
}
