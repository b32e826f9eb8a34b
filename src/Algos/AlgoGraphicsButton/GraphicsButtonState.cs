/*
 * Three visual states of a graphics button: normal, highlighted and pressed.
 */
namespace L2.CommonControls.Algos.AlgoGraphicsButton
{
    internal enum GraphicsButtonState
    {
        Normal,
        Highlight,
        Depressed
    }
}
