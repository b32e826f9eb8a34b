using System;
using System.Collections.Generic;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    /// <summary>
    /// This class give visibility over all details to customer will be charged.
    /// </summary>
    public partial class SharesChargesGrid : UserControl, ISharesChargesView
    {
        /// <summary>
        /// The selected insturment, this is the bull market instrument
        /// </summary>
        private InstrumentDefinitionClass _instrument;

        /// <summary>
        /// The charges parameters being used for estimating charges
        /// </summary>
        private ChargesParameters _chargesParameters;

        /// <summary>
        /// The presenter that allows for interation between view and model of the layout structure
        /// </summary>
        private readonly SharesChargesPresenter _presenter;

        /// <summary>
        /// Last total reported by the service, stored when the total is shown and exposed through
        /// TotalCurrencyCode and TotalAmount.
        /// </summary>
        private string _totalCurrencyCode;
        private decimal _totalAmount;

        /// <summary>
        /// Creates the shares charges grid and its presenter
        /// </summary>
        public SharesChargesGrid()
        {
            InitializeComponent();
            // The presenter receives this view and the charges service, so every estimate and
            // every change to the charge list goes through it.
            _presenter = new SharesChargesPresenter(this, IG.L2.FrontEnd.DealingRest.Factory.RestfulFactory.GetInstance.CreateService<IG.L2.FrontEnd.DealingRest.Services.EstimateChargesService>());
        }

        /// <summary>
        /// Updates the insturment being used to make call to REST service to obtain estimation of the charges
        /// </summary>
        /// <param name="instrument">The bull insturment</param>
        public void UpdateInstrument(InstrumentDefinitionClass instrument)
        {
            try
            {
                // A null instrument is logged and ignored, and the previous instrument is kept.
                if (instrument is null)
                {
                    Logger.LogError("Failed to assign instrument to shares charges grid. Instrument can't be null.");
                    return;
                }
                _instrument = instrument;
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to assign instrument to shares charges grid.", ex);
            }

        }

        /// <summary>
        /// Updates the charge parameters being used in REST API call to obtain estimation of the charges
        /// </summary>
        /// <param name="chargesParameters">The parameters of the deal to estimate the charges for</param>
        public void UpdateCharges(ChargesParameters chargesParameters)
        {
            //validate that the charges parameters have changed
            if (chargesParameters.Equals(_chargesParameters))
                return;
            // The new parameters are stored before the estimate is requested. If the lookup below
            // fails, the same parameters will not trigger a retry, because they now compare equal.
            _chargesParameters = chargesParameters;

            // Bet input uses the selected instrument directly. Any other input uses its alternate
            // instrument, which may be null.
            InstrumentDefinitionClass instrument = chargesParameters.IsBetInput ? _instrument : _instrument.AltInstrument;

            // When no alternate instrument is linked, the instrument is fetched again by SOR value
            // and identifier type, and that result's alternate is used instead.
            if (instrument is null)
            {
                InstrumentDefinitionService.Instance.GetInstrument(_instrument.SOR_Value, _instrument.Identifier.Type, out var bullOrCash);
                instrument = bullOrCash?.AltInstrument;
            }

            // If no instrument can be resolved, the error is logged and no estimate is requested,
            // so the grid keeps whatever charges it already shows.
            if (instrument != null)
            {
                var account = chargesParameters.Account;
                var size = chargesParameters.Size;
                var symbol = instrument.Symbol;
                var direction = chargesParameters.Direction;
                var price = chargesParameters.Price;
                var currency = chargesParameters.Currency;
                var channel = chargesParameters.Channel;

                // The symbol comes from the resolved instrument. Every other argument is taken
                // unchanged from the charges parameters.
                _presenter.EstimateCharges(account, symbol, size, direction, price, currency, channel);
            }
            else
                Logger.LogError("Failed to obtain estimated shares charges.");
        }

        /// <summary>
        /// Sets the property responsible for holding data to view the charges for bull shares instrument
        /// </summary>
        /// <param name="charges">Collection of stockbroking charges</param>
        public void UpdateSharesChargesModel(List<IG.L2.FrontEnd.DealingRest.Responses.StockbrokingCharge> charges)
        {
            // All three overloads only hand their data to the presenter, which decides what gets
            // added to or removed from the view.
            if (_presenter != null)
            {
                _presenter.UpdateSharesChargesModel(charges);
            }
        }

        /// <summary>
        /// Adds a single charge to the internal charge collection
        /// </summary>
        /// <param name="commission">Charge to be added</param>
        public void UpdateSharesChargesModel(IG.L2.FrontEnd.DealingRest.Responses.StockbrokingCharge commission)
        {
            if (_presenter != null)
            {
                _presenter.UpdateSharesChargesModel(commission);
            }
        }

        /// <summary>
        /// Updates the total amount of charges
        /// </summary>
        /// <param name="total">Total amount for given charges parameters</param>
        public void UpdateSharesChargesModel(IG.L2.FrontEnd.DealingRest.Responses.MonetaryAmount total)
        {
            if (_presenter != null)
            {
                _presenter.UpdateSharesChargesModel(total);
            }
        }

        /// <summary>
        /// Sets the visible state of the shares charge grid
        /// </summary>
        /// <param name="show">True to show, false to hide</param>
        public void ShowInfo(bool show)
        {
            
        }

        /// <summary>
        /// Clears the shares charges grid rows.
        /// </summary>
        public void ClearChargesGrid()
        {
            // The reset goes through the presenter rather than clearing the panel directly, so the
            // presenter's model and the view stay in step.
            if (_presenter != null)
            {
                _presenter.ResetChargesModel();
            }
        }

        /// <summary>
        /// Code of the total charge amount
        /// </summary>
        public string TotalCurrencyCode
        {
            get { return _totalCurrencyCode; }
            set { _totalCurrencyCode = value; }
        }

        /// <summary>
        /// Amount of the total charge
        /// </summary>
        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        /// <summary>
        /// Adds a new single charge to be rendered to the consumer
        /// </summary>
        /// <param name="stockbrokingCharge">Charge to be added</param>
        void ISharesChargesView.AddStockbrokingCharge(IG.L2.FrontEnd.DealingRest.Responses.StockbrokingCharge stockbrokingCharge)
        {
            // Check if we need to switch to UI thread
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so a background caller blocks until the label has been
                // added on the UI thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    AddStockbrokingChargeInternal(stockbrokingCharge);
                }));
            }
            else
            {
                AddStockbrokingChargeInternal(stockbrokingCharge);
            }
        }

        /// <summary>
        /// Must run on the UI thread. Each charge becomes one label, and the charge key doubles as
        /// the control name, which is what makes the lookup by key work.
        /// </summary>
        private void AddStockbrokingChargeInternal(IG.L2.FrontEnd.DealingRest.Responses.StockbrokingCharge stockbrokingCharge)
        {
            if (flowLayoutPanel == null)
                return;

            //check if control already exists
            if (flowLayoutPanel.Controls.ContainsKey(stockbrokingCharge.Key))
                return;

            //format charge amount
            string amount = $"{stockbrokingCharge.Amount:#,0.00}";
            // The currency prefix comes from the charge's currency code. For example, an amount of
            // 1234.5 is displayed as "1,234.50" followed by the charge's display name and that
            // prefix.
            Currency currency = CurrencyMappingFactory.Instance.GetCurrency(stockbrokingCharge.CurrencyCode);
            var currencySymbol = currency.Prefix;
            var displayName = $"{stockbrokingCharge.DisplayName} {currencySymbol}{amount}";
            //create label control
            Label label = new Label();
            label.Name = stockbrokingCharge.Key;
            label.Text = displayName;
            label.AutoSize = true;

            // The flow break puts every charge label on its own row.
            flowLayoutPanel.Controls.Add(label);
            flowLayoutPanel.SetFlowBreak(label, true);
            flowLayoutPanel.Refresh();
        }

        /// <summary>
        /// Removes a single stockbroking charge from the grid rendering base on the charge Key
        /// </summary>
        /// <param name="stockbrokingChargeKey">Stockbroking charge key</param>
        void ISharesChargesView.RemoveStockbrokingCharge(string stockbrokingChargeKey)
        {
            // Check if we need to switch to UI thread
            if (this.InvokeRequired)
            {
                // Removal is marshalled to the UI thread the same way as adding, so changes to the
                // panel's control collection happen only on that thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    RemoveStockbrokingChargeInternal(stockbrokingChargeKey);
                }));
            }
            else
            {
                RemoveStockbrokingChargeInternal(stockbrokingChargeKey);
            }
        }

        /// <summary>
        /// Looks the label up by the charge key set when it was added. An unknown key does nothing.
        /// </summary>
        private void RemoveStockbrokingChargeInternal(string stockbrokingChargeKey)
        {
            //check if control exists
            if (!flowLayoutPanel.Controls.ContainsKey(stockbrokingChargeKey))
                return;

            //remove found control
            flowLayoutPanel.Controls.RemoveByKey(stockbrokingChargeKey);
            flowLayoutPanel.Refresh();
        }

        /// <summary>
        /// Clear all stockbroking charges from the grid
        /// </summary>
        void ISharesChargesView.ClearStockbrokingCharges()
        {
            // Check if we need to switch to UI thread
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    ClearStockbrokingChargesInternal();
                }));
            }
            else
            {
                ClearStockbrokingChargesInternal();
            }
        }


        /// <summary>
        /// This removes only the labels. The stored total stays as it is until a new total is
        /// shown.
        /// </summary>
        private void ClearStockbrokingChargesInternal()
        {
            if (flowLayoutPanel == null)
                return;

            // The removed labels are disposed, so their window handles are freed.
            var removedLabels = new Control[flowLayoutPanel.Controls.Count];
            flowLayoutPanel.Controls.CopyTo(removedLabels, 0);
            flowLayoutPanel.Controls.Clear();
            foreach (Control label in removedLabels) label.Dispose();
        }

        /// <summary>
        /// Shows the total for the given charge
        /// </summary>
        /// <param name="total">Total amount</param>
        void ISharesChargesView.ShowTotal(IG.L2.FrontEnd.DealingRest.Responses.MonetaryAmount total)
        {
            // Check if we need to switch to UI thread
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    ShowTotalInternal(total);
                }));
            }
            else
            {
                ShowTotalInternal(total);
            }
        }

        /// <summary>
        /// The fields are updated before the event fires, so handlers that read TotalAmount or
        /// TotalCurrencyCode see the new values.
        /// </summary>
        private void ShowTotalInternal(IG.L2.FrontEnd.DealingRest.Responses.MonetaryAmount total)
        {
            _totalCurrencyCode = total.CurrencyCode;
            _totalAmount = total.Amount;
            OnTotalChargeChanged(new TotalChargeChangedEventArgs(total.CurrencyCode, total.Amount));
        }
    }
}
