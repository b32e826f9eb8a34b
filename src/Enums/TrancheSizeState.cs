/*
 * Tranche size fractions from one half to one tenth, or unspecified.
 */
namespace L2.CommonControls.Enums
{
    internal enum TrancheSizeState
    {
        Unspecified,
        OneHalf,
        OneThrird,
        OneFourth,
        OneFifth,
        OneTenth
    }
}
