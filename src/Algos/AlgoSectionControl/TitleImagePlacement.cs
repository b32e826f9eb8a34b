/*
 * Where a section title's image sits relative to the title text.
 */
namespace L2.CommonControls.Algos.AlgoSectionControl
{
    public enum TitleImagePlacement
    {
        AfterTitle,
        Centered,
        BeforeTitle,
    }
}
