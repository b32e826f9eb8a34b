/*
 * Holds the instrument, stop distance, limit distance and stop type for an algorithmic
 * stops-and-limits editor. Every setter stores the value and then raises PropertyChanged with that
 * property's name. The setters never compare the old and new values, so assigning an unchanged
 * value still notifies listeners.
 */
using System.ComponentModel;

using L2.Business;

namespace L2.CommonControls.Algos.AlgoStopsAndLimits
{
	internal class AlgorithmicStopsAndLimitsModel : INotifyPropertyChanged
	{
		private InstrumentDefinitionClass _instrument;
		private double _stopDistance;
		private double _limitDistance;
		private AlgorithmicStopType _stopType;

		public InstrumentDefinitionClass Instrument
		{
			get { return _instrument; }
			set
			{
				_instrument = value;
				OnPropertyChanged("Instrument");
			}
		}

		public double StopDistance
		{
			get { return _stopDistance; }
			set
			{
				_stopDistance = value;
				OnPropertyChanged("StopDistance");
			}
		}

		public double LimitDistance
		{
			get { return _limitDistance; }
			set
			{
				_limitDistance = value;
				OnPropertyChanged("LimitDistance");
			}
		}

		public AlgorithmicStopType StopType
		{
			get { return _stopType; }
			set
			{
				_stopType = value;
				OnPropertyChanged("StopType");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when no handler is subscribed; otherwise it passes this model as the
		/// sender.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged == null)
				return;
			PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
