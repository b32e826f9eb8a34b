namespace L2.CommonControls
{
    /// <summary>
    /// One entry of a display list: the data it stands for (an identifier) and the text it reads as.
    /// </summary>
    public class DisplayItem<TData, TDisplay>
    {
        public DisplayItem(TData data, TDisplay display)
        {
            Data = data;
            Display = display;
        }

        public TData Data { get; private set; }

        public TDisplay Display { get; private set; }

        public override string ToString()
        {
            return Display == null ? string.Empty : Display.ToString();
        }
    }
}
