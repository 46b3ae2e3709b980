/*
 * Starts the block editor: it sets the shared fonts, turns on visual styles and runs the main
 * window until it closes. The window gets the first argument as its project file, or
 * sample-project.txt in the program's folder when no argument is given; any further arguments are
 * ignored.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenroNo.RenroNoForm;

namespace RenroNo
{
    static class Program
    {
        /// <summary>
        /// 参数：工程文件路径；缺省时打开随程序的示例工程
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            InitFonts();
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-project.txt")));
        }

        /// <summary>
        /// 积木创建时就取用字体，所以要在创建任何积木之前设置
        /// </summary>
        internal static void InitFonts()
        {
            FontFamily family = FontFamily.GenericSansSerif;
            // Sizes are in pixels, not points, so text does not grow with the screen's DPI
            // setting.
            FontHelper.font12 = new Font(family, 12, GraphicsUnit.Pixel);
            FontHelper.font16 = new Font(family, 16, GraphicsUnit.Pixel);
            FontHelper.font18 = new Font(family, 18, GraphicsUnit.Pixel);
            FontHelper.font20 = new Font(family, 20, GraphicsUnit.Pixel);
            FontHelper.font26 = new Font(family, 26, GraphicsUnit.Pixel);
        }
    }
}
