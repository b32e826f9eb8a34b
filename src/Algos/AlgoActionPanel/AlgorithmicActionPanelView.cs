/*
 * A WinForms strip that holds Cancel and Proceed buttons and a POA check panel for an algorithmic
 * ticket. Button clicks go to the controller, which calls back through the explicit
 * IAlgorithmicActionPanelView members. Those members marshal onto the UI thread with Invoke and
 * then raise ProceedClicked or CancelClicked. The controller also drives whether Proceed is
 * enabled, and its colour, from the trade direction and ticket validity. The POA checkbox writes a
 * decision-maker value back into the aggregator. POA can be hidden either before or after the
 * control's handle exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using L2.Business.Algos.EventAggregator;
using L2.Business.Rest.Session;
using L2.CommonControls.Algos.AlgoGraphicsButton;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;

using Color = System.Drawing.Color;

namespace L2.CommonControls.Algos.AlgoActionPanel
{
    public class AlgorithmicActionPanelView : UserControl, IAlgorithmicActionPanelView
    {
        private AlgorithmicActionPanelController _controller;
        private GraphicsManager _graphicsManager;
        private readonly ToolTip _mifidIIToolTip;
        private readonly MainSessionView _mainSession;
        private POACheckController _pOACheckController;
        /// <summary>
        /// Remembers a HidePOA call made before the handle was created, so that OnLoad can apply it
        /// later.
        /// </summary>
        private bool _poaDisabled;

        private AlgorithmicGraphicsButtonView algorithmicGraphicsButtonCancel;
        private AlgorithmicGraphicsButtonView algorithmicGraphicsButtonProceed;
        private POACheckPanel poaCheckPanel1;

        public event EventHandler ProceedClicked;
        public event EventHandler CancelClicked;

        private IContainer components = null;

        public AlgorithmicActionPanelView( IAlgorithmicEventAggregator eventAggregator )
        {
            InitializeComponent();
            _graphicsManager = GraphicsManager.Instance;
            _controller = new AlgorithmicActionPanelController( this, eventAggregator );
            _eventAggregator = eventAggregator;

            _mainSession = MainSessionView.Instance;
            _mifidIIToolTip = new ToolTip();

            _pOACheckController = new POACheckController( poaCheckPanel1 );
            // Toggling the checkbox sets the aggregator's POA. The aggregator then raises
            // POAChanged, and the controller copies that value into its model.
            poaCheckPanel1.CheckBox.CheckedChanged += CheckBox_CheckedChanged;
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // If HidePOA was called before loading, the POA panel is disabled now. Otherwise the
            // panel is refreshed for the aggregator's currently selected identifier.
            if( _poaDisabled ) _pOACheckController.Disable();
            else AccountChanged();
        }

        private void CheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _eventAggregator.POA = _pOACheckController.GetPOADecisionMaker( poaCheckPanel1.CheckBox.Checked );
        }

        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );
            // When the session is not MiFID II compliant, hovering over the panel shows the error
            // message anchored on the Proceed button.
            if( !_mainSession.IsMifid2Compliant )
            {
                _mifidIIToolTip.Active = true;
                _mifidIIToolTip.Show( MainSessionView.MifidIIErrorMessage, algorithmicGraphicsButtonProceed, algorithmicGraphicsButtonProceed.PointToClient( Point.Empty ) );
            }
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            // Removes the tooltip and deactivates it, so that it cannot linger after the pointer
            // leaves.
            _mifidIIToolTip.RemoveAll();
            _mifidIIToolTip.Active = false;
        }

        public string ProceedButtonLabelText
        {
            get
            {
                return algorithmicGraphicsButtonProceed.LabelText;
            }

            set
            {
                algorithmicGraphicsButtonProceed.LabelText = value;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();

                if( _controller != null )
                {
                    _controller.Dispose();
                    _controller = null;
                }

                // Clearing the event fields drops references to subscribers, so the disposed panel
                // does not keep them alive.
                ProceedClicked = null;
                CancelClicked = null;
                _graphicsManager = null;
                Utils.DisposeHelper.DisposeControls( this.Controls );
            }

            base.Dispose( disposing );
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            // Paints the background with the shared GraphicsManager, using black and a dark grey
            // of RGB 61,61,61.
            _graphicsManager.RenderBackground( e.Graphics, ClientRectangle, Color.Black, Color.FromArgb( 61, 61, 61 ), 0, true );
        }

        private void OnProceedClicked( EventArgs e )
        {
            // With no subscribers, the click is silently dropped.
            if( ProceedClicked == null ) return;
            ProceedClicked.Invoke( this, e );
        }

        private void OnCancelClicked( EventArgs e )
        {
            if( CancelClicked == null ) return;
            CancelClicked.Invoke( this, e );
        }

        private void GraphicsButtonProceedOnClicked( object sender, EventArgs e )
        {
            // Routed through the controller, which calls back into
            // IAlgorithmicActionPanelView.Proceed, so the event is raised on the UI thread.
            _controller.Proceed();
        }

        /// <summary>
        /// Cancel fires CancelClicked once, through the controller's route to CancelInternal.
        /// </summary>
        private void GraphicsButtonCancelOnClicked( object sender, EventArgs e )
        {
            _controller.Cancel();
        }

        void IAlgorithmicActionPanelView.EnableProceedButton( TradeDirection direction )
        {
            // When the session is not compliant, nothing changes, and Proceed keeps its current
            // images and state. Any exception is logged and not rethrown, so the caller carries
            // on.
            if( _mainSession.IsMifid2Compliant )
            {
                try
                {
                    EnableProceedButtonInternal( direction );
                }
                catch( Exception ex )
                {
                    Logger.LogError( "Failed to update the proceed button on the action panel.", ex );
                }
            }
        }

        private void EnableProceedButtonInternal( TradeDirection direction )
        {
            // Invoke blocks until the UI thread runs the same method. On that thread
            // InvokeRequired is false, so the call takes the else branch.
            if( InvokeRequired )
            {
                Invoke( new MethodInvoker( () => { EnableProceedButtonInternal( direction ); } ) );
            }
            else
            {
                // Buy sets the blue image and Sell the red one on all three image states. Any
                // other direction leaves the button untouched.
                switch( direction )
                {
                    case TradeDirection.Buy:
                        algorithmicGraphicsButtonProceed.Enabled = true;
                        algorithmicGraphicsButtonProceed.DepressedImage = Properties.Resources.InstBlueButton;
                        algorithmicGraphicsButtonProceed.HighlightImage = Properties.Resources.InstBlueButton;
                        algorithmicGraphicsButtonProceed.NormalImage = Properties.Resources.InstBlueButton;

                        break;
                    case TradeDirection.Sell:
                        algorithmicGraphicsButtonProceed.Enabled = true;
                        algorithmicGraphicsButtonProceed.DepressedImage = Properties.Resources.InstRedButton;
                        algorithmicGraphicsButtonProceed.HighlightImage = Properties.Resources.InstRedButton;
                        algorithmicGraphicsButtonProceed.NormalImage = Properties.Resources.InstRedButton;

                        break;
                }
            }
        }

        void IAlgorithmicActionPanelView.DisableProceedButton()
        {
            DisableProceedButtonInternal();
        }

        private void DisableProceedButtonInternal()
        {
            // Marshals onto the UI thread in the same way, then greys all three images and
            // disables the button.
            if( InvokeRequired )
            {
                Invoke( new MethodInvoker( DisableProceedButtonInternal ) );
            }
            else
            {
                algorithmicGraphicsButtonProceed.Enabled = false;
                algorithmicGraphicsButtonProceed.DepressedImage = Properties.Resources.InstGreyButton;
                algorithmicGraphicsButtonProceed.HighlightImage = Properties.Resources.InstGreyButton;
                algorithmicGraphicsButtonProceed.NormalImage = Properties.Resources.InstGreyButton;
            }
        }

        void IAlgorithmicActionPanelView.Proceed()
        {
            ProceedInternal();
        }

        private void ProceedInternal()
        {
            if( InvokeRequired )
            {
                Invoke( new MethodInvoker( ProceedInternal ) );
            }
            else
            {
                OnProceedClicked( EventArgs.Empty );
            }
        }

        void IAlgorithmicActionPanelView.Cancel()
        {
            CancelInternal();
        }

        private void CancelInternal()
        {
            if( InvokeRequired )
            {
                Invoke( new MethodInvoker( CancelInternal ) );
            }
            else
            {
                OnCancelClicked( EventArgs.Empty );
            }
        }

        public void AccountChanged()
        {
            // Reached from the controller when the model's SelectedIdentifier changes, and from
            // OnLoad. It passes the aggregator's current identifier to the POA controller.
            _pOACheckController.AccountChanged( _eventAggregator.SelectedIdentifier );
        }

        /// <summary>
        /// Public and settable. The constructor assigns the aggregator it was given, and both the
        /// checkbox handler and AccountChanged read it.
        /// </summary>
        public IAlgorithmicEventAggregator _eventAggregator { get; set; }

        internal void HidePOA()
        {
            _poaDisabled = true;
            // Before the handle exists, only the flag is set, and OnLoad performs the disable
            // later.
            if( IsHandleCreated ) _pOACheckController.Disable();
        }

        /// <summary>
        /// Designer layout: POA panel at x 140, Cancel at 278 and Proceed at 332 on a 400 by 32
        /// strip. Both buttons start with grey images, and their click handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.algorithmicGraphicsButtonCancel = new AlgorithmicGraphicsButtonView();
            this.algorithmicGraphicsButtonProceed = new AlgorithmicGraphicsButtonView();
            this.poaCheckPanel1 = new POACheckPanel();
            this.SuspendLayout();
            // 
            // algorithmicGraphicsButtonCancel
            // 
            this.algorithmicGraphicsButtonCancel.AllowKeyboard = true;
            this.algorithmicGraphicsButtonCancel.DepressedImage = Properties.Resources.InstGreyButton;
            this.algorithmicGraphicsButtonCancel.DialogResult = DialogResult.None;
            this.algorithmicGraphicsButtonCancel.DisabledImage = null;
            this.algorithmicGraphicsButtonCancel.HighlightImage = Properties.Resources.InstGreyButton;
            this.algorithmicGraphicsButtonCancel.LabelColor = Color.White;
            this.algorithmicGraphicsButtonCancel.LabelFont = new Font( "Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 161 ) ) );
            this.algorithmicGraphicsButtonCancel.LabelText = "Cancel";
            this.algorithmicGraphicsButtonCancel.Location = new Point( 278, 5 );
            this.algorithmicGraphicsButtonCancel.Margin = new Padding( 5 );
            this.algorithmicGraphicsButtonCancel.Name = "algorithmicGraphicsButtonCancel";
            this.algorithmicGraphicsButtonCancel.NormalImage = Properties.Resources.InstGreyButton;
            this.algorithmicGraphicsButtonCancel.Size = new Size( 48, 21 );
            this.algorithmicGraphicsButtonCancel.TabIndex = 0;
            this.algorithmicGraphicsButtonCancel.Clicked += GraphicsButtonCancelOnClicked;
            // 
            // algorithmicGraphicsButtonProceed
            // 
            this.algorithmicGraphicsButtonProceed.AllowKeyboard = true;
            this.algorithmicGraphicsButtonProceed.DepressedImage = Properties.Resources.InstGreyButton;
            this.algorithmicGraphicsButtonProceed.DialogResult = DialogResult.None;
            this.algorithmicGraphicsButtonProceed.DisabledImage = null;
            this.algorithmicGraphicsButtonProceed.HighlightImage = Properties.Resources.InstGreyButton;
            this.algorithmicGraphicsButtonProceed.LabelColor = Color.White;
            this.algorithmicGraphicsButtonProceed.LabelFont = new Font( "Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 161 ) ) );
            this.algorithmicGraphicsButtonProceed.LabelText = "Proceed";
            this.algorithmicGraphicsButtonProceed.Location = new Point( 332, 5 );
            this.algorithmicGraphicsButtonProceed.Margin = new Padding( 5 );
            this.algorithmicGraphicsButtonProceed.Name = "algorithmicGraphicsButtonProceed";
            this.algorithmicGraphicsButtonProceed.NormalImage = Properties.Resources.InstGreyButton;
            this.algorithmicGraphicsButtonProceed.Size = new Size( 63, 21 );
            this.algorithmicGraphicsButtonProceed.TabIndex = 1;
            this.algorithmicGraphicsButtonProceed.Clicked += GraphicsButtonProceedOnClicked;
            // 
            // poaCheckPanel1
            // 
            this.poaCheckPanel1.BackColor = Color.Transparent;
            this.poaCheckPanel1.Location = new Point( 140, 5 );
            this.poaCheckPanel1.Margin = new Padding( 0 );
            this.poaCheckPanel1.Name = "poaCheckPanel1";
            this.poaCheckPanel1.Size = new Size( 130, 24 );
            this.poaCheckPanel1.TabIndex = 2;
            // 
            // AlgorithmicActionPanelView
            // 
            this.BackColor = Color.Black;
            this.Controls.Add( this.poaCheckPanel1 );
            this.Controls.Add( this.algorithmicGraphicsButtonProceed );
            this.Controls.Add( this.algorithmicGraphicsButtonCancel );
            this.Font = new Font( "Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Name = "AlgorithmicActionPanelView";
            this.Size = new Size( 400, 32 );
            this.ResumeLayout( false );
        }
    }
}
