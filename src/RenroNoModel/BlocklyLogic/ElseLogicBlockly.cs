/*
 * Lays out, draws and converts an "else" block. It has the if-logic shape, one label, an optional
 * boolean slot in subBlock_Bool and a nested body chain in subBlock_Process. Draw calls Calculate
 * first, so the painted rectangles and the graphicsPath that MouseClick later tests come from the
 * current layout. SelectSplicBlock stores the dragged block in waitBlock and sets M_BlockState.
 * Calculate and Draw read both to open a gap for a pending nested block. BlocklyToScript writes
 * the body inside braces one indent deeper, then continues with the next block in the chain.
 */
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using RenroNo.SynoTro;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyLogic
{
    internal class ElseLogicBlockly : IfLogicBlockly
    {
        public override BlockltFunType BlocklyFunType
        {
            get
            {
                return BlockltFunType.ElseFunBlock;
            }
        }
        public ElseLogicBlockly() : this(0, 0) { str1 = "否则"; }
        public ElseLogicBlockly(int x, int y) : base(x, y)
        {
            str1 = "否则";
        }
        public override void Draw()
        {
            Calculate();
            // The outline is built from the M_Rect and FirstLineHeight just computed, so it must
            // follow Calculate. It is kept in graphicsPath for the hit test in MouseClick.
            graphicsPath = GraphicsScopeUtils.GetGraphicsPathIfLogic(M_Rect, FirstLineHeight);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.LogicBdColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.LogicBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawUtil.DrawRectangle_Text_Left(g, rectStr1, str1, ColorLibrary.StrColor, font);

            if (subBlock_Process != null)
            {
                subBlock_Process.g = g;
                subBlock_Process.Draw();
            }
            //绘制等待拼接块
            if (M_BlockState == BlockState.WaitSubSplicProcess)
            {
                // SelectSplicBlock sets waitBlock before it sets this state, so waitBlock's width
                // is available here. The placeholder is one LineHeight tall at the nesting gap.
                GraphicsPath gp1 = GraphicsScopeUtils.GetProcessGraphicsPath(new Rectangle(rectProcessSplic.X, rectProcessSplic.Y, waitBlock.M_Rect.Width, LineHeight));
                DrawUtil.FillGraphicsPathMone(g, gp1, ColorLibrary.WaitSplicColor);
            }
            DrawNextBlock();
            DrawFlag = true;
        }
        public override void Calculate()
        {
            FirstLineHeight = LineHeight;
            //第一条文字区域矩形
            rectStr1 = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str1) + 10, StrLineHeight);
            //第一条布尔块区域矩形
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                // The boolean block sits right after the label. Example: a boolean block 30 pixels
                // tall with BlankY 5 makes FirstLineHeight 40.
                subBlock_Bool.SetRectCoord(rectStr1.Right, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rectBool = subBlock_Bool.M_Rect;
                FirstLineHeight = rectBool.Height + BlankY * 2;
            }
            else
            {
                rectBool = new Rectangle(rectStr1.Right, rectStr1.Y, 50, rectStr1.Height);
            }
            //第二条文字区域矩形
            rectStr2 = new Rectangle(rectBool.Right + 5, rectStr1.Y, 50, rectStr1.Height);
            //运算逻辑块区域矩形
            if (subBlock_Process != null)
            {
                subBlock_Process.g = g;
                subBlock_Process.SetRectCoord(M_Rect.X + 10, M_Rect.Y + FirstLineHeight, xAxisStart, yAxisStart);


                if (M_BlockState == BlockState.WaitSubSplicProcess)
                {
                    // While a nested drop is pending, the existing body moves right by vWidth and
                    // down two line heights, leaving room for the placeholder drawn at
                    // rectProcessSplic.
                    subBlock_Process.SetRectCoord(M_Rect.X + vWidth, M_Rect.Y + LineHeight + LineHeight, xAxisStart, yAxisStart);
                }

                rectProcess = subBlock_Process.M_Rect;
                // The height covers the whole nested chain, plus one more line when a block inside
                // it is waiting for a splice.
                rectProcess.Height = subBlock_Process.GetCurrentBlockHeight();
                if (subBlock_Process.GetSubHaveWaitBlock())
                {
                    rectProcess.Height += LineHeight;
                }

            }
            else
            {
                rectProcess = new Rectangle(M_Rect.X + vWidth, M_Rect.Y + FirstLineHeight, 100, LineHeight);
            }

            //等待拼接区域矩形
            rectProcessSplic = new Rectangle(M_Rect.X + 10, M_Rect.Y + FirstLineHeight, rectProcess.Width, LineHeight);

            //绘制当前逻辑块矩形大小
            M_Rect.Width = rectStr2.Right - M_Rect.X + rightBlank;
            // One extra LineHeight below the body forms the closing bar. Example: body bottom 70
            // pixels below M_Rect.Y with LineHeight 30 gives a height of 100.
            M_Rect.Height = rectProcess.Bottom - M_Rect.Y + LineHeight;


            //找对齐位置，根据y轴中心对齐
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                // Second pass: with the height now final, the boolean block is centred vertically.
                // Example: height 100 and boolean height 30 put it 35 pixels below the top.
                subBlock_Bool.SetRectCoord(rectBool.X, M_Rect.Y + (M_Rect.Height - rectBool.Height) / 2, xAxisStart, yAxisStart);
                rectBool = subBlock_Bool.M_Rect;
            }
            else
            {
                rectBool.Y = M_Rect.Y + (M_Rect.Height - rectBool.Height) / 2;
            }

            base.Calculate();
        }
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
            {
                return false;
            }
            // Nested blocks are tested first, so a click on a child selects the child rather than
            // this block.
            if (subBlock_Process != null && subBlock_Process.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            // Uses the path from the last Draw, so a point inside M_Rect but outside the drawn
            // outline returns false.
            if (graphicsPath.IsVisible(point))
            {
                M_BlockState = BlockState.Select;
                moustState = MoustState.SelectBlock;
                curBlockly = this;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only Process-type blocks are accepted. The nesting zone is checked before SplicRec, so a
        /// FlagPoint inside both nests the block. On false, M_BlockState and waitBlock are left
        /// unchanged.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            ///第一句的循环块
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && rectProcessSplic.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitSubSplicProcess;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.FlagPoint))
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
        #region 脚本转换调用方法
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string strBlockly = string.Empty;
            model.IsNewLine = true;
            strBlockly += GetNoteBef(model);
            strBlockly += model.GetIndentStr;
            strBlockly += "else ";
            strBlockly += GetNoteCen(model);
            strBlockly += newLine;

            strBlockly += model.GetIndentStr;
            strBlockly += "{\r\n";
            // The indent is raised for the body and lowered before the closing brace, so the
            // closing brace and the following blocks return to this block's level.
            model.AddIndet();
            strBlockly += GetBlocklyToScript(subBlock_Process, model);

            model.DelIndet();
            strBlockly += model.GetIndentStr;
            strBlockly += @"}";

            strBlockly += GetNoteAft();
            strBlockly += newLine;

            //对拼接块进行转换
            strBlockly += GetNextBlocklyToScript(model);
            return strBlockly;
        }
        #endregion

    }
}
