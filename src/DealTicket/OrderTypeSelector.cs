/*
 * Offers the order types that the bound order's instrument exchange provides, keeps the selection
 * in step with the order's Type, and writes the user's choice back to the order. Setting
 * L2OrderFix unhooks the previous order, chooses the draw mode, rebuilds the items through the
 * base SubscribeItems and selects the order's current type. After that, the order's
 * OrderChangedEvent triggers a reselect, marshalled to the UI thread when needed. The GetItems,
 * FilterComboBoxItems and MapDisplay overrides supply and shape the items, and each of them reads
 * the bound order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Translator;
using System.ComponentModel;
using L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls.DealTicket
{
    using OrderManager = L2.Business.OrderManager;

	/// <summary>
	/// Combobox for Order Type Selection
	/// </summary>
	public class OrderTypeSelector : DisplayListComboBox
	{
        private readonly Business.IUserManager _userManager;
        private L2Order_Fix _l2OrderFix;
        /// <summary>
        /// When this is false, OnEnabledChanged switches the control off again each time it gets
        /// enabled.
        /// </summary>
        private bool _canEnable = true;

        public bool CanEnable
        {
            get { return _canEnable; }
            set { _canEnable = value; }
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// Uses the shared UserManager.Instance; the other constructor lets a different
        /// IUserManager be supplied.
        /// </summary>
        public OrderTypeSelector() : this(UserManager.Instance)
        {}

        public OrderTypeSelector(Business.IUserManager userManager)
		{
            _userManager = userManager;
            DrawItem += new DrawItemEventHandler(OrderTypeSelectorDrawItem);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Setting Enabled to false re-enters this method, but Enabled is false by then, so it
            // stops there.
            if (Enabled && !CanEnable)
                Enabled = false;
        }

        protected override string MapDisplay(String data, string display)
        {
            // For an amend, the at-quote type is labelled with the translated "Bet Input" word, or
            // with the English text when the translator returns null. This expects an order to be
            // bound.
            if (_l2OrderFix.IsAmend && data == OrderManager.OrderType_AtQuote.Type)
                return Translator.Instance.GetWord("Bet Input") ?? "Bet Input";
            else
                return display;
        }

        /// <summary>
        /// The L2Order_Fix that this control is concerned with.
        /// </summary>
        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                // Unhooking before the replacement keeps the old order from still calling
                // OnOrderChangedEvent on this control.
                if(_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent -= OnOrderChangedEvent;
                }

                _l2OrderFix = value;
                // Binding null leaves the current items, draw mode and selection as they were.
                if (_l2OrderFix == null)
                    return;

                // Owner drawing, which relabels the at-quote type, is used only for bet-input
                // users holding a bet-input order.
                DrawMode = _userManager.IsBetInputUser && _l2OrderFix is L2Order_BetInput ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
                SubscribeItems();
                UpdateSelection();

                // Subscribing last means order events reach this control only after the items and
                // the selection are in place.
                _l2OrderFix.OrderChangedEvent += OnOrderChangedEvent;
            }
        }

        /// <summary>
        /// This handles the updating of the selected item within the combobox when the type of the order (that 
        /// is set in the ticket) is changed.
        /// </summary>
        /// <param name="param"></param>
        void OnOrderChangedEvent(L2Order param)
        {
            // The event may be raised off the UI thread; BeginInvoke posts the update without
            // waiting for it.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(UpdateSelection));
            else
                UpdateSelection();
        }

        /// <summary>
        /// Performs the actual selecting of the item.
        /// </summary>
        private void UpdateSelection()
        {
            if (_l2OrderFix != null && _l2OrderFix.Type != null)
            {
                SetSelection(_l2OrderFix.Type);
            }
        }

        private void OrderTypeSelectorDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 means there is no item to label, so nothing is drawn.
            if (e.Index == -1) return;
            string txt = Items[e.Index].ToString();
            var item = Items[e.Index] as DisplayItem<string, string>;
            // Unlike MapDisplay, this relabels the at-quote type whether or not the order is an
            // amend.
            if (item.Data == OrderManager.OrderType_AtQuote.Type)
                txt = Translator.Instance.GetWord("Bet Input") ?? "Bet Input";

            e.DrawBackground();

            // The test reduces to focused, hot-lit or selected: those rows get white text and all
            // other rows black.
            if (!((e.State & DrawItemState.Focus) != DrawItemState.Focus &&
                (e.State & DrawItemState.HotLight) != DrawItemState.HotLight) ||
                (e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.DrawString(txt, Font, new SolidBrush(Color.White), e.Bounds);
            }
            else
            {
                e.Graphics.DrawString(txt, Font, new SolidBrush(Color.Black), e.Bounds);
            }
        }

        public void UpdateForVenueChange()
        {
            SubscribeItems();

            if (_l2OrderFix != null && _l2OrderFix.Type != null)
            {
                SetSelection(_l2OrderFix.Type);
            }
        }

        protected override void FilterComboBoxItems(BindingList<DisplayItem<string, string>> items)
        {
            // An amend drops the at-quote type, OTC instruments that disallow market orders drop
            // the market type, and IGMTF instruments drop stop-limit and stop. The rules apply one
            // after another to the same list.
            if (L2OrderFix.IsAmend)
            {
                // can't amend bet  input
                ExcludeOrderTypes(items, new List<String> { OrderManager.OrderType_AtQuote.Type } );
            }

            if(_l2OrderFix != null && L2OrderFix.Instrument != null)
            {
                var instrumentOTC = _l2OrderFix.Instrument as InstrumentDefinitionOTC;
                if(instrumentOTC != null && !instrumentOTC.IsMarketOrderAllowed)
                {
                    ExcludeOrderTypes(items, new List<String> { OrderManager.OrderType_Market.Type });
                }

                var instrumentIGMTF = _l2OrderFix.Instrument as InstrumentDefinitionIGMTF;
                if (instrumentIGMTF != null)
                {
                    ExcludeOrderTypes(items, new List<String> { OrderManager.OrderType_StopLimit.Type, OrderManager.OrderType_Stop.Type });
                }
            }
        }

        private void ExcludeOrderTypes(BindingList<DisplayItem<string, string>> items, IList<String> excludeItems)
        {
            List<DisplayItem<string, string>> excludedItems = new List<DisplayItem<string, string>>();

            // Matches are collected first and removed afterwards. Removing inside this forward
            // loop would shift the next item into index i and skip it, so with X, X the second X
            // would survive.
            for (int i = 0; i < items.Count; i++)
            {
                DisplayItem<string, string> displayItem = items[i];
                if (excludeItems.Contains(displayItem.Data))
                {
                    excludedItems.Add(displayItem);
                }
            }

            foreach (DisplayItem<string, string> excludedItem in excludedItems)
            {
                items.Remove(excludedItem);
            }
        }

        /// <summary>
        /// Populates the items in the combobox based on the instrument set.
        /// </summary>
        /// <returns></returns>
        protected override OrderManager.DisplayList GetItems()
        {
            // Returns null when there is no order, instrument or exchange; otherwise the exchange
            // decides which order types are offered.
            if (_l2OrderFix != null && L2OrderFix.Instrument != null && L2OrderFix.Instrument.Exchange != null)
                return L2OrderFix.Instrument.Exchange.GetOrderTypes();
            else
                return null;
        }

        /// <summary>
        /// Returns the currently selected item.
        /// </summary>
        public OrderManager.OrderType GetCurrentSelection()
        {
            var selectedItem = SelectedItem as DisplayItem<string, string>;
            if (selectedItem != null)
            {
                // Builds a new order type object from the selected item's key and the order's
                // instrument, rather than returning a stored one.
                return OrderManager.OrderTypes.ClassFactory.CreateInstance(selectedItem.Data, _l2OrderFix.Instrument) as OrderManager.OrderType;
            }

            return null;
        }

        /// <summary>
        /// Checks, if in the combobox are types like that passed type param.
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public bool ContainsOrderType(string strType)
        {
            // Compares each item's key, not its shown text, so a relabelled at-quote item still
            // matches by key.
            if (strType == null)
                return false;

            foreach (var cmbBoxItem in Items)
            {
                var diplayItem = cmbBoxItem as DisplayItem<string, string>;
                if (diplayItem.Data == strType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets this combobox's order type (and therefore the underlying instrument).
        /// </summary>
        /// <param name="e">Args associated with this event.</param>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // SelectionChangeCommitted fires only for user changes, so programmatic SetSelection
            // calls never write back into the order. The order's Type is set before the base
            // raises the event.
            _l2OrderFix.Type = GetCurrentSelection();
            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>
        /// Attempts to set the control's selection to the order type passed.
        /// </summary>
        /// <param name="ot"></param>
        public void SetSelection(OrderManager.OrderType ot)
        {
            if(null==ot) return;

            // For a multiple order type, the type of its first order decides the selection.
            if (ot is OrderManager.MultipleOrderType)
                ot = ((OrderManager.MultipleOrderType)ot).OrderTypeOfFirst;

            // Reads the static Type property of the order type's class by reflection, with a null
            // target, and selects the item with that key.
            base.SetSelection(ot.GetType().GetProperty("Type").GetGetMethod().Invoke(null, null) as string);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks from the order so that the order no longer references this control after
                // disposal.
                if (_l2OrderFix != null)
                    _l2OrderFix.OrderChangedEvent -= OnOrderChangedEvent;
            }
            base.Dispose(disposing);
        }

      
	}
}
