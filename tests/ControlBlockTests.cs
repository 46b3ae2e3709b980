/*
 * Each test adds a control value block from the toolbox through the Ui helper, then paints so the
 * block's rect2 and rect3 boxes get their places. It then picks entries by clicking a box and
 * choosing from the workspace's lb_ContentEdit list. BlocklyToScript is checked after each step,
 * and Ctrl+Z and Ctrl+R step the choices back and forward.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenroNo.RenroNoForm;
using RenroNo.RenroNoModel;
using Xunit;

namespace RenroNo.Tests
{
    public class ControlBlockTests
    {
        /// <summary>
        /// Ui.AddFromToolbox returns the last block in the workspace list, so the cast throws if
        /// the item added another block type.
        /// </summary>
        static ControlBasicValueBlockly AddControlBlock(MainForm form, string item)
        {
            return (ControlBasicValueBlockly)Ui.AddFromToolbox(form, item);
        }

        /// <summary>
        /// Clicks the box and picks the list item shown as show.
        /// </summary>
        static void Choose(MainForm form, Rectangle box, string show)
        {
            Ui.Click(form.workSpace, Ui.Centre(box));
            // The click must have opened the edit list; otherwise Ui.Choose would search a hidden
            // list.
            Assert.True(form.workSpace.lb_ContentEdit.Visible);
            Ui.Choose(form.workSpace.lb_ContentEdit, show);
            // Repainting lays the block out again, so the boxes of a changed block are in their
            // new places before the next click.
            Ui.Paint(form.workSpace);
        }

        [Fact]
        public void ControlBlockTakesGroupAndAttributeFromListsUndoably()
        {
            MainForm form = Ui.NewMainForm();
            ControlBasicValueBlockly block = AddControlBlock(form, "按钮属性 page0.b0");
            Ui.Paint(form.workSpace);
            Assert.Equal("b0", block.BlocklyToScript());
            // Picking a group and then an attribute extends the script one segment at a time: b0,
            // then b0.bg, then b0.bg.color.
            Choose(form, block.rect2, "背景");
            Choose(form, block.rect3, "背景颜色");
            Assert.Equal("b0.bg.color", block.BlocklyToScript());
            // Each Ctrl+Z takes back one choice, in reverse order, and each Ctrl+R brings one
            // back.
            Ui.Key(form.workSpace, Keys.Control | Keys.Z);
            Assert.Equal("b0.bg", block.BlocklyToScript());
            Ui.Key(form.workSpace, Keys.Control | Keys.Z);
            Assert.Equal("b0", block.BlocklyToScript());
            Ui.Key(form.workSpace, Keys.Control | Keys.R);
            Ui.Key(form.workSpace, Keys.Control | Keys.R);
            Assert.Equal("b0.bg.color", block.BlocklyToScript());
            ControlBasicValueBlockly other = AddControlBlock(form, "文本 page1.t1");
            Ui.Paint(form.workSpace);
            // This control is on page1 and is written as page1.t1.txt, while the page0 control b0
            // has no page prefix.
            Choose(form, other.rect2, "文本内容");
            Assert.Equal("page1.t1.txt", other.BlocklyToScript());
            // A new group on a block that already has a full path replaces both segments, giving
            // b0.Trans.val.
            Choose(form, block.rect2, "过渡");
            Choose(form, block.rect3, "过渡值");
            Assert.Equal("b0.Trans.val", block.BlocklyToScript());
        }

        [Fact]
        public void NewGroupClearsTheAttribute()
        {
            MainForm form = Ui.NewMainForm();
            ControlBasicValueBlockly block = AddControlBlock(form, "数值文本 page0.n0");
            Ui.Paint(form.workSpace);
            Choose(form, block.rect2, "背景");
            Choose(form, block.rect3, "背景颜色");
            Choose(form, block.rect2, "数值");
            // Choosing a different group resets controlAttr to null and hides the second box, so
            // the old color is dropped and the script is n0.val.
            Assert.Null(block.controlAttr);
            Assert.False(block.ShowLevel2);
            Assert.Equal("n0.val", block.BlocklyToScript());
        }
    }
}
