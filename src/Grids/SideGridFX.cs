/*
 * Renders one side of an FX depth ladder and links its price cells to working orders in the trade
 * book. Volumes and prices are read from record values through the base grid's side-keyed column
 * map. FormatPrice trims each price to its last few characters, and the Aggregate flag chooses
 * between symbol-specific numeric formatting and zero-padded string slicing. The two order lookups
 * share one matching rule: one uses it to find a single order for a drag-and-drop amend, the other
 * to list every match for delete or amend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using L2.GeneralFunctionLibrary;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using L2.Business.TradeBook;
using L2.Business.TradeBook.DataModel;
using System.Data;

namespace L2.CommonControls.Grids
{
	public class SideGridFX : SideGrid
	{
		/// <summary>
		/// Set by the caller and read only by FormatPrice, where true selects the padded-string
		/// slicing path.
		/// </summary>
		private bool aggregate = false;

		public bool Aggregate
		{
			get
			{
				return this.aggregate;
			}
			set
			{
				this.aggregate = value;
			}
		}
		// This is used to find the total size of hidden rows hidden behind a sub-row
		protected override decimal SumVolumesForRows(IEnumerable<DataRow> dataRows, string sideString)
		{
			decimal total;
			total = 0;
			foreach (DataRow row in dataRows)
			{
				// Each volume is converted to a 64-bit whole number before summing, so a
				// fractional value is rounded by Convert.ToInt64.
				total += (decimal)Convert.ToInt64(row[this.VolumeColLookup[sideString]]);
			}
			return total;
		}

		protected override String FormatVol(decimal cellVal)
		{
      // Volumes are shown as plain default text, with no grouping or unit scaling.
      return Convert.ToString(cellVal); 
		}

		protected override bool RowIsSetAsBlank(Syncfusion.Grouping.Record record, String side)
		{
			if (Convert.ToInt64(record.GetValue(this.VolumeColLookup[side])) == -5)
				return true; // or the Volume is set to -5 (which we have made a convention) the row is set as a 'filler row' to match a price level on the other side
			return false;
		}

		protected override String FormatPrice(object cellVal)
		{
			// Anything that is not a double, and any value MathsHelper.IsValidDouble rejects, is
			// shown as a dash.
			if (!(cellVal is double))
				return "-";
			String formattedString;
			double cellValue = (double)cellVal;
			if (!MathsHelper.IsValidDouble(cellValue))
				return "-";

			if (!this.aggregate)
			{
				switch (this.InstrumentDefinition.Symbol)
				{
					case "XAG/USD":
						// Silver keeps the last four characters of the four-decimal text, e.g.
						// 23.4567 shows as 4567.
						formattedString = cellValue.ToString("N4");
						formattedString = formattedString.Substring(formattedString.Length - 4, 4);
						break;
					case "XAU/USD":
						// Gold keeps the last four characters of the two-decimal text; e.g.
						// 1923.45 formats as 1,923.45 under an English culture, leaving 3.45.
						formattedString = cellValue.ToString("N2");
						formattedString = formattedString.Substring(formattedString.Length - 4, 4);

						break;
					default:
						// Other symbols take the base formatting and keep its last three
						// characters; shorter results pass through whole.
						formattedString = base.FormatPrice(cellVal);
						if (!(formattedString.Length < 3))
						{
							formattedString = formattedString.Substring(formattedString.Length - 3, 3);
						}
						break;
				}
			}
			else
			{
				String cellValAsString = Convert.ToString(cellVal);
				// Pads the default text to eight characters so the fixed Substring calls below
				// have room, e.g. 1.2345 becomes 1.234500 and yields 4500.
				while (cellValAsString.Length < 8)
				{
					cellValAsString += "0";
				}

				// JPY crosses below 100 have one fewer integer digit, so the slice starts a place
				// earlier: 98.765 becomes 98.76500 and yields 7650.
				if ((string.Compare(this.InstrumentDefinition.Symbol, "USD/JPY") == 0 || string.Compare(this.InstrumentDefinition.Symbol, "AUD/JPY") == 0) && Convert.ToDouble(cellVal) < 100.0)
				{
					formattedString = cellValAsString.Substring(3, 4);
				}
				else
				{
					formattedString = cellValAsString.Substring(4, 4);
				}
			}
			return formattedString;
		}

		protected override void SizeCols()
		{
			int buttonWidth = this.TableDescriptor.Columns[Common.BID_AMEND_COL_NAME].Width / 2;
			double width = this.TableControl.Width - 10 - (this.TableDescriptor.Columns[Common.BID_AMEND_COL_NAME].Width + this.TableDescriptor.Columns[Common.DELETE_COL_NAME].Width + this.TableDescriptor.Columns[Common.ASK_AMEND_COL_NAME].Width);
			width = width / 3.8;
			this.TableDescriptor.Columns[Common.BID_VOL_COL_NAME].Width = (int)width + 5;
			this.TableDescriptor.Columns[Common.BID_PRICE_COL_NAME].Width = (int)(width * .9);
			this.TableDescriptor.Columns[Common.ASK_PRICE_COL_NAME].Width = (int)(width * .9);
			this.TableDescriptor.Columns[Common.ASK_VOL_COL_NAME].Width = (int)width - 5;
		}

		protected override int GetColConst()
		{
			return 4;
		}

		protected override int TryGetTradeBookRowFromTB(Record record, GridTableCellStyleInfo style, ref DragDropAmendControl.RowDetails TBrow)
		{
			// Returns 0 when the cell is not a bid or ask price or no instrument is set, the same
			// result as a blank cell.
			if ((style.TableCellIdentity.Column.Name != Common.ASK_PRICE_COL_NAME
			      && style.TableCellIdentity.Column.Name != Common.BID_PRICE_COL_NAME)
			    || this.InstrumentDefinition == null) return 0; // if this isn't a price column!

			String price = Convert.ToString(record.GetValue(style.TableCellIdentity.Column.Name));
			if (price != null
			    && price.Length > 0)
			{
				// Matches this symbol's Limit, Iceberg or Market orders with status code 0 or 1
				// whose formatted price equals the cell text (parent orders format as a dash), and
				// whose direction is 1 for the bid column or 2 for the ask column.
				Predicate<BaseOrder> order_predicate =
					(order =>
					 	{
					 		if (order.Symbol == this.InstrumentDefinition.Symbol &&
					 		    (order.OrderTypeLiteral.Contains("Limit") || order.OrderTypeLiteral.Contains("Iceberg") ||
					 		     order.OrderTypeLiteral.Contains("Market")))
					 			if (price ==
					 			    (order.IsParentOrder
					 			     	? "-"
					 			     	: Utils.FormatPrice(order.SymbolSfx, order.PriceAsString, order)))
					 				if (order.StatusCode == "0" || order.StatusCode == "1")
					 					return ((int) order.Direction ==
					 					        (style.TableCellIdentity.Column.Name == Common.BID_PRICE_COL_NAME ? 1 : 2));
					 		return false;
					 	});


				List<BaseOrder> orders = TradeBook.Instance.Repository.OrderPredicateGetList(this.InstrumentDefinition.Symbol, order_predicate);
				// The return value is the match count, so 0 means nothing at this price; TBrow is
				// filled only when exactly one order matches.
				if (orders.Count != 1) return orders.Count; // too many orders at the price level to find a unique order to amend
				// bit easier as all it takes is a list of keys and some references and presto we can do an amend (finally)
				TBrow = new DragDropAmendControl.RowDetails(orders[0], orders[0].ClientOrderId);

				return 1; // success
			}
			else
				return 0; // it was a blank cell
		}

		protected override void ConstructStringsForDeleteOrAmendEntry(GridTableCellStyleInfo style, double price, ref Dictionary<string, BaseOrder> results)
		{
			// A zero or negative price, or no instrument, leaves results untouched.
			if (price > 0
			    && this.InstrumentDefinition != null)
			{
				// Here the price arrives as a number and is compared through its default string
				// conversion against each order's Utils.FormatPrice text.
				String priceStr = Convert.ToString(price);
				Predicate<BaseOrder> order_predicate =
					(order =>
					 	{
					 		if (order.Symbol == this.InstrumentDefinition.Symbol &&
					 		    (order.OrderTypeLiteral.Contains("Limit") || order.OrderTypeLiteral.Contains("Iceberg") ||
					 		     order.OrderTypeLiteral.Contains("Market")))
					 			if (priceStr ==
					 			    (order.IsParentOrder
					 			     	? "-"
					 			     	: Utils.FormatPrice(order.SymbolSfx, order.PriceAsString, order)))
					 				if (order.StatusCode == "0" || order.StatusCode == "1")
					 					return ((int) order.Direction ==
					 					        (style.TableCellIdentity.Column.Name == Common.BID_PRICE_COL_NAME ? 1 : 2));
					 		return false;
					 	});



				List<BaseOrder> orders = TradeBook.Instance.Repository.OrderPredicateGetList(this.InstrumentDefinition.Symbol, order_predicate);

				// bit easier as all it takes is a list of keys and some references and presto we can do an amend (finally)
				foreach (BaseOrder o in orders)
				{
					// Each order is keyed by client order id and remaining size; Dictionary.Add
					// throws if results already holds an identical key.
					results.Add((o.ClientOrderId + ": " + o.SizeLeft.ToString() + " Shares"), o);
				}
			}
		}
	}
}
