using System.Drawing;

namespace L2.CommonControls.VisualStyle.PreDefinedColours
{
    /// <summary>
    /// Class for L2 Order Status Colours 
    /// </summary>
	public static class OrderStatusColours
	{
		/// <summary>
		/// Status Filled
		/// </summary>
		public static Color filledColour = Color.FromArgb(128, 255, 128);

		/// <summary>
		/// Status Partially Filled
		/// </summary>
		public static Color partiallyFilledColour = Color.FromArgb(192, 255, 192);

		/// <summary>
		/// Status Parked
		/// </summary>
		public static Color parkedColour = Color.SandyBrown;

		/// <summary>
		/// Status Replaced
		/// </summary>
		public static Color replacedColour = Color.LightCyan;

		/// <summary>
		/// Status Expired
		/// </summary>
		public static Color expiredColour = Color.FromArgb(192, 128, 255);

		/// <summary>
		/// Status Done For Day
		/// </summary>
		public static Color doneForDayColour = Color.PowderBlue;

		/// <summary>
		/// Status Cancelled
		/// </summary>
		public static Color cancelledColour = Color.FromArgb(255, 192, 128);

		/// <summary>
		/// Status Stopped
		/// </summary>
		public static Color stoppedColour = Color.Gray;

		/// <summary>
		/// Status Rejected
		/// </summary>
		public static Color rejectedColour = Color.FromArgb(255, 128, 128);

		/// <summary>
		/// Status Suspended
		/// </summary>
		public static Color suspendedColour = Color.MistyRose;

		/// <summary>
		/// Status New
		/// </summary>
		public static Color newColour = Color.FromArgb(255, 255, 128);

		/// <summary>
		/// Status Placing
		/// </summary>
		public static Color placingColour = Color.FromArgb(255, 255, 0);

		/// <summary>
		/// Status Removed
		/// </summary>
		public static Color removedColour = Color.FromArgb(153, 134, 117);

		/// <summary>
		/// Status Pending New
		/// </summary>
		public static Color pendingNewColour = Color.NavajoWhite;
	}

    /// <summary>
    /// Class for L2 Market Trading Sattus Colours 
    /// </summary>
	public static class MarketStatusColours
	{
		/// <summary>
		/// Deal Status
		/// </summary>
		public static Color L2MktStatusDeal = Color.FromArgb(255, 255, 100);

		/// <summary>
		/// Close Status
		/// </summary>
		public static Color L2MktStatusClosed = Color.White;

		/// <summary>
		/// Suspended Status
		/// </summary>
		public static Color L2MktStatusSuspended = Color.Red;

		/// <summary>
		/// Auction Status
		/// </summary>
		public static Color L2MktStatusAuction = Color.FromArgb(224, 128, 64);

		/// <summary>
		/// Trade At Last
		/// </summary>
		public static Color L2MktStatusTradeAtLast = Color.Purple;
	}

	/// <summary>
	/// Shared colours for trade direction. They are public static fields, not constants, so any
	/// caller can reassign them for the whole process.
	/// </summary>
	public static class L2TradeColours
	{
        /// <summary>
        /// Buy is a mid blue rather than a named colour, so it is not confused with CornflowerBlue
        /// used for an up tick.
        /// </summary>
        public static Color Buy = Color.FromArgb(50, 50, 255);
        public static Color Sell = Color.Red;
        /// <summary>
        /// Neutral is the same green as L2TickColours.Neutral; change both together to keep
        /// direction and tick displays matching.
        /// </summary>
        public static Color Neutral = Color.FromArgb(51, 150, 0);
    }

	/// <summary>
	/// Colours for price tick direction. Down shares Color.Red with L2TradeColours.Sell.
	/// </summary>
	public static class L2TickColours
	{
        public static Color Up = Color.CornflowerBlue;
		public static Color Down = Color.Red;
		public static Color Neutral = Color.FromArgb(51, 150, 0);
    }

	/// <summary>
	/// Screen-wide palette. L2Orange has the same value as MarketStatusColours.L2MktStatusAuction,
	/// so changing one does not change the other.
	/// </summary>
	public static class L2ScreenColours
	{
		public static Color L2Orange = Color.FromArgb(224, 128, 64);
		/// <summary>
		/// L2LightGrey (102,102,102) is lighter than L2DarkGrey (75,75,75); the names only compare
		/// the two with each other.
		/// </summary>
		public static Color L2LightGrey = Color.FromArgb(102, 102, 102);
		public static Color L2DarkGrey = Color.FromArgb(75, 75, 75);

		/// <summary>
		/// Indicates the background color screens.
		/// </summary>
		public static Color L2BackColor = Color.Black;

		/// <summary>
		/// Indicates the foreground color screens.
		/// </summary>
		public static Color L2ForeColor = Color.White;


		/// <summary>
		/// Alternating grid row backgrounds: row style 1 is a pale yellow and row style 2 is white.
		/// </summary>
		public static Color L2GridRowBackGround1 = Color.FromArgb(254, 249, 206);
		public static Color L2GridRowBackGround2 = Color.White;
		/// <summary>
		/// Selection colours are the same whether or not the grid has focus, so focus does not
		/// change how a selected row looks.
		/// </summary>
		public static Color L2GridSelectionBackColor = Color.LightGray;
		public static Color L2GridSelectionForeColor = Color.Black;
		public static Color L2GridInactiveSelBackColor = Color.LightGray;
		public static Color L2GridInactiveSelForeColor = Color.Black;
		public static Color L2GridLineColor = Color.Black;
		public static Color L2GridOutlineColor = Color.Gray;

		/// <summary>
		/// Error Background 
		/// </summary>
		public static Color L2ErrorBackground = Color.FromArgb(242, 146, 146);
		/// <summary>
		/// ControlBackground 
		/// </summary>
		public static Color L2ControlBackground = Color.White;

		/// <summary>
		/// Disabled Background(Default System Control color) 
		/// </summary>
		public static Color L2DisabledBackground = SystemColors.Control;

		/// <summary>
		/// Warning Background 
		/// </summary>
		public static Color L2WarningBackground = Color.Orange;
	}

	/// <summary>
	/// Enabled and disabled foreground pair. The disabled Gray is not the same as
	/// L2DisabledBackground, which follows the system control colour.
	/// </summary>
	public static class L2EnabledColours
	{
		public static Color L2EnabledColour = Color.White;
		public static Color L2DisabledColour = Color.Gray;
	}
}
