using System.Drawing;

namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// This is a shared static palette, and the fields are writable. Changing a field affects every
    /// block drawn afterwards, in all editors of the process.
    /// </summary>
    public class ColorLibrary
    {
        /// <summary>
        /// 內容框背景色
        /// </summary>
        public static Color ContentBgColor = Color.FromArgb(250, 250, 250);

        /// <summary>
        /// 積木內文字
        /// </summary>
        public static Color BlocklyContentStrColor = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// 字符下方色
        /// </summary>
        public static Color StrBgColor = Color.FromArgb(245, 245, 245);

        /// <summary>
        /// 積木框
        /// </summary>
        public static Color BorderLineColor = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// 字符色
        /// </summary>
        public static Color StrColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// 字符色(黑色)
        /// </summary>
        public static Color StrColor2 = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// 積木背景色
        /// </summary>
        public static Color BlocklyBgColor = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// 積木邊框色
        /// </summary>
        public static Color BlocklyBordColor = Color.Black;

        /// <summary>
        /// 綠色系統背景色
        /// </summary>
        public static Color BoolBgColor = Color.FromArgb(84, 186, 84);
        /// <summary>
        /// 綠色積木背景色
        /// </summary>
        public static Color BoolBgColor2 = Color.FromArgb(56, 148, 56);

        /// <summary>
        /// 藍色積木阿婆背景色
        /// </summary>
        public static Color APIBgColor = Color.FromArgb(100, 172, 209);

        /// <summary>
        /// 藍色積木內容背景色
        /// </summary>
        public static Color APIContentBgColor = Color.FromArgb(59, 112, 139);

        /// <summary>
        /// 下拉菜單顏色
        /// </summary>
        public static Color DropdownBoxColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// 賦值積木色
        /// </summary>
        public static Color AssignColor = Color.FromArgb(89, 192, 89);

        /// <summary>
        /// 賦值積木色1
        /// </summary>
        public static Color AssignColor1 = Color.FromArgb(255, 214, 92);

        /// <summary>
        /// 等帶拼接色
        /// </summary>
        public static Color WaitSplicColor = Color.FromArgb(255, 213, 0);

        /// <summary>
        /// 變量積木色
        /// </summary>
        public static Color VarBgColor = Color.FromArgb(218, 132, 70);

        /// <summary>
        /// 邊框色
        /// </summary>
        public static Color VarBdColor = Color.FromArgb(88, 92, 49);

        /// <summary>
        /// 變量積木內容色
        /// </summary>
        public static Color VarContentBgColor = Color.FromArgb(86, 54, 44);
        /// <summary>
        /// These are the colours for operation blocks: background, border, content box, text and
        /// the operator sign.
        /// </summary>
        public static Color OperationBgColor = Color.FromArgb(158, 91, 209);
        public static Color OperationBdColor = Color.FromArgb(110, 64, 146);
        public static Color OperationContentBgColor = Color.FromArgb(255, 255, 255);
        public static Color OperationStrColor = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// Alpha is given explicitly as 255, so this is opaque white, the same as three-argument
        /// white.
        /// </summary>
        public static Color OperationSignColor = Color.FromArgb(255,255,255,255);
        /// <summary>
        /// 賦值積木背景色
        /// </summary>
        public static Color AssignBgColor = Color.FromArgb(220, 161, 84);

        /// <summary>
        /// 賦值積木邊框色
        /// </summary>
        public static Color AssignBdColor = Color.FromArgb(141, 102, 51);

        /// <summary>
        /// 邏輯積木背景色
        /// </summary>
        public static Color LogicBgColor = Color.FromArgb(87, 127, 217);

        /// <summary>
        /// 邏輯積木邊框色
        /// </summary>
        public static Color LogicBdColor = Color.FromArgb(44, 80, 153);

        /// <summary>
        /// 邏輯null內容
        /// </summary>
        public static Color LogicNullContent = Color.FromArgb(44, 80, 153);
    }
}
