/*
 * A grid-grouping control that runs the base validation but catches null-reference failures and
 * logs them instead of letting them escape.
 */
using L2.GeneralFunctionLibrary.Logger;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using L2.GeneralFunctionLibrary;
using L2.CommonControls;

namespace L2.CommonControls.BetInput.Stacker
{
	public class StackerGrid : L2GridGroupingControl
	{
		public StackerGrid()
		{
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			try
			{
				base.OnValidating(e);
			}
			catch (NullReferenceException ex)
			{
				// Other exception types still propagate to the caller.
				Logger.LogError(string.Format("Error at StackerGrid Grid Grouping Control validation:\n{0}", ex.ToString()));
			}
		}
	}
}
