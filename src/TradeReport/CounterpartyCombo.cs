/*
 * Combo box for choosing a counterparty, tinted light coral whenever the selected item is not an
 * IPartyDetails. Once the window handle exists it loads counterparties in one of two ways. If the
 * trade capture feature flag is set, a REST call supplies a dictionary whose values are added
 * directly. Otherwise PartyDetailsRequester is asked for details, and on its completion event a
 * 500 ms timer adds the requester's counterparties in five batches and then selects the first
 * item. A separate party details subscription, swapped in by OnPartyDetails, fills the local
 * counterparty maps and is detached when the handle is destroyed.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using L2.Business.PartyDetailsManagement;
using L2.Business.Rest.Comms;
using L2.Business.TradeCaptureService;

namespace L2.CommonControls.TradeReport
{
	internal class CounterpartyCombo : ComboBox
	{
		private L2.Business.L2Order_Fix _l2OrderFix;

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public L2.Business.L2Order_Fix L2OrderFix
		{
			get => _l2OrderFix;
			set => _l2OrderFix = value;
		}

		public IPartyDetails Value => SelectedItem as IPartyDetails;

		public bool IsValid => Value != null;

		/// <summary>
		/// Starts as PartyDetailsSubscription.Empty rather than null, so OnPartyDetails and
		/// OnHandleDestroyed can unsubscribe and detach handlers before any real subscription
		/// exists.
		/// </summary>
		private IPartyDetailsSubscription _partyDetailsSubscription = PartyDetailsSubscription.Empty;
		private readonly IPartyDetailsService _partyDetailsService = new PartyDetailsService();
		private readonly Dictionary<string, string> _counterparties = new Dictionary<string, string>();
		private List<string> _counterPartyIds = new List<string>();
		private Timer _writeTimer = new Timer();
		private int _numEntries;
		
		public CounterpartyCombo() 
		{
			// Keeps Items alphabetical, so the SelectedIndex = 0 set after loading picks the first
			// counterparty in sort order, not the first one received.
			Sorted = true;

			SelectedIndexChanged += (a, b) => Validate();
			TextChanged += (a, b) => Validate();
			SelectedValueChanged += (a, b) => Validate();
			KeyPress += (a, b) => Validate();
			// While the list is open the colour is reset to white; DropDownClosed validates it
			// again.
			DropDown += (a, b) => { BackColor = Color.White; };
			DropDownClosed += (a, b) => Validate();

			Validate();
		}

		private void PartyDetailsSubscriptionOnPartyDetailsFaulted(object sender, EventArgs args)
		{
			GeneralFunctionLibrary.Logger.Logger.LogError("Counter Party ComboBox. Party Details Subscription Faulted.");
		}

		private void PartyDetailsSubscriptionOnPartyDetailsCompleted(object sender, EventArgs args)
		{
			// Detaches itself so that a later completion from the requester doesn't start the
			// batch timer a second time.
			PartyDetailsRequester.Instance().PartyDetailsCompleted -= PartyDetailsSubscriptionOnPartyDetailsCompleted;

			if (InvokeRequired)
				BeginInvoke((MethodInvoker)PartyDetailsCompleted);
			else
				PartyDetailsCompleted();
		}

		private void PartyDetailsCompleted()
		{
			_numEntries = PartyDetailsRequester.Instance().CounterPartyIds.Count;
			if (_numEntries > 0)
			{
				_writeTimer.Interval = 500;
				_writeTimer.Tick += new EventHandler(_writeTimer_Tick);
				_writeTimer.Start();
			}
		}

		private int _writeIncrement = 0;
		private void _writeTimer_Tick(object sender, EventArgs e)
		{
			// Each tick adds one fifth of the IDs; integer division makes the five ranges cover
			// every index exactly once, e.g. 12 entries give 0-2, 2-4, 4-7, 7-9 and 9-12, end
			// exclusive.
			int indexStart = _writeIncrement * _numEntries / 5;
			int indexEnd = Math.Min(_numEntries, (_writeIncrement + 1) * _numEntries / 5);
			for (int i = indexStart; i < indexEnd; ++i)
			{
				var key = PartyDetailsRequester.Instance().CounterPartyIds[i];
				var value = PartyDetailsRequester.Instance().Counterparties[key];
				
				// Removing an equal item before adding it keeps each counterparty listed only
				// once.
				if (Items.Contains(value))
					Items.Remove(value);
				
				Items.Add(value);
			}

			// After the fifth tick loading is done: the first item is selected, which re-runs
			// Validate through SelectedIndexChanged, and the timer is stopped and disposed.
			if (++_writeIncrement >= 5)
			{
				SelectedIndex = 0;
				
				_writeTimer.Stop();
				_writeTimer.Dispose();

				if (_counterPartyIds != null)
				{
					_counterPartyIds.Clear();
					_counterPartyIds = null;
				}
			}
		}

		private void PartyDetailsSubscriptionOnPartyDetailsUpdate(Object sender, PartyDetailsUpdateEventArgs args)
		{
			PartyDetailsUpdate(args.PartyDetails);
		}

		private void PartyDetailsUpdate(PartyDetails partyDetails)
		{
			// Both the map and the ID list are updated under this one lock; an existing ReportId
			// is removed first because Dictionary.Add throws on a duplicate key.
			lock (_counterparties)
			{
				if (_counterparties.ContainsKey(partyDetails.ReportId))
					_counterparties.Remove(partyDetails.ReportId);

				_counterparties.Add(partyDetails.ReportId, partyDetails.ToString());
				_counterPartyIds.Add(partyDetails.ReportId);
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// The feature flag chooses the data source; only the requester path uses the batched
			// timer, while REST results are added in a single pass.
			if (TradeCaptureFeatureFlagService.HasFeatureFlag(null))
			{
				ITradeCaptureDictionariesService tradeCaptureDictionaries = new TradeCaptureDictionariesRestService();
				tradeCaptureDictionaries.GetTradeCaptureDictionariesParticipants(PopulateFromCall);                    
			}
			else
			{
				PartyDetailsRequester.Instance().PartyDetailsCompleted += PartyDetailsSubscriptionOnPartyDetailsCompleted;
				PartyDetailsRequester.Instance().GetDetails();
			}
		}

		private void PopulateFromCall(Dictionary<string, IPartyDetails> counterpartiesRest)
		{
			// A null result leaves the list unchanged.
			if (counterpartiesRest == null)
				return;

			MethodInvoker methodInvoker = () =>
			{
                foreach (KeyValuePair<string, IPartyDetails> entry in counterpartiesRest)
                {
                    Items.Add(entry.Value);
                }
			};

			// Items are touched only on the UI thread, so a callback arriving on another thread is
			// posted there with BeginInvoke.
			if (InvokeRequired)
				BeginInvoke(methodInvoker);
			else
				methodInvoker.Invoke();
		}

		private void OnPartyDetails(IAsyncResult ar)
		{
			try
			{
				// The new subscription is obtained first; if EndGetPartyDetails throws, the
				// current subscription stays attached and the failure is only logged.
				IPartyDetailsSubscription partyDetailsSubscription = _partyDetailsService.EndGetPartyDetails(ar);
				
				_partyDetailsSubscription.Unsubscribe();
				_partyDetailsSubscription.PartyDetailsUpdate -= PartyDetailsSubscriptionOnPartyDetailsUpdate;
				_partyDetailsSubscription.PartyDetailsCompleted -= PartyDetailsSubscriptionOnPartyDetailsCompleted;
				_partyDetailsSubscription.PartyDetailsFaulted -= PartyDetailsSubscriptionOnPartyDetailsFaulted;
				
				// Old handlers are detached before the field is replaced, so the previous
				// subscription no longer calls into this control.
				_partyDetailsSubscription = partyDetailsSubscription;
				
				_partyDetailsSubscription.PartyDetailsUpdate += PartyDetailsSubscriptionOnPartyDetailsUpdate;
				_partyDetailsSubscription.PartyDetailsCompleted += PartyDetailsSubscriptionOnPartyDetailsCompleted;
				_partyDetailsSubscription.PartyDetailsFaulted += PartyDetailsSubscriptionOnPartyDetailsFaulted;
				
				_partyDetailsSubscription.Subscribe();
			}
			catch (Exception exception)
			{
				GeneralFunctionLibrary.Logger.Logger.LogError("Party Details Subscription Failed.", exception);
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			// Unsubscribes and detaches all three handlers once the handle is gone, so no further
			// updates reach this control.
			_partyDetailsSubscription.Unsubscribe();
			_partyDetailsSubscription.PartyDetailsUpdate -= PartyDetailsSubscriptionOnPartyDetailsUpdate;
			_partyDetailsSubscription.PartyDetailsCompleted -= PartyDetailsSubscriptionOnPartyDetailsCompleted;
			_partyDetailsSubscription.PartyDetailsFaulted -= PartyDetailsSubscriptionOnPartyDetailsFaulted;
		}

		private void Validate()
		{
			BackColor = IsValid ? Color.White : Color.LightCoral;
		}
	}
}
