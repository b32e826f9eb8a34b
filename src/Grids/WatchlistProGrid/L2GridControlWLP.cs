/*
 * Sets up a DevExpress grid with one GridView in a dark skin and theme, and builds the cell
 * editors its watchlist columns use: side, order type, validity and account drop-downs, image
 * columns, and trade, remove and cancel buttons. Most builders only create and style an editor and
 * return it for the caller to place. The side builder also attaches its editor to a column and
 * paints the list entries itself. Dispose releases the editors held in fields or added to
 * RepositoryItems. The column helpers look columns up by field name, so those columns must already
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.Grids.Resources;
using L2.CommonControls.ThemeFactory.Themes;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.Business;


namespace L2.CommonControls.Grids.WatchlistProGrid
{
    /// <summary>
    /// Contains all additional methods for the main Watchlist Pro Grid.
    /// </summary>
    public class L2GridControlWLP : GridControl, IDisposable
    {
        #region Fields

        #region Private Fields

        /// <summary>
        /// Holds only the most recently created side editor. Dispose unhooks its draw handler and
        /// disposes it.
        /// </summary>
        private RepositoryItemComboBox _sideComboBox;

        #endregion

        #region Protected Fields



        #endregion

        #region Public Fields

        /// <summary>
        /// These editor fields are released by Dispose whenever they are not null.
        /// </summary>
        public RepositoryItemComboBox _orderTypeComboBox;

        public RepositoryItemComboBox _venueComboBox;

        private RepositoryItemComboBox _validComboBox;

        public RepositoryItemComboBox _accountComboBox;

        /// <summary>
        /// Tag values that mark a trade button's state, plus the tag for the placeholder editor
        /// from DefaultButton.
        /// </summary>
        public const string enabled = "enabled";

        public const string disabled = "disabled";

        public const string _default = "N/A";



        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Null when MainView is not a GridView, which is why Dispose checks it.
        /// </summary>
        public GridView MasterView
        {
            get { return MainView as GridView; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public L2GridControlWLP()
        {
            // BeginInit and EndInit bracket the view setup so the grid initialises with its new
            // view and options in place.
            BeginInit();

            MainView = new GridView();

            Font = new Font("Arial", 8.25f);

            MasterView.OptionsView.ShowIndicator = true;
            MasterView.OptionsView.ShowGroupPanel = false;

            EndInit();
            // The default look-and-feel is switched off first so the named skin takes effect on
            // this grid, and the theme then recolours its rows.
            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.SetSkinStyle("Metropolis Dark");
            MasterView.ApplyTheme(new ThemeFactory.Themes.DarkGray.DarkGreyTheme());

        }

        #endregion

        #region Exposed Public Methods

        /// <summary>
        /// Unlike the direct Columns lookups elsewhere, which yield null for an unknown name, this
        /// throws an ArgumentException whose message is formatted with the missing field name.
        /// </summary>
        public GridColumn Column(string fieldName)
        {
            GridColumn column = MasterView.Columns[fieldName];

            if (column == null)
                throw new ArgumentException(string.Format(L2GridResource.ColumnException, fieldName));

            return column;
        }

        /// <summary>
        /// Creates the side combobox format.
        /// - 'column' is the name of the grid column to apply this formatting
        /// - 'columnIndex' is the index of the column in the grid. It's optional, and will default to 0. 
        /// </summary>
        public RepositoryItemComboBox CreateSideComboBox(GridColumn column, int columnIndex = 0)
        {
            // Each call replaces the stored editor, so only the latest one is tracked for Dispose.
            _sideComboBox = new RepositoryItemComboBox();

            // The entries are the enum names, and the draw handler compares them against the
            // literal text Buy and Sell. Renaming those enum members would send them to the
            // default drawing branch.
            _sideComboBox.Items.Add(RSP.Side.Buy.ToString());
            _sideComboBox.Items.Add(RSP.Side.Sell.ToString());

            _sideComboBox.DrawItem += _sideComboBox_DrawItem;

            // Disabling the text editor limits input to picking one of the list entries.
            _sideComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;

            column.ColumnEdit = _sideComboBox;

            column.VisibleIndex = columnIndex;

            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

            return _sideComboBox;
        }

        /// <summary>
        /// Creates a button to launch the tick chart from.
        /// </summary>
        public RepositoryItemTextEdit CreateTickChartButton()
        {
            // The column named TickChart must already exist, or the indexer returns null and the
            // following lines throw.
            RepositoryItemTextEdit _ticketChartButton = new RepositoryItemTextEdit();
            _ticketChartButton.ContextImageOptions.Image = L2GridResource.TickChartButton;

            // Equal minimum and maximum widths fix the column at 30 pixels. The blank caption
            // leaves the header empty, while the customization caption names it in the column
            // chooser.
            MasterView.Columns["TickChart"].MaxWidth = 30;
            MasterView.Columns["TickChart"].MinWidth = 30;
            MasterView.Columns["TickChart"].Caption = " ";
            MasterView.Columns["TickChart"].CustomizationCaption = "Tick Chart";

            // Adding the editor to RepositoryItems ties it to this grid, and Dispose clears that
            // collection.
            RepositoryItems.Add(_ticketChartButton);

            return _ticketChartButton;
        }

        /// <summary>
        /// Creates a button to launch Reuters news from.
        /// </summary>
        public RepositoryItemTextEdit CreateReutersNewsButton()
        {
            RepositoryItemTextEdit _ticketChartButton = new RepositoryItemTextEdit();
            _ticketChartButton.ContextImageOptions.Image = CommonResources.Reuters_Button;

            // Same layout as the tick chart column, but on ReutersNews, which must already exist.
            MasterView.Columns["ReutersNews"].MaxWidth = 30;
            MasterView.Columns["ReutersNews"].MinWidth = 30;
            MasterView.Columns["ReutersNews"].Caption = " ";
            MasterView.Columns["ReutersNews"].CustomizationCaption = "Reuters News";

            RepositoryItems.Add(_ticketChartButton);

            return _ticketChartButton;
        }

        /// <summary>
        /// Creates the Order Types combobox format.
        /// </summary>
        public RepositoryItemComboBox CreateOrderTypeComboBox(List<string> items)
        {
            // The editor is neither assigned to a column nor added to RepositoryItems here. The
            // caller places it, and the field keeps it for Dispose.
            _orderTypeComboBox = new RepositoryItemComboBox();
            _orderTypeComboBox.Items.AddRange(items);
             _orderTypeComboBox.Appearance.ForeColor = L2ScreenColours.L2ForeColor;
            _orderTypeComboBox.Appearance.BackColor = L2ScreenColours.L2BackColor;
            _orderTypeComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;

            return _orderTypeComboBox;
        }

        /// <summary>
        /// Creates the Valid combobox format.
        /// </summary>
        public RepositoryItemComboBox CreateValidComboBox(List<string> items)
        {
            // Built like the order type editor, but the field is private, so callers reach this
            // editor only through the return value.
            _validComboBox = new RepositoryItemComboBox();
             _validComboBox.Appearance.ForeColor = L2ScreenColours.L2ForeColor;
            _validComboBox.Appearance.BackColor = L2ScreenColours.L2BackColor;

            _validComboBox.Items.AddRange(items);

            _validComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;

            return _validComboBox;
        }

        /// <summary>
        /// Creates the Account combobox format.
        /// </summary>
        public RepositoryItemComboBox CreateAccountComboBox(InstrumentDefinitionClass instrument)
        {
            // A null instrument gets an empty, untracked editor, and the stored account editor is
            // left unchanged.
            if (instrument == null)
                return new RepositoryItemComboBox();

            // Only this path updates the field, so Dispose releases the editor obtained here.
            _accountComboBox = SubAccounts.Instance.GetRepositoryItemComboBox(instrument);

            return _accountComboBox;
        }

        /// <summary>
        /// Creates the Trade Button format, specifically for when the 'Send' button is enabled.
        /// </summary>
        public RepositoryItemButtonEdit CreateTradeButtonEnabled()
        {
            // A new button edit starts with one default button, which the Buttons[0] lines restyle
            // as an image button.
            RepositoryItemButtonEdit TradeButton = new RepositoryItemButtonEdit();

            TradeButton.TextEditStyle = TextEditStyles.DisableTextEditor;

            TradeButton.Appearance.ForeColor = Color.White;
            TradeButton.Appearance.Options.UseForeColor = true;
            TradeButton.Buttons[0].Enabled = true;
            TradeButton.Buttons[0].Kind = ButtonPredefines.Glyph;
            TradeButton.Buttons[0].Image = L2GridResource.Send.ToBitmap();
            // The Tag lets code that later reads the editor tell the enabled and disabled variants
            // apart.
            TradeButton.Tag = enabled;

            return TradeButton;
        }

        /// <summary>
        /// Creates the Trade Button format, specifically for when the 'Send' button is disabled.
        /// </summary>
        public RepositoryItemButtonEdit CreateTradeButtonDisabled()
        {
            RepositoryItemButtonEdit TradeButton = new RepositoryItemButtonEdit();

            TradeButton.TextEditStyle = TextEditStyles.DisableTextEditor;

            TradeButton.Appearance.ForeColor = Color.Gray;
            TradeButton.Appearance.Options.UseForeColor = true;
            // No image is assigned, unlike the enabled variant.
            TradeButton.Buttons[0].Enabled = false;
            TradeButton.Buttons[0].Kind = ButtonPredefines.Glyph;
            TradeButton.Tag = disabled;

            return TradeButton;
        }

        /// <summary>
        /// Creates and formats the Remove Order Button.
        /// </summary>
        public RepositoryItemButtonEdit RemoveOrderButton()
        {
            RepositoryItemButtonEdit RemoveOrderButton = new RepositoryItemButtonEdit();

            RemoveOrderButton.TextEditStyle = TextEditStyles.DisableTextEditor;

            RemoveOrderButton.Appearance.ForeColor = Color.White;
            RemoveOrderButton.Appearance.Options.UseForeColor = true;
            RemoveOrderButton.Buttons[0].Enabled = true;
            RemoveOrderButton.Buttons[0].Kind = ButtonPredefines.Glyph;
            RemoveOrderButton.Buttons[0].Image = L2GridResource.Delete___Clear_copy.ToBitmap();
            // A plain string tag, not one of the shared constants.
            RemoveOrderButton.Tag = "Remove";

            return RemoveOrderButton;
        }

        /// <summary>
        /// This button does nothing.
        /// </summary>
        public RepositoryItemTextEdit DefaultButton()
        {
            RepositoryItemTextEdit DefaultButton = new RepositoryItemTextEdit();
            // Has no button and carries only the _default tag.
            DefaultButton.Tag = _default;

            return DefaultButton;
        }

        /// <summary>
        /// Creates and formats the Cancel Order Button.
        /// </summary>
        public RepositoryItemButtonEdit CancelOrderButton()
        {
            RepositoryItemButtonEdit CancelOrderButton = new RepositoryItemButtonEdit();

            CancelOrderButton.TextEditStyle = TextEditStyles.DisableTextEditor;

            CancelOrderButton.Appearance.ForeColor = Color.White;
            CancelOrderButton.Appearance.Options.UseForeColor = true;
            CancelOrderButton.Buttons[0].Enabled = true;
            CancelOrderButton.Buttons[0].Kind = ButtonPredefines.Glyph;
            // The kind is set to Glyph, but no image is assigned here, and the tag is the plain
            // string Cancel.
            CancelOrderButton.Tag = "Cancel";

            return CancelOrderButton;
        }

        /// <summary>
        /// Adds a rule that highlights the named column's cells when its data updates. It uses the
        /// predefined appearance named by formattingName, held for duration as HighlightTime, after
        /// each change matching trigger.
        /// </summary>
        public void CreateFormattingRule(
            string column,
            string name,
            string formattingName,
            FormatConditionDataUpdateTrigger trigger,
            int duration)
        {
            GridFormatRule gridFormatRule = new GridFormatRule();
            FormatConditionRuleDataUpdate formatConditionRuleDataUpdate = new FormatConditionRuleDataUpdate();
            // The indexer returns null for an unknown name, and that case is not checked here.
            gridFormatRule.Column = MasterView.Columns[column];
            gridFormatRule.Name = name;
            formatConditionRuleDataUpdate.HighlightTime = duration;
            formatConditionRuleDataUpdate.PredefinedName = formattingName;
            formatConditionRuleDataUpdate.Trigger = trigger;

            // With animation off, the highlight switches on and off without fading. HighPriority
            // lets its appearance win over other styling of the cell.
            formatConditionRuleDataUpdate.AllowAnimation = DefaultBoolean.False;
            formatConditionRuleDataUpdate.Appearance.Options.HighPriority = true;
            gridFormatRule.Rule = formatConditionRuleDataUpdate;
            MasterView.FormatRules.Add(gridFormatRule);
        }

        /// <summary>
        /// Lays out the core columns left to right at indexes 0 to 8. Every named column must
        /// exist, and Splitter is capped at 5 pixels wide.
        /// </summary>
        public void DefaultColumnsVisibleIndexes()
        {
            MasterView.Columns["Symbol"].VisibleIndex = 0;
            MasterView.Columns["Quantity"].VisibleIndex = 1;
            MasterView.Columns["PriceLevel"].VisibleIndex = 2;
            MasterView.Columns["OrderType"].VisibleIndex = 3;
            MasterView.Columns["Valid"].VisibleIndex = 4;
            MasterView.Columns["Side"].VisibleIndex = 5;
            MasterView.Columns["Account"].VisibleIndex = 6;
            MasterView.Columns["TradeButtons"].VisibleIndex = 7;
            MasterView.Columns["Splitter"].VisibleIndex = 8;
            MasterView.Columns["Splitter"].MaxWidth = 5;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Custom draw function to make the side column on the watch list Green on Buy, Red on Sell, no fill otherwise.
        /// </summary>
        private void _sideComboBox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // A null or empty item is marked handled with nothing painted.
            string item = e.Item as string;
            if (string.IsNullOrEmpty(item))
            {
                e.Handled = true;
                return;
            }

            // Set the background color of the item
            switch (item)
            {
                case "Buy":
                {
                    // The start and end colours are equal, so the gradient paints a solid Buy fill
                    // across the item bounds, and white text is then drawn over it.
                    using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                               e.Bounds,
                               L2TradeColours.Buy,
                               L2TradeColours.Buy,
                               System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                    {
                        e.Cache.FillRectangle(brush, e.Bounds);
                    }
                }
                    // Set the font color of the item
                    e.Cache.DrawString(
                        e.Item.ToString(),
                        e.Appearance.Font,
                        Brushes.White,
                        e.Bounds);
                    break;

                case "Sell":
                {
                    using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                               e.Bounds,
                               L2TradeColours.Sell,
                               L2TradeColours.Sell,
                               System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                    {
                        e.Cache.FillRectangle(brush, e.Bounds);
                    }

                    // Set the font color of the item
                    e.Cache.DrawString(
                        e.Item.ToString(),
                        e.Appearance.Font,
                        Brushes.White,
                        e.Bounds);
                    break;
                }

                // Any other item only gets the neutral back colour, with no fill or text drawn
                // here.
                default:
                    // Set the background color of the item
                    e.Appearance.BackColor = L2TradeColours.Neutral;
                    break;
            }

            // Prevent the default rendering of the item
            e.Handled = true;
        }

        /// <summary>
        /// Because this hides rather than overrides the base Dispose, it runs when called on this
        /// type or through IDisposable, which the class lists again. It does not run when called
        /// through a GridControl or Component reference.
        /// </summary>
        public new void Dispose()
        {

            // RepositoryItems is cleared before the tracked editors are disposed, and the draw
            // handler is detached before its editor is disposed.
            RepositoryItems.Clear();

            if (_sideComboBox != null)
            {
                _sideComboBox.DrawItem -= _sideComboBox_DrawItem;
                _sideComboBox.Dispose();
            }

            if (_accountComboBox != null)
                _accountComboBox.Dispose();

            if (_orderTypeComboBox != null)
                _orderTypeComboBox.Dispose();

            if (_validComboBox != null)
                _validComboBox.Dispose();

            if (_venueComboBox != null)
                _venueComboBox.Dispose();

            // The view is disposed after all editors and before the base control.
            if (MasterView != null)
            {  
                MasterView.Dispose();
            }
            base.Dispose();
        }
        #endregion    
    }
}
