/*
 * Shared font fields, left null until a caller assigns them.
 */
using System.Drawing;

namespace RenroNo
{
    public static class FontHelper
    {
        public static Font font12;
        public static Font font16;
        public static Font font18;
        public static Font font20;
        public static Font font26;
    }
}
