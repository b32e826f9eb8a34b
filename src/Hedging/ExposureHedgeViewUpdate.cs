/*
 * Runs view updates on a form's UI thread: a queue hands batches of update delegates to the form,
 * and an updater wraps one update in begin and end actions after marshaling to the owner's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Hedging
{
	public class ExposureHedgeViewUpdateQueue : WorkerQueueWrapper<MethodInvoker>
	{
		private readonly Form _form;

		public ExposureHedgeViewUpdateQueue(Form form) : base(200)
		{
			if(form == null)
				throw new ArgumentNullException("form");
			_form = form;
		}

		protected override bool ProcessItems(IList<MethodInvoker> items)
		{
			// Polls every 100 ms until the form has a handle, since Invoke needs one.
			while (!_form.IsHandleCreated)
			{
				// A disposed form never gets a handle again, so its batch is dropped.
				if (_form.IsDisposed || _form.Disposing)
					return true;
				System.Threading.Thread.Sleep(100);
			}

			// The whole batch runs in one Invoke, so the worker thread waits once for all items
			// instead of making a round trip per item.
			if (_form.InvokeRequired)
				_form.Invoke(new MethodInvoker(
								() =>
								{
									foreach (MethodInvoker item in items)
										item();
								}));
			else
				foreach (MethodInvoker item in items)
					item();

			return true;
		}
	}

	public class ExposureHedgeViewUpdater
	{
		private readonly ISynchronizeInvoke _syncInvoke;
		private readonly MethodInvoker _beginAction;
		private readonly MethodInvoker _endAction;

		public ExposureHedgeViewUpdater(ISynchronizeInvoke syncInvoke, MethodInvoker beginAction, MethodInvoker endAction)
		{
			_syncInvoke = syncInvoke;
			_beginAction = beginAction;
			_endAction = endAction;
		}

		public void Update(MethodInvoker updateAction)
		{
			if (_syncInvoke != null && _syncInvoke.InvokeRequired)
			{
				// Re-enters Update on the owner's thread, where InvokeRequired is then false.
				_syncInvoke.Invoke(new Action<MethodInvoker>(Update), new object[] { updateAction });
				return;
			}

			if (_beginAction != null)
				_beginAction();

			// The end action runs even when the update throws.
			try
			{
				updateAction();
			}
			finally
			{
				if (_endAction != null)
					_endAction();
			}
		}
	}
}
