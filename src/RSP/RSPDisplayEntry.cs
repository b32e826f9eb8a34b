/*
 * Wraps a Level 2 price entry as a row object for a grid. Read-only string properties give the
 * order ID, the formatted bid and ask prices, a compact bid-by-ask volume and a shortened update
 * time. Get methods expose the raw numbers, price directions and suspended flag for colouring and
 * click handling. Property-change notifications from the wrapped entry are raised again with this
 * wrapper as sender. RSPGridHelper applies a shared dark, read-only, headerless look to a grid.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.RSP.Misc;
using L2.CommonControls.ThemeFactory;
using L2.Business.Pricing.Level2;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.RSP
{
    /// <summary>
    /// Holds no values of its own: every property and Get method reads the wrapped entry at the
    /// moment it is called.
    /// </summary>
    public class RSPDisplayEntry
    {
        private RSPLevel2Entry _entry;

        /// <summary>
        /// Raised with this wrapper as first argument and the entry's own string as second, so
        /// listeners get the display row rather than the underlying entry.
        /// </summary>
        public event TwoParamsDelegate<object, string> OnPropertyChanged;

        public RSPDisplayEntry(RSPLevel2Entry entry)
        {
            _entry = entry;

            // With a null entry no subscription is made.
            if (_entry != null)
            {
                _entry.OnPropertyChanged += _entry_OnPropertyChanged;
            }
        }

        private void _entry_OnPropertyChanged(string e)
        {
            // The local copy means the null check and the call use the same delegate instance.
            var handler = OnPropertyChanged;
            handler?.Invoke(this, e);
        }

        public string OrderID => _entry.OrderID;
        public string BidPx => _entry.FormattedBidPx;
        public string AskPx => _entry.FormattedAskPx;
        /// <summary>
        /// Joins bid and ask volume with an x; for example 2500 and 3000 give 2.5x3.
        /// </summary>
        public string Volume => $"{DisplayVolume(_entry.BidVol)}x{DisplayVolume(_entry.AskVol)}";

        /// <summary>
        /// Shows a volume in thousands with one truncated decimal digit: 2500 gives 2.5, 1999 gives
        /// 1.9 rather than 2.0, and 3000 gives 3 with no decimal part.
        /// </summary>
        private string DisplayVolume(decimal vol)
        {
            string volStr;

            // Zero or an unset volume (decimal.MinValue) is shown as 0.
            if (vol == decimal.MinValue || vol == decimal.Zero)
            {
                volStr = "0";
            }
            else
            {
                // Volumes from 100 to 999 are shown as tenths of a thousand with a leading zero,
                // so 450 gives 0.4.
                if (vol > 99 && vol < 1000)
                {
                    volStr = $"0.{(int)(vol / 100)}";
                }
                else
                {
                    int whole = (int)(vol / 1000);
                    // The int casts truncate, so the remainder 500 of 2500 becomes the digit 5
                    // after dividing by 100, while any remainder below 100 gives the digit 0.
                    int fraction = (int)(vol % 1000);
                    if (fraction > 0)
                    {
                        volStr = $"{whole}.{fraction / 100}";
                    }
                    else
                    {
                        volStr = $"{whole}";
                    }
                }
            }
            return volStr;
        }

        public string UpdateTime
        {
            get
            {
                // Keeps the first two characters and the fourth and fifth, dropping the third, so
                // 14:35:07 becomes 1435. A null value or one shorter than five characters shows as
                // empty.
                if (_entry.UpdateTime != null && _entry.UpdateTime.Length >= 5)
                    return _entry.UpdateTime.Substring(0, 2) + _entry.UpdateTime.Substring(3, 2);
                else return string.Empty;
            }
        }

        /// <summary>
        /// These raw values feed the depth control's cell colouring and double-click handling,
        /// separate from the formatted strings bound to the grid columns.
        /// </summary>
        public decimal GetBidVol()
        {
            return _entry.BidVol;
        }

        public decimal GetAskVol()
        {
            return _entry.AskVol;
        }

        public double GetBidPx()
        {
            return _entry.BidPx;
        }

        public double GetAskPx()
        {
            return _entry.AskPx;
        }

        public DirectionChange GetBidDirection()
        {
            return _entry.BidDirectionChange;
        }

        public DirectionChange GetAskDirection()
        {
            return _entry.AskDirectionChange;
        }

        public bool IsSuspended()
        {
            return _entry.Suspended;
        }
    }

    internal class RSPGridHelper
    {
        /// <summary>
        /// Moves the control off the default look and feel onto a dark skin. Only when the main
        /// view is a GridView does it apply the dark grey theme and make the view black-backed,
        /// read-only and unsortable, with no scroll bars, focus highlighting, grid lines,
        /// indicator, group panel or column headers.
        /// </summary>
        public static void Appearance(GridControl gridControl)
        {
            gridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl.LookAndFeel.SetSkinStyle("Metropolis Dark");
            var gridView = gridControl.MainView as GridView;
            if (gridView != null)
            {
                gridView.ApplyTheme(new ThemeFactory.Themes.DarkGray.DarkGreyTheme());
                gridView.Appearance.HeaderPanel.BackColor = Color.Black;
                gridView.Appearance.HeaderPanel.ForeColor = Color.White;
                gridView.Appearance.Empty.BackColor = Color.Black;
                gridView.Appearance.Row.BorderColor = Color.Black;
                gridView.Appearance.Row.Font = new Font("Arial", 8.25f);
                gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
                gridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
                gridView.RowHeight = 15;
                gridView.OptionsBehavior.Editable = false;
                gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
                gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                gridView.FocusRectStyle = DrawFocusRectStyle.None;
                gridView.OptionsSelection.MultiSelect = false;
                gridView.OptionsBehavior.Editable = false;

                gridView.OptionsView.ShowIndicator = false;
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.OptionsCustomization.AllowSort = false;

                gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
                gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
                gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
                gridView.OptionsView.ShowColumnHeaders = false;
            }
        }
    }
}
