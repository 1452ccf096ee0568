namespace MineNor.Properties {
    using System.Drawing;


    /// <summary>
    /// Images of the main window and the About box. The original art is not in the project; these
    /// are blank placeholders of the sizes the names give.
    /// </summary>
    internal class Resources {

        internal static Bitmap Database_16_h_g {
            get {
                return new Bitmap(16, 16);
            }
        }

        internal static Bitmap Info_Round_Blue_32_h_g {
            get {
                return new Bitmap(32, 32);
            }
        }
    }
}
