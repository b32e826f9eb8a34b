/*
 * A user control that lists streaming figures in a checked list box and passes check changes and
 * Clear clicks to a BalanceController. The controller calls back through IBalanceView to add,
 * update, remove or clear items. It is created in OnLoad with the shared
 * StreamingFiguresViewStateFacade and a logger, and it is disposed with the control. Each
 * IBalanceView method re-enters itself on the UI thread through Invoke, so it can be called from
 * any thread.
 */
namespace L2.CommonControls.AccountStreamingFigures.Balances
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using L2.CommonControls.AccountStreamingFigures.Facade;
    using L2.GeneralFunctionLibrary.Logger;

    /// <summary>
    /// Implementation of <see cref="IBalanceView"/> to control the checkbox state accordingly
    /// </summary>
    public partial class BalanceView : UserControl, IBalanceView
    {
        /// <summary>
        /// Created in OnLoad and disposed in Dispose.
        /// </summary>
        private BalanceController _controller;

        public BalanceView()
        {
            // This must run first, because the lines below cast the designer-loaded button images
            // to Bitmap and make magenta pixels transparent; the Select All button has no Disabled
            // image, so it is left out.
            this.InitializeComponent();

            ((Bitmap)this.graphicsButtonClear.Normal).MakeTransparent(Color.Magenta);
            ((Bitmap)this.graphicsButtonClear.Highlit).MakeTransparent(Color.Magenta);
            ((Bitmap)this.graphicsButtonClear.Disabled).MakeTransparent(Color.Magenta);
            ((Bitmap)this.graphicsButtonClear.Depressed).MakeTransparent(Color.Magenta);
            ((Bitmap)this.graphicsButtonSelectAll.Normal).MakeTransparent(Color.Magenta);
            ((Bitmap)this.graphicsButtonSelectAll.Highlit).MakeTransparent(Color.Magenta);
            ((Bitmap)this.graphicsButtonSelectAll.Depressed).MakeTransparent(Color.Magenta);
            
            // Items are StreamingFigureViewState objects; the list shows their DisplayName and
            // uses StreamingFigureName as the value.
            this.checkedListBox.DisplayMember = nameof(StreamingFigureViewState.DisplayName);
            this.checkedListBox.ValueMember = nameof(StreamingFigureViewState.StreamingFigureName);
        }

        private void GraphicsButtonClearOnClick(object sender, EventArgs args)
        {
            _controller.Clear();
        }

        private void CheckedListBoxOnItemCheck(object sender, ItemCheckEventArgs args)
        {
            // ItemCheck fires before the box records the change, so the new state comes from
            // args.NewValue, not from the item.
            StreamingFigureViewState streamingFigureViewState = this.checkedListBox.Items[args.Index] as StreamingFigureViewState;
            _controller.UpdateCheckState(streamingFigureViewState, args.NewValue == CheckState.Checked);
        }

        #region Overrides

        /// <inheritdoc/>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // If OnLoad runs again, the previous controller is disposed before it is replaced.
            _controller?.Dispose();
            _controller = new BalanceController(this, StreamingFiguresViewStateFacade.Instance, new Logger(typeof(BalanceController)));
            // The handler is attached only once the controller exists, because it forwards every
            // check change to the controller.
            this.checkedListBox.ItemCheck += CheckedListBoxOnItemCheck;
        }

        #endregion

        #region IBalanceView implementations
        void IBalanceView.AddStreamingFigure(StreamingFigureViewState streamingFigureViewState, bool isChecked)
        {
            this.AddStreamingFigureInternal(streamingFigureViewState, isChecked);
        }

        private void AddStreamingFigureInternal(StreamingFigureViewState streamingFigureViewState, bool isChecked)
        {
            // Off the UI thread, the call is replayed synchronously on it through Invoke, and this
            // call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.AddStreamingFigureInternal(streamingFigureViewState, isChecked); }));
                return;
            }

            // Adding an item already in the list (by Equals) is ignored, so repeated adds don't
            // duplicate entries.
            if (this.checkedListBox.Items.Contains(streamingFigureViewState)) return;

            this.checkedListBox.Items.Add(streamingFigureViewState, isChecked);
        }

        void IBalanceView.UpdateStreamingFigure(StreamingFigureViewState streamingFigureViewState, bool isChecked)
        {
            this.UpdateStreamingFigureInternal(streamingFigureViewState, isChecked);
        }

        private void UpdateStreamingFigureInternal(StreamingFigureViewState streamingFigureViewState, bool isChecked)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.UpdateStreamingFigureInternal(streamingFigureViewState, isChecked); }));
                return;
            }

            // IndexOf returns -1 for an unknown item, in which case the update is dropped.
            var index = this.checkedListBox.Items.IndexOf(streamingFigureViewState);
            // SetItemChecked raises ItemCheck when the state changes, so the change is also
            // reported back to the controller.
            if (index >= 0) this.checkedListBox.SetItemChecked(index, isChecked);
        }

        void IBalanceView.RemoveStreamingFigure(StreamingFigureViewState streamingFigureViewState)
        {
            this.RemoveStreamingFigureInternal(streamingFigureViewState);
        }

        private void RemoveStreamingFigureInternal(StreamingFigureViewState streamingFigureViewState)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.RemoveStreamingFigureInternal(streamingFigureViewState); }));
                return;
            }

            // Removing an item that isn't listed does nothing.
            if (!this.checkedListBox.Items.Contains(streamingFigureViewState)) return;

            this.checkedListBox.Items.Remove(streamingFigureViewState);
        }

        void IBalanceView.ClearStreamingFigures()
        {
            this.ClearStreamingFiguresInternal();
        }

        private void ClearStreamingFiguresInternal()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ClearStreamingFiguresInternal));
                return;
            }

            if (this.checkedListBox.Items.Count > 0) this.checkedListBox.Items.Clear();
        }

        /// <summary>
        /// Checks every streaming figure in the list
        /// </summary>
        private void SelectAllStreamingFiguresInternal()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.SelectAllStreamingFiguresInternal));
                return;
            }

            // Each item whose state changes raises ItemCheck, so the controller learns of every
            // newly checked figure through CheckedListBoxOnItemCheck, not from this loop.
            for (int i = 0; i < this.checkedListBox.Items.Count; i++)
            {
                this.checkedListBox.SetItemChecked(i, true);         
            }
            
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                _controller?.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Select All is handled in the view; unlike Clear, it doesn't call the controller
        /// directly.
        /// </summary>
        private void graphicsButtonSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllStreamingFiguresInternal();
        }
    }
}
