/*
 * A comparison block that reuses AssignmentBlock's fields and slots but reports BoolFunBlock and
 * has its own boolean-shaped outline. Calculate lays out with fixed pixel offsets in two passes:
 * it first places the children to measure the tallest one, then re-places them centred in the
 * final height. Unlike the parent, SelectSplicBlock offers only the two value slots and never
 * enlarges their splice rectangles. Both script overloads emit left, sign and right with no
 * parentheses; only the model overload adds notes, indentation, a newline and the next block.
 */
using System;
using System.Drawing.Drawing2D;
using RenroNo.RenroNoModel.MInterface;
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoEventTool;
using RenroNo.SynoTro;
using RenroNo.Util;

namespace RenroNo.RenroNoModel.CalculationBlockly
{
    /// <summary>
    /// 布尔值运算符
    /// </summary>
    public class BoolValueBlockly : AssignmentBlock, IOperation
    {

        /// <summary>
        /// 默认运算级别
        /// </summary>
        private int operationLev = 5;

        /// <summary>
        /// 运算等级
        /// </summary>
        public int OperationLev
        {
            // The setter exists for IOperation; the constructor sets the level to 5 again.
            get => operationLev;
            set => operationLev = value;
        }



        /// <summary>
        /// 功能类型
        /// </summary>
        public override BlockltFunType BlocklyFunType
        {
            get
            {
                // Replaces the inherited Operation|Process flags with BoolFunBlock alone.
                return BlockltFunType.BoolFunBlock;
            }
        }


        /// <summary>
        /// 只是为了创建边缘闭合矩形使用
        /// </summary>
        public BoolValueBlockly() : this(0, 0)
        {

        }

        /// <summary>
        /// 重新设置开始坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public BoolValueBlockly(int x, int y) : base(x, y)
        {

            // A new block reads "0==0" until edited.
            sign = "==";
            OperationLev = 5;
            strLeft = "0";
            strRight = "0";


        }


        /// <summary>
        /// 绘制方法
        /// </summary>
        public override void Draw()
        {

            // Runs this class's own layout, not the parent's, before painting.
            Calculate();

            // 绘制当前块
            graphicsPath = GraphicsScopeUtils.GetGraphicsPathBool(M_Rect);

            // Filled first and then bordered, so the border lies over the fill.
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.OperationBgColor);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.OperationBdColor);

            DrawBlockly_Frame(g, graphicsPath);

