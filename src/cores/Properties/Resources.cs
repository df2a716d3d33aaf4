using System.Drawing;

namespace cores.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The close image of the folder history; the art is missing, so close.png is a blank placeholder.
        /// </summary>
        internal static Bitmap close
        {
            get
            {
                return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("cores.Properties.close.png"));
            }
        }
    }
}
