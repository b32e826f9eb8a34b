/*
 * Holds one depth order's bid and ask prices, volumes, direction changes, update time and
 * suspension state. It raises OnPropertyChanged with a column name whenever a tracked value
 * changes. The constructor sets the order ID and fills either the ask or the bid fields from the
 * first PriceDepthItem; later items go through UpdateBidEntries or UpdateAskEntries. Fields for a
 * side that is never updated keep their starting NaN or decimal.MinValue.
 */
using System;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.Pricing.Level2;
using L2.CommonControls.RSP;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls.DepthYellowStrip {
  public class Level2Entry {
    /// <summary>
    /// OnPropertyChanged is only ever given one of these strings.
    /// </summary>
    public const string AskPriceColumnName = "AskPx";
    public const string BidPriceColumnName = "BidPx";
    public const string OrderIDColumnName = "OrderID";
    public const string VolumeColumnName = "Volume";
    public const string TimeColumnName = "Time";
    public const string BidVolColumnName = "BidVol";
    public const string AskVolColumnName = "AskVol";
    public const string UpdateTimeColumnName = "UpdateTime";

    public event SingleParamDelegate<string> OnPropertyChanged;
    private double _bidPx = double.NaN;

    public double BidPx {
      get => _bidPx;
      private set {
        // While the price is still NaN, every assignment fires, even one that stores NaN again;
        // after that, only a different value fires.
        if (double.IsNaN(_bidPx) || !_bidPx.Equals(value)) {
          _bidPx = value;
          FirePropertyChanged(BidPriceColumnName);
        }
      }
    }

    private double _askPx = double.NaN;

    public double AskPx {
      get => _askPx;
      private set {
        if (double.IsNaN(_askPx) || !_askPx.Equals(value)) {
          _askPx = value;
          FirePropertyChanged(AskPriceColumnName);
        }
      }
    }

    private decimal _bidVol = decimal.MinValue;

    public decimal BidVol {
      get => _bidVol;
      private set {
        // The volume starts at decimal.MinValue. The event fires when IsMinValue holds for the
        // stored value or when the new value differs.
        if (_bidVol.IsMinValue() || _bidVol != value) {
          _bidVol = value;
          FirePropertyChanged(BidVolColumnName);
        }
      }
    }

    private decimal _askVol = decimal.MinValue;

    public decimal AskVol {
      get => _askVol;
      private set {
        if (_askVol.IsMinValue() || _askVol != value) {
          _askVol = value;
          FirePropertyChanged(AskVolColumnName);
        }
      }
    }

    private string _marketMaker = string.Empty;

    public string MarketMaker {
      get => _marketMaker;
      private set {
        // The market maker is stored without raising any event.
        if (_marketMaker != value) {
          _marketMaker = value;
        }
      }
    }

    private string _updateTime = string.Empty;

    public string UpdateTime {
      get => _updateTime;
      private set {
        if (_updateTime != value) {
          _updateTime = value;
          FirePropertyChanged(UpdateTimeColumnName);
        }
      }
    }

    private bool _suspended = true;

    /// <summary>
    /// Starts true, so an entry built from an unsuspended item fires on construction. A change
    /// fires every column name, so listeners refresh every value of the entry.
    /// </summary>
    public bool Suspended {
      get => _suspended;
      private set {
        if (_suspended != value) {
          _suspended = value;
          FirePropertyChanged(BidPriceColumnName);
          FirePropertyChanged(AskPriceColumnName);
          FirePropertyChanged(BidVolColumnName);
          FirePropertyChanged(AskVolColumnName);
          FirePropertyChanged(UpdateTimeColumnName);
          FirePropertyChanged(OrderIDColumnName);
        }
      }
    }

    private string _orderID = string.Empty;

    public string OrderID
    {
      get => _orderID;
      // Set only by the constructor, and never announced.
      private set => _orderID = value;
    }

    private DirectionChange _bidDirectionChange = DirectionChange.NoChange;

    /// <summary>
    /// A direction change is reported under the bid price column name.
    /// </summary>
    public DirectionChange BidDirectionChange {
      get => _bidDirectionChange;
      private set {
        if (_bidDirectionChange != value) {
          _bidDirectionChange = value;
          FirePropertyChanged(BidPriceColumnName);
        }
      }
    }

    private DirectionChange _askDirectionChange = DirectionChange.NoChange;

    public DirectionChange AskDirectionChange {
      get => _askDirectionChange;
      private set {
        if (_askDirectionChange != value) {
          _askDirectionChange = value;
          FirePropertyChanged(AskPriceColumnName);
        }
      }
    }

    /// <summary>
    /// Only Sell fills the ask fields; any other side fills the bid fields.
    /// </summary>
    public Level2Entry(PriceDepthItem update, RSP.Side side) {
      OrderID = update.OrderId;
      if (side == RSP.Side.Sell) {
        UpdateAskEntries(update);
      } else {
        UpdateBidEntries(update);
      }
    }

    /// <summary>
    /// Update time, suspension and market maker are shared between the sides, so a bid update
    /// overwrites what the last ask update set.
    /// </summary>
    public void UpdateBidEntries(PriceDepthItem update) {
      BidPx = update.Price;
      BidVol = update.Volume;
      BidDirectionChange = update.DirectionChange;
      UpdateTime = update.LastUpdateDate;
      Suspended = update.IsSuspended;
      MarketMaker = update.MarketMaker;
    }

    public void UpdateAskEntries(PriceDepthItem update) {
      AskPx = update.Price;
      AskVol = update.Volume;
      AskDirectionChange = update.DirectionChange;
      UpdateTime = update.LastUpdateDate;
      Suspended = update.IsSuspended;
      MarketMaker = update.MarketMaker;
    }

    private void FirePropertyChanged(string p) {
      OnPropertyChanged?.Invoke(p);
    }
  }
}
