/*
 * Builds a fixed set of translated, iconed context menu items keyed by id and lets callers look
 * them up, test for them, remove them and enumerate them. A table of private property entries
 * supplies each id's caption key, bitmap and optional drop-down captions. The constructor turns
 * each entry into a ToolStripMenuItem with its own cloned image, unless there is no entry
 * assembly, in which case the collection stays empty. RemoveItem disposes an item's image before
 * dropping it, and Dispose clears the entries and disposes the menu items still held.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls
{
    /// <summary>
    /// This class holds the Context menuitem collection and provides lookup facilities
    /// </summary>
    public class L2ContextMenuItemCollection : IEnumerable<KeyValuePair<L2ContextMenuItemIDs, ToolStripMenuItem>>, System.IDisposable
    {
        /// <summary>
        /// Filled once by the constructor and shrunk only by RemoveItem, so each id appears at most
        /// once.
        /// </summary>
        private readonly Dictionary<L2ContextMenuItemIDs, ToolStripMenuItem> _items =
            new Dictionary<L2ContextMenuItemIDs, ToolStripMenuItem>(); 

        /// <summary>
        /// Get the item with a specific id
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ToolStripMenuItem this[L2ContextMenuItemIDs index]
        {
            // The dictionary indexer throws KeyNotFoundException for a removed id, or for any id
            // when the collection was left empty in design mode, so check ContainsKey first.
            get { return _items[index]; }            
        }


        /// <summary>
        /// Field initializers run before the constructor body, so this table and the Translator
        /// call in its last entry run even in design mode. Only SendToWP gets drop-down captions:
        /// one already-translated word and a literal "-".
        /// </summary>
        private readonly ICollection<L2MenuItemProperty> _l2MenuItemProperties = new []
                                                               {
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.L2Screen, "MenuItem_L2Screen", Resources.L2_Icon),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.TickChart, "MenuItem_TickChart", Resources.TickChart),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.Trigger, "MenuItem_Trigger", Resources.TriggerPage),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.Ticker, "MenuItem_Ticker", Resources.TickerControl),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.Alert, "MenuItem_Alerts", Resources.Alert),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.ReutersNews, "MenuItem_ReutersNews", CommonResources.ReutersNews),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.ReutersFund, "MenuItem_ReutersFundamentals", CommonResources.ReutersNews),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.TimeAndSales, "MenuItem_TimeSales", Resources.TimeAndSales),
                                                                   new L2MenuItemProperty(L2ContextMenuItemIDs.SendToWP, "MenuItem_SendToWatchlist", Resources.Watchlist_Pro_Mini, Translator.Instance.GetWord("MenuItem_NewWatchlist"),"-"),
                                                               };

        /// <summary>
        /// Default constructor
        /// </summary>
        public L2ContextMenuItemCollection()
        {
            // return if in deisgn mode
            if (Assembly.GetEntryAssembly() == null) return; 
            // Each table entry yields exactly one menu item.
            foreach (L2MenuItemProperty l2MenuItemProperty in _l2MenuItemProperties)
            {
                // The caption key is translated here, and the image is cloned so the item owns a
                // separate bitmap. ReutersNews and ReutersFund share one source bitmap, so
                // disposing one item's image leaves the other intact. Name becomes the enum
                // member's name, e.g. "TickChart".
                ToolStripMenuItem menuItem = new ToolStripMenuItem(Translator.Instance.GetWord(l2MenuItemProperty.CaptionInv), (Bitmap)l2MenuItemProperty.Image.Clone())
                {
                    Name = l2MenuItemProperty.ID.ToString()
                };
                // Null for entries built with the three-argument constructor. Each string is added
                // as a plain text item.
                if (l2MenuItemProperty.DropDownItems != null)
                    foreach (var i in l2MenuItemProperty.DropDownItems)
                    { menuItem.DropDownItems.Add(i); }
                // Dictionary.Add throws ArgumentException if the table repeats an id.
                _items.Add(l2MenuItemProperty.ID,  menuItem);
            }
        }

        /// <summary>
        /// Check for the presence of an item in this collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool ContainsValue(ToolStripMenuItem item)
        {
            // ToolStripMenuItem does not override Equals, so this is a reference match against the
            // stored items.
            return _items.ContainsValue(item);
        }

        /// <summary>
        /// Check presence of an id in this collection
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(L2ContextMenuItemIDs key)
        {
            return _items.ContainsKey(key);
        }

        /// <summary>
        /// Remove an item from this collection
        /// </summary>
        /// <param name="item"></param>
        public void RemoveItem(L2ContextMenuItemIDs item)
        {
            // An id that is not present is silently ignored.
            if (_items.ContainsKey(item))
            {
                Image image = _items[item].Image;
                if (image != null)
                {
                    // Only the image is disposed here. Once removed, the menu item belongs to the
                    // caller, because Dispose below reaches only the items still in the
                    // dictionary.
                    image.Dispose();
                }
                _items.Remove(item);
            }
        }

        /// <summary>
        /// IEnumerable method impl
        /// </summary>
        /// <returns></returns>
	    public IEnumerator<KeyValuePair<L2ContextMenuItemIDs, ToolStripMenuItem>> GetEnumerator()
	    {
	        // Yields the live items. Calling RemoveItem during enumeration modifies the dictionary
	        // and makes the enumerator throw InvalidOperationException.
	        return _items.GetEnumerator();
	    }

        /// <summary>
        /// IEnumerable method impl
        /// </summary>
        /// <returns></returns>
	    IEnumerator IEnumerable.GetEnumerator()
	    {
	        return _items.GetEnumerator();
	    }

        /// <summary>
        /// IDisposable method impl
        /// </summary>
	    public void Dispose()
	    {
	        if (_l2MenuItemProperties != null)
	        {
	            foreach (L2MenuItemProperty item in _l2MenuItemProperties)
	            {
	                // Entry disposal only drops each entry's bitmap reference. The bitmaps that
	                // get disposed are the clones owned by the menu items.
	                item.Dispose();
	            }
	        }
            if (_items != null)
            {
                foreach (ToolStripMenuItem item in _items.Values)
                {
                    item.Dispose();
                }
            }
	    }

	    /// <summary>
	    /// Immutable description of one menu item: id, caption translation key, source bitmap and
	    /// optional drop-down captions.
	    /// </summary>
	    private class L2MenuItemProperty : System.IDisposable
	    {
	        private readonly string[] _dropDownItems;
	        private readonly L2ContextMenuItemIDs _id;
	        private readonly string _captionInv;
	        private Bitmap _image;

	        public L2MenuItemProperty(L2ContextMenuItemIDs id, string captionInv, Bitmap image)
	        {
	            _id = id;
	            _captionInv = captionInv;
	            _image = image;
	        }

            /// <summary>
            /// Called with no extra arguments, this gives an empty array rather than null, which
            /// the constructor's loop handles as no drop-down items.
            /// </summary>
            public L2MenuItemProperty(L2ContextMenuItemIDs id, string captionInv, Bitmap image, params string[] dropDownItems) : this(id, captionInv, image)
	        {
	            _dropDownItems = dropDownItems;
	        }

	        public L2ContextMenuItemIDs ID
	        {
	            get { return _id; }
	        }

	        public string CaptionInv
	        {
	            get { return _captionInv; }
	        }

	        public Bitmap Image
	        {
	            get { return _image; }
	        }

	        public string[] DropDownItems
	        {
	            get { return _dropDownItems; }
	        }

            public void Dispose()
            {
                // Afterwards Image returns null, so the entry can no longer supply a bitmap to
                // clone.
                _image = null;
            }
	    }

	}      
}
