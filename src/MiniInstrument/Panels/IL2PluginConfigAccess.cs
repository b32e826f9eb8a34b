/*
 * Extends the plugin configuration contract with a settable handle to a local configuration
 * repository.
 */
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls.MiniInstrument.Panels
{
    public interface IL2PluginConfigAccess : IL2PluginConfig
    {
        IL2LocalConfigRepositoryPluginHandle ConfigurationOptions { get; set; }
    }
}
