/*
 * Carries, as event data, one read-only Expanded flag that is fixed when the arguments are
 * constructed.
 */
using System;

namespace L2.CommonControls.Algos.AlgoSectionControl
{
	public class SectionClickedEventArgs : EventArgs
	{
		private readonly bool _expanded;

		public SectionClickedEventArgs(bool expanded)
		{
			_expanded = expanded;
		}

		public bool Expanded
		{
			get { return _expanded; }
		}		
	}
}
