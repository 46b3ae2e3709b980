using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenroNo.RenroNoForm;
using RenroNo.RenroNoModel;
using RenroNo.SynoTro;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RenroNo.Tests
{
    /// <summary>
    /// Creates the main window as Main does and sends it the user's mouse and key events.
    /// </summary>
    static class Ui
    {
        public static MainForm NewMainForm()
        {
            Program.InitFonts();
            MainForm form = new MainForm(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-project.txt"));
            form.Show();
            return form;
        }

        /// <summary>
        /// Clicks the toolbox item shown as item; returns the block it added.
        /// </summary>
        public static BasicBlockly AddFromToolbox(MainForm form, string item)
        {
            form.toolbox.SelectedIndex = form.toolbox.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == item);
            Mouse(form.toolbox, "Click", MouseButtons.Left, new Point(5, 5));
            return form.workSpace.graphicsScript.blocklys.Last();
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, args.Select(a => a.GetType()).ToArray(), null);
            return m.Invoke(target, args);
        }

        /// <summary>
        /// Paints the canvas, which lays the blocks out.
        /// </summary>
        public static void Paint(WorkSpace space)
        {
            using (Bitmap bmp = new Bitmap(space.Width, space.Height))
            using (Graphics g = Graphics.FromImage(bmp))
                Call(space, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, space.Width, space.Height)));
        }

        public static void Mouse(Control c, string evt, MouseButtons button, Point p)
        {
            Call(c, "OnMouse" + evt, new MouseEventArgs(button, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// Press and release at p, with a move of the left button to q between them.
        /// </summary>
        public static void Click(WorkSpace space, Point p, Point? q = null, MouseButtons button = MouseButtons.Left)
        {
            Paint(space);
            Mouse(space, "Down", button, p);
            if (q != null) Mouse(space, "Move", button, q.Value);
            Mouse(space, "Up", button, q ?? p);
            Paint(space);
        }

        /// <summary>
        /// Clicks the list's item shown as show.
        /// </summary>
        public static void Choose(ListBox list, string show)
        {
            int index = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == show);
            list.TopIndex = index;
            Point p = Centre(list.GetItemRectangle(index));
            Mouse(list, "Down", MouseButtons.Left, p);
            Mouse(list, "Up", MouseButtons.Left, p);
        }

        public static void Key(Control c, Keys keys)
        {
            Call(c, "OnKeyDown", new KeyEventArgs(keys));
            Call(c, "OnKeyUp", new KeyEventArgs(keys));
        }

        public static Point Centre(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        public static Button Button(Form form, string text)
        {
            return form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == text);
        }
    }
}
