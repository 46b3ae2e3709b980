/*
 * A C-shaped loop block. Its first row holds a label, a condition slot and a second label. Below
 * that row, an indented body holds a chain of process blocks. The condition is either a snapped
 * bool block or the typed str_bool text, and the script is while(cond){ body }. Calculate sizes
 * the first row from the condition, places the body under it, and derives M_Rect from the body's
 * bottom plus one line. SelectSplicBlock chooses one of three waiting states from where the
 * dragged block's FlagPoint lies, and Draw and Calculate use WaitSubSplicProcess to open a preview
 * row in the body.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Toolbox;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    /// <summary>
    /// 条件循环模块
    /// 如果满足条件：则重复执行内部的运算过程积木块
    /// </summary>
    class WhileLogicBlockly : BasicBlockly,IEditBlocklyInterface
    {
        /*满足条件 、 重复执行位置*/
        public Rectangle rectStr1, rectStr2;
         
        /*绘制条件*/
        public Rectangle rectBool;
        /// <summary>
        /// Typed condition text, used only when no bool block is snapped.
        /// </summary>
        public string Str_Bool { set => str_bool = value; get => str_bool; }
   
        /*绘制循环体的运算过程*/
        public Rectangle rectProcess;
        /// <summary>
        /// One-line seam at the top of the body area where a process block is inserted.
        /// </summary>
        public Rectangle rectProcessSplic;//绘制循环过程的左接缝

        public BasicBlockly subBlock_Bool { get { return subBlock1; } set { subBlock1 = value; } }
        /// <summary>
        /// The body chain reuses the base processBlock1 field.
        /// </summary>
        public BasicBlockly subBlock_Process { get { return processBlock1; } set { processBlock1 = value; } }

        public string str1 = "满足条件";
        public string str2 = "重复执行";
        private string str_bool = "0";
       
        /*default构造方法*/
        public WhileLogicBlockly() : base(0, 0) { }
        public WhileLogicBlockly(int x, int y) : base(x, y)
        { }
        public override void Draw()
        {
            // Layout must be current before the outline path and slot paths are built.
            Calculate();
            //绘制轮廓
            graphicsPath = GraphicsScopeUtils.GetGraphicsPathIfLogic(M_Rect, FirstLineHeight);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.LogicBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            //绘制字符
            DrawUtil.DrawRectangle_Text_Left(g, rectStr1, str1, ColorLibrary.StrColor, font);
            DrawUtil.DrawRectangle_Text_Left(g, rectStr2, str2, ColorLibrary.StrColor, font);
            //绘制积木块
            GraphicsPath boolPath = GraphicsScopeUtils.GetGraphicsPathBool(rectBool);
            DrawUtil.DrawGraphicsPathMono(g, boolPath, ColorLibrary.BlocklyBordColor);
            DrawUtil.FillGraphicsPathMone(g, boolPath, ColorLibrary.LogicNullContent);
            // The waiting highlight is painted over the empty-slot fill.
            if (M_BlockState == BlockState.WaitSubSplic)
            {
                DrawUtil.FillGraphicsPathMone(g, boolPath, ColorLibrary.WaitSplicColor);
            }
            if (subBlock_Process != null)
            {
                subBlock_Process.g = g;
                subBlock_Process.Draw();
            }
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                subBlock_Bool.Draw();
            }
            else
            {
                // With no condition block, the typed text is drawn in the slot.
                DrawUtil.DrawRectangle_Text(g, rectBool, str_bool, ColorLibrary.StrColor, font);
            }
            // Draws a highlight as wide as the dragged block in the row that Calculate has freed;
            // it depends on waitBlock set by SelectSplicBlock.
            if (M_BlockState == BlockState.WaitSubSplicProcess)
            {
                //绘制循环体过程积木块
                GraphicsPath processPath = GraphicsScopeUtils.GetProcessGraphicsPath(
                    new Rectangle(rectProcessSplic.X, rectProcessSplic.Y, waitBlock.M_Rect.Width, LineHeight));
                DrawUtil.FillGraphicsPathMone(g, processPath, ColorLibrary.WaitSplicColor);
            }
            DrawNextBlock();
            DrawFlag = true;
        }
        public override void Calculate()
        {
            // Reset each pass so the row shrinks back once a tall condition block is removed.
            FirstLineHeight = LineHeight;
            /* 满足条件 左侧文字计算 */  rectStr1 = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY,
                        GetStrWidth(str1), StrLineHeight);
            /* 判断条件 字符计算 */
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                subBlock_Bool.SetRectCoord(rectStr1.Right, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectBool = subBlock_Bool.M_Rect;
                // Example: a condition block 30 tall with BlankY 5 gives a first row 40 tall.
                FirstLineHeight = rectBool.Height + BlankY * 2;
            }
            else
            {
                // The empty slot is the text width plus 30, at the label's position and height.
                rectBool = new Rectangle(rectStr1.Right, rectStr1.Y, GetStrWidth_Real(str_bool) + 30,
                         rectStr1.Height);
            }
            /* 重复执行 字符计算 */
            rectStr2 = new Rectangle(rectBool.Right + 5, rectStr1.Y,
                        GetStrWidth(str2), rectBool.Height);
            /* 满足条件里的积木块 计算 */
            if (subBlock_Process != null)
            {
                subBlock_Process.g = g;
                subBlock_Process.SetRectCoord(M_Rect.X + vWidth, M_Rect.Y + FirstLineHeight, xAxisStart, yAxisStart);
                if (M_BlockState == BlockState.WaitSubSplicProcess)
                {
                    // While a block waits to go into the body, the current body moves down one line
                    // below the first row, leaving one row for the preview.
                    subBlock_Process.SetRectCoord(M_Rect.X + vWidth, M_Rect.Y + FirstLineHeight 
                        + LineHeight, xAxisStart, yAxisStart);
                }
                rectProcess = subBlock_Process.M_Rect;
                // The body height covers the whole snapped chain, plus one line when a block
                // inside it is waiting to attach.
                rectProcess.Height = subBlock_Process.GetCurrentBlockHeight();
                if(subBlock_Process.GetSubHaveWaitBlock())//处理包含接缝积木块的情况
                {
                    rectProcess.Height += LineHeight;
                }
            }
            else
            {
                // An empty body still reserves a 100 by one-line area so that it can take a drop.
                rectProcess = new Rectangle(M_Rect.X + vWidth, M_Rect.Y + FirstLineHeight, 100, LineHeight);//默认计算
            }
            rectProcessSplic = new Rectangle(M_Rect.X + vWidth, M_Rect.Y + FirstLineHeight, rectProcess.Width, LineHeight);
            /* M_Rect更新 */
            M_Rect.Width = rectStr2.Right - M_Rect.X + rightBlank + 10;
            M_Rect.Height = rectProcess.Bottom - M_Rect.Y + LineHeight;

            base.Calculate();
        }

        /// <summary>
        /// Checks the condition, then the body, then the next block, and clears only the first link
        /// that matches.
        /// </summary>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            if (subBlock_Bool == subBlock)
            { subBlock_Bool = null; }
            else if (subBlock_Process == subBlock)
            { subBlock_Process = null; }
            else if (NextBlock == subBlock)
            { NextBlock = null; }
        }
        /// <summary>
        /// Child blocks get the click first: the condition block, then the body chain.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))//未选中积木块
                return false;
            if (subBlock_Bool != null && subBlock_Bool.MouseClick(point, ref moustState, ref curBlockly))//右侧卡槽被选中
                return true;
            if (subBlock_Process != null && subBlock_Process.MouseClick(point, ref moustState, ref curBlockly))//循环体积木块被选中
                return true;
            MoustSubRect(rectBool, point, BlockState.EditContent,
                          EditMode.EditTxt0, str_bool, ref moustState);//修改我自己
            // Tests the outline built in the last Draw rather than the bounding M_Rect.
            if (graphicsPath.IsVisible(point))
            {
                SetMouseSelect(ref moustState, ref curBlockly);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks in order: a bool block over the condition slot, then a process block over the
        /// body seam, then a process block over the bottom seam. Where the seams overlap, the body
        /// wins. Only the block's FlagPoint is tested.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //右侧输入积木块切换状态
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock)
                && rectBool.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitSubSplic;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) &&
                    rectProcessSplic.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitSubSplicProcess;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process)
                && SplicRec.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }
            waitBlock = curBlock;
            return true;
        }

        /// <summary>
        /// Moves the condition and body blocks with this block.
        /// </summary>
        public override void MoveSub(int x, int y)
        {
            MoveBlockly(subBlock_Bool, x, y);
            MoveBlockly(subBlock_Process, x, y);
        }


        #region Script
        /// <summary>
        /// Example: condition "1", an empty body and no indent give "while(1)", a newline, "{" and
        /// "}", each with its notes, and then the following blocks.
        /// </summary>
        public override string BlocklyToScript(Script.ScriptConvertModel model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(GetNoteBef(model));
            // Indent for the body goes up before it is written and down after, so the closing
            // brace lines up with "while".
            // A snapped condition block overrides the typed condition text.
            builder.Append(model.GetIndentStr + "while(" + (subBlock_Bool != null ? GetBlocklyToScript(subBlock_Bool) : str_bool) + ")");
            builder.Append(GetNoteCen(model));
            builder.Append(newLine);
            // The brace line ends with a literal CRLF, while other lines use newLine.
            builder.Append(model.GetIndentStr + "{\r\n");
            model.AddIndet();
            builder.Append(GetBlocklyToScript(subBlock_Process, model));
            model.DelIndet();
            builder.Append(model.GetIndentStr + "}");
            builder.Append(GetNoteAft());
            builder.Append(newLine);
            builder.Append(GetNextBlocklyToScript(model));
            return builder.ToString();
        }
        #endregion

        #region IEditBlocklyInterface
        /// <summary>
        /// Returns null, so this block offers no option list.
        /// </summary>
        public List<ParItemModel> GetCMBShowList()
        {
            return null;
        }

        public void CMBChangeValue(object value)
        {
            string str = value as string;
            // Text that RegexUtil.IsNum rejects is ignored, and the previous condition stays.
            if (RegexUtil.IsNum(str))
            {
                str_bool = str;
            }
        }
        #endregion
    }
}
