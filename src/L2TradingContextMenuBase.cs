/*
 * Builds a trading window's right-click menu in a fixed order: the L2 items, a separator, then one
 * item per EL2TradingMenuNames value. Every L2 item, and each trading item except DefaultAccount,
 * sends its command name and the menu's symbols to L2Application.Commands.Action. The
 * DefaultAccount submenu lists sub-account and profile account names and is rebuilt when it opens
 * and when DefaultAccountToUse changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls
{
    /// <summary>
    /// Right-click menu of a trading window: the L2 items (each asks the launcher to open its window
    /// for the menu's symbols, at most SymbolLimit of them) and the trading items, among them the
    /// default account to deal on; choosing one raises OnDefaultAccountChanged.
    /// </summary>
    public class L2TradingContextMenuBase : ContextMenuStrip
    {
        /// <summary>
        /// Values become menu items in declaration order; each name is both the command name and,
        /// after "MenuItem_", the translation key.
        /// </summary>
        public enum EL2TradingMenuNames
        {
            DefaultAccount,
            DisableConfirmations,
            ProfileManager,
            LadderDealing,
            SingleStockMode
        }

        private readonly L2ContextMenuItemCollection _l2Items = new L2ContextMenuItemCollection();
        private readonly Dictionary<EL2TradingMenuNames, ToolStripMenuItem> _tradingItems = new Dictionary<EL2TradingMenuNames, ToolStripMenuItem>();
        /// <summary>
        /// Compared by string equality with the submenu entries to decide which one is ticked; null
        /// ticks none.
        /// </summary>
        private string _defaultAccountToUse;

        public L2TradingContextMenuBase()
        {
            foreach (KeyValuePair<L2ContextMenuItemIDs, ToolStripMenuItem> item in _l2Items)
            {
                L2ContextMenuItemIDs id = item.Key;
                // The symbols are read at click time: with seven symbols A to G and SymbolLimit 5
                // the argument is "A B C D E"; with no symbols, or SymbolLimit 0, it is an empty
                // string.
                item.Value.Click += (s, e) => L2Application.Commands.Action(id.ToString(), string.Join(" ", Symbols.Take(SymbolLimit)));
                Items.Add(item.Value);
            }
            Items.Add(new ToolStripSeparator());
            foreach (EL2TradingMenuNames name in Enum.GetValues(typeof(EL2TradingMenuNames)))
            {
                var item = new ToolStripMenuItem(Translator.Instance.GetWord("MenuItem_" + name)) { Name = name.ToString() };
                // DefaultAccount gets no command of its own; it only opens the account submenu.
                if (name != EL2TradingMenuNames.DefaultAccount)
                {
                    EL2TradingMenuNames command = name;
                    item.Click += (s, e) => L2Application.Commands.Action(command.ToString(), string.Join(" ", Symbols.Take(SymbolLimit)));
                }
                _tradingItems.Add(name, item);
                Items.Add(item);
            }
            // Rebuilt on each opening so new sub-accounts or profiles appear; the immediate fill
            // gives the submenu entries before its first opening.
            _tradingItems[EL2TradingMenuNames.DefaultAccount].DropDownOpening += (s, e) => FillAccounts();
            FillAccounts();
        }

        /// <summary>A menu for the instrument; without trading items when withTradingItems is false.</summary>
        public static L2TradingContextMenuBase GetContextMenuForInstrument(InstrumentDefinitionClass instrument, bool withTradingItems)
        {
            var menu = new L2TradingContextMenuBase();
            if (!withTradingItems)
            {
                // Removes every trading item, DefaultAccount included, leaving the L2 items and
                // the separator.
                foreach (EL2TradingMenuNames name in Enum.GetValues(typeof(EL2TradingMenuNames))) menu.RemoveL2TradingItem(name);
            }
            return menu;
        }

        public event SingleParamDelegate<string> OnDefaultAccountChanged;

        /// <summary>The symbols the L2 items open their windows for.</summary>
        public List<string> Symbols { get; } = new List<string>();

        public int SymbolLimit { get; set; } = 5;

        /// <summary>The account (or profile) the window deals on; it is ticked in the default account list.</summary>
        public string DefaultAccountToUse
        {
            get { return _defaultAccountToUse; }
            set
            {
                _defaultAccountToUse = value;
                FillAccounts();
            }
        }

        public void RemoveL2Item(L2ContextMenuItemIDs id)
        {
            if (!_l2Items.ContainsKey(id)) return;
            Items.Remove(_l2Items[id]);
            _l2Items.RemoveItem(id);
        }

        public void RemoveL2TradingItem(EL2TradingMenuNames name)
        {
            ToolStripMenuItem item;
            if (!_tradingItems.TryGetValue(name, out item)) return;
            Items.Remove(item);
            _tradingItems.Remove(name);
            item.Dispose();
        }

        private void FillAccounts()
        {
            ToolStripMenuItem accounts;
            // Once the DefaultAccount item has been removed there is nothing to fill.
            if (!_tradingItems.TryGetValue(EL2TradingMenuNames.DefaultAccount, out accounts)) return;
            accounts.DropDownItems.Clear();
            // Sub-account names come first, then profile names; duplicates are not merged, so a
            // name in both lists appears twice and both entries are ticked when it is the default.
            IEnumerable<string> names = AccountManager.Instance.SubAccounts.Select(a => a.Account)
                .Concat(ProfileManager.Instance.Profiles.Select(p => p.Account));
            foreach (string name in names)
            {
                string account = name;
                var item = new ToolStripMenuItem(account) { Checked = account == _defaultAccountToUse };
                // The setter rebuilds the submenu, ticking this account, before
                // OnDefaultAccountChanged is raised with it.
                item.Click += (s, e) =>
                {
                    DefaultAccountToUse = account;
                    if (OnDefaultAccountChanged != null) OnDefaultAccountChanged(account);
                };
                accounts.DropDownItems.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The L2 item collection is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing) _l2Items.Dispose();
            base.Dispose(disposing);
        }
    }
}
