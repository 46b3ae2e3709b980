/*
 * Boolean AND block for the visual editor, with a left and a right operand slot that each hold
 * typed text or a nested block. Calculate lays out the left slot, the sign and the right slot and
 * caches the result. Draw paints them with wait highlights, and SelectSplicBlock decides which
 * slot a dragged block would fill. BlocklyToScript joins both sides with && and brackets operands
 * by precedence level. BoolOrBlockly inherits all of this and swaps in || and its own level.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.CalculationBlockly;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using ATKControl;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.Util;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;
namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class BoolAndBlockly : BoolValueBlockly, IOperation, IEditBlocklyInterface
    {

        #region 属性
        /// <summary>
        /// Precedence level read by BlocklyToScript, where a larger number binds more loosely. The
        /// shown levels are 3 for *, / and %, 4 for -, 5 for comparisons, 6 for AND and 7 for OR.
        /// </summary>
        private int operationLev = 6;
        public int OperationLev { get => operationLev; set => operationLev = value; }
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public BoolAndBlockly():this(0, 0)
        {
        }
        public BoolAndBlockly(int x,int y):base(x,y)
        {
            sign = "与";

            // Both slots start as the text 0.
            strLeft = "0";
            strRight = "0";
            OperationLev = 6;
        }

        #region 绘制
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetGraphicsPathBool(M_Rect);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.OperationBgColor);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.OperationBdColor);
            DrawBlockly_Frame(g, graphicsPath);
            GraphicsPath subGraphicsPath;
            //左边字符绘制
            if (leftBlock != null)
            {
                leftBlock.Draw();
            }
            else
            {
                // An empty slot is drawn as a highlighted, enlarged shape while a block hovers
                // over it, and as an editable text box otherwise; the right slot uses
                // WaitSubSplic2 for the same purpose.
                if(M_BlockState==BlockState.WaitSubSplic)
                {
                    subGraphicsPath = GraphicsScopeUtils.GetGraphicsPathBoolSub_Zoom(rectLeft, 4);
                    DrawUtil.FillGraphicsPathMone(g, subGraphicsPath, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    subGraphicsPath = GraphicsScopeUtils.GetGraphicsPathBoolSub(rectLeft);
                    DrawUtil.DrawGraphicsPathMoneBord(g, subGraphicsPath, ColorLibrary.ContentBgColor, ColorLibrary.BlocklyBordColor);
                    DrawUtil.DrawRectangle_Text_Left(g,rectLeft, strLeft, ColorLibrary.StrColor, font);
                }
            }
            DrawUtil.DrawRectangle_Text(g,rectSign, sign, ColorLibrary.StrColor, font);
            if (rightBlock != null)
            {
                rightBlock.Draw();
            }
            else
            {
                if (M_BlockState == BlockState.WaitSubSplic2)
                {
                    subGraphicsPath = GraphicsScopeUtils.GetGraphicsPathBoolSub_Zoom(rectRight, 4);
                    DrawUtil.FillGraphicsPathMone(g, subGraphicsPath, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    subGraphicsPath = GraphicsScopeUtils.GetGraphicsPathBoolSub(rectRight);
                    DrawUtil.DrawGraphicsPathMoneBord(g, subGraphicsPath, ColorLibrary.ContentBgColor, ColorLibrary.BlocklyBordColor);
                    DrawUtil.DrawRectangle_Text_Left(g, rectRight, strRight, ColorLibrary.StrColor, font);
                }
            }
            DrawNextBlock();
            DrawFlag = true;
        }

        public override void Calculate()
        {
            // Layout is cached: once CalculateFlag is set, later calls return at once, so whatever
            // changes the operands has to clear the flag before the layout is redone.
            if (CalculateFlag) return;
            //高度和顶部坐标
            M_Rect.Height = LineHeight;
            //计算位置坐标
            rectLeft = CalculateBlock(leftBlock, strLeft, new Rectangle(M_Rect.X, M_Rect.Y, 10, 0));
            // Empty slots are widened by 20 to leave room for the typed value.
            if (leftBlock == null) rectLeft.Width += 20;
            rectSign = GetRightRect(rectLeft,sign);
            rectRight = CalculateBlock(rightBlock, strRight,rectSign);
            if (rightBlock == null) rectRight.Width += 20;
            SetMRectSize(rectRight);
            // Five extra units of width leave a margin after the right slot.
            M_Rect.Width += 5;

            //运算位置矩形计算
            AgainCalculateRect(leftBlock,ref rectLeft);
            AgainCalculateRect(ref rectSign);
            AgainCalculateRect(rightBlock, ref rectRight);
            SetSplicRect();
            //左块等待状态处理
            if (M_BlockState != BlockState.WaitSubSplic) rectLeftSplice = rectLeft;
            if (M_BlockState != BlockState.WaitSubSplic2) rectRightSplice = rectRight;
            CalculateFlag = true;
        }
        #endregion

        #region 鼠标点击
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point)) return false;
            // The state is set to SelectBlock first; the nested blocks are then asked in turn, and
            // the first that takes the click ends the handling.
            moustState = MoustState.SelectBlock;
            if (leftBlock != null && leftBlock.MouseClick(point, ref moustState, ref curBlockly)) return true;
            if (rightBlock != null && rightBlock.MouseClick(point, ref moustState, ref curBlockly)) return true;
            MoustSubRect(rectLeft, point, BlockState.EditContent, EditMode.EditTxt0, strLeft, ref moustState);
            MoustSubRect(rectRight, point, BlockState.EditContent, EditMode.EditTxt1, strRight, ref moustState);
            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }
        #endregion
        #region 拼接操作处理
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Bool blocks and value blocks are both accepted. The left slot is tested first, so a
            // block overlapping both slots goes to the left one.
            if (
                (curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock)
                || curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock))
                && rectLeftSplice.IntersectsWith(curBlock.RectLeft)
                )
            {
                strEditType = BlocklyStrEditType.Left;
                M_BlockState = BlockState.WaitSubSplic;
                rectLeftSplice = GraphicsScopeUtils.GetRectangle_Zoom(rectLeft);
            }
            else if(
                (curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock)
                || curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock))
                && rectRightSplice.IntersectsWith(curBlock.RectLeft)
                )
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
        #endregion
        #region 文本转换
        public override string BlocklyToScript()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (leftBlock != null)
            {
                IOperation isOperation = leftBlock as IOperation;
                // An operand whose level is above 6 is wrapped in brackets, as is an OR block on
                // the left. Example: a left OR emitting a||b and a right < emitting c<d give
                // (a||b)&&c<d; a left comparison x>1 stays bare because 5 is not above 6.
                if (isOperation != null && isOperation.OperationLev > operationLev || leftBlock is BoolOrBlockly)
                {
                    stringBuilder.Append("(" + leftBlock.BlocklyToScript()+")");
                }else
                    stringBuilder.Append(leftBlock.BlocklyToScript());
            }
            else
            {
                stringBuilder.Append(strLeft);
            }
            stringBuilder.Append("&&");
            if (rightBlock != null)
            {
                IOperation isOperation = rightBlock as IOperation;
                if (isOperation != null && isOperation.OperationLev > operationLev || leftBlock is BoolOrBlockly)
                {
                    stringBuilder.Append("(" + rightBlock.BlocklyToScript() + ")");
                }
                else
                    stringBuilder.Append(rightBlock.BlocklyToScript());
            }
            else
            {
                // A missing operand falls back to its typed text, which starts as 0.
                stringBuilder.Append(strRight);
            }
            return stringBuilder.ToString();
        }

        public List<ParItemModel> GetCMBShowList()
        {
            return new List<ParItemModel>();
        }

        public void CMBChangeValue(object value)
        {
            string sv = value as string;
            // Typed input is kept only when IsConstant accepts it; otherwise the slot keeps its
            // old text. editMode, set when a slot was clicked, picks which side is changed.
            if (sv.IsConstant())
                switch (editMode)
                {
                    case EditMode.EditTxt0:
                        strLeft = sv;
                        break;
                    case EditMode.EditTxt1:
                        strRight = sv;
                        break;
                }
        }
        #endregion
    }
}
