/*
 * A label that shows a consideration amount after the text Currency.ConsiderationCurrency gives
 * for its currency. The text is rebuilt whenever Currency or Consideration is set to a different
 * value. Updates are marshalled to the UI thread, and any exception while formatting is logged,
 * not thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.DealTicket
{
    public class ConsiderationLabel : Label
    {
        private Currency _currency;
        private string _consideration = string.Empty;
        private IContainer components = null;

        public ConsiderationLabel()
        {
            InitializeComponent();
        }

        public Currency Currency
        {
            get { return _currency; }
            set
            {
                // An equal value returns early, so a repeated assignment causes no reformatting
                // and no Invoke.
                if (_currency == value) return;
                
                _currency = value;
                OnCurrencyChanged();
            }
        }

        private void OnCurrencyChanged()
        {
            UpdateConsideration();
        }

        public string Consideration
        {
            get { return _consideration; }
            set
            {
                if (_consideration == value) return;
                _consideration = value;

                OnConsiderationChanged();
            }
        }

        private void OnConsiderationChanged()
        {
            UpdateConsideration();
        }

        private void UpdateConsideration()
        {
            if (InvokeRequired)
            {
                // Invoke blocks the caller until the text has been set on the UI thread.
                Invoke(new MethodInvoker(UpdateConsiderationCore));
            }
            else
            {
                UpdateConsiderationCore();
            }
        }

        protected virtual void UpdateConsiderationCore()
        {
            try
            {
                // A null currency gives an empty prefix and a null consideration gives an empty
                // amount. For example, no currency and "100" produce " 100", with a leading space
                // from the format.
                var ccy = _currency == null ? string.Empty : Currency.ConsiderationCurrency(_currency);
                var consideration = _consideration ?? string.Empty;
                Text = string.Format("{0} {1}", ccy, consideration);
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to update consideration", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
