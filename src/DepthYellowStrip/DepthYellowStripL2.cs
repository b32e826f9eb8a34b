/*
 * Tracks the best bid and best ask across the individual orders of a level 2 depth feed, and
 * publishes which order IDs sit at each best price. A PriceHandlerL2 delivers batches, and
 * PriceUpdateCallback keeps only those for the current instrument. HandleUpdate then folds each
 * ask and bid item into one dictionary of Level2Entry objects keyed by order ID and adjusts the
 * matching best-price set. Each set is changed step by step while it has members, and it is
 * rebuilt by a full scan when it empties. _dictionaryLock guards the dictionaries, and Dispose
 * nulls them under that lock after setting _disposed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using L2.Business;
using L2.Business.Pricing;
using L2.Business.Pricing.Level2;
using L2.CommonControls.RSP;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.DepthYellowStrip {
  public class DepthYellowStripL2 : DepthYellowStripL1 {
    /// <summary>
    /// Guards _level2Dictionary and both best-price sets; HandleUpdate, the two rebuild methods,
    /// Reset and Dispose each take it.
    /// </summary>
    private readonly object _dictionaryLock = new object();
    private string _askMarketList = string.Empty;
    private Dictionary<string, Level2Entry> _askMarketMakers = new Dictionary<string, Level2Entry>();
    private string _bidMarketList = string.Empty;
    private Dictionary<string, Level2Entry> _bidMarketMakers = new Dictionary<string, Level2Entry>();
    /// <summary>
    /// Holds every known order from both sides by order ID; an ID seen on both sides shares one
    /// entry, whose bid and ask fields are updated separately.
    /// </summary>
    private Dictionary<string, Level2Entry> _level2Dictionary = new Dictionary<string, Level2Entry>();
    /// <summary>
    /// NaN means no best bid is known yet.
    /// </summary>
    private double _privateBid = double.NaN;
    private double _privateAsk = double.NaN;
    private bool _disposed;
    private PriceHandlerL2 _priceHandler;
    public event SingleParamDelegate<object> OnBidMarketMakerChanged;
    public event SingleParamDelegate<object> OnAskMarketMakerChanged;

    protected DepthYellowStripL2() {
      UseMarketStatus = true;

      // GetEntryAssembly can return null; then no handler is created, and the Instrument setter
      // returns early, so _priceHandler is never used while null.
      if (Assembly.GetEntryAssembly() != null) {
        _priceHandler = new PriceHandlerL2(PriceUpdateCallback);
      }
    }

    private void PriceUpdateCallback(List<PriceUpdateL2> priceUpdates) {
      foreach (var priceUpdate in priceUpdates) {
        // Updates for any other symbol, or that arrive while no instrument is set, are dropped.
        if (Instrument != null && Instrument.Symbol == priceUpdate.Symbol) {
          HandleUpdate(priceUpdate);
        }
      }
    }

    protected virtual void HandleUpdate(PriceUpdateL2 update) {
      // For InstrumentDefinitionSetsQX instruments the alternate ask and bid lists are processed
      // instead of the normal ones.
      var isQuantity = Instrument is InstrumentDefinitionSetsQX;
      var asks = isQuantity ? update.AsksAlt : update.Asks;
      foreach (var priceDepthItemUpdate in asks) {
        // The lock is taken per item, so other threads can interleave between items; the _disposed
        // check inside it stops all further processing, including the bid loop, once Dispose has
        // nulled the dictionaries.
        lock (_dictionaryLock) {
          if (_disposed) {
            return;
          }

          _level2Dictionary.TryGetValue(priceDepthItemUpdate.Item.OrderId, out var entry);

          if (priceDepthItemUpdate.Action == PriceDepthItemUpdateAction.Delete)
          {
            // Deleting an unknown or suspended order does nothing, so a suspended entry stays in
            // the dictionary after its delete.
            if (entry != null && !entry.Suspended) {
              _level2Dictionary.Remove(priceDepthItemUpdate.Item.OrderId);
              RemoveFromAskSide(entry);
            }
          } else {
            if (entry == null) {
              // A new order is built from its ask side only, and its bid price stays NaN until a
              // bid update arrives.
              var newEntry = new Level2Entry(priceDepthItemUpdate.Item, RSP.Side.Sell);
              _level2Dictionary.Add(newEntry.OrderID, newEntry);
              AddToAskSide(newEntry);
            } else {
              // The existing entry is offered to the ask side again, so a price change can add it
              // to the best-ask set, keep it there, or drop it.
              var t = _level2Dictionary[priceDepthItemUpdate.Item.OrderId];
              t.UpdateAskEntries(priceDepthItemUpdate.Item);
              AddToAskSide(t);
            }
          }
        }
      }
      // Bids go through the same steps as asks, with Buy entries and the bid-side methods.
      var bids = isQuantity ? update.BidsAlt : update.Bids;
      foreach (var priceDepthItemUpdate in bids) {
        lock (_dictionaryLock) {
          if (_disposed) {
            return;
          }

          _level2Dictionary.TryGetValue(priceDepthItemUpdate.Item.OrderId, out var entry);

          if (priceDepthItemUpdate.Action == PriceDepthItemUpdateAction.Delete) {
            if (entry != null && !entry.Suspended) {
              _level2Dictionary.Remove(priceDepthItemUpdate.Item.OrderId);
              RemoveFromBidSide(entry);
            }
          } else {
            if (entry == null) {
              var newEntry = new Level2Entry(priceDepthItemUpdate.Item, RSP.Side.Buy);
              _level2Dictionary.Add(newEntry.OrderID, newEntry);
              AddToBidSide(newEntry);
            } else {
              var s = _level2Dictionary[priceDepthItemUpdate.Item.OrderId];
              s.UpdateBidEntries(priceDepthItemUpdate.Item);
              AddToBidSide(s);
            }
          }
        }
      }
    }

    /// <summary>
    /// Keeps _bidMarketMakers as the orders at PrivateBid: a higher bid replaces the set, an equal
    /// one joins it, and a lower one leaves it. Example: with PrivateBid 10.5 and set {A}, order B
    /// at 10.6 gives set {B} and PrivateBid 10.6. If B then drops to 10.4, it is removed, the set
    /// empties, and BildBidSide rescans.
    /// </summary>
    private void AddToBidSide(Level2Entry update) {
      // While PrivateBid is 0 this branch is skipped, so a higher bid does not replace the set; it
      // falls to the else branch, where it is only removed from the set.
      if ((double.IsNaN(PrivateBid) || update.BidPx > PrivateBid) && !PrivateBid.Equals(0)) {
        // A suspended order never becomes the best bid, and the old set is kept.
        if (!update.Suspended) {
          _bidMarketMakers.Clear();
          _bidMarketMakers.Add(update.OrderID, update);
          FireBidMarketMakerChanged();
          PrivateBid = update.BidPx;
        }
      } else {
        if (update.BidPx.Equals(PrivateBid)) {
          if (!_bidMarketMakers.ContainsKey(update.OrderID)) {
            if (!update.Suspended) {
              _bidMarketMakers.Add(update.OrderID, update);
              FireBidMarketMakerChanged();
            }
          } else {
            // A member at an unchanged price is stored again without raising the event.
            _bidMarketMakers[update.OrderID] = update;
          }
        } else {
          // This covers a member whose price moved off the best bid; for a non-member,
          // RemoveFromBidSide does nothing.
          RemoveFromBidSide(update);
        }
      }
    }

    /// <summary>
    /// Dropping the last member triggers a full rescan instead of leaving the best bid empty;
    /// otherwise listeners get the shorter list.
    /// </summary>
    private void RemoveFromBidSide(Level2Entry item) {
      if (_bidMarketMakers.TryGetValue(item.OrderID, out var entry)) {
        _bidMarketMakers.Remove(item.OrderID);
        if (BidCount == 0) {
          // This runs inside HandleUpdate's lock, and BildBidSide locks again; that is allowed
          // because a C# lock is reentrant on the same thread.
          BildBidSide();
        } else {
          FireBidMarketMakerChanged();
        }
      }
    }

    /// <summary>
    /// Rebuilds the best-bid set from all non-suspended orders in two passes: find the highest bid,
    /// then collect every order at exactly that price. If no order qualifies, bestBid stays NaN and
    /// the set ends up empty.
    /// </summary>
    private void BildBidSide() {
      var bestBids = new Dictionary<string, Level2Entry>();
      double bestBid = double.NaN;
      lock (_dictionaryLock) {
        foreach (var item in _level2Dictionary.Values) {
          if (item.Suspended) {
            continue;
          }

          // A bid of 0 wins at once and ends the scan. Ask-only entries carry a NaN bid, which
          // fails every comparison, so it never displaces a real bid.
          if (double.IsNaN(bestBid) || item.BidPx > bestBid || item.BidPx.Equals(0d)) {
            bestBid = item.BidPx;
            if (bestBid.Equals(0d)) {
              break;
            }
          }
        }

        foreach (var item in _level2Dictionary.Values) {
          if (!item.Suspended && !double.IsNaN(bestBid) && item.BidPx.Equals(bestBid)) {
            bestBids.Add(item.OrderID, item);
          }
        }

        // The new dictionary replaces the old one instead of being copied into it.
        _bidMarketMakers = bestBids;
        FireBidMarketMakerChanged();
        PrivateBid = bestBid;
      }
    }

    /// <summary>
    /// Mirrors AddToBidSide, with lower prices winning. double.MaxValue takes the role that 0 has
    /// for bids, so while PrivateAsk is MaxValue a lower ask does not replace the set.
    /// </summary>
    private void AddToAskSide(Level2Entry update) {
      if ((double.IsNaN(PrivateAsk) || update.AskPx < PrivateAsk) && !PrivateAsk.Equals(double.MaxValue)) {
        if (!update.Suspended) {
          _askMarketMakers.Clear();
          _askMarketMakers.Add(update.OrderID, update);
          FireAskMarketMakerChanged();
          PrivateAsk = update.AskPx;
        }
      } else {
        if (update.AskPx.Equals(PrivateAsk)) {
          if (!_askMarketMakers.ContainsKey(update.OrderID)) {
            if (!update.Suspended) {
              _askMarketMakers.Add(update.OrderID, update);
              FireAskMarketMakerChanged();
            }
          } else {
            _askMarketMakers[update.OrderID] = update;
          }
        } else {
          RemoveFromAskSide(update);
        }
      }
    }

    private void RemoveFromAskSide(Level2Entry item) {
      if (_askMarketMakers.TryGetValue(item.OrderID, out var entry)) {
         _askMarketMakers.Remove(item.OrderID);
        if (AskCount == 0) {
          BildAskSide();
        } else {
          FireAskMarketMakerChanged();
        }
      }
    }

    /// <summary>
    /// Mirrors BildBidSide: the lowest non-suspended ask wins, and every order at exactly that
    /// price forms the new set.
    /// </summary>
    private void BildAskSide() {
      var bestAsks = new Dictionary<string, Level2Entry>();
      double bestAsk = double.NaN;
      lock (_dictionaryLock) {
        foreach (var item in _level2Dictionary.Values) {
          if (item.Suspended) {
            continue;
          }

          // A MaxValue ask wins at once and stops the scan, mirroring the bid side.
          if (double.IsNaN(bestAsk) || item.AskPx < bestAsk || item.AskPx.Equals(double.MaxValue)) {
            bestAsk = item.AskPx;
            if (bestAsk.Equals(double.MaxValue)) {
              break;
            }
          }
        }

        foreach (var item in _level2Dictionary.Values) {
          if (!item.Suspended && !double.IsNaN(bestAsk) && item.AskPx.Equals(bestAsk)) {
            bestAsks.Add(item.OrderID, item);
          }
        }

        _askMarketMakers = bestAsks;
        FireAskMarketMakerChanged();
        PrivateAsk = bestAsk;
      }
    }

    /// <summary>
    /// The list is rebuilt before the event fires, so handlers that read BidMarketMakers see the
    /// new set; the event itself carries no argument.
    /// </summary>
    private void FireBidMarketMakerChanged() {
      _bidMarketList = BuildBidMarketMakerList();
      OnBidMarketMakerChanged?.Invoke(null);
    }

    /// <summary>
    /// Joins the order IDs of the best-bid set with a comma and a space, for example "A, B"; an
    /// empty set gives an empty string. The order follows dictionary enumeration.
    /// </summary>
    protected virtual string BuildBidMarketMakerList() {
      string list = string.Empty;
      foreach (Level2Entry entry in _bidMarketMakers.Values) {
        list += $"{(list == string.Empty ? "" : ", ")}{entry.OrderID}";
      }

      return list;
    }

    private void FireAskMarketMakerChanged() {
      _askMarketList = BuildAskMarketMakerList();
      OnAskMarketMakerChanged?.Invoke(null);
    }

    protected virtual string BuildAskMarketMakerList() {
      string list = string.Empty;
      foreach (Level2Entry entry in _askMarketMakers.Values) {
        list += $"{(list == string.Empty ? "" : ", ")}{entry.OrderID}";
      }

      return list;
    }

    /// <summary>
    /// UpdatesSuspended stays set for the whole reset. Both events fire after the clear, so
    /// listeners see empty lists before base.Reset runs.
    /// </summary>
    protected override void Reset() {
      UpdatesSuspended = true;

      lock (_dictionaryLock) {
        _level2Dictionary.Clear();
        _bidMarketMakers.Clear();
        _askMarketMakers.Clear();
      }

      PrivateAsk = double.NaN;
      PrivateBid = double.NaN;
      FireAskMarketMakerChanged();
      FireBidMarketMakerChanged();
      base.Reset();
      UpdatesSuspended = false;
    }

    public override InstrumentDefinitionClass Instrument {
      get => base.Instrument;
      set {
        // Assigning the same instrument does nothing. Without an entry assembly there is no price
        // handler, so the setter returns and the instrument is never stored.
        if (Assembly.GetEntryAssembly() == null || base.Instrument == value) {
          return;
        }

        if (base.Instrument != null) {
          // Interest in the old symbol is dropped before the new one is added, so only the current
          // symbol stays subscribed through this control.
          _priceHandler.RemoveInterest(base.Instrument.Symbol);
        }

        base.Instrument = value;
        if (base.Instrument != null) {
          _priceHandler.AddInterest(base.Instrument.Symbol, base.Instrument.SymbolSfx);
        }
      }
    }

    /// <summary>
    /// Size of the current best-bid set; RemoveFromBidSide uses it to decide whether to rebuild.
    /// </summary>
    protected int BidCount => _bidMarketMakers.Count;

    protected int AskCount => _askMarketMakers.Count;

    /// <summary>
    /// Comma-separated order IDs, as last built by FireBidMarketMakerChanged.
    /// </summary>
    protected string BidMarketMakers => _bidMarketList;

    protected string AskMarketMakers => _askMarketList;

    private double PrivateBid
    {
      get => _privateBid;
      set => _privateBid = value;
    }

    private double PrivateAsk
    {
      get => _privateAsk;
      set => _privateAsk = value;
    }

    protected override void Dispose(bool disposing) {
      if (!_disposed) {
        // _disposed is set first, so any later HandleUpdate returns at its check instead of
        // touching the dictionaries nulled below.
        _disposed = true;

        if (_priceHandler != null) {
          _priceHandler.Dispose();
          _priceHandler = null;
        }

        // Taking the lock here waits for an update already in progress to finish before the
        // dictionaries are nulled.
        lock (_dictionaryLock) {
          _bidMarketMakers = null;
          _askMarketMakers = null;
          _level2Dictionary = null;
        }
      }

      base.Dispose(disposing);
    }
  }
}
