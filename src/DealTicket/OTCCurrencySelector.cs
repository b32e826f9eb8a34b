/*
 * Lets the user pick the currency of an OTC order from the currencies its instrument lists, and
 * writes each pick back into the order. An order given to L2OrderFix is only cached until the
 * control has a handle, and the HandleCreated handler then applies it. Applying it sets the
 * instrument, which fills the list on the UI thread and chooses a first entry. That selection
 * change, like any later one, copies the OTC currency into the order and raises ValidationChanged
 * and then OnOTCCurrencyChanged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using System.ComponentModel;
using System.Collections.Generic;

namespace L2.CommonControls.DealTicket
{
	/// <summary>
	/// Combobox for selecting the currency of an OTC order.
	/// </summary>
	public class OTCCurrencySelector : ComboBox, IValidatable, IOrderBoundControl
	{
        private L2.Business.InstrumentDefinitionOTC m_instrument = null;
		private L2.Business.L2Order_OTC m_order = null;
		private L2.Business.L2Order_Fix m_cachedOrder = null;
		private bool m_loaded = false;

        private System.ComponentModel.IContainer components = null;

		public OTCCurrencySelector()
		{
            InitializeComponent();
            m_loaded = true;
			this.HandleCreated += new EventHandler(OTCCurrencySelector_HandleCreated);
			this.SelectedIndexChanged += new EventHandler(OTCCurrencySelector_SelectedIndexChanged);
			if (m_cachedOrder != null)
			{
				this.L2OrderFix = m_cachedOrder;
			}
		}

		private void OTCCurrencySelector_HandleCreated(object sender, EventArgs e)
		{
			// Passes the cached order through the L2OrderFix setter once IsHandleCreated holds, so
			// the Invoke and BeginInvoke calls in the InstrumentOTC setter have a handle to post
			// to.
			if (m_loaded && m_cachedOrder != null)
			{
				this.L2OrderFix = m_cachedOrder;
			}
		}

		public event MethodInvoker OnOTCCurrencyChanged;

		private void OTCCurrencySelector_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_order != null)
			{
				// The order receives the OTC currency string, not the Currency object, and
				// ValidationChanged is raised before OnOTCCurrencyChanged.
				m_order.Currency = OTCCurrency;
				if (ValidationChanged != null) ValidationChanged(this, IsValid);
				if (OnOTCCurrencyChanged != null) OnOTCCurrencyChanged();
			}
		}

		public OTCCurrencySelector(System.ComponentModel.IContainer container)
		{
			// Adding the control to the container means it is disposed along with that container.
			container.Add(this);
			InitializeComponent();
			m_loaded = true;
		    HandleCreated += OTCCurrencySelector_HandleCreated;
		    SelectedIndexChanged += OTCCurrencySelector_SelectedIndexChanged;
            if (m_cachedOrder != null)
            {
                L2OrderFix = m_cachedOrder;
            }
		}
		
		public L2.Business.L2Order_Fix L2OrderFix
		{
			get { return m_order; }
			set
			{
				// Assigning the same order again does nothing. Without a handle the order is only
				// cached, and the getter keeps returning the previous m_order until HandleCreated
				// applies it.
				if (m_order != value)
				{
                    if (!(IsHandleCreated && m_loaded))
                    {
                        m_cachedOrder = value;
                    }
                    else 
                    {
                        RemoveInterestInOrder();
                        // A non-OTC order becomes null here, and then no instrument is used.
                        m_order = value as L2Order_OTC;
                        AddInterestInOrder(m_order);
                        // This must follow the m_order assignment, because PopulateItems reads
                        // m_order.Currency to decide which entry to select.
                        InstrumentOTC = m_order != null ? m_order.Instrument as InstrumentDefinitionOTC : null;
                        TrySetCurrencyBasedOnSearchExpression();
                    }
				}
			}
		}

        private InstrumentDefinitionOTC InstrumentOTC
		{
			set
			{
				// With no managed entry assembly the setter returns at once, and m_instrument is
				// not updated either.
				if(Assembly.GetEntryAssembly() == null) return;
                if (m_instrument != value)
                {
                    m_instrument = value;
                    if (value != null)
                    {
                        // Invoke runs PopulateItems synchronously, so the items and the selection
                        // are ready when the setter returns. Clearing is only posted with
                        // BeginInvoke and happens later.
                        Invoke(new MethodInvoker(PopulateItems));
                    }
                    else
                    {
                        BeginInvoke(new MethodInvoker(ClearItems));
                    }
                }
			}
        }

        private void ClearItems()
        {
            Items.Clear();
        }

	    private bool ContainsCurrency(string currency)
	    {

	        foreach (CurrencyCommodity item in this.Items)
	        {
	            if (item.Currency.Prefix == currency) return true;
	        }

            return false;
	    }

		private void PopulateItems()
		{
			int selectedIndex = -1;
			// Keeps one item per currency prefix: dictionary entries with prefixes A, B, A give
			// two items, and the second A entry is skipped. Because of that skip, a later A entry
			// whose OTCCurrency matches the order is never considered for selectedIndex.
			Items.Clear();

			var dict = m_instrument.CompoundInstrumentDictionary;
			if (dict != null)
			{
				foreach (KeyValuePair<string, CurrencyIdentifier> pair in dict)
				{
                    var currencyCommodity = new CurrencyCommodity(pair.Value, pair.Key);

				    if (ContainsCurrency(pair.Value.Currency.Prefix))
				    {
				        continue;
				    }

				    int itemsIndex = Items.Add(currencyCommodity);

                    if(m_order.Currency == pair.Value.OTCCurrency)
                    {
                        selectedIndex = itemsIndex;
                    }
                }

				if (m_instrument.SourcePosition == null)
				{
					// If the order's currency is not in the list, the first item is selected. On
					// an empty list nothing is selected.
					this.SelectedIndex = Items.Count > 0 ? Math.Max(0, selectedIndex) : -1;
				}
				else
				{
					//	If you have a default currency then select it.
					foreach (CurrencyCommodity pair in Items)
					{
						// With a source position, its currency Id decides the selection instead of
						// the order's currency. If no item matches, no selection is made here.
						if (m_instrument.SourcePosition.Currency != null &&
							pair.Currency.Id == m_instrument.SourcePosition.Currency.Id)
						{
							SelectedItem = pair;
							break;
						}
					}
				}
			}
            // Zero or one entry leaves nothing to choose, so the control is disabled; a null
            // dictionary ends up here with no items.
            this.Enabled = Items.Count > 1;
		}

        public Currency Currency
        {
            get 
            {
                if (this.SelectedIndex != -1)
                {
					CurrencyCommodity item = this.Items[this.SelectedIndex] as CurrencyCommodity;
					if (item != null)
					{
						return item.Currency;
					}
                }
                return null;
            }
        }

		public string OTCCurrency
		{
			get
			{
				if (this.SelectedIndex != -1)
				{
					CurrencyCommodity item = this.Items[this.SelectedIndex] as CurrencyCommodity;
					if (item != null)
					{
						return item.OTCCurrency;
					}
				}
				return null;
			}
		}

        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

        public bool IsValid
        {
            get 
            {
                // Only checks that some entry is selected, so an empty list always reads as
                // invalid.
                return this.SelectedIndex != -1;
            }
        }

		private void AddInterestInOrder(L2.Business.L2Order_OTC value)
		{
			if (m_order != null)
			{
			}
		}

		private void RemoveInterestInOrder()
		{
			if (m_order != null)
			{
			}
		}

		private void TrySetCurrencyBasedOnSearchExpression()
		{
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		#endregion

        /// <summary>
        /// Combobox item wrapping a currency identifier.
        /// </summary>
        private class CurrencyCommodity
        {
            /// <summary>
            /// Only the identifier is kept; the ComboBox shows the item's ToString, which is the
            /// currency prefix.
            /// </summary>
            private CurrencyIdentifier _currency;

            public CurrencyCommodity(CurrencyIdentifier currency, string marketCommodity)
            {
                _currency = currency;
            }

            public override string ToString()
            {
                return _currency.Currency.Prefix;
            }

            public Currency Currency
            {
                get { return _currency.Currency; }
            }

            public string OTCCurrency
            {
                get { return _currency.OTCCurrency; }
            }
        }
	}
}