            GraphicsPath graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);
            // Slot drawing follows the parent's scheme of child, drop highlight or framed text,
            // but uses the operation colors.
            if (leftBlock != null)
            {
                leftBlock.Draw();
            }
            else
            {
                if (M_BlockState == BlockState.WaitSubSplic)
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectLeft, 50);  //创建外扩放大的矩形区域
                    DrawUtil.FillGraphicsPathMone(g, graphicsPath1, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);
                    DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.ContentBgColor, ColorLibrary.BlocklyBordColor);
                    DrawUtil.DrawRectangle_Text(g, rectLeft, strLeft, ColorLibrary.OperationStrColor, font);
                }

            }

            DrawUtil.DrawRectangle_Text(g, rectSign, sign, ColorLibrary.OperationSignColor, font);


            if (rightBlock != null)
            {
                rightBlock.Draw();
            }
            else
            {
                if (M_BlockState == BlockState.WaitSubSplic2)
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectRight, 50);  //创建外扩放大的矩形区域
                    DrawUtil.FillGraphicsPathMone(g, graphicsPath1, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectRight, 4);
                    DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.ContentBgColor, ColorLibrary.BlocklyBordColor);
                    DrawUtil.DrawRectangle_Text(g, rectRight, strRight, ColorLibrary.OperationStrColor, font);
                }

            }

            DrawNextBlock();

            DrawFlag = true;

        }

        /// <summary>
        /// 计算各个块的矩形
        /// </summary>
        public override void Calculate()
        {

            // Starts at LineHeight and grows to the tallest child plus BlankY of padding above and
            // below.
            FirstLineHeight = LineHeight;
            //计算左边的块
            if (leftBlock != null)
            {

                leftBlock.g = g;
                // First pass: the child is placed at the top padding only to learn its size, and
                // is placed again after centring.
                leftBlock.SetRectCoord(M_Rect.X + 15, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectLeft = leftBlock.M_Rect;
                FirstLineHeight = rectLeft.Height + BlankY * 2;

            }
            else
            {
                // An empty slot is a text box 18 px high at offset (14, 6), as wide as strLeft.
                rectLeft = new System.Drawing.Rectangle(M_Rect.X + 14, M_Rect.Y + 6, GetStrWidth(strLeft), 18);
            }


            // Sign sits 5 px to the right of the left slot and takes its height for now.
            rectSign = new System.Drawing.Rectangle(rectLeft.Right + 5, rectLeft.Y, GetStrWidth(sign), rectLeft.Height);

            //计算右边的块
            //右边的X坐标位于符号块的右边偏移一个水平间隔距离处
            if (rightBlock != null)
            {
                rightBlock.g = g;
                rightBlock.SetRectCoord(rectSign.Right + 5, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectRight = rightBlock.M_Rect;
                // Keeps the larger of the two children's heights.
                if (rectRight.Height + BlankY * 2 > FirstLineHeight)
                {
                    FirstLineHeight = rectRight.Height + BlankY * 2;
                }
            }
            else
            {
                rectRight = new System.Drawing.Rectangle(rectSign.Right + 5, rectSign.Y, GetStrWidth(strRight), rectSign.Height);
            }

            //计算当前块

            M_Rect.Width = rectRight.Right - M_Rect.X + 15;
            // Width (set just above) is rectRight.Right - X + 15: with X = 100 and a right slot
            // ending at 180, the block is 95 wide.
            M_Rect.Height = FirstLineHeight;

            // The sign rectangle is stretched over the whole block height.
            rectSign.Y = M_Rect.Y;
            rectSign.Height = M_Rect.Height;


            //重新计算左矩形和右矩形的Y值
            //因为上面计算的左和右的矩形的Y坐标都是块的坐标，现在重新调整Y坐标的值，让子块都可以垂直居中
            if (leftBlock != null)
            {
                leftBlock.g = g;
                // Second pass centres vertically at Y + (H - h) / 2: with H = 40 and a child 28
                // high, the child starts 6 px down.
                leftBlock.SetRectCoord(rectLeft.X, M_Rect.Y + (M_Rect.Height - rectLeft.Height) / 2, xAxisStart, yAxisStart);
                rectLeft = leftBlock.M_Rect;
            }
            else
            {
                rectLeft.Y = M_Rect.Y + (M_Rect.Height - rectLeft.Height) / 2;
            }

            if (rightBlock != null)
            {
                rightBlock.g = g;
                rightBlock.SetRectCoord(rectRight.X, M_Rect.Y + (M_Rect.Height - rectRight.Height) / 2, xAxisStart, yAxisStart);
                rectRight = rightBlock.M_Rect;
            }
            else
            {
                rectRight.Y = M_Rect.Y + (M_Rect.Height - rectLeft.Height) / 2;
            }

            // Splice rectangles follow the slot rectangles except for a slot that is waiting; this
            // class never enlarges them.
            SetSplicRect();

            if (!(M_BlockState == BlockState.WaitSubSplic))
                rectLeftSplice = rectLeft;
            if (!(M_BlockState == BlockState.WaitSubSplic2))
                rectRightSplice = rectRight;

        }

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="point"></param>
        /// <param name="moustState"></param>
        /// <param name="curBlockly"></param>
        /// <returns></returns>
        public override bool MouseClick(System.Drawing.Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // Same routing as the parent: children first, then the text slots, then selection of
            // this block.
            if (!M_Rect.Contains(point))
            {
                return false;
            }
            moustState = MoustState.SelectBlock;

            if (leftBlock != null && leftBlock.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            if (rightBlock != null && rightBlock.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            MoustSubRect(rectLeft, point, BlockState.EditContent, EditMode.EditTxt0, strLeft, ref moustState);
            MoustSubRect(rectRight, point, BlockState.EditContent, EditMode.EditTxt1, strRight, ref moustState);
            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }

        /// <summary>
        /// 选择拼接块
        /// </summary>
        /// <param name="curBlock"></param>
        /// <returns></returns>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {

            // Only value blocks are accepted, in the two slots; there is no next-block branch, so
            // every other dragged block gets false.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectLeftSplice.IntersectsWith(curBlock.RectLeft))
            {
                strEditType = BlocklyStrEditType.Left;
                M_BlockState = BlockState.WaitSubSplic;


            }

            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectRightSplice.IntersectsWith(curBlock.RectLeft))
            {
                strEditType = BlocklyStrEditType.Right;
                M_BlockState = BlockState.WaitSubSplic2;

            }

            else
            {
                return false;
            }

            waitBlock = curBlock;
            return true;

        }

        /// <summary>
        /// 转换成脚本
        /// </summary>
        /// <returns></returns>
        public override string BlocklyToScript()
        {
            // Inline form used when this block is nested in another block's script: left, sign and
            // right, such as "0==0", with no parentheses around children whatever their level.
            string str = string.Empty;
            if (leftBlock != null)
            {
                str += leftBlock.BlocklyToScript();
            }
            else
            {
                str += strLeft;

            }
            str += sign;

            if (rightBlock != null)
            {
                str += rightBlock.BlocklyToScript();
            }
            else
            {
                str += strRight;
            }

            return str;
        }

        /// <summary>
        /// 转换脚本
        /// </summary>
        /// <returns></returns>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            // Same as the inline form, plus notes, indentation and a newline in line mode, then
            // the next block's script.
            if (model.IsNewLine)
            {
                str += this.GetNoteBef(model);
                str += model.GetIndentStr;
            }
            // Each side falls back to its typed text when its slot is empty.
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            str += this.sign;

            if (rightBlock != null)
                str += rightBlock.BlocklyToScript();
            else
                str += this.strRight;

            if (model.IsNewLine)
            {
                str += this.GetNoteAft();
                str += newLine;
            }
            str += GetBlocklyToScript(this.NextBlock, model);

            return str;
        }


    }
}
