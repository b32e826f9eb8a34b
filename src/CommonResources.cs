/*
 * Exposes bitmaps from the assembly's CommonResources resources through one static
 * ResourceManager, which the first read creates and later reads reuse; each image property looks
 * up its name and casts the result to Bitmap.
 */
namespace L2.CommonControls
{
    /// <summary>
    /// Images shared by the controls of several screens, read from CommonResources.resx.
    /// </summary>
    public class CommonResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal CommonResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("L2.CommonControls.CommonResources", typeof(CommonResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static System.Drawing.Bitmap ReutersNews
        {
            // GetObject gives null for a name that is not in the resources, and the cast then
            // yields null rather than throwing.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ReutersNews"); }
        }

        public static System.Drawing.Bitmap Reuters_Button
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Reuters_Button"); }
        }
    }
}
