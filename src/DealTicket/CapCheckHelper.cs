/*
 * Formats lists of failure messages as text. One method builds a short summary of at most three
 * lines, each cut to 50 characters. The other joins every message, one per line, for a tooltip.
 * Both throw ArgumentNullException for a null list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using L2.CommonControls.Utils;

namespace L2.CommonControls.DealTicket
{
    public class CapCheckHelper
    {
		public static string TransformFailListInToString(List<string> failList)
		{
            if (failList == null) throw new ArgumentNullException("failList");
			
			var builder = new StringBuilder();
			var ndx = 0;			
			foreach (string errorString in failList) {
				// A message of 60 characters becomes its first 50 characters followed by "...".
				builder.Append(errorString.Length > 50 ? errorString.Substring(0, 50) + "..." : errorString);
				builder.Append(Environment.NewLine);
				ndx++;
				// With five messages, three lines are written and the loop stops, then a trailing
				// "..." is added. With exactly three messages, all three are written and no marker
				// is added.
				if (ndx == 3 && failList.Count > 3)
				{					
					break;
				}
			}
			if(failList.Count > 3) builder.Append("...");
			return builder.ToString();
		}
		
		public static string TransformFailListInToToolTipString(List<string> failList)
		{
            if (failList == null) throw new ArgumentNullException("failList");
			
			var errorString = string.Empty;
			foreach (var failMessage in failList)
			{
				errorString += failMessage;
				errorString += Environment.NewLine;
			}
			
			return errorString;
		}
    }
}
