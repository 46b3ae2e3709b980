/*
 * Draws and serializes an assignment statement block: a fixed caption, a left operand read from
 * the attached ControlScriptInfoModel, an equals sign, and a right operand that is either a nested
 * value block or text the user typed. Draw always runs Calculate first, and Calculate lays the
 * parts out left to right and sizes the block, so InfoModel must be set before the first draw or
 * script conversion. Clicks, drops and text edits share strEditType and M_BlockState with the base
 * class to decide which side is edited or which slot is waiting for a block. Both BlocklyToScript
 * overloads emit "left=right" and then the script of the chained next block.
 */
using System;
using System.Linq;
using RenroNo.Util;
using System.Drawing.Drawing2D;
using System.Drawing;
using RenroNo.RenroNoEventTool;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoModel.ValueBlockly;
using System.Windows.Forms;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;

namespace RenroNo.RenroNoModel.BlockLyControlAttr
{
    public class ControlAttrAssignBlockly : BasicBlockly
    {
        public string str = "控件属性";
        public string strLeft = "";
        public string strRight = "";
        public string sign = "=";

        /// <summary>
        /// Fixed height of the left operand box. Calculate centres a box of this height vertically
        /// in the block, however tall the right side makes the block.
        /// </summary>
        int leftHeight = 24;

        private ControlScriptInfoModel infoModel;

        public Rectangle rectStr;
        public Rectangle rectLeft;
        public Rectangle rectRight;
        public Rectangle rectSign;

