/*
 * These tests drive the main window as a user would. They press the two conversion buttons between
 * the txb_Script text box and the workspace blocks. They add a toolbox block and undo and redo it,
 * and they check the messages and colors written to rtb_Log.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenroNo.RenroNoForm;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.ValueBlockly;
using Xunit;

namespace RenroNo.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainWindowConvertsTypedScriptToBlocksAndBack()
        {
            MainForm form = Ui.NewMainForm();
            string script = "int a\r\nif(a==1)\r\n{\r\n  t0.txt=\"ok\"\r\n}\r\n";
            // The box gets \n endings, but the expected text below keeps \r\n, so the blocks must
            // write \r\n line breaks whatever was typed.
            form.txb_Script.Text = script.Replace("\r\n", "\n");
            Ui.Button(form, "脚本转积木").PerformClick();
            GraphicsScript blocks = form.workSpace.graphicsScript;
            // Single throws unless exactly one block has no UpBlockly, so the script must become
            // one stack whose top is the if block.
            BasicBlockly top = blocks.blocklys.Single(b => b.UpBlockly == null);
            Assert.IsType<IfLogicBlockly>(top);
            // M_Point is in canvas coordinates; subtracting the scroll origin
            // _xAxisStart/_yAxisStart gives a client point, so this checks that the new stack is
            // placed in view.
            Assert.True(form.workSpace.ClientRectangle.Contains(top.M_Point.X - form.workSpace._xAxisStart, top.M_Point.Y - form.workSpace._yAxisStart));
            // Clearing the box first ensures the compared text comes from the blocks and not from
            // what was typed.
            form.txb_Script.Text = "";
            Ui.Button(form, "积木转脚本").PerformClick();
            Assert.Equal(script, form.txb_Script.Text);
            Assert.Contains("积木已转成脚本", form.rtb_Log.Text);
        }

        [Fact]
        public void ToolboxAddsABlockThatCtrlZTakesAway()
        {
            MainForm form = Ui.NewMainForm();
            Ui.AddFromToolbox(form, "WhileLogicBlockly");
            GraphicsScript blocks = form.workSpace.graphicsScript;
            Assert.IsType<WhileLogicBlockly>(blocks.blocklys.Single());
            // Ctrl+Z removes the toolbox block and leaves the list empty; Ctrl+R puts a block of
            // the same type back.
            Ui.Key(form.workSpace, Keys.Control | Keys.Z);
            Assert.Empty(blocks.blocklys);
            Ui.Key(form.workSpace, Keys.Control | Keys.R);
            Assert.IsType<WhileLogicBlockly>(blocks.blocklys.Single());
        }

        [Fact]
        public void LogSaysWhenBlocksAreNotOneStack()
        {
            MainForm form = Ui.NewMainForm();
            form.txb_Script.Text = "a=1\r\n";
            Ui.Button(form, "脚本转积木").PerformClick();
            // A parsed stack plus a loose toolbox block makes two stacks, which the conversion
            // reports in the log instead of writing a script.
            Ui.AddFromToolbox(form, "SysAPI_Rest");
            form.rtb_Log.Select(0, 2);
            Ui.Button(form, "积木转脚本").PerformClick();
            Assert.Contains("积木没有拼接成一个完整的脚本", form.rtb_Log.Lines);
            form.rtb_Log.Select(form.rtb_Log.Text.IndexOf("积木没有"), 2);
            Assert.Equal(Color.Red.ToArgb(), form.rtb_Log.SelectionColor.ToArgb());
            // Text logged earlier stays black, so only the error line is colored red.
            form.rtb_Log.Select(0, 2);
            Assert.Equal(Color.Black.ToArgb(), form.rtb_Log.SelectionColor.ToArgb());
            // The form and its workspace must hold the same updateLog, so messages from either end
            // up in the one log.
            Assert.Same(form.updateLog, form.workSpace.updateLog);
        }
    }
}
