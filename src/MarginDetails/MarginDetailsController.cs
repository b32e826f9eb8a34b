/*
 * Fetches the margin for one deal of an account from the margin service and writes either the
 * amount or an error message into the model. Results reach the view only indirectly: the service
 * callback sets model properties, the model's PropertyChanged calls UpdateViewDisplay, and that
 * renders either the error or the details. The view's RefreshRequested event fetches again, and
 * its ViewClosed event disposes the controller. When the margin and account currencies differ,
 * exchange-rate updates from a currency converter are also copied into the model.
 */
using L2.Business;
using L2.Business.BetInputAccountService;
using L2.Business.Deposit.Interfaces;
using L2.Business.Deposit.Model;
using L2.Business.Deposit.Utils;
using L2.Business.InstrumentDefinition;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Translator;
using System;

namespace L2.CommonControls.MarginDetails
{
	public class MarginDetailsController : IDisposable
	{
		private readonly IMarginDetailsView _view;
		private readonly ICoreDealingAccountMarginService _marginService;
		private readonly IMarginDetailsModel _model;
		private readonly IMarginAccountValidator validator = new MarginAccountValidator();
		private L2.Business.ICurrencyConverter _currencyConverter;
		/// <summary>
		/// Passed unchanged to the CurrencyConverter that is built when none was supplied; it is
		/// not used anywhere else.
		/// </summary>
		private readonly int CURRENCY_STYLE = 0;

		private EventHandler _currencyConverterRateUpdateHandler;
		private System.ComponentModel.PropertyChangedEventHandler _modelPropertyChangedHandler;
		private EventHandler _viewRefreshRequestedHandler;

		public MarginDetailsController(IMarginDetailsView view, IMarginDetailsModel model, ICoreDealingAccountMarginService marginService, ICurrencyConverter currencyConverter = null)
		{
			_view = view ?? throw new ArgumentNullException(nameof(view));
			_model = model ?? throw new ArgumentNullException(nameof(model));
			_marginService = marginService ?? throw new ArgumentNullException(nameof(marginService));

			view.Initialize(_model);
			_currencyConverter = currencyConverter;
			ParseMarginCurrencyData();

			_modelPropertyChangedHandler = (sender, args) => UpdateViewDisplay();
			_model.PropertyChanged += _modelPropertyChangedHandler;

			_viewRefreshRequestedHandler = (sender, args) => RefreshData();
			_view.RefreshRequested += _viewRefreshRequestedHandler;

			view.ViewClosed += (s, e) => Dispose();

			// The subscriptions are wired before this first fetch, so a response that arrives
			// synchronously still reaches the view through PropertyChanged.
			RefreshData();
		}

		public void Close() { _view.Close(); }

		#region Data refresh
		public void RefreshData()
		{
			_view.ShowProgress();
			_model.RequestTime = DateTime.Now;

			_marginService.GetAccountMarginSnapshotAsync(_model.Account, HandleMarginServiceResponse);
		}

		/// <summary>
		/// The checks run in order and stop at the first failure: no data, an error from the
		/// service, an account that fails margin validation, then no entry for the deal. Each
		/// failure sets ErrorMessage instead of the amount, and only a found entry clears
		/// ErrorMessage and sets MarginAmount.
		/// </summary>
		private void HandleMarginServiceResponse(AccountMarginData data)
		{
			if (data == null)
			{
				_model.ErrorMessage = Translator.Instance.GetWord("AUDIT_UNKNOWN_ERROR");
				return;
			}

			if (!string.IsNullOrEmpty(data.ErrorMessage))
			{
				_model.ErrorMessage = data.ErrorMessage;
				return;
			}

			var validationResult = validator.ValidateAccountForMargin(_model.AccountDetails);
			if (!validationResult.IsValid)
			{
				_model.ErrorMessage = validationResult.ErrorMessage;
				return;
			}

			if (data.TryGetMarginDetails(_model.DealID, out var marginSnapshot))
			{
				_model.ErrorMessage = null;
				_model.MarginAmount = marginSnapshot.Deposit;
			}
			else
			{
				_model.ErrorMessage = $"No margin data for {Translator.Instance.GetWord("Order ID")}:{_model.DealID} instrument {_model.Symbol}";
			}
		}
		#endregion

		#region Display and calculations

		/// <summary>
		/// With equal currencies no converter is used, and the account amount is copied from the
		/// margin amount. Otherwise the supplied converter, or a newly built one, is subscribed for
		/// rate updates.
		/// </summary>
		private void ParseMarginCurrencyData()
		{
			if (_model.CurrenciesAreSame)
			{
				_model.AccountAmount = _model.MarginAmount;
				_model.UseAccountCurrency = true;
			}
			else
			{
				if (_currencyConverter == null)
				{
					_currencyConverter = new CurrencyConverter(_model.MarginCurrency, _model.AccountCurrency, CURRENCY_STYLE);
				}
				InitializeCurrencyConverterEvents();
			}
		}

		private void InitializeCurrencyConverterEvents()
		{
			_currencyConverterRateUpdateHandler = (sender, args) =>
			{
				// A zero or invalid rate is ignored, so the model keeps the last usable rate.
				if (_currencyConverter.Rate != 0 && _currencyConverter.IsRateValid)
				{
					_model.IsRateReady = _currencyConverter.IsRateValid;
					_model.CurrencyRate = _currencyConverter.Rate;
				}
			};
			_currencyConverter.ExchangeRateUpdate += _currencyConverterRateUpdateHandler;
		}

		/// <summary>
		/// Runs on every model property change. An error replaces the details; otherwise both
		/// amounts and their ISO codes are redrawn.
		/// </summary>
		private void UpdateViewDisplay()
		{
			if (_model.HasError)
			{
				_view.ShowError(_model.ErrorMessage);
			}
			else
			{
				_view.UpdateAmountDisplay(_model.MarginCurrency?.IsoCode,
										  _model.MarginAmount,
										  _model.AccountCurrency?.IsoCode,
										  _model.AccountAmount,
										  _model.CurrenciesAreSame);
				_view.ShowDetails();
			}
		}
		#endregion
		#region IDisposable

		public void Dispose()
		{
			if ((_model != null) && (_modelPropertyChangedHandler != null))
				_model.PropertyChanged -= _modelPropertyChangedHandler;
			if ((_view != null) && (_viewRefreshRequestedHandler != null))
				_view.RefreshRequested -= _viewRefreshRequestedHandler;
			if ((_currencyConverter != null) && (_currencyConverterRateUpdateHandler != null))
				_currencyConverter.ExchangeRateUpdate -= _currencyConverterRateUpdateHandler;

			// Cleared so that a second Dispose call skips the converter unsubscription.
			_currencyConverter = null;
		}
		#endregion
	}
}
