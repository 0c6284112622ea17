using System.Windows.Media;

namespace GUI.Win
{
    public static class Extensions
    {
        /// <summary>
        /// A colour from a 0xAARRGGBB value: alpha in the top byte, then red, green and blue.
        /// </summary>
        public static Color ARGBToColor(this uint argb)
        {
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }
    }
}
