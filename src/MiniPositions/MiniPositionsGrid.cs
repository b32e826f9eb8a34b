/*
 * Grid of open positions that decides, cell by cell as Syncfusion queries styles, which rows the
 * user may select and how they look. Owners set the active direction, currency, instrument, order
 * type and lock flags, and changing the direction or the currency repaints the grid. Each style
 * query reads the record's Direction, LockingOrder, Currency, Stop, Limit and Triggered values to
 * apply locks, tool tips, date and price text and size colours. Locked rows turn grey, stop being
 * clickable and show a lock image in the Selected column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using L2.Business;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using Syncfusion.Grouping;

namespace L2.CommonControls.MiniPositions
{
	internal class MiniPositionsGrid : GridGroupingControl
	{
		private ImageList _lockImageList = new ImageList();
		private InstrumentDefinitionClass _instrument = null;
		private bool _stopsOrLimits = false;
		private bool _unlockBetInput = false;
		private Currency _activeCurrency = null;
		private ActiveDirectionStates _activeDirection = ActiveDirectionStates.NotSet;
		private string _orderTypeId;

		public enum ActiveDirectionStates
		{
			NotSet,
			Buy,
			Sell
		}

		public ActiveDirectionStates ActiveDirection
		{
			get
			{
				return this._activeDirection;
			}
			set
			{
				this._activeDirection = value;
				// Refresh is marshalled onto the control's thread with a blocking Invoke, and is
				// skipped before the handle exists because Invoke throws then.
				if (IsHandleCreated)
				{
					Invoke(new MethodInvoker(this.Refresh));
				}
			}
		}


		public Currency ActiveCurrency
		{
			get
			{
				return _activeCurrency;
			}
			set
			{
				// Setting the same currency again causes no repaint.
				if (value == _activeCurrency)
					return;

				_activeCurrency = value;
				if (IsHandleCreated)
				{
					Invoke((MethodInvoker)this.Refresh);
				}
			}
		}

		public InstrumentDefinitionClass Instrument
		{
			get { return _instrument; }
			set { _instrument = value; }
		}

		public bool StopsOrLimits
		{
			get
			{
				return _stopsOrLimits;
			}
			set
			{
				_stopsOrLimits = value;
			}
		}

		public bool UnlockBetInput
		{
			get
			{
				return _unlockBetInput;
			}
			set
			{
				_unlockBetInput = value;
			}
		}

		public string OrderTypeId
		{
			get
			{
				return _orderTypeId;
			}
			set
			{
				_orderTypeId = value;
			}
		}

		protected override void OnTableControlCurrentCellActivating(GridTableControlCurrentCellActivatingEventArgs e)
		{
			base.OnTableControlCurrentCellActivating(e);

			// Only the first two columns can hold the current cell; activating any later column
			// moves it back to column 0.
			if (e.Inner.ColIndex > 1)
			{
				e.Inner.ColIndex = 0;
				return;
			}
		}
		protected override void OnQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
		{
			base.OnQueryCellStyleInfo(e);

			if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
			{
				Record record = e.Style.TableCellIdentity.DisplayElement.GetRecord();

				// With no record behind the cell, only the base style applies.
				if (record == null)
				{
					return;
				}

				var direction = record.GetValue("Direction") as string;
				var lockingOrder = record.GetValue("LockingOrder") as string;
				var currency = record.GetValue("Currency") as string;
				var stopPrice = (decimal)record.GetValue("Stop");
				var limitPrice = (decimal)record.GetValue("Limit");
				bool triggered;
				bool.TryParse(record.GetValue("Triggered").ToString(), out triggered);

				bool rowLocked = false;

				// The stop/limit and locking-order locks overwrite the tip every time, while the
				// later direction, currency and order-type checks set a tip only when no earlier
				// check locked the row.
				if (!this._unlockBetInput)
				{
					// locked row bet input
					if (stopPrice != 0 || limitPrice != 0)
					{
						e.Style.CellTipText = "Locked by Stop/Limit";
						SetLockedRowAttributes(e);
						rowLocked = true;
					}

					if (this._stopsOrLimits)
					{
						e.Style.CellTipText = "Locked by Attached Stop/Limit with current order";
						SetLockedRowAttributes(e);
						rowLocked = true;
					}
				}

				string columnName = e.TableCellIdentity.Column.Name;

				if (!string.IsNullOrEmpty(lockingOrder))
				{
					e.Style.CellTipText = "Locked by Order: " + lockingOrder;
					SetLockedRowAttributes(e);
					rowLocked = true;
				}

				// OrderTime Formatting
				if (string.Compare(columnName, "OrderTime") == 0)
				{
					DateTime orderTime;
					if (DateTime.TryParse(e.Style.Text, out orderTime))
					{
						e.Style.CellValueType = typeof(string);
						e.Style.Text = orderTime.ToString("HH:mm");
					}
				}

				// With Buy active, rows whose Direction is not the Pos symbol are locked; with
				// Sell, rows that are not the Neg symbol; while NotSet every row is locked.
				if (ActiveDirection == ActiveDirectionStates.NotSet || direction != (ActiveDirection == ActiveDirectionStates.Buy ? EnumHelper.GetEnumDescription(EnumTypes.TradeDirectionSymbol.Pos) : EnumHelper.GetEnumDescription(EnumTypes.TradeDirectionSymbol.Neg)))
				{
					SetLockedRowAttributes(e);
					if (!rowLocked)
						e.Style.CellTipText = "Order in the Same Direction as Position.";
					rowLocked = true;
				}

                // Opened: Date Time Format
                if (string.Compare(columnName, "Opened") == 0)
				{
					DateTime openedDateTime;
					if (DateTime.TryParse(e.Style.Text, out openedDateTime))
					{
						string openedSafeDate = openedDateTime.ToString("dd MMM yy");
						e.Style.CellValueType = typeof(string);
						e.Style.Text = openedSafeDate;
					}
				}

				// Locks rows whose currency differs from the active currency after CurrencyHelper
				// converts its ISO code; with no active currency this check is skipped.
				if (ActiveCurrency != null && CurrencyHelper.ConvertToXCONCurrency(ActiveCurrency.IsoCode) != currency)
				{
					SetLockedRowAttributes(e);
					if (!rowLocked)
						e.Style.CellTipText = L2.GeneralFunctionLibrary.Translator.Translator.Instance.GetWord("MiniPositions_PositionCurrencyMismatch");
					rowLocked = true;
				}

				if (string.Compare(columnName, "OpeningLevel") == 0)
				{
					decimal openingLevel = (decimal)e.Style.CellValue;
					double stripe = (double)openingLevel;
					e.Style.CellValueType = typeof(string);
					// OTC instruments format the opening level without scaling, the others through
					// FormatPriceAsString; either path needs Instrument to be set.
					if (Instrument is InstrumentDefinitionOTC)
					{
						e.Style.Text = Instrument.FormatPriceAsStringNoScaling(stripe, false);
					}
					else
					{
						e.Style.Text = Instrument.FormatPriceAsString(stripe);
					}
				}

				// close locked by standard open order
				if (_orderTypeId == "OL" || _orderTypeId == "OS")
				{
					SetLockedRowAttributes(e);
					if (!rowLocked)
						e.Style.CellTipText = "An explicit close is not permitted when the order type is stop or limit.";
					rowLocked = true;
				}

				// Triggered rows get a darker grey and stop being clickable but leave rowLocked
				// unchanged, so later checks still see the earlier lock state.
				if (triggered)
				{
					LockSelectedColumn(e);
					e.Style.BackColor = Color.DarkGray;
					e.Style.TextColor = Color.White;
					e.Style.Clickable = false;
				}

				if (String.Compare(columnName, "Size") == 0)
				{
					// Pos rows are blue and the others red; the bright shade with white text is
					// used only when the active direction matches and the row is unlocked,
					// otherwise a darker shade with black text.
					if (direction == EnumHelper.GetEnumDescription(EnumTypes.TradeDirectionSymbol.Pos))
					{
						if (ActiveDirection == ActiveDirectionStates.Buy && ! rowLocked)
						{
							e.Style.BackColor = Color.CornflowerBlue;
							e.Style.TextColor = Color.White;
						}
						else
						{
							e.Style.BackColor = Color.FromArgb(72, 108, 171);
							e.Style.TextColor = Color.Black;
						}
					}
					else
					{
						if (ActiveDirection == ActiveDirectionStates.Sell && !rowLocked)
						{
							e.Style.BackColor = Color.Red;
							e.Style.TextColor = Color.White;
						}
						else
						{
							e.Style.BackColor = Color.FromArgb(181, 0, 0);
							e.Style.TextColor = Color.Black;
						}
					}
				}

				if (String.Compare(columnName, "Stop") == 0)
				{
					// A zero stop or limit is shown as an empty cell, not as 0.
					if (stopPrice == 0)
					{
						e.Style.Text = "";
					}
				}
				if (String.Compare(columnName, "Limit") == 0)
				{
					if (limitPrice == 0)
					{
						e.Style.Text = "";
					}
				}

			}
		}

		/// <summary>
		/// Acts only on the Selected column: disables it, makes it static and shows image 0 of the
		/// lock list, the Locked resource added in the constructor.
		/// </summary>
		void LockSelectedColumn(GridTableCellStyleInfoEventArgs e)
		{
			if (e.TableCellIdentity.Column.Name == "Selected")
			{
				e.Style.Enabled = false;
				e.Style.CellType = "Static";
				((GridStyleInfo)e.Style).HorizontalAlignment = GridHorizontalAlignment.Center;
				((GridStyleInfo)e.Style).ImageList = _lockImageList;
				((GridStyleInfo)e.Style).ImageIndex = 0;
			}
		}

		/// <summary>
		/// Shared by every lock reason: grey colours, no clicking, and the lock image in the
		/// Selected column.
		/// </summary>
		void SetLockedRowAttributes(GridTableCellStyleInfoEventArgs e)
		{
			e.Style.BackColor = Color.FromArgb(181, 181, 181);
			e.Style.TextColor = Color.FromArgb(75, 75, 75);
			e.Style.Clickable = false;
			LockSelectedColumn(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The null check lets Dispose run more than once; the image list is released and
				// the instrument and currency references are dropped.
				if (_lockImageList != null)
				{
					_lockImageList.Dispose();
					_lockImageList = null;
				}
				_instrument = null;
				_activeCurrency = null;
			}

			base.Dispose(disposing);
		}

		public MiniPositionsGrid()
		{
			// The Locked image goes in at index 0, the index LockSelectedColumn shows.
			_lockImageList.Images.Add(Resources.Locked);

			// Relations are not auto-populated and relation fields are hidden, so no related child
			// tables appear.
			AutoPopulateRelations = false;
			this.ShowRelationFields = Syncfusion.Grouping.ShowRelationFields.Hide;
			this.TableDescriptor.ForceEmptyRelations = false;
		}
	}
}
