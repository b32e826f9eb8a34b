/*
 * Represents one row of the mini positions grid as a bindable object. Each property stores a
 * display string or flag and raises PropertyChanged, which is moved onto the thread of the control
 * given to the constructor whenever a setter runs on another thread. Setting Selected also raises
 * PositionSelected or PositionDeSelected with the row's DealID, on the calling thread. A grid
 * model creates these rows, fills them from a position adapter and subscribes to the selection
 * events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using L2.CommonControls.MiniPositions.MiniPositionAdapters;

namespace L2.CommonControls.MiniPositions
{
    public class MiniPositionsGridLine : INotifyPropertyChanged
    {
        private string _currency = string.Empty;
        private string _dealId = string.Empty;
        private string _direction;
        private string _limit = string.Empty;
        private bool _locked;
        private string _lockMessage = string.Empty;
        private bool _selected;
        private string _opened = string.Empty;
        private string _openingLevel = string.Empty;
        private string _size = string.Empty;
        private string _stop = string.Empty;
        private bool _triggered;

        /// <summary>
        /// Control whose thread owns the bound grid. It is used only to test InvokeRequired and to
        /// post notifications with BeginInvoke.
        /// </summary>
        private Control _userInterface;

        /// <summary>
        /// Matches OnPropertyChanged, so BeginInvoke can post that method to the UI thread with the
        /// property name as its only argument.
        /// </summary>
        private delegate void PropertyChangedDelegate(string propertyName);

        public MiniPositionsGridLine(Control userInterface)
        {
            // A control is required because every notification checks its InvokeRequired.
            _userInterface = userInterface ?? throw new ArgumentNullException("userInterface");
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Only a real change raises events, so assigning the current value sends no
                // PositionSelected or PositionDeSelected.
                if (_selected != value)
                {
                    _selected = value;
                    OnPropertyChanged(nameof(Selected));

                    if (_selected)
                    {
                        // The event carries the DealID as it is at this moment. It is raised on
                        // the setter's thread and is not marshalled the way PropertyChanged is.
                        OnPositionSelected(new PositionSelectedArgs {SelectedID = DealID});
                    }
                    else
                    {
                        OnPositionDeSelected(new PositionSelectedArgs {SelectedID = DealID});
                    }
                }
            }
        }

        public string Opened
        {
            get { return _opened; }
            set
            {
                if (_opened != value)
                {
                    _opened = value;
                    OnPropertyChanged(nameof(Opened));
                }
            }
        }

        public string DealID
        {
            get { return _dealId; }
            set
            {
                if (_dealId != value)
                {
                    _dealId = value;
                    OnPropertyChanged(nameof(DealID));
                }
            }
        }

        public string Currency
        {
            get { return _currency; }
            set
            {
                if (_currency != value)
                {
                    _currency = value;
                    OnPropertyChanged(nameof(Currency));
                }
            }
        }

        /// <summary>
        /// Unlike most properties here, Size raises PropertyChanged even when the value is
        /// unchanged. The grid model assigns Size to itself to force a row refresh.
        /// </summary>
        public string Size
        {
            get { return _size; }
            set
            {
                _size = value;
                OnPropertyChanged(nameof(Size));
            }
        }

        public string OpeningLevel
        {
            get { return _openingLevel; }
            set
            {
                if (_openingLevel != value)
                {
                    _openingLevel = value;
                    OnPropertyChanged(nameof(OpeningLevel));
                }
            }
        }

        public string Stop
        {
            get { return _stop; }
            set
            {
                if (_stop != value)
                {
                    _stop = value;
                    OnPropertyChanged(nameof(Stop));
                }
            }
        }

        public string Limit
        {
            get { return _limit; }
            set
            {
                if (_limit != value)
                {
                    _limit = value;
                    OnPropertyChanged(nameof(Limit));
                }
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property and the others marked the same way out of
        /// automatically generated grid columns. LockMessage, Locked, Triggered and Direction also
        /// notify on every assignment, whether or not the value changed.
        /// </summary>
        [Browsable(false)]
        public string LockMessage
        {
            get { return _lockMessage; }
            set
            {
                _lockMessage = value;
                OnPropertyChanged(nameof(LockMessage));
            }
        }

        [Browsable(false)]
        public bool Locked
        {
            get { return _locked; }
            set
            {
                _locked = value;
                OnPropertyChanged(nameof(Locked));
            }
        }

        [Browsable(false)]
        public bool Triggered
        {
            get { return _triggered; }
            set
            {
                _triggered = value;
                OnPropertyChanged(nameof(Triggered));
            }
        }

        /// <summary>
        /// The position this row was copied from. The grid model reads it back when it recomputes
        /// lock state.
        /// </summary>
        [Browsable(false)]
        public MiniPositionRowAdapter AdapterItem { get; set; }

        [Browsable(false)]
        public string Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                OnPropertyChanged(nameof(Direction));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event PositionSelectedDelegate PositionSelected;
        public event PositionSelectedDelegate PositionDeSelected;

        /// <summary>
        /// Off the UI thread, the call is posted asynchronously and runs again on the UI thread,
        /// where InvokeRequired is false and the event fires. Handlers therefore read property
        /// values as they are at dispatch time, which may already include later assignments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (_userInterface.InvokeRequired)
            {
                _userInterface.BeginInvoke(new PropertyChangedDelegate(OnPropertyChanged), propertyName);
            }
            else
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnPositionSelected(PositionSelectedArgs e)
        {
            PositionSelected?.Invoke(this, e);
        }

        protected virtual void OnPositionDeSelected(PositionSelectedArgs e)
        {
            PositionDeSelected?.Invoke(this, e);
        }
    }
}
