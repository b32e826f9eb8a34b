/*
 * Shows a pop-up grid of nine buttons that each pick one entry of a matrix held by the controller.
 * The controller comes from the aggregator-taking constructor or from the EventAggregator setter.
 * OnLoad asks the controller to configure the buttons, and UpdateButtons, reached through the view
 * interface, tags the buttons 0 to 8 row by row and labels them from Controller.Matrix. A mouse
 * press passes the button's tag to Controller.UpdateVolume. ShowMatrix starts a 250 ms timer. On
 * each tick, and on MouseLeave, the cursor is checked, and the grid hides and resets the
 * controller's last clicked quantity once the cursor is outside the control.
 */
using System;
using System.Windows.Forms;
using L2.Business.Algos.EventAggregator;
using L2.Business.Algos.Info;
using L2.CommonControls.Utils;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.Algos.AlgoMatrixSelector
{
    /// <summary>
    /// Popup QuickBuy Volume Matrix Selector 
    /// </summary>
    public partial class AlgorithmicMatrixSelectorView : UserControl, IAlgorithmicMatrixSelectorView
    {
        #region Fields

        /// <summary>
        /// Stays null after the parameterless constructor until EventAggregator is set.
        /// </summary>
        private AlgorithmicMatrixSelectorController _controller;
        /// <summary>
        /// Filled only by the EventAggregator setter; the constructor that takes an aggregator
        /// passes it straight to the controller, so this getter then returns null.
        /// </summary>
        private IAlgorithmicEventAggregator _eventAggregator = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the controller null; outside design mode EventAggregator must be set before the
        /// control loads, or OnLoad throws through Controller.
        /// </summary>
        public AlgorithmicMatrixSelectorView()
        {
            InitializeComponent();
        }

        public AlgorithmicMatrixSelectorView(IAlgorithmicEventAggregator eventAggregator) : this()
        {
            _controller = new AlgorithmicMatrixSelectorController(this, eventAggregator);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Controller for this view  
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public AlgorithmicMatrixSelectorController Controller
        {
            get
            {
                // In design mode a missing controller is returned as null instead of throwing.
                if (DesignMode == false && _controller == null)
                    throw new ArgumentNullException("AlgorithmicMatrixSelectorController: Set EventAggregator property to initialise Controller");
                return _controller;
            }
        }

        /// <summary>
        /// IAlgorithmicEventAggregator holds information of instruments, directions and other volume matrix keypress setup info
        /// </summary>
        public IAlgorithmicEventAggregator EventAggregator
        {
            get { return _eventAggregator; }
            set
            {
                _eventAggregator = value;

                // A null value leaves any existing controller in place.
                if (_eventAggregator != null)
                {
                    _controller = new AlgorithmicMatrixSelectorController(this, _eventAggregator);
                }
            }
        }

        #endregion

        #region Base Class Overrides


        protected override void OnLoad(EventArgs e)
        {
            // Skipped in the designer, where no aggregator and so no controller exist.
            if (!DesignMode)
                Controller.ConfigureButtons();

            base.OnLoad(e);
        }

        //We override Dispose so we can remove references to 
        //objects and resources this class added to the container.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (_controller != null)
                {
                    _controller.Dispose();
                    _controller = null;
                }
                DisposeHelper.DisposeControls(Controls);
            }

            base.Dispose(disposing);
        }
        #endregion


        #region quantity button events

        private void GraphicsButtonOnMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var gbutton = sender as GraphicsButton;
                if (gbutton == null) return;

                // The tag is the matrix index set by UpdateButtonsInternal, for example 2 for the
                // top-right button. Before that the tag is null, and the unboxing throws and is
                // logged below.
                int i = (int)gbutton.Tag;
                Controller.UpdateVolume(i);
            }
            catch (Exception ex)
            {
                Logger.LogError("Unable to determine matrix quantity", ex);
            }
        }

        #endregion

        #region other events and methods
        private void PopupVolumeMatrixSelectorOnMouseLeave(object sender, EventArgs e)
        {
            HideMatrix();
        }

        public void ShowMatrix()
        {
            // An already visible grid keeps its running timer and position in the z-order.
            if (Visible) return;
             // The timer re-checks the cursor every 250 ms, so hiding does not depend on a
             // MouseLeave event alone.
             TimerHide.Enabled = true;
            Visible = true;
            BringToFront();
        }

        /// <summary>
        /// Updates the buttons with new text.
        /// </summary>
        void IAlgorithmicMatrixSelectorView.UpdateButtons()
        {
            UpdateButtonsInternal();
        }

        /// <summary>
        /// Internal method used to update the UI components.
        /// Thread safe.
        /// </summary>
        private void UpdateButtonsInternal()
        {
            if (InvokeRequired)
            {
                // Invoke runs this same method synchronously on the control's UI thread and
                // returns here, so the else branch only ever runs on that thread.
                Invoke(new MethodInvoker(UpdateButtonsInternal));
            }
            else
            {
                // Tags follow row * 3 + column; for example, the bottom button is 2 * 3 + 1 = 7.
                graphicsButtonTopLeft.Tag = 0;
                graphicsButtonTop.Tag = 1;
                graphicsButtonTopRight.Tag = 2;
                graphicsButtonLeft.Tag = 3;
                graphicsButtonMiddle.Tag = 4;
                graphicsButtonRight.Tag = 5;
                graphicsButtonBottomLeft.Tag = 6;
                graphicsButtonBottom.Tag = 7;
                graphicsButtonBottomRight.Tag = 8;


                // Controller.Matrix must hold at least nine entries, or these lookups fail.
                graphicsButtonTopLeft.LabelText = Controller.Matrix[(int)graphicsButtonTopLeft.Tag].Name;
                graphicsButtonTop.LabelText = Controller.Matrix[(int)graphicsButtonTop.Tag].Name;
                graphicsButtonTopRight.LabelText = Controller.Matrix[(int)graphicsButtonTopRight.Tag].Name;
                graphicsButtonLeft.LabelText = Controller.Matrix[(int)graphicsButtonLeft.Tag].Name;
                graphicsButtonMiddle.LabelText = Controller.Matrix[(int)graphicsButtonMiddle.Tag].Name;
                graphicsButtonRight.LabelText = Controller.Matrix[(int)graphicsButtonRight.Tag].Name;
                graphicsButtonBottomLeft.LabelText = Controller.Matrix[(int)graphicsButtonBottomLeft.Tag].Name;
                graphicsButtonBottom.LabelText = Controller.Matrix[(int)graphicsButtonBottom.Tag].Name;
                graphicsButtonBottomRight.LabelText = Controller.Matrix[(int)graphicsButtonBottomRight.Tag].Name;
            }
        }

        /// <summary>
        /// Check to see if the mouse is still in the form region. does that by getting location from the cursor.
        /// then convert to screen coordinate, then step onto the form. if both horizontal and vertical point are within
        /// range of form bound then dont hide.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerHideOnTick(object sender, EventArgs e)
        {
            // A tick can still arrive after disposal; this check returns before PointToClient and
            // Controller are used.
            if (IsDisposed) return;
            HideMatrix();
        }

        private void HideMatrix()
        {
            var pt = PointToClient(Cursor.Position);
            // The cursor counts as inside when both coordinates fall within 0 to Width and 0 to
            // Height inclusive; with a width of 81, X = 81 keeps the grid shown and X = 82 hides
            // it.
            if (!((pt.X >= 0 && pt.Y >= 0 && pt.X <= Width) && pt.Y <= Height))
            {
                Visible = false;
                TimerHide.Enabled = false;
                // Runs only when the grid actually hides, after the timer has stopped.
                Controller.ResetLastQtyClicked();
            }
        }

        #endregion
    }
}
