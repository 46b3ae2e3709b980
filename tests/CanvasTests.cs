/*
 * Drives a real MainForm through the Ui helpers with simulated mouse, key and paint calls. It then
 * checks block links, block states, pixels, menu labels, undo counts and the script text the
 * blocks produce. xUnit makes a new class instance for each test, so every test gets its own form,
 * workspace and empty history. Blocks are added through the toolbox by name, and most placement
 * goes through Drag, which mimics a user drag with repaints between moves.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenroNo.RenroNoForm;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.BlockLyControlAttr;
using RenroNo.RenroNoModel.BlocklyProcess;
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.SynoTro;
using Xunit;

namespace RenroNo.Tests
{
    public class CanvasTests
    {
        MainForm form = Ui.NewMainForm();
        WorkSpace space => form.workSpace;
        GraphicsScript script => form.workSpace.graphicsScript;

        /// <summary>
        /// Painting right after the add lays the block out, so its M_Rect is ready for the caller;
        /// as the panning test shows, a paint sets M_Rect to M_Point minus the view origin.
        /// </summary>
        BasicBlockly Add(string item)
        {
            BasicBlockly blockly = Ui.AddFromToolbox(form, item);
            Ui.Paint(space);
            return blockly;
        }

        /// <summary>
        /// Drags with the left button from p to q, the canvas repainted between moves as the
        /// main window's timer does.
        /// </summary>
        void Drag(Point p, Point q)
        {
            // This first paint lays out any block whose M_Point was just set, before the drag
            // reads its place.
            Ui.Paint(space);
            Ui.Mouse(space, "Down", MouseButtons.Left, p);
            // All three moves go to q; what repeats is the paint after each one, as the timer
            // would do between real mouse events.
            for (int i = 0; i < 3; i++)
            {
                Ui.Mouse(space, "Move", MouseButtons.Left, q);
                Ui.Paint(space);
            }
            Ui.Mouse(space, "Up", MouseButtons.Left, q);
            Ui.Paint(space);
        }

        static Point Offset(Point p, int dx, int dy) => new Point(p.X + dx, p.Y + dy);

        /// <summary>
        /// Reads a private WorkSpace field by reflection. A wrong name makes GetField return null,
        /// and GetValue then throws NullReferenceException.
        /// </summary>
        ToolStripMenuItem MenuItem(string name) =>
            (ToolStripMenuItem)typeof(WorkSpace).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(space);

        [Fact]
        public void ClickSelectsTheBlockAndTheHandIsDrawnBesideIt()
        {
            BasicBlockly rest = Add("SysAPI_Rest");
            Ui.Click(space, Ui.Centre(rest.M_Rect));
            Assert.Same(rest, script.curBlockly);
            // Drawing with a block selected only has to finish without throwing; the bitmap is not
            // checked.
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
                script.DrawBlocks(g, space.Font, space._xAxisStart, space._yAxisStart);
        }

        [Fact]
        public void DroppedBlockSplicesUnderABlockAndIntoASlot()
        {
            BasicBlockly rest = Add("SysAPI_Rest");
            BasicBlockly ack = Add("SysAPI_ACK");
            // Releasing 10 px below rest's bottom edge splices ack under rest.
            Drag(Offset(ack.M_Rect.Location, 5, 5), Offset(rest.M_Rect.Location, 5, rest.M_Rect.Height + 10));
            Assert.Same(ack, rest.NextBlock);
            Assert.Same(rest, ack.UpBlockly);
            IfElseLogicBlockly loop = (IfElseLogicBlockly)Add("IFElseLogicBlockly");
            // rest carries ack with it, so both end up in the if body, as the script below shows.
            Drag(Offset(rest.M_Rect.Location, 5, 5), Offset(loop.rectProcessSplic.Location, 7, 7));
            Assert.Same(rest, loop.subBlock_Process);
            BasicBlockly version = Add("SysAPI_Version");
            // The second process slot is the else branch, where version() appears.
            Drag(Offset(version.M_Rect.Location, 5, 5), Offset(loop.rectProcessSplic2.Location, 7, 7));
            AssignmentBlock assign = (AssignmentBlock)Add("AssignmentBlock");
            Drag(Offset(assign.M_Rect.Location, 3, 3), Offset(loop.M_Rect.Location, 3, loop.M_Rect.Height + 5));
            BasicBlockly value = Add("IntValueBlockly");
            Drag(Offset(value.M_Rect.Location, 3, 3), Offset(assign.rectLeft.Location, 5, 3));
            Assert.Same(value, assign.leftBlock);
            // The empty condition writes as 0, the body is indented two spaces, and every line
            // ends in \r\n.
            Assert.Equal("if(0)\r\n{\r\n  rest()\r\n  ack()\r\n}\r\nelse\r\n{\r\n  version()\r\n}\r\nval=\r\n", script.BlocklyToScript());
            Assert.True(script.CheckBocklySplice());
            BasicBlockly vis = Add("SysAPI_Vis");
            // Moved 400 px right, clear of the cascade spot where the next blocks are added.
            vis.M_Point = Offset(vis.M_Point, 400, 0);
            AssignmentBlock sum = (AssignmentBlock)Add("NumOperaAddBlockly");
            BasicBlockly inner = Add("NumOperaAddBlockly");
            Drag(Offset(inner.M_Rect.Location, 3, 3), Offset(sum.rectLeft.Location, 5, 3));
            // sum, with inner in its left slot, goes into vis's rect_ControlID slot, so vis grows
            // taller than one line.
            Drag(Offset(sum.M_Rect.Location, 3, 3), Offset(Rect(vis, "rect_ControlID").Location, 5, 3));
            Assert.True(vis.M_Rect.Height > vis.LineHeight);
            // Dropped 100 px below vis, away from any slot, sum leaves vis and vis shrinks back to
            // one line.
            Drag(Offset(sum.M_Rect.Location, 3, 3), new Point(vis.M_Rect.X, vis.M_Rect.Bottom + 100));
            Assert.Equal(vis.LineHeight, vis.M_Rect.Height);
        }

        [Fact]
        public void StartBlockIsDrawnLeavesOtherSplicesAndWritesTheBlocksUnderIt()
        {
            BasicBlockly start = Add("StartBlockly");
            start.M_Point = Offset(start.M_Point, 400, 0);
            BasicBlockly beep = Add("SysAPI_Beep");
            BasicBlockly ack = Add("SysAPI_ACK");
            Drag(Offset(ack.M_Rect.Location, 5, 5), Offset(beep.M_Rect.Location, 5, beep.M_Rect.Height + 10));
            Assert.Same(ack, beep.NextBlock);
            Drag(Offset(beep.M_Rect.Location, 5, 5), Offset(start.M_Rect.Location, 5, start.M_Rect.Height + 10));
            Assert.Same(beep, start.NextBlock);
            // The start block writes nothing itself; only the blocks under it appear.
            Assert.Equal("beep(0,0)\r\nack()\r\n", script.BlocklyToScript());
            // The bitmap is the size of the canvas because M_Rect is in view coordinates.
            using (Bitmap bmp = new Bitmap(space.Width, space.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                script.DrawBlocks(g, space.Font, space._xAxisStart, space._yAxisStart);
                // A point 3 px in and 15 px down inside the start block must be filled with the
                // logic background colour.
                Assert.Equal(ColorLibrary.LogicBgColor.ToArgb(), bmp.GetPixel(start.M_Rect.X + 3, start.M_Rect.Y + 15).ToArgb());
            }
        }

        [Fact]
        public void EmptySlotIsDrawnWithItsBorderAndItsTextOnce()
        {
            // The cast succeeds only because BoolAndBlockly is an AssignmentBlock, which gives it
            // rectLeft.
            AssignmentBlock and = (AssignmentBlock)Add("BoolAndBlockly");
            Rectangle slot = and.rectLeft;
            using (Bitmap bmp = new Bitmap(space.Width, space.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                script.DrawBlocks(g, space.Font, space._xAxisStart, space._yAxisStart);
                Assert.Equal(ColorLibrary.BlocklyBordColor.ToArgb(), bmp.GetPixel(slot.X + slot.Width / 2, slot.Y).ToArgb());
                // Shrinks the slot by 10 px on each side across and 3 px on each side down, so a
                // 40×20 slot becomes 20×14 around the same centre. This keeps the border outside
                // the brightness check.
                slot.Inflate(-10, -3);
                for (int x = slot.Left; x < slot.Right; x++)
                    for (int y = slot.Top; y < slot.Bottom; y++)
                        Assert.True(bmp.GetPixel(x, y).GetBrightness() > 0.5f);
            }
        }

        [Fact]
        public void DragOnEmptyCanvasFrameSelectsAndDeleteKeyDeletes()
        {
            Add("SysAPI_Rest");
            Add("SysAPI_ACK");
            BasicBlockly far = Add("SysAPI_Version");
            // The first two blocks take cascade offsets 0 and 20; the third is then moved 400 px
            // right, and the assert below shows it stays out of the frame.
            far.M_Point = Offset(far.M_Point, 400, 0);
            // The frame is dragged up and to the left, so its corners arrive reversed; it must
            // cover only the first two blocks.
            Drag(new Point(250, 250), new Point(40, 40));
            // The states follow the blocks' order in the script.
            Assert.Equal(new[] { "Select_Frame", "Select_Frame", "None" }, script.blocklys.Select(b => b.M_BlockState.ToString()));
            Ui.Key(space, Keys.Delete);
            Assert.Same(far, script.blocklys.Single());
            // One Ctrl+Z brings back only one of the two deleted blocks, going from 1 block to 2.
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Equal(2, script.Count);
        }

        [Fact]
        public void RightDragPansAndRightClickOpensTheMenuWithStepCounts()
        {
            BasicBlockly rest = Add("SysAPI_Rest");
            Point before = rest.M_Point;
            int x = space._xAxisStart, y = space._yAxisStart;
            Ui.Mouse(space, "Down", MouseButtons.Right, new Point(300, 300));
            Ui.Mouse(space, "Move", MouseButtons.Right, new Point(300, 300));
            // Moving 40 px right and 20 px down shifts the view origin by -40 and -20, so the
            // canvas moves with the mouse.
            Ui.Mouse(space, "Move", MouseButtons.Right, new Point(340, 320));
            Ui.Mouse(space, "Up", MouseButtons.Right, new Point(340, 320));
            Assert.Equal(new[] { x - 40, y - 20 }, new[] { space._xAxisStart, space._yAxisStart });
            Ui.Paint(space);
            // Panning leaves canvas coordinates alone. After a paint only M_Rect moves: it becomes
            // M_Point minus the new origin, 40 px right and 20 px down.
            Assert.Equal(before, rest.M_Point);
            Assert.Equal(new Point(before.X - space._xAxisStart, before.Y - space._yAxisStart), rest.M_Rect.Location);
            // The menu labels carry no counts until the menu has been opened.
            Assert.Equal("撤销", MenuItem("btn_Undo").Text);
            Ui.Click(space, new Point(300, 300), null, MouseButtons.Right);
            // There is one undo step, the toolbox add; the pan itself adds none.
            Assert.Equal("撤销(1)", MenuItem("btn_Undo").Text);
            Assert.Equal("重做(0)", MenuItem("btn_Redo").Text);
        }

        [Fact]
        public void MenuDeletesTheSelectedBlockThenClearsBlocksAndHistory()
        {
            BasicBlockly rest = Add("SysAPI_Rest");
            Add("SysAPI_ACK");
            Ui.Click(space, Ui.Centre(rest.M_Rect));
            MenuItem("btn_DelSelectBlockly").PerformClick();
            Assert.DoesNotContain(rest, script.blocklys);
            Assert.Single(script.blocklys);
            MenuItem("btn_ClearAllBlockly").PerformClick();
            Assert.Empty(script.blocklys);
            // Clearing also empties the undo history, not only the blocks.
            Assert.Equal(0, script.cacheManage.CanUndoSetp());
        }

        [Fact]
        public void UndoRedoOverAddMoveDeleteAndATextEdit()
        {
            BasicBlockly rest = Add("SysAPI_Rest");
            AssignmentBlock assign = (AssignmentBlock)Add("AssignmentBlock");
            Point start = assign.M_Point;
            Drag(Offset(assign.M_Rect.Location, 3, 3), Offset(rest.M_Rect.Location, 3, rest.M_Rect.Height + 5));
            Assert.Same(assign, rest.NextBlock);
            Ui.Click(space, Ui.Centre(assign.rectRight));
            space.txb_Content.Text = "5";
            Ui.Key(space.txb_Content, Keys.Return);
            Ui.Click(space, Ui.Centre(rest.M_Rect));
            Ui.Key(space, Keys.Delete);
            Assert.Equal(new object[] { assign }, script.blocklys);
            // There are five steps: add rest, add assign, splice, edit the right text, and delete
            // rest. Deleting rest leaves assign in the script.
            Assert.Equal(5, script.cacheManage.CanUndoSetp());

            Ui.Key(space, Keys.Control | Keys.Z);
            // Undoing the delete puts rest back above assign; an empty left side writes nothing
            // before =.
            Assert.Equal("rest()\r\n=5\r\n", script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Equal("rest()\r\n=\r\n", script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.Z);
            // Undoing the splice also returns assign to where it was before the drag.
            Assert.Null(rest.NextBlock);
            Assert.Null(assign.UpBlockly);
            Assert.Equal(start, assign.M_Point);
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Equal(new object[] { rest }, script.blocklys);
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Empty(script.blocklys);

            // Five redos replay all the steps in order, ending again with assign alone, holding
            // the text 5.
            for (int i = 0; i < 5; i++) Ui.Key(space, Keys.Control | Keys.R);
            Assert.Equal(new object[] { assign }, script.blocklys);
            Assert.Equal("5", assign.strRight);
        }

        /// <summary>
        /// Drops block so that its top left corner lands at p.
        /// </summary>
        void DropAt(BasicBlockly block, Point p) => Drag(Offset(block.M_Rect.Location, 3, 3), Offset(p, 3, 3));

        [Fact]
        public void UndoRedoKeepsTheBlocksAroundAnIfBody()
        {
            IfLogicBlockly iff = (IfLogicBlockly)Add("IFLogicBlockly");
            BasicBlockly rest = Add("SysAPI_Rest");
            BasicBlockly ack = Add("SysAPI_ACK");
            BasicBlockly version = Add("SysAPI_Version");
            BasicBlockly[] chain = { Add("SysAPI_GetCode"), Add("SysAPI_Beep"), Add("SysAPI_Print") };
            // Stacks the three blocks 60 px apart, 500 px right of the view origin.
            for (int i = 0; i < 3; i++) chain[i].M_Point = new Point(space._xAxisStart + 500, space._yAxisStart + 60 + 60 * i);
            // Paints so the moved blocks' M_Rect match their new M_Point before DropAt reads them.
            Ui.Paint(space);
            DropAt(ack, new Point(rest.M_Rect.X, rest.M_Rect.Bottom + 5));
            DropAt(rest, iff.rectProcessSplic.Location);
            DropAt(version, new Point(iff.M_Rect.X, iff.M_Rect.Bottom + 5));
            DropAt(chain[1], new Point(chain[0].M_Rect.X, chain[0].M_Rect.Bottom + 5));
            DropAt(chain[2], new Point(chain[1].M_Rect.X, chain[1].M_Rect.Bottom + 5));
            string body = "if(0)\r\n{\r\n  rest()\r\n  ack()\r\n}\r\nversion()\r\n";
            // The separate get_code, beep and print stack is not part of this text.
            Assert.Equal(body, script.BlocklyToScript());

            Ui.Click(space, Ui.Centre(rest.M_Rect));
            Ui.Key(space, Keys.Delete);
            string deleted = "if(0)\r\n{\r\n  ack()\r\n}\r\nversion()\r\n";
            // Deleting rest keeps ack in the if body rather than leaving a gap.
            Assert.Equal(deleted, script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Equal(body, script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.R);
            Assert.Equal(deleted, script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.Z);
            // This ends with rest restored, then repaints before the next drop reads positions.
            Ui.Paint(space);

            DropAt(chain[0], iff.rectProcessSplic.Location);
            // chain[0] carries its two followers into the body, ahead of rest and ack.
            string moved = "if(0)\r\n{\r\n  get_code()\r\n  beep(0,0)\r\n  print(0)\r\n  rest()\r\n  ack()\r\n}\r\nversion()\r\n";
            Assert.Equal(moved, script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Equal(body, script.BlocklyToScript());
            // Undo also restores the stack's own links: get_code to beep, beep to print, and
            // nothing after print.
            Assert.Equal(new[] { chain[1], chain[2], null }, chain.Select(b => b.NextBlock));
            Ui.Key(space, Keys.Control | Keys.R);
            Assert.Equal(moved, script.BlocklyToScript());
            Ui.Key(space, Keys.Control | Keys.Z);

            // Records an add for rest although rest is already in place; undoing it lifts rest out
            // while ack stays in the if body.
            script.AddCommand_AddBlock(rest);
            Ui.Key(space, Keys.Control | Keys.Z);
            Assert.Equal(deleted, script.BlocklyToScript());
        }

        /// <summary>
        /// Reads a public or private field by name; a missing name throws NullReferenceException.
        /// </summary>
        static Rectangle Rect(object blockly, string name) =>
            (Rectangle)blockly.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(blockly);

        [Fact]
        public void InlineTextBoxTakesTheTextAndEnterEndsItWithOneUndoStep()
        {
            AssignmentBlock assign = (AssignmentBlock)Add("AssignmentBlock");
            Ui.Click(space, Ui.Centre(assign.rectRight));
            Assert.True(space.txb_Content.Visible);
            Assert.False(space.RefreshFlag);
            Ui.Key(space.txb_Content, Keys.Return);
            Assert.False(space.txb_Content.Visible);
            Assert.True(space.RefreshFlag);
            // Enter records one undo step even when the text was left unchanged.
            Assert.Equal(1, script.cacheManage.CanUndoSetp());
            Ui.Click(space, Ui.Centre(assign.rectRight));
            space.txb_Content.Focus();
            space.txb_Content.Text = "7";
            Ui.Key(space.txb_Content, Keys.Return);
            // Focus must be back on the canvas after the box hides, as MainForm's VisibleChanged
            // handler arranges.
            Assert.True(space.Focused);
            Assert.Equal("7", assign.strRight);
            Assert.Equal(2, script.cacheManage.CanUndoSetp());
            Ui.Click(space, Ui.Centre(assign.rectLeft));
            space.txb_Content.Text = "a";
            Ui.Key(space.txb_Content, Keys.Return);
            Assert.Equal("a=7\r\n", script.BlocklyToScript());
        }

        [Fact]
        public void DropDownSlotTakesTheChoiceFromTheList()
        {
            PlayBlockly play = (PlayBlockly)Add("PlayBlock");
            Ui.Click(space, Ui.Centre(Rect(play, "rectRight")));
            Assert.True(space.lb_ContentEdit.Visible);
            Ui.Choose(space.lb_ContentEdit, "循环播放");
            Assert.False(space.lb_ContentEdit.Visible);
            // Choosing the loop entry writes 1 as the second argument; the first stays 0.
            Assert.Equal("play(0,1)\r\n", script.BlocklyToScript());
        }

        [Fact]
        public void ControlNameBlockChoosesKindThenName()
        {
            ControlNameIDBlockly name = (ControlNameIDBlockly)Add("ControlNameID");
            Ui.Click(space, Ui.Centre(Rect(name, "rect_mode")));
            Assert.Equal(new[] { "控件", "页面", "全局控件" }, space.lb_ContentEdit.Items.Cast<object>().Select(i => i.ToString()));
            // Choosing a kind keeps the first list open and opens a second list with the names of
            // that kind.
            Ui.Choose(space.lb_ContentEdit, "页面");
            Assert.True(space.lb_ContentEdit.Visible);
            Assert.True(space.lb_ContentEdit2.Visible);
            // page1 must be a page of the project the form was opened on.
            Ui.Choose(space.lb_ContentEdit2, "page1");
            Assert.False(space.lb_ContentEdit2.Visible);
            Assert.Equal("page1", name.BlocklyToScript());
        }

        [Fact]
        public void UserVariablesAreDeclaredRenamedAndDeleted()
        {
            form.txb_Script.Text = "int a,b\r\nb=a+1\r\n";
            // Clicks the to-blocks button by its caption, which converts the text box's script.
            Ui.Button(form, "脚本转积木").PerformClick();
            // CheckedUserValue is false for a declared name such as a and true for an unused one
            // such as c.
            Assert.False(script.CheckedUserValue("a"));
            Assert.True(script.CheckedUserValue("c"));
            script.UserValueReName("a", "c");
            // Renaming changes both the declaration and every use.
            Assert.Equal("int c,b\r\nb=c+1\r\n", script.BlocklyToScript());
            script.DeleteVar("c");
            Assert.DoesNotContain(script.blocklys, b => b is VariableBlockly && ((VariableBlockly)b).name == "c");
            // After DeleteVar, c leaves the declaration and its use in b=c+1 is written as 1.
            Assert.Equal("int b\r\nb=1+1\r\n", script.BlocklyToScript());
            script.AddUserValue("d");
            // A new variable is appended at the end of the declaration list.
            Assert.Equal("int b,d\r\nb=1+1\r\n", script.BlocklyToScript());
        }
    }
}
