/*
 * Copies algorithmic state from the event aggregator into a private model and turns model changes
 * into calls on the panel view. Each aggregator event handler copies one aggregator property into
 * the model. The model's PropertyChanged then either re-evaluates the Proceed button (for
 * Direction and IsDealTicketValid) or tells the view the account changed (for SelectedIdentifier).
 * POA is copied into the model, but the model handler takes no action on it. Proceed and Cancel
 * simply forward to the view, and Dispose detaches every handler attached in the constructor.
 */
using System;
using System.ComponentModel;

using L2.Business.Algos.EventAggregator;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoActionPanel
{
    internal class AlgorithmicActionPanelController : IDisposable
    {
        private readonly IAlgorithmicActionPanelView _algorithmicActionPanelView;
        private readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        private readonly AlgorithmicActionPanelModel _algorithmicActionPanelModel;
        /// <summary>
        /// Set by the first Dispose call. It makes later Dispose calls no-ops and makes the model
        /// handler ignore any notification that arrives after disposal.
        /// </summary>
        private bool _isDisposed;

        public AlgorithmicActionPanelController( IAlgorithmicActionPanelView algorithmicActionPanelView, IAlgorithmicEventAggregator algorithmicEventAggregator )
        {
            _algorithmicActionPanelView = algorithmicActionPanelView;
            // The model is created and owned here, so the only code that writes to it is the
            // handlers in this class.
            _algorithmicActionPanelModel = new AlgorithmicActionPanelModel();
            _algorithmicActionPanelModel.PropertyChanged += AlgorithmicActionPanelModelOnPropertyChanged;
            _algorithmicEventAggregator = algorithmicEventAggregator;
            _algorithmicEventAggregator.DirectionChanged += AlgorithmicEventAggregatorOnDirectionChanged;
            _algorithmicEventAggregator.DealTicketValidated += AlgorithmicEventAggregatorOnDealTicketValidated;
            _algorithmicEventAggregator.SelectedIdentifierChanged += _algorithmicEventAggregator_OnSelectedIdentifierChanged;
            _algorithmicEventAggregator.POAChanged += _algorithmicEventAggregator_POAChanged;
            // The initial direction is seeded after the PropertyChanged handler is attached. Any
            // notification the model raises for it therefore reaches UpdateProceedButton while the
            // controller is still being constructed.
            _algorithmicActionPanelModel.Direction = algorithmicEventAggregator.Direction;
        }

        private void _algorithmicEventAggregator_POAChanged( object sender, EventArgs e )
        {
            _algorithmicActionPanelModel.POA = _algorithmicEventAggregator.POA;
        }

        private void _algorithmicEventAggregator_OnSelectedIdentifierChanged( object sender, EventArgs e )
        {
            _algorithmicActionPanelModel.SelectedIdentifier = _algorithmicEventAggregator.SelectedIdentifier;
        }

        private void AlgorithmicEventAggregatorOnDirectionChanged( object sender, EventArgs args )
        {
            _algorithmicActionPanelModel.Direction = _algorithmicEventAggregator.Direction;
        }

        private void AlgorithmicEventAggregatorOnDealTicketValidated( object sender, EventArgs eventArgs )
        {
            _algorithmicActionPanelModel.IsDealTicketValid = _algorithmicEventAggregator.IsDealTicketValid;
        }

        private void AlgorithmicActionPanelModelOnPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
            // Stops the controller from calling into a view that may already be torn down.
            if( _isDisposed ) return;

            if( args.PropertyName == "Direction" )
            {
                UpdateProceedButton();
            }
            else if( args.PropertyName == "IsDealTicketValid" )
            {
                UpdateProceedButton();
            }
            else if( args.PropertyName == "SelectedIdentifier" )
            {
                _algorithmicActionPanelView.AccountChanged();
            }
        }

        private void UpdateProceedButton()
        {
            // Proceed is enabled only when the ticket is valid and the direction is Buy or Sell.
            // For example, Direction Sell with IsDealTicketValid false falls through to
            // DisableProceedButton, as does any other direction value even with a valid ticket.
            if( _algorithmicActionPanelModel.Direction == TradeDirection.Buy && _algorithmicActionPanelModel.IsDealTicketValid )
            {
                _algorithmicActionPanelView.EnableProceedButton( TradeDirection.Buy );
            }
            else if( _algorithmicActionPanelModel.Direction == TradeDirection.Sell && _algorithmicActionPanelModel.IsDealTicketValid )
            {
                _algorithmicActionPanelView.EnableProceedButton( TradeDirection.Sell );
            }
            else
            {
                _algorithmicActionPanelView.DisableProceedButton();
            }
        }

        /// <summary>
        /// The view marshals this call onto its UI thread and raises ProceedClicked there. Cancel
        /// below follows the same path and raises CancelClicked.
        /// </summary>
        public void Proceed()
        {
            _algorithmicActionPanelView.Proceed();
        }

        public void Cancel()
        {
            _algorithmicActionPanelView.Cancel();
        }

        public void Dispose()
        {
            Dispose( true );
        }

        /// <summary>
        /// The only caller shown passes true, so the handlers are always detached on the first
        /// call.
        /// </summary>
        private void Dispose( bool disposing )
        {
            if( _isDisposed ) return;

            if( disposing )
            {
                _algorithmicEventAggregator.DirectionChanged -= AlgorithmicEventAggregatorOnDirectionChanged;
                _algorithmicActionPanelModel.PropertyChanged -= AlgorithmicActionPanelModelOnPropertyChanged;
                _algorithmicEventAggregator.DealTicketValidated -= AlgorithmicEventAggregatorOnDealTicketValidated;
                _algorithmicEventAggregator.SelectedIdentifierChanged -= _algorithmicEventAggregator_OnSelectedIdentifierChanged;
                _algorithmicEventAggregator.POAChanged -= _algorithmicEventAggregator_POAChanged;
            }

            _isDisposed = true;
        }
    }
}
