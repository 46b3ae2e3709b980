/*
 * Defines a one-line process block with a fixed label and no argument slots, which emits
 * get_code() as its script. Draw lays it out, paints the outline and label, and then the frame and
 * following block. With no children, MouseClick selects it directly and SelectSplicBlock accepts
 * only a process block attached below it.
 */
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Drawing;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    //获取编码
    class SysAPIGetCode : BasicBlockly
    {
        private Rectangle rect_str;


        public override BlocklyType M_BlockType { get => BlocklyType.SysAPI_GetCode; }
        /// <summary>
        /// The parameterless constructor places the block at (0,0) through the positioned
        /// constructor.
        /// </summary>
        public SysAPIGetCode() : this(0, 0) { }
        public string str = "获取编码";
        public SysAPIGetCode(int x, int y) : base(x, y) { }
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);

            DrawUtil.DrawRectangle_Text(g, new Point(rect_str.X, rect_str.Y), str, ColorLibrary.StrColor, font);

            DrawBlockly_Frame(g, graphicsPath);
            DrawNextBlock();
            DrawFlag = true;
        }

        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            // The block never grows past one line, so its first-line height and total height are
            // both LineHeight.
            FirstLineHeight = LineHeight;

            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str), GetStrHeight(str));
            // Width runs from the block's left edge to the label's right edge plus rightBlank;
            // with X = 100 and a label ending at 180 the width is 80 + rightBlank.
            M_Rect.Width = rect_str.Right - M_Rect.X + rightBlank;
            M_Rect.Height = FirstLineHeight;

            // The splice area is set only after the final size is known.
            SetSplicRect();
        }


        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            // Only the following block can be detached, since there are no child slots; any other
            // block passed in is ignored.
            if (NextBlock == subBlock) { NextBlock = null; return; }

        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point)) return false;
            // Unlike the slotted blocks, a click anywhere inside selects this block at once and
            // reports it as the current block.
            M_BlockState = BlockState.Select;
            moustState = MoustState.SelectBlock;
            curBlockly = this;
            return true;
        }

        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {

            // Only a process block whose top-left corner lies inside SplicRec is accepted;
            // anything else returns false with no state change.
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



        /// <summary>
        /// 变成脚本
        /// </summary>
        /// <returns></returns>
		public override string BlocklyToScript(Script.ScriptConvertModel model)
        {
            //注释在前
            string ret = GetNoteBef(model);

            //自己在本行的缩进
            ret += model.GetIndentStr;
            model.IsNewLine = false;

            // Emitted with no arguments, so the line is just get_code() plus any notes.
            ret += "get_code()";

            ret += GetNoteAft();
            ret += newLine;
            model.IsNewLine = true;
            //兄弟节点积木代码
            ret += GetNextBlocklyToScript(model);
            return ret;
        }


    }
}
