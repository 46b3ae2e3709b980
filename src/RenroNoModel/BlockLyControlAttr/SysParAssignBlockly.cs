/*
 * Draws and serializes a statement that assigns to a system setting: a caption, a left operand
 * from the attached SysParModel, an equals sign, and a right operand that is either a nested value
 * block or typed text. Calculate runs at the start of every Draw, placing the parts left to right
 * and sizing the block, so InfoModel must be assigned before the block is drawn or converted.
 * Mouse clicks and drag targeting set strEditType and M_BlockState, and those decide which side
 * ContentStr edits and which slot a dropped block fills. Script output is "left=right", optionally
 * quoted, followed by the chained next block.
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
using RenroNo.RenroNoModel.BlocklyCalculation;
using RenroNo.RenroNoModel.BlocklySys;

namespace RenroNo.RenroNoModel.BlockLyControlAttr
{
    public class SysParAssignBlockly : BasicBlockly
    {
        public string str = "系统配置";
        /// <summary>
        /// The left value starts as "0" but is replaced from InfoModel on each Calculate. The right
        /// value "0" is what is emitted when nothing else is typed or attached.
        /// </summary>
        public string strLeft = "0";
        public string strRight = "0";
        public string sign = "=";

        /// <summary>
        /// Height of the left operand box, kept constant and centred in the block.
        /// </summary>
        int leftHeight = 24;

        private SysParModel infoModel;

        public Rectangle rectStr;
        public Rectangle rectLeft;
        public Rectangle rectRight;
        public Rectangle rectSign;

        /// <summary>
        /// Right-hand nested value block, stored in the base class's second sub-block slot. When it
        /// is null, strRight is used instead.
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

        public SysParModel InfoModel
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

                // Edited text goes to the side chosen by the last click or drop. A left-side value
                // is lost at the next Calculate because strLeft is read from InfoModel there.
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

        public SysParAssignBlockly() : base(0, 0) { }

        public SysParAssignBlockly(int x, int y) : base(x, y) { }

        public override void Draw()
        {
            // Every rectangle painted below is produced by this layout pass.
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
                // The nested block draws itself at the coordinates Calculate assigned.
                rightBlock.Draw();
            }
            else
            {
                path = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectRight, 4);
                // While a value block hovers over the empty right box, the box is filled with the
                // waiting colour in place of the text.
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
            // The line height can only grow from here, and only for a tall nested block.
            FirstLineHeight = LineHeight;
            rectStr = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str), StrLineHeight);

            // Dereferences InfoModel, so a block with no model fails here.
            strLeft = infoModel.GetScript();

            // Parts are spaced 5 pixels apart, and each is as wide as its measured text.
            rectLeft = new Rectangle(rectStr.Right + 5, rectStr.Y, GetStrWidth(strLeft), StrLineHeight);

            rectSign = new Rectangle(rectLeft.Right + 5, rectLeft.Y, GetStrWidth(sign), rectLeft.Height);

            if (rightBlock != null)
            {
                rightBlock.g = g;
                // The nested block sits right of the sign, BlankY below the top edge, and its
                // rectangle then serves as the right operand area.
                rightBlock.SetRectCoord(rectSign.Right + 5, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectRight = rightBlock.M_Rect;

                // Keeps BlankY of padding above and below the nested block. For example, with
                // BlankY 3 and a nested block 26 high, the first line becomes 32 if that exceeds
                // the base height.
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
            // Width reaches 10 pixels past the right operand, for example 150 for a block at X 50
            // whose right operand ends at 190. The height is the single first line.
            M_Rect.Height = FirstLineHeight;

            // The caption takes the block's full height once it is known.
            rectStr.Y = M_Rect.Y;
            rectStr.Height = M_Rect.Height;

            //设置等号左右的矩形的高度和位置
            rectLeft.Y = M_Rect.Y + (M_Rect.Height - leftHeight) / 2;
            // Centres the 24-pixel left box. A block 30 high puts it (30 - 24) / 2 = 3 pixels
            // below the top.
            rectLeft.Height = leftHeight;

            // Must follow the size update because the splice area derives from the final
            // rectangle.
            SetSplicRect();
        }

        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            // Clears the right slot or the next link, whichever holds the block. An unrelated
            // block changes nothing.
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
            // A click outside returns false so other blocks can be tested.
            if (!M_Rect.Contains(point))
                return false;

            moustState = MoustState.SelectBlock;
            // A click that the nested block handles ends here, leaving this block's state
            // untouched.
            if (rightBlock != null && rightBlock.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            M_BlockState = BlockState.Select;
            if (rectLeft.Contains(point))//点击的是左边的矩形
            {
                // Records the left side without opening an editor.
                strEditType = BlocklyStrEditType.Left;
            }
            else if (rectRight.Contains(point))//点击的是右边的矩形
            {
                strEditType = BlocklyStrEditType.Right;

                ContentRec = rectRight;
                // Hands the current right text to the base editor. With strEditType already Right,
                // the setter stores the same text back in strRight.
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
                // A value block whose FlagPoint falls in the right box becomes a candidate for the
                // right slot. Draw then highlights the box.
                strEditType = BlocklyStrEditType.Right;
                M_BlockState = BlockState.WaitSubSplic2;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.FlagPoint))
            {
                // A process block may not chain below this block when the parent is a
                // ForLogicBlockly.
                if (UpBlockly != null && UpBlockly is ForLogicBlockly)
                    return false;
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }
            // The waiting candidate is remembered for the slot the new state names.
            waitBlock = curBlock;
            return true;
        }

        public override void MoveSub(int x, int y)
        {
            // Moves just the nested right block.
            MoveBlockly(rightBlock, x, y);
        }

        public override string BlocklyToScript()
        {
            // Builds one CR LF terminated line. For example, with a left script S, non-string data
            // and strRight 0, it gives S=0.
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
                // Typed text is quoted only for string-typed settings. A nested block's text is
                // inserted as returned.
                if (IsStr())
                {
                    str = str + "\"" + strRight + "\"" + "\r\n";
                }
                else
                {
                    str = str + strRight + "\r\n";
                }
            }

            // The following statements are appended after the line ending.
            str += GetBlocklyToScript(NextBlock);

            return str;
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            // Notes and indentation are written only when the model requests its own line.
            // Otherwise the text is inline and unterminated.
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
            // Only a DataType of exactly string makes typed text quoted.
            return infoModel.DataType == typeof(string);
        }
    }
}
