using System.Linq;
using System.Windows.Forms;

namespace L2.CommonControls.Tests
{
    /// <summary>Finds the controls of a window the way a user sees them: by name.</summary>
    internal static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
