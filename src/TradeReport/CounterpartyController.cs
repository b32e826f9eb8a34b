/*
 * Binds a combo box to a list of counterparties and writes the chosen one into a trade report
 * order. The constructor fills the list in one of two ways. One is a REST participants call
 * delivered to PopulateFromCall. The other is a requester event whose handler starts a timer that
 * adds entries in five batches. Every selection, text, key or drop-down change runs Validate,
 * which colours the box by whether an IPartyDetails is selected and then calls UpdateOrder.
 * UpdateOrder copies the selection into the order and into CounterpartyOld, which is used to
 * reselect that party once a list arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.PartyDetailsManagement;
using L2.Business.Rest.Comms;
using L2.Business.TradeCaptureService;

namespace L2.CommonControls.TradeReport
{
    class CounterpartyController
    {
        /// <summary>
        /// Shared by all instances; each constructor increments it before use, so each instance's
        /// sub-ID gets its own number.
        /// </summary>
        private static int _subIDCounter;
        private readonly string _senderSubID;
        private readonly Dictionary<string, IPartyDetails> _counterparties;
        private readonly IUserManager _userManager;
        private readonly ComboBox _comboBox;
        private IPartyDetailsSubscription _partyDetailsSubscription;
        private readonly IPartyDetailsService _partyDetailsService;
        /// <summary>
        /// Started only on the requester path, and stopped and disposed after its fifth tick.
        /// </summary>
        private Timer _writeTimer = new Timer();
        /// <summary>
        /// Count of counterparty IDs read when the requester completes; the timer splits this count
        /// into five batches.
        /// </summary>
        private int _numEntries;
        /// <summary>
        /// Batch index from 0 to 4, advanced once per tick.
        /// </summary>
        private int _writeIncrement = 0;
        private IPartyDetails _counterpartyOld;
        private L2Order_Fix _l2OrderFix;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set { 
                // A null order is ignored, so the previous order stays and UpdateOrder is not run.
                if (value == null) return;
                _l2OrderFix = value;
                // OrderChanged is wired to UpdateOrder in the constructor, so the current
                // selection is pushed into the new order at once.
                OrderChanged.Invoke();
            }
        }

        public IPartyDetails Value
        {
            get
            {
                // Null when nothing is selected or the selected item is not an IPartyDetails,
                // which is what marks the box invalid.
                return _comboBox.SelectedItem as IPartyDetails;
            }
        }

        public bool IsValid
        {
            get
            {
                return Value != null;
            }
        }

        public IPartyDetails CounterpartyOld
        {
            get { return _counterpartyOld; }
            set
            {
                // The value is kept, and the selection is changed only when an item with the same
                // PartyId is already listed; a list that arrives later selects it then.
                if (value != null) _counterpartyOld = value;
                if (value != null && _comboBox.Enabled)
                {
                    SelectCounterpartyOld();
                }
            }
        }

        /// <summary>Selects the listed item of the kept counterparty, if any.</summary>
        private void SelectCounterpartyOld()
        {
            foreach (var per in _comboBox.Items)
            {
                var p = per as IPartyDetails;
                // Matching is by PartyId rather than by reference, so a party object from a newly
                // loaded list still matches the kept one.
                if (p != null && _counterpartyOld != null && p.PartyId == _counterpartyOld.PartyId)
                {
                    _comboBox.SelectedItem = per;
                    break;
                }
            }
        }

        private event MethodInvoker OrderChanged;


        public CounterpartyController(ComboBox comboBox)
            : this(UserManager.Instance, comboBox)
        {
        }

        public CounterpartyController(IUserManager userManager, ComboBox comboBox)
        {
            _senderSubID = "TradeReport-CounterpartyCombo-" + ++_subIDCounter;
            _counterparties = new Dictionary<string, IPartyDetails>();
            _partyDetailsSubscription = PartyDetailsSubscription.Empty;
            _partyDetailsService = new PartyDetailsService();

            _comboBox = comboBox;
            _userManager = userManager;

            // With the flag set, the list comes from the REST participants call; otherwise it
            // comes from the shared requester.
            if (TradeCaptureFeatureFlagService.HasFeatureFlag())
            {
                ITradeCaptureDictionariesService tradeCaptureDictionariesService = new TradeCaptureDictionariesRestService();
                tradeCaptureDictionariesService.GetTradeCaptureDictionariesParticipants(PopulateFromCall);
            }
            else
            {
                PartyDetailsRequester.Instance().PartyDetailsCompleted += PartyDetailsSubscriptionOnPartyDetailsCompleted;
                PartyDetailsRequester.Instance().GetDetails();
            }

            SetupEventHandlers();
            // Runs before any list has arrived, so the box starts LightCoral with nothing
            // selected.
            Validate();
        }

        private void SetupEventHandlers()
        {
            OrderChanged += UpdateOrder;
            _comboBox.SelectedIndexChanged += Validate;
            _comboBox.TextChanged += Validate;
            _comboBox.SelectedValueChanged += Validate;
            _comboBox.KeyPress += Validate;
            _comboBox.DropDownClosed += Validate;
            // Opening the list clears the invalid colour while the user chooses; the next Validate
            // sets it again.
            _comboBox.DropDown += (a, b) => { _comboBox.BackColor = Color.White; };
        }

        private void PartyDetailsSubscriptionOnPartyDetailsCompleted(object sender, EventArgs args)
        {
            // Unsubscribing first means only the first completion is handled, even if the
            // requester completes again.
            PartyDetailsRequester.Instance().PartyDetailsCompleted -= PartyDetailsSubscriptionOnPartyDetailsCompleted;
            // The event may arrive on another thread; BeginInvoke runs the fill on the combo box's
            // UI thread.
            if (_comboBox.InvokeRequired)
            {
                _comboBox.BeginInvoke((MethodInvoker)PartyDetailsCompleted);
            }
            else
            {
                PartyDetailsCompleted();
            }
        }

        private void PartyDetailsCompleted()
        {
            _numEntries = PartyDetailsRequester.Instance().CounterPartyIds.Count;
            // With no IDs, the timer never starts and the list stays empty.
            if (_numEntries > 0)
            {
                _writeTimer.Interval = 500;
                _writeTimer.Tick += _writeTimer_Tick;
                _writeTimer.Start();
            }
        }

        void _writeTimer_Tick(object sender, EventArgs e)
        {
            // Integer division splits the IDs into five contiguous ranges. For 12 entries, the
            // ticks add 0–2, 2–4, 4–7, 7–9 and 9–12. The last end equals _numEntries because 5*n/5
            // is n.
            var start = _writeIncrement * _numEntries / 5;
            var end = Math.Min(_numEntries, (_writeIncrement + 1) * _numEntries / 5);
            while (start < end)
            {
                var key = PartyDetailsRequester.Instance().CounterPartyIds[start];
                var value = PartyDetailsRequester.Instance().Counterparties[key];
                // An item already present is removed and re-added, so it moves to the end instead
                // of being listed twice.
                if (_comboBox.Items.Contains(value)) _comboBox.Items.Remove(value);
                _comboBox.Items.Add(value);
                ++start;
            } 
            // The post-increment compares the old index, so the tick with index 4, the fifth,
            // finishes the load.
            if (_writeIncrement++ >= 4)
            {
                // Ensure the first element is the default, unless a counterparty was given before.
                _comboBox.SelectedIndex = 0;
                SelectCounterpartyOld();
                _writeTimer.Stop();
                _writeTimer.Dispose();
            }
        }

        private void PopulateFromCall(Dictionary<string, IPartyDetails> counterpartiesRest)
        {
            // Adds each returned party in dictionary order, then reselects the kept counterparty
            // if it is listed; unlike the timer path, no first item is selected by default.
            MethodInvoker action = () =>
            {
                foreach (var counterparty in counterpartiesRest)
                {
                    _comboBox.Items.Add(counterparty.Value);
                }
                SelectCounterpartyOld();
            };
            if (_comboBox.InvokeRequired)
            {
                _comboBox.BeginInvoke(action);
            }
            else
            {
                action.Invoke();
            }
        }

        private void UpdateOrder()
        {
            // Only internal trade report orders receive the party, and a null selection never
            // overwrites the order's existing party.
            if(L2OrderFix != null && _comboBox.SelectedItem != null && L2OrderFix.Type is L2.Business.OrderManager.OrderType_InternalTradeReport)
                ((L2.Business.OrderManager.OrderType_InternalTradeReport)L2OrderFix.Type).PartyDetails = Value;
            // The setter ignores null, so clearing the selection keeps the last chosen
            // counterparty.
            CounterpartyOld = Value;
        }

        private void Validate()
        {
            _comboBox.BackColor = IsValid ? Color.White : Color.LightCoral;
            UpdateOrder();
        }

        /// <summary>
        /// These overloads adapt the event handler signatures to the parameterless Validate.
        /// </summary>
        private void Validate(object sender, EventArgs e)
        {
            Validate();
        }

        private void Validate(object sender, KeyPressEventArgs e)
        {
            Validate();
        }
    }
}
