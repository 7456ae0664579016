using System.Drawing;

namespace TelriVex.Properties
{
    /// <summary>
    /// The program's images. The artwork is not part of the repository: each entry is a blank
    /// placeholder bitmap of the size its name gives (a small square where the name gives none).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height) => new Bitmap(width, height);

        internal static Bitmap CheckMarkGreen_24 => Blank(24, 24);
        internal static Bitmap RedCross_1_24 => Blank(24, 24);
        internal static Bitmap Tool_16 => Blank(16, 16);
        internal static Bitmap TrashV2_16 => Blank(16, 16);
        internal static Bitmap iconfinder_Icon_search_outline_6637794 => Blank(16, 16);
        internal static Bitmap if_Help_1493288__1_ => Blank(16, 16);
        internal static Bitmap CheckmarkGreen_1_48 => Blank(48, 48);
        internal static Bitmap Information_1_48 => Blank(48, 48);
        internal static Bitmap RedCross_1_48 => Blank(48, 48);
        internal static Bitmap coinssgreen => Blank(32, 32);
        internal static Bitmap coinssred => Blank(32, 32);
        internal static Bitmap linearrow1 => Blank(32, 32);
        internal static Bitmap linearrowd => Blank(32, 32);
    }
}
