/*
 * An addition block that keeps AssignmentBlock's slots but reports ValueFunBlock, so it can itself
 * be dropped into value slots of assignments, comparisons or other additions. Calculate uses the
 * same two-pass measure-then-centre layout as BoolValueBlockly with its own offsets, and Draw
 * shows the drop highlight even behind an occupied slot. SelectSplicBlock rejects its own children
 * and UpBlockly before it tests the slots. Script output adds parentheses around a child whose
 * OperationLev is greater than 4, and the model overload ignores its model and returns the same
 * inline text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.MInterface;
using RenroNo.SynoTro;
using RenroNo.Util;

namespace RenroNo.RenroNoModel.CalculationBlockly
{
    /// <summary>
    /// 运算-加号
    /// </summary>
    class NumOperationAddBlockly : AssignmentBlock, IOperation, IEditBlocklyInterface
    {

        /// <summary>
        /// 默认运算级别
        /// </summary>
        private int operationLev = 4;

        /// <summary>
        /// 运算等级
        /// </summary>
        public int OperationLev
        {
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
                // ValueFunBlock alone is what the slot branches of SelectSplicBlock check, so this
                // block can fill a slot.
                return BlockltFunType.ValueFunBlock;
            }
        }


        /// <summary>
        /// 只是为了创建边缘闭合矩形使用
        /// </summary>
        public NumOperationAddBlockly() : this(0, 0)
        {
            sign = "+";
        }

        /// <summary>
        /// 重新设置开始坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public NumOperationAddBlockly(int x, int y) : base(x, y)
        {
            sign = "+";
            // A new block reads "1+1" until edited.
            strLeft = "1";
            strRight = "1";
            OperationLev = 4;


        }


        /// <summary>
        /// 绘制方法
        /// </summary>
        public override void Draw()
        {

            Calculate();

            // 绘制当前块
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect, 4);  //创建圆角矩形块

            // Filled first and then bordered, inside a rounded rectangle with a 4 px radius.
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.OperationBgColor);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.OperationBdColor);

            DrawBlockly_Frame(g, graphicsPath);

            // Every branch that uses this path assigns it first.
            GraphicsPath graphicsPath1 = null;

            if (leftBlock != null)
            {
                // Unlike the parent, the highlight is painted under an existing child as well, so
                // an occupied slot still shows it is about to take the dragged block.
                if (M_BlockState == BlockState.WaitSubSplic)
                {

                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectLeft, 50);  //创建外扩放大的矩形区域
                    DrawUtil.FillGraphicsPathMone(g, graphicsPath1, ColorLibrary.WaitSplicColor);
                }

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
                    // The empty-slot frame uses GetFilledRecrangle with the content colors, not
                    // the rounded 4 px frame used by the parent.
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle(rectLeft, 50);
                    DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.ContentBgColor, ColorLibrary.OperationContentBgColor);

                    DrawUtil.DrawRectangle_Text(g, rectLeft, strLeft, ColorLibrary.StrColor2, font);
                }


            }
            DrawUtil.DrawRectangle_Text(g, rectSign, sign, ColorLibrary.OperationSignColor, font);


            if (rightBlock != null)
            {
                if (M_BlockState == BlockState.WaitSubSplic2)
                {

                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectRight, 50);  //创建外扩放大的矩形区域
                    DrawUtil.FillGraphicsPathMone(g, graphicsPath1, ColorLibrary.WaitSplicColor);
                }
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
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle(rectRight, 50);
                    DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.ContentBgColor, ColorLibrary.OperationContentBgColor);

                    DrawUtil.DrawRectangle_Text(g, rectRight, strRight, ColorLibrary.StrColor2, font);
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

            // Starts at LineHeight and grows to the tallest child plus BlankY above and below.
            FirstLineHeight = LineHeight;
            //计算左边的块
            if (leftBlock != null)
            {

                leftBlock.g = g;
                // First pass: the child is placed 15 px in at the top padding only to learn its
                // size.
                leftBlock.SetRectCoord(M_Rect.X + 15, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectLeft = leftBlock.M_Rect;
                FirstLineHeight = rectLeft.Height + BlankY * 2;

            }
            else
            {
                // An empty left slot starts 10 px in and is 18 px high, while an empty right slot
                // is 20 px high.
                rectLeft = new System.Drawing.Rectangle(M_Rect.X + 10, M_Rect.Y + 6, GetStrWidth(strLeft), 18);
            }


            // This Y and height are temporary; both are overwritten once the block height is
            // known.
            rectSign = new System.Drawing.Rectangle(rectLeft.Right + 5, M_Rect.Y + 6, GetStrWidth(sign), 20);

            //计算右边的块
            //右边的X坐标位于符号块的右边偏移一个水平间隔距离处
            if (rightBlock != null)
            {
                rightBlock.g = g;
                rightBlock.SetRectCoord(rectSign.Right + 5, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectRight = rightBlock.M_Rect;
                // Keeps the larger of the two children's heights.
                if (rectRight.Height + 2 * BlankY > FirstLineHeight)
                {
                    FirstLineHeight = rectRight.Height + 2 * BlankY;
                }
            }
            else
            {
                rectRight = new System.Drawing.Rectangle(rectSign.Right + 5, M_Rect.Y + 6, GetStrWidth(strRight), 20);
            }

            //计算当前块
            M_Rect.Width = rectRight.Right - M_Rect.X + 15;
            // Width (set just above) is the right slot's right edge minus X plus a 15 px margin;
            // height is the tallest line.
            M_Rect.Height = FirstLineHeight;

            rectSign.Y = M_Rect.Y;
            rectSign.Height = M_Rect.Height;


            //重新计算左矩形和右矩形的Y值
            //因为上面计算的左和右的矩形的Y坐标都是块的坐标，现在重新调整Y坐标的值，让子块都可以垂直居中
            if (leftBlock != null)
            {
                leftBlock.g = g;
                // Second pass centres each part at Y + (H - h) / 2; with H = 36 and h = 18 the
                // offset is 9.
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
                rightBlock.SetRectCoord(rectSign.Right + 5, M_Rect.Y + (M_Rect.Height - rectRight.Height) / 2, xAxisStart, yAxisStart);
                rectRight = rightBlock.M_Rect;
            }
            else
            {
                rectRight.Y = M_Rect.Y + (M_Rect.Height - rectRight.Height) / 2;
            }

            // Splice rectangles follow the slots unless a slot is waiting, in which case the
            // enlarged rectangle from SelectSplicBlock is kept.
            SetSplicRect();
            if (!(M_BlockState == BlockState.WaitSubSplic))
                rectLeftSplice = rectLeft;
            if (!(M_BlockState == BlockState.WaitSubSplic2))
                rectRightSplice = rectRight;
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="point"></param>
        /// <param name="moustState"></param>
        /// <param name="curBlockly"></param>
        /// <returns></returns>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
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
        /// 拼接块选择
        /// </summary>
        /// <param name="curBlock"></param>
        /// <returns></returns>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // A dragged block that is already this block's left or right child, or is UpBlockly,
            // is never offered a slot here.
            if (curBlock == leftBlock || curBlock == rightBlock || curBlock == UpBlockly)
            {
                return false;
            }
            // Left is tested before right, and the chosen splice rectangle is enlarged so the drop
            // target stays easy to hit.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectLeftSplice.IntersectsWith(curBlock.RectLeft))
            {

                strEditType = BlocklyStrEditType.Left;
                M_BlockState = BlockState.WaitSubSplic;
                rectLeftSplice = GraphicsScopeUtils.GetRectangle_Zoom(rectLeft);

            }

            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectRightSplice.IntersectsWith(curBlock.RectLeft))
            {

                strEditType = BlocklyStrEditType.Right;
                M_BlockState = BlockState.WaitSubSplic2;
                rectRightSplice = GraphicsScopeUtils.GetRectangle_Zoom(rectRight);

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

            // A child is parenthesized only when its level is strictly greater than 4: a
            // comparison child gives "(1==0)+1", but a nested addition gives "1+1+1", because
            // equal levels are not wrapped.
            string str;
            str = string.Empty;
            if (leftBlock != null)
            {

                if (leftBlock is IOperation operation)
                {
                    int curLev = operation.OperationLev;

                    if (curLev > this.operationLev)
                        str += "(" + leftBlock.BlocklyToScript() + ")";
                    else
                        str += leftBlock.BlocklyToScript();
                }
                else
                    str += leftBlock.BlocklyToScript();
            }
            else
                str += strLeft;
            // sign is emitted as is, "+" for this class.
            str += sign;

            if (rightBlock != null)
            {
                if (rightBlock is IOperation operation)
                {
                    int curLev = operation.OperationLev;
                    if (curLev > this.operationLev)
                        str += "(" + rightBlock.BlocklyToScript() + ")";
                    else
                        str += rightBlock.BlocklyToScript();
                }
                else
                    str += rightBlock.BlocklyToScript();
            }
            else
                str += strRight;
            return str;
        }

        /// <summary>
        /// 转换成脚本
        /// </summary>
        /// <returns></returns>
        public override string BlocklyToScript(RenroNo.RenroNoModel.Script.ScriptConvertModel model)
        {
            // The model is ignored, so this block never adds indentation, notes, a newline or the
            // next block's script.
            return BlocklyToScript();
        }

        /// <summary>
        /// 获取换行编辑框显示内容
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<RenroNo.RenroNoModel.OtherModel.ParItemModel> GetCMBShowList()
        {
            // No choices are offered, so the edit box takes free text only.
            return new System.Collections.Generic.List<RenroNo.RenroNoModel.OtherModel.ParItemModel>();
        }

        /// <summary>
        /// 换行编辑框值更改事件
        /// </summary>
        /// <param name="value"></param>
        public void CMBChangeValue(object value)
        {
            // A non-string value becomes null and is stored as null; an editMode other than
            // EditTxt0 or EditTxt1 changes nothing.
            string str = value as string;

            switch (this.editMode)
            {
                case EditMode.EditTxt0:
                    this.strLeft = str;
                    break;
                case EditMode.EditTxt1:
                    this.strRight = str;
                    break;
            }
        }
    }
}
