/*
 * A context-menu item whose drop-down lists the watchlists of the running watchlist plugin and
 * adds the current instrument's symbol to the watchlist that is clicked. UpdateMenuItems rebuilds
 * the drop-down from the plugin each time it is called. The click handler looks the plugin up
 * again rather than keeping a reference to it. When no plugin is running, or the plugin has no
 * watchlists, a disabled placeholder is shown instead.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.ComponentInterfaces;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.MiniInstrument.Panels
{
    public class WatchListPro_ToolStripMenuItem : ToolStripMenuItem, IHasInstrument
    {
        #region Fields
        private InstrumentDefinitionClass _instrument;
        /// <summary>
        /// Every rebuild of the drop-down reuses this one placeholder instance.
        /// </summary>
        private ToolStripMenuItem _context_menu_NoWatchLists = new ToolStripMenuItem();
        #endregion

        #region Constructors
        public WatchListPro_ToolStripMenuItem()
        {
            _context_menu_NoWatchLists.Name = "_context_menu_NoWatchLists";
            _context_menu_NoWatchLists.Text = "WatchList Pro window is not currently open";

            base.DropDownItems.Add(_context_menu_NoWatchLists);
            this.DropDownItemClicked += new ToolStripItemClickedEventHandler(WatchListPro_ToolStripMenuItem_DropDownItemClicked);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The clicked item's text is used as the watchlist name. Any failure is logged and
        /// swallowed, including a missing Instrument or a plugin that is not an
        /// IWatchlistContainer.
        /// </summary>
        private void WatchListPro_ToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                IL2DotNetLauncherPlugin[] pluginPool = L2Application.GetExecutingPlugins("TRADEBASKET");

                // If no plugin is running when the item is clicked, the click is ignored.
                if (pluginPool.Length == 0)
                {
                    return;
                }

                // Only the first running plugin is used.
                IWatchlistContainer watchlistService = (IWatchlistContainer)pluginPool[0];

                watchlistService.AddToWatchlist(e.ClickedItem.Text, new String[] { Instrument.Symbol }, true);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.Error, "Error adding stocks to watchlist", ex);
            }
        }
        #endregion
        #region Implmentation of IHasInstrument interface
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }
        #endregion

        #region Update items
        internal void UpdateMenuItems()
        {
            try
            {
                // Cleared first so that each call starts from an empty list; this also removes the
                // placeholder added in the constructor.
                DropDownItems.Clear();
                IL2DotNetLauncherPlugin[] pluginPool = L2Application.GetExecutingPlugins("TRADEBASKET");

                if (pluginPool.Length != 0)
                {
                    DropDownItems.Add(Resources.NEW_WATCHLIST_MENU_ITEM);

                    IWatchlistContainer watchlistService = (IWatchlistContainer)pluginPool[0];

                    if (watchlistService.Watchlists.Length != 0)
                    {
                        DropDownItems.Add(new ToolStripSeparator());

                        // Empty names are skipped. For example, watchlists "Tech", "" and "Banks"
                        // give the new-watchlist item, a separator, "Tech" and "Banks".
                        foreach (string str in watchlistService.Watchlists)
                        {
                            if (str.Length > 0)
                            {
                                DropDownItems.Add(str);
                            }
                        }
                    }
                    else
                    {
                        DropDownItems.Add(_context_menu_NoWatchLists);
                        // The placeholder just added is shown disabled.
                        DropDownItems[DropDownItems.Count - 1].Enabled = false;
                    }
                }
                else
                {
                    DropDownItems.Add(_context_menu_NoWatchLists);
                    // After Clear the placeholder is the only item, so it sits at index 0.
                    DropDownItems[0].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.Error, "Error getting watchlist list", ex);
            }
        }
        #endregion
    }
}