        /// <summary>
        /// Nested value block on the right of the equals sign, kept in the base class's second
        /// sub-block slot. When it is null, the typed strRight is drawn and emitted instead.
        /// </summary>
        public BasicBlockly rightBlock
        {
            get { return subBlock2; }
            set { subBlock2 = value; }
        }

        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.AssignmentBlock;
            }
        }

        public override BlockltFunType BlocklyFunType
        {
            get { return BlockltFunType.Process | BlockltFunType.Variable; }
        }

        public ControlScriptInfoModel InfoModel
        {
            get { return infoModel; }
            set { infoModel = value; }
        }

        public override string ContentStr
        {
            get
            {
                return base.ContentStr;
            }
            set
            {
                base.ContentStr = value;

                // Sends the edited text to the side picked by the last click or drop. Calculate
                // rewrites strLeft from InfoModel, so text stored for the left side lasts only
                // until the next layout pass.
                if (strEditType == BlocklyStrEditType.Left)
                {
                    strLeft = value;
                }
                else
                {
                    strRight = value;
                }
            }
        }

        public ControlAttrAssignBlockly() : base(0, 0) { }

        public ControlAttrAssignBlockly(int x, int y) : base(x, y) { }

        public override void Draw()
        {
            // Layout is refreshed before painting because every rectangle used below comes from
            // Calculate.
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.AssignBdColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.AssignBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            //绘制文字
            DrawUtil.DrawRectangle_Text_Left(g, rectStr, str, ColorLibrary.StrColor, font);

            //绘制左边文本框
            GraphicsPath path = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);
            DrawUtil.DrawGraphicsPathMoneBord(g, path, ColorLibrary.AssignBdColor, ColorLibrary.VarBgColor);
            DrawUtil.DrawRectangle_Text_Left(g, rectLeft, strLeft, ColorLibrary.StrColor, font);
            //绘制等号
            DrawUtil.DrawRectangle_Text(g, rectSign, sign, ColorLibrary.StrColor, font);

            //绘制右边输入框的文本或者右边的块
            if (rightBlock != null)
            {
                // The nested block paints itself at the position Calculate gave it through
                // SetRectCoord.
                rightBlock.Draw();
            }
            else
            {
                path = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectRight, 4);
                // While a value block is dragged over the right box, the box is filled with the
                // waiting colour and the typed text is not drawn.
                if (M_BlockState == BlockState.WaitSubSplic2)
                {
                    DrawUtil.FillGraphicsPathMone(g, path, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    DrawUtil.DrawGraphicsPathMoneBord(g, path, ColorLibrary.AssignBdColor, ColorLibrary.BlocklyBordColor);
                    //绘制文本
                    DrawUtil.DrawRectangle_Text(g, rectRight, strRight, ColorLibrary.StrColor, font);
                }
            }

            //绘制下一行
            DrawNextBlock();

            DrawFlag = true;
        }

        public override void Calculate()
        {
            // Starts from the base line height. Only a taller nested block on the right can raise
            // it.
            FirstLineHeight = LineHeight;
            rectStr = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str), StrLineHeight);

            // The left text always comes from InfoModel here, so a null InfoModel fails at this
            // point.
            strLeft = infoModel.GetScript();

            // Each part starts 5 pixels to the right of the previous one and is as wide as its
            // measured text.
            rectLeft = new Rectangle(rectStr.Right + 5, rectStr.Y, GetStrWidth(strLeft), StrLineHeight);

            rectSign = new Rectangle(rectLeft.Right + 5, rectLeft.Y, GetStrWidth(sign), rectLeft.Height);

            if (rightBlock != null)
            {
                rightBlock.g = g;
                // The nested block is placed after the sign and BlankY below the block top, and
                // its own rectangle becomes the right operand area.
                rightBlock.SetRectCoord(rectSign.Right + 5, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectRight = rightBlock.M_Rect;

                // The block grows so the nested block keeps BlankY of padding above and below it.
                // For example, with BlankY 4 a nested block 30 high needs 38, which replaces a
                // smaller base height.
                if (rectRight.Height + 2 * BlankY > FirstLineHeight)
                {
                    FirstLineHeight = rectRight.Height + BlankY * 2;
                }
            }
            else
            {
                rectRight = new Rectangle(rectSign.Right + 5, rectSign.Y, GetStrWidth(strRight), rectSign.Height);
            }

            //设置自己的矩形的宽度高度
            M_Rect.Width = rectRight.Right - M_Rect.X + 10;
            // Width ends 10 pixels past the right operand. For example, a block at X 100 whose
            // right operand ends at 260 is 170 wide.
            M_Rect.Height = FirstLineHeight;

            // The caption is stretched to the full block height once that height is final.
            rectStr.Y = M_Rect.Y;
            rectStr.Height = M_Rect.Height;

            //设置等号左右的矩形的高度和位置
            rectLeft.Y = M_Rect.Y + (M_Rect.Height - leftHeight) / 2;
            // The left box is centred vertically. In a block 40 high it sits (40 - 24) / 2 = 8
            // pixels below the top.
            rectLeft.Height = leftHeight;

            // The splice area depends on the final rectangle, so it is set last.
            SetSplicRect();
        }

        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            // Detaches whichever child slot holds the given block. A block found in neither slot
            // leaves both unchanged.
            if (rightBlock == subBlock)
            {
                rightBlock = null;
            }
            else if (NextBlock == subBlock)
            {
                NextBlock = null;
            }
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // Returns false for clicks outside the block so the caller can try other blocks.
            if (!M_Rect.Contains(point))
                return false;

            moustState = MoustState.SelectBlock;
            // The nested block gets the click first, so a click on it selects or edits that block
            // rather than this one.
            if (rightBlock != null && rightBlock.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            M_BlockState = BlockState.Select;
            if(rectLeft.Contains(point))//点击的是左边的矩形
            {
                // A click on the left side only records the side. It does not enter edit mode.
                strEditType = BlocklyStrEditType.Left;
            }
            else if (rectRight.Contains(point))//点击的是右边的矩形
            {
                strEditType = BlocklyStrEditType.Right;

                ContentRec = rectRight;
                // Because strEditType is already Right, this writes strRight back to itself while
                // giving the editor at ContentRec its starting text.
                ContentStr = strRight;
                M_BlockState = BlockState.EditContent;
                moustState = MoustState.EditBlock;
            }
            curBlockly = this;
            return true;
        }

        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //点击的块是一个值的块
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectRight.Contains(curBlock.FlagPoint))
            {
                // A dragged value block whose FlagPoint lies in the right box is offered the right
                // slot. WaitSubSplic2 makes Draw highlight that box.
                strEditType = BlocklyStrEditType.Right;
                M_BlockState = BlockState.WaitSubSplic2;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.FlagPoint))
            {
                // A process block is refused when this block's parent is a ForLogicBlockly.
                // Otherwise it waits to be chained below as the next block.
                if (UpBlockly != null && UpBlockly is ForLogicBlockly)
                    return false;
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }
            // The candidate is kept in waitBlock for the slot named by the new state.
            waitBlock = curBlock;
            return true;
        }

        public override void MoveSub(int x, int y)
        {
            // Only the nested right block is moved by this override.
            MoveBlockly(rightBlock, x, y);
        }

        public override string BlocklyToScript()
        {
            // Produces one line ending in CR LF. For example, a left script L with string-typed
            // data and strRight abc gives L="abc". Quotes go only around typed text, never around
            // a nested block's output.
            string str = string.Empty;
            strLeft = string.Empty;
            str += infoModel.GetScript();
            str += "=";
            if (rightBlock != null)
            {
                str = str + rightBlock.BlocklyToScript() + "\r\n";
            }
            else
            {
                if (IsStr())
                {
                    str = str + "\"" + strRight + "\"" + "\r\n";
                }
                else
                {
                    str = str + strRight + "\r\n";
                }
            }

            // Chained statements follow directly after this line.
            str += GetBlocklyToScript(NextBlock);

            return str;
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            // The note before the statement and the indentation are added only when the model asks
            // for a separate line. Otherwise the assignment is emitted inline with no line ending.
            if (model.IsNewLine)
            {
                str += GetNoteBef(model);
                str += model.GetIndentStr;
            }

            str += infoModel.GetScript();
            str += "=";
            if (rightBlock != null)
            {
                // The nested block is converted with the parameterless overload.
                str += rightBlock.BlocklyToScript();
            }
            else
            {
                if (IsStr())
                {
                    str = str + "\"" + strRight + "\"";
                }
                else
                {
                    str += strRight;
                }
            }

            if (model.IsNewLine)
            {
                str += GetNoteAft();
                str += newLine;
            }
            str += GetBlocklyToScript(NextBlock);

            return str;
        }

        public bool IsStr()
        {
            // Quoting depends on the attribute's declared type, and only exactly string counts.
            return infoModel.DataType == typeof(string);
        }
    }
}
