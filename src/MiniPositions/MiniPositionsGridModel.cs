/*
 * Keeps a BindingList of grid lines in step with an adapted list of positions and decides, for
 * each line, whether it may be selected. Assigning DataSourceFromPositions builds one line per
 * position and subscribes to the list's add, remove and change events, which later add, remove,
 * refresh or clear lines. Each line's selection events are forwarded through this model's own
 * PositionSelected and PositionDeSelected. The order context (direction, currency, instrument,
 * attached stops or limits, unlock flag and order type) is held here. Setting any part of it
 * re-runs the lock rules on every line and deselects lines that become locked.
 * ReinstateSelectedRows copies the selected deal IDs into an order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Positions.Binding;
using L2.CommonControls.MiniPositions.MiniPositionAdapters;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using OrderManager = L2.Business.OrderManager;

namespace L2.CommonControls.MiniPositions
{
    internal class MiniPositionsGridModel
    {
        private Currency _activeCurrency;
        private ActiveDirectionStates _activeDirection = ActiveDirectionStates.NotSet;
        /// <summary>
        /// The adapter list currently mirrored. Its event handlers stay attached until another list
        /// is assigned.
        /// </summary>
        private AdaptedPositionList<MiniPositionRowAdapter> _dataSourceFromPositions;
        private InstrumentDefinitionClass _instrument;
        private string _orderTypeId;

        /// <summary>
        /// When true, every row is locked unless UnlockBetInput is also true.
        /// </summary>
        private Boolean _stopsOrLimits;
        /// <summary>
        /// When true, both stop/limit lock rules are skipped. The other rules still apply.
        /// </summary>
        private Boolean _unlockBetInput;
        private Control _userInterface;

        public MiniPositionsGridModel(Control userInterface)
        {
            if (userInterface == null)
            {
                throw new ArgumentNullException("userInterface");
            }

            _userInterface = userInterface;
        }

        /// <summary>
        /// Rows shown by the grid, in the order positions were enumerated or added. The lock
        /// statements around this list serialize this model's own enumeration and edits.
        /// </summary>
        public BindingList<MiniPositionsGridLine> MiniPositionsGridLines { get; } = new BindingList<MiniPositionsGridLine>();

        public AdaptedPositionList<MiniPositionRowAdapter> DataSourceFromPositions
        {
            get { return _dataSourceFromPositions; }
            set
            {
                // Handlers on the old list are detached so its later events no longer touch the
                // rows built for the new one.
                if (_dataSourceFromPositions != null)
                {
                    _dataSourceFromPositions.OnAdaptedItemRemoved -= _dataSourceFromPositions_OnAdaptedItemRemoved;
                    _dataSourceFromPositions.OnAdpatedItemAdded -= _dataSourceFromPositions_OnAdpatedItemAdded;
                    _dataSourceFromPositions.ListChanged -= _dataSourceFromPositions_ListChanged;
                }

                MiniPositionsGridLines.Clear();
                // The value must not be null, because the next lines subscribe to its events.
                _dataSourceFromPositions = value;
                _dataSourceFromPositions.OnAdaptedItemRemoved += _dataSourceFromPositions_OnAdaptedItemRemoved;
                _dataSourceFromPositions.OnAdpatedItemAdded += _dataSourceFromPositions_OnAdpatedItemAdded;
                _dataSourceFromPositions.ListChanged += _dataSourceFromPositions_ListChanged;
                foreach (MiniPositionRowAdapter position in _dataSourceFromPositions)
                {
                    MiniPositionsGridLine newLine = new MiniPositionsGridLine(_userInterface);
                    newLine.PositionSelected += NewLine_PositionSelected;
                    newLine.PositionDeSelected += NewLine_PositionDeSelected;

                    // Instrument must be set before a list that holds positions is assigned,
                    // because the copy formats the opening level through it.
                    CopyPositionsDataRowInToGridRow(newLine, position);
                    MiniPositionsGridLines.Add(newLine);
                }

                MiniPositionsGridLines.AllowEdit = true;
                MiniPositionsGridLines.AllowNew = true;
                MiniPositionsGridLines.AllowRemove = true;
            }
        }
        /// <summary>
        /// NotSet locks every row that passes the earlier rules, so a direction must be chosen
        /// before any row can be selected.
        /// </summary>
        public ActiveDirectionStates ActiveDirection
        {
            get { return _activeDirection; }
            set
            {
                _activeDirection = value;
                UpdateLocked();
            }
        }

        public Currency ActiveCurrency
        {
            set
            {
                // Assigning the same currency again skips the relock. The other context setters
                // relock on every assignment.
                if (value == _activeCurrency)
                {
                    return;
                }

                _activeCurrency = value;
                UpdateLocked();
            }
            get
            {
                return _activeCurrency;
            }
        }

        public InstrumentDefinitionClass Instrument
        {
            set
            {
                // Only lock state is recomputed here. Opening levels already formatted with the
                // previous instrument are not reformatted until a row is copied again.
                _instrument = value;
                UpdateLocked();
            }
            get
            {
                return _instrument;
            }
        }

        public Boolean StopsOrLimits
        {
            set
            {
                _stopsOrLimits = value;
                UpdateLocked();
            }
            get
            {
                return _stopsOrLimits;
            }
        }

        public Boolean UnlockBetInput
        {
            set
            {
                _unlockBetInput = value;
                UpdateLocked();
            }
            get
            {
                return _unlockBetInput;
            }
        }

        public String OrderTypeId
        {
            get
            {
                return _orderTypeId;
            }
            set
            {
                _orderTypeId = value;
                UpdateLocked();
            }
        }

        /// <summary>
        /// Forwarding both selection events lets callers subscribe once to the model instead of to
        /// each row.
        /// </summary>
        private void NewLine_PositionDeSelected(object sender, PositionSelectedArgs e)
        {
            OnPositionDeSelected(e);
        }

        private void NewLine_PositionSelected(object sender, PositionSelectedArgs e)
        {
            OnPositionSelected(e);
        }

        private void CopyPositionsDataRowInToGridRow(MiniPositionsGridLine newLine, MiniPositionRowAdapter position)
        {
            // Storing the adapter lets UpdateLocked re-run the rules later without going back to
            // the position list.
            newLine.AdapterItem = position;
            newLine.Opened = position.Opened.ToString(CommonUtils.PositionDateFormat);
            newLine.DealID = position.DealID;
            newLine.Currency = position.Currency;
            newLine.Size = Convert.ToString(position.Size);

            // OTC instruments format the level without scaling. Other instruments use the standard
            // formatting.
            if (Instrument is InstrumentDefinitionOTC)
            {
                newLine.OpeningLevel = Instrument.FormatPriceAsStringNoScaling((double)position.OpeningLevel, false);
            }
            else
            {
                newLine.OpeningLevel = Instrument.FormatPriceAsString((double)position.OpeningLevel);
            }

            // A zero stop or limit is shown as an empty cell. For example, 0 displays as blank and
            // 25 displays as "25".
            newLine.Stop = position.Stop == 0 ? "" : Convert.ToString(position.Stop);
            newLine.Limit = position.Limit == 0 ? "" : Convert.ToString(position.Limit);
            newLine.Direction = position.Direction;
            newLine.Triggered = position.Triggered;

            // Locking runs last so its rules see the adapter values just copied. Any rule that
            // locks also clears Selected.
            DetermineLocked(newLine, position);
        }

        private void UpdateLocked()
        {
            // Rows built by this model always carry an AdapterItem, which DetermineLocked reads
            // for every row.
            lock (MiniPositionsGridLines)
            {
                foreach (MiniPositionsGridLine row in MiniPositionsGridLines)
                {
                    DetermineLocked(row, row.AdapterItem);
                }
            }
        }

        private void DetermineLocked(MiniPositionsGridLine newLine, MiniPositionRowAdapter position)
        {
            // Each run starts unlocked, so a row locked under an earlier context can become
            // selectable again when the context changes.
            newLine.Locked = false;
            newLine.LockMessage = string.Empty;

            if (!_unlockBetInput)
            {
                if (position.Stop != 0 || position.Limit != 0)
                {
                    newLine.LockMessage = "Locked by Stop/Limit";
                    newLine.Selected = false;
                    newLine.Locked = true;
                }

                // This check runs after the position's own stop/limit check, so when both hold,
                // this message is the one kept.
                if (_stopsOrLimits)
                {
                    newLine.LockMessage = "Locked by Attached Stop/Limit with current order";
                    newLine.Selected = false;
                    newLine.Locked = true;
                }
            }
            // A pending order on the position locks the row. From here on, each check runs only
            // while the row is still unlocked, so the first rule that fails sets the message.
            if (!newLine.Locked && !string.IsNullOrEmpty(position.LockingOrder))
            {
                newLine.LockMessage = "Locked by Order: " + position.LockingOrder;
                newLine.Selected = false;
                newLine.Locked = true;
            }

            if (!newLine.Locked) //Check Direction
            {
                // With no direction set, every free row locks. Buy needs position direction "-"
                // and Sell needs "+". For example, a Sell order with a "-" position locks the row,
                // and so does any other direction string.
                if (ActiveDirection == ActiveDirectionStates.NotSet || position.Direction != (ActiveDirection == ActiveDirectionStates.Buy ? "-" : "+"))
                {
                    newLine.Selected = false;
                    newLine.LockMessage = "Order in the Same Direction as Position.";
                    newLine.Locked = true;
                }
            }

            if (!newLine.Locked) //Check Currency
            {
                // With no active currency the check is skipped. Otherwise the active ISO code is
                // converted first and must equal the position's currency string exactly.
                if (ActiveCurrency != null && CurrencyHelper.ConvertToXCONCurrency(ActiveCurrency.IsoCode) != position.Currency)
                {
                    newLine.Selected = false;
                    newLine.LockMessage = "Position Currency Mismatch";
                    newLine.Locked = true;
                }
            }

            if (!newLine.Locked)
            {
                // Stop and limit OTC order types forbid choosing positions to close, so every row
                // still unlocked becomes locked.
                if (_orderTypeId == OrderManager.OrderType_LimitOTC.Type || _orderTypeId == OrderManager.OrderType_StopOTC.Type)
                {
                    newLine.Selected = false;
                    newLine.LockMessage = "An explicit close is not permitted when the order type is stop or limit.";
                    newLine.Locked = true;
                }
            }

            if (!newLine.Locked)
            {
                // Check if Triggered
                if (position.Triggered)
                {
                    newLine.Selected = false;
                    newLine.LockMessage = "Position Triggered";
                    newLine.Locked = true;
                }
            }

            //Reassign Size to raise a change notification that refreshes the row on screen
            newLine.Size = newLine.Size;
        }

        /// <summary>
        /// Additions and removals arrive through the adapted list's own events, so only in-place
        /// changes and resets are handled here.
        /// </summary>
        private void _dataSourceFromPositions_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Do Nothing The AdaptedPositionList sends a separate event for these.
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Do Nothing The AdaptedPositionList sends a separate event for these.
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                MiniPositionsGridLine row = null;

                lock (MiniPositionsGridLines)
                {
                    foreach (MiniPositionsGridLine item in MiniPositionsGridLines)
                    {
                        // Rows are matched by DealID rather than by index, because after a reset
                        // the row list need not line up with the position list.
                        if (_dataSourceFromPositions[e.NewIndex].DealID == item.DealID)
                        {
                            row = item;
                            break;
                        }
                    }
                }

                // A position with no row (the rows were cleared by a reset) has nothing to refresh.
                if (row != null) CopyPositionsDataRowInToGridRow(row, _dataSourceFromPositions[e.NewIndex]);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                lock (MiniPositionsGridLines)
                {
                    // Selection handlers are detached first so the discarded rows can no longer
                    // raise events through this model.
                    foreach (MiniPositionsGridLine row in MiniPositionsGridLines)
                    {
                        row.PositionSelected -= NewLine_PositionSelected;
                        row.PositionDeSelected -= NewLine_PositionDeSelected;
                    }

                    // Rows are not rebuilt here. The list fills again only as items are added or a
                    // data source is assigned.
                    MiniPositionsGridLines.Clear();
                }
            }
        }

        private void _dataSourceFromPositions_OnAdpatedItemAdded(MiniPositionRowAdapter position)
        {
            // The new row is built and fully copied before the lock is taken, so only the Add is
            // serialized.
            MiniPositionsGridLine newLine = new MiniPositionsGridLine(_userInterface);
            newLine.PositionSelected += NewLine_PositionSelected;
            newLine.PositionDeSelected += NewLine_PositionDeSelected;

            CopyPositionsDataRowInToGridRow(newLine, position);
            lock (MiniPositionsGridLines)
            {
                MiniPositionsGridLines.Add(newLine);
            }
        }

        private void _dataSourceFromPositions_OnAdaptedItemRemoved(MiniPositionRowAdapter item)
        {
            MiniPositionsGridLine matchingGridLine = null;

            lock (MiniPositionsGridLines)
            {
                foreach (MiniPositionsGridLine gridLine in MiniPositionsGridLines)
                {
                    // Removal is by DealID. If two rows share one, only the first row found is
                    // removed.
                    if (item.DealID == gridLine.DealID)
                    {
                        matchingGridLine = gridLine;
                        break;
                    }
                }

                if (matchingGridLine != null)
                {
                    MiniPositionsGridLines.Remove(matchingGridLine);
                }
            }
        }

        public event PositionSelectedDelegate PositionSelected;

        protected virtual void OnPositionSelected(PositionSelectedArgs e)
        {
            PositionSelected?.Invoke(this, e);
        }

        public event PositionSelectedDelegate PositionDeSelected;

        protected virtual void OnPositionDeSelected(PositionSelectedArgs e)
        {
            PositionDeSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Clears Selected on every row. Rows that are already unselected raise nothing, because
        /// the setter ignores unchanged values.
        /// </summary>
        public void UncheckAllPositions()
        {
            lock (MiniPositionsGridLines)
            {
                foreach (MiniPositionsGridLine row in MiniPositionsGridLines)
                {
                    row.Selected = false;
                }
            }
        }

        /// <summary>
        /// Touches only rows that are currently selected and raises PositionDeSelected for each of
        /// them.
        /// </summary>
        public void DeselectAllRows()
        {
            lock (MiniPositionsGridLines)
            {
                foreach (MiniPositionsGridLine row in MiniPositionsGridLines)
                {
                    if (row.Selected)
                        row.Selected = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the order's position list from scratch. The existing IDs are cleared, then each
        /// selected row's DealID is added in grid order and logged.
        /// </summary>
        public void ReinstateSelectedRows(L2Order_Fix order)
        {
            order.ListOfPositionOrderIDs.Clear();

            lock (MiniPositionsGridLines)
            {
                foreach (var row in MiniPositionsGridLines)
                {
                    if (row.Selected == true)
                    {
                        var dealId = row.DealID;
                        order.ListOfPositionOrderIDs.Add(dealId);
                        Logger.LogInfo("Minipositions row added " + dealId);
                    }
                }
            }
        }

        /// <summary>
        /// Side of the order being entered. NotSet is the initial value, so every row not locked by
        /// an earlier rule starts locked by the direction rule until a side is chosen.
        /// </summary>
        public enum ActiveDirectionStates
        {
            NotSet,
            Buy,
            Sell
        }

    }
}
