namespace L2.CommonControls.Ladder
{
    /// <summary>
    /// The ladder's display options, shared by the ladders that pop up beside a price field or a
    /// grid row.
    /// </summary>
    public static class Ladder
    {
        /// <summary>
        /// How the level under the mouse is highlighted. VANILLA fills the row in the colour of
        /// the order's side.
        /// </summary>
        public enum GFX_MODE
        {
            VANILLA
        }

        /// <summary>
        /// The side of the given screen point that the ladder opens on.
        /// </summary>
        public enum ESideToAppearOn
        {
            LEFT,
            RIGHT
        }
    }
}
