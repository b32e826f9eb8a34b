/*
 * Shows a trade's state as a coloured short label, one icon and a longer message, with the same
 * message set as the tooltip of the control and each child. Callers push a status through
 * SetStatus from any thread. It is moved onto the UI thread and stored in _message and
 * _currentStatus, and DisplayStatus redraws every part from those two fields. When TimerEnabled is
 * set, an Accepted or Rejected status starts a timer whose tick calls ClearStatus, which returns
 * the display to None with an empty message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.BetSplits
{
    public partial class TradeStatus : UserControl
    {
        #region Delegates
        /// <summary>
        /// Same signature as SetStatus, so BeginInvoke can call SetStatus again on the UI thread.
        /// </summary>
        private delegate void SetStatusDelegate(BetSplitForm.ETradeStatus value, string message, string clientOrderId);
        #endregion

        /// <summary>
        /// Milliseconds, used both as the timer interval and as how long a rejection balloon stays
        /// up.
        /// </summary>
        private int _timeoutPeriod = 5000;

        private const string ACCEPTED = "Accepted";
        private const string SOME_REJECTS = "Some rejects";
        private const string PROCESSING = "Processing...";
        private const string REJECTED = "Rejected";

        // properties
        private BetSplitForm.ETradeStatus _currentStatus = BetSplitForm.ETradeStatus.None;
        private string _message;
        private bool _timerEnabled;



        #region Constructors
        public TradeStatus()
        {
            InitializeComponent();
            // The designer leaves Interval unset, so it is copied here; the TimeoutPeriod setter
            // keeps the two in step afterwards.
            _timerDisplayPeriod.Interval = _timeoutPeriod;
            
            // reset the form status display
            ClearStatus();
        }

        public void SetStatus(BetSplitForm.ETradeStatus status, string message, string clientOrderId)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the status is applied later
                // on the UI thread and the calling thread does not wait.
                BeginInvoke(new SetStatusDelegate(SetStatus), status, message, clientOrderId);
                return;
            }

            _message = message;
            _currentStatus = status;

            DisplayStatus();
        }
        #endregion

        private void DisplayStatus()
        {
            // All three icons sit at the same point (3,1), and these tests allow at most one to be
            // visible: PartialReject shows the processing icon, not the reject icon, and None
            // shows no icon.
            iconTradeSuccess.Visible = _currentStatus == BetSplitForm.ETradeStatus.Accepted || _currentStatus == BetSplitForm.ETradeStatus.AcceptedWithRejects;
            iconTradeReject.Visible = _currentStatus == BetSplitForm.ETradeStatus.Rejected;
            iconTradeProcessing.Visible = _currentStatus == BetSplitForm.ETradeStatus.Processing || _currentStatus == BetSplitForm.ETradeStatus.PartialReject;

            SetStatusText();

            // Using a tooltip to display the trade status allows one to display multi-line messages.
            // However, when trade status is set to normal, the tooltip wasn't forcing it's message
            // to be hidden (this tooltip is persistent), so keyboard navigation of order level
            // fields would display the tooltip message unnecessarily. Setting the tooltip text to 
            // string.Empty solves this problem.
            _toolTipMessage.SetToolTip(this, _message);
            // Covers the labels and icons too, so hovering anywhere shows the message; an empty
            // message removes the tooltip from each.
            foreach (Control ctrl in Controls)
            {
                _toolTipMessage.SetToolTip(ctrl, _message); //populate with the same tooltip as the warnings
            }

            if (_currentStatus == BetSplitForm.ETradeStatus.Rejected)
            {
                // Only a rejection pops the balloon up unasked, anchored to the state label, and
                // it closes after _timeoutPeriod ms.
                _toolTipMessage.Show(_message, _lblTradeState, _timeoutPeriod);
            }

            // Kick off the display period count down if required.
            if (_timerEnabled && (_currentStatus == BetSplitForm.ETradeStatus.Accepted || _currentStatus == BetSplitForm.ETradeStatus.Rejected))
            {
                _timerDisplayPeriod.Start();
            }
        }

        private void SetStatusText()
        {
            // For example, PartialReject gives the text "Processing..." in orange, the same as
            // Processing.
            switch (_currentStatus)
            {
                case BetSplitForm.ETradeStatus.Accepted:
                    SetTradeStatusMessage(true, ACCEPTED, Color.Green);
                    break;
                case BetSplitForm.ETradeStatus.AcceptedWithRejects:
                    SetTradeStatusMessage(true, SOME_REJECTS, Color.Yellow);
                    break;
                case BetSplitForm.ETradeStatus.Processing:
                case BetSplitForm.ETradeStatus.PartialReject:
                    SetTradeStatusMessage(true, PROCESSING, Color.Orange);
                    break;
                case BetSplitForm.ETradeStatus.Rejected:
                    SetTradeStatusMessage(true, REJECTED, Color.Red);
                    break;
                default:
                    SetTradeStatusMessage(false, string.Empty, Color.White);
                    break;
            }
        }

        private void SetTradeStatusMessage(bool visible, string message, Color labelColour)
        {
            _lblTradeState.Text = message;
            // Both labels share the colour; _lblTradeState shows the short fixed word while
            // lblMessage shows the caller's full message.
            lblMessage.ForeColor = _lblTradeState.ForeColor = labelColour;
            _lblTradeState.Visible = visible;
           lblMessage.Text = _message;
        }

        public void ClearStatus()
        {
            // Stopping first makes the countdown one-shot, since each tick calls back into this
            // method.
            _timerDisplayPeriod.Stop();
            _message = string.Empty;
            _currentStatus = BetSplitForm.ETradeStatus.None;
            DisplayStatus();
        }

        private void TimerDisplayPeriodTick(object sender, EventArgs e)
        {
            ClearStatus();
        }

        public int TimeoutPeriod
        {
            get { return _timeoutPeriod; }
            set
            {
                _timeoutPeriod = value;
                // Also updates the live timer, so the next countdown uses the new value.
                _timerDisplayPeriod.Interval = _timeoutPeriod;
            }
        }

        public bool TimerEnabled
        {
            get { return _timerEnabled; }
            // Read only when a status is displayed, so turning it off does not stop a countdown
            // already running.
            set { _timerEnabled = value; }
        }
    }
}
