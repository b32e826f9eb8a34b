using System.Drawing;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Contains properties and methods shared by Depth Panel classes.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Defines the names for the standard set of order columns in the depth panel tables.
        /// </summary>
        public static string ASK_PRICE_COL_NAME = "AskPrice";
        /// <summary>
        /// Column names of the combined bid/ask table; the dataset code indexes rows by these
        /// strings, so renaming one means changing every user.
        /// </summary>
        public static string BID_PRICE_COL_NAME = "BidPrice";
        public static string ASK_VOL_COL_NAME = "AskVolume";
        public static string BID_VOL_COL_NAME = "BidVolume";
        public static string ASK_AGGVOL_COL_NAME = "AskAgg";
        public static string BID_AGGVOL_COL_NAME = "BidAgg";
        public static string ASK_ORDERID_COL_NAME = "AskOrderID";
        public static string BID_ORDERID_COL_NAME = "BidOrderID";
        public static string BID_AMEND_COL_NAME = "BidAmend";
        public static string ASK_AMEND_COL_NAME = "AskAmend";
        public static string DELETE_COL_NAME = "Delete";
        /// <summary>
        /// The side keys that Render passes for the bid and the ask.
        /// </summary>
        public const string BID = "Bid";
        public const string ASK = "Ask";

        /// <summary>
        /// Default colours for Depth panels.
        /// </summary>
        public static class Colours
        {
            /// <summary>
            /// Buy is a light blue; sell is plain red.
            /// </summary>
            public static Color Buy = Color.FromArgb(100, 180, 255);
            public static Color Sell = Color.Red;
        }

    }
}
