/*
 * Draws a one-line block that shows str and converts to an ack() call in the script. Calculate
 * sizes it from the text, and Draw paints it and then the following block. Script output continues
 * down the NextBlock chain.
 */
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    public class SysAPIACKBlcokly : BasicBlockly
    {
        private Rectangle rectStr;
        public string str = "握手";

        /// <summary>
        /// 积木类型
        /// </summary>
        public override BlocklyType M_BlockType
        {
            get { return BlocklyType.SysAPI_ACK; }
        }

        public SysAPIACKBlcokly() : this(0, 0) { }
        public SysAPIACKBlcokly(int x, int y) : base(x, y) { }
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawUtil.DrawRectangle_Text(g, new Point(rectStr.X, rectStr.Y), str, ColorLibrary.StrColor, font);
            DrawBlockly_Frame(g, graphicsPath);
            DrawNextBlock();
            DrawFlag = true;
        }
        public override void Calculate()
        {
            // The height is always one LineHeight. The width is the text width plus the left
            // margin and rightBlank.
            M_Rect.Height = LineHeight;
            FirstLineHeight = LineHeight;
            //文字区域矩形
            rectStr = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str), GetStrHeight(str));
            M_Rect.Width = rectStr.Right - M_Rect.X + rightBlank;
            M_Rect.Height = FirstLineHeight;

            //纵向拼接定位矩形赋值
            SetSplicRect();

        }
        /// <summary>
        /// The block has no input slots, so the only thing that can be detached from it is the
        /// following block.
        /// </summary>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            if (NextBlock == subBlock)
            {
                NextBlock = null;
            }
        }
        /// <summary>
        /// Any point inside M_Rect selects the block. There are no nested blocks to try first and
        /// no outline test.
        /// </summary>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
            {
                return false;
            }

            M_BlockState = BlockState.Select;
            moustState = MoustState.SelectBlock;
            curBlockly = this;
            return true;
        }
        /// <summary>
        /// Only Process-type blocks attach, and only when the dragged block's top-left corner lies
        /// in SplicRec.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //选中的是可以镶嵌在当前积木后面的添加块，
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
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
            string strBlockly = GetNoteBef(model);
            strBlockly += model.GetIndentStr;
            // New-line mode is off while the call text is written and switched back on before the
            // following blocks convert.
            model.IsNewLine = false;

            strBlockly += @"ack()";
            strBlockly += GetNoteAft();
            strBlockly += newLine;
            model.IsNewLine = true;

            //对拼接块进行转换
            strBlockly += GetNextBlocklyToScript(model);

            return strBlockly;
        }
        #endregion
    }
}
