/*
 * Tells whether a given epic string is a vanilla option.
 */
namespace L2.CommonControls.BrokerVanillaOptionWarning.VanillaOptionChecker.Interfaces
{
    public interface IVanillaOptionRecognaizer
    {
        bool IsVanillaOption(string epic);
    }
}
