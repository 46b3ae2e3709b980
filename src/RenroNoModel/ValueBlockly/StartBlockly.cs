/*
 * The head block of a chain: a fixed one-line block 100 wide showing str1. It takes one block
 * attached beneath it, and it has no slots of its own.
 */
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System;
using System.Drawing;
using System.Linq;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    class StartBlockly:BasicBlockly
    {
        /*构造方法*/
        public StartBlockly(int x,int y):base(x,y) { }
        public string str1 = "开始";
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.LogicBgColor);
            DrawUtil.DrawRectangle_Text(g, M_Rect, str1, ColorLibrary.StrColor, font);
            DrawBlockly_Frame(g, graphicsPath);
            DrawNextBlock();
            DrawFlag = true;
        }
        /// <summary>
        /// Sets both seams directly instead of calling SetSplicRect or base.Calculate. The attach
        /// seam is a strip WaitSplicWidth tall under the bottom edge.
        /// </summary>
        public override void Calculate()
        {
            M_Rect.Width = 100;
            M_Rect.Height = LineHeight;
            // Gives this block an empty drag seam at the origin.
            DragSplicRec = new Rectangle( 0, 0, 0, 0);
            SplicRec = new Rectangle( M_Rect.X, M_Rect.Bottom, M_Rect.Width, WaitSplicWidth);
        }
        /// <summary>
        /// There are no sub-parts to test, so a hit only selects this block.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;
            this.M_BlockState = BlockState.Select;
            moustState = SynoTro.MoustState.SelectBlock;
            curBlockly = this;
            return true;
        }
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Offers the attach seam only while no block follows yet, so a second block cannot
            // replace the first one.
            if (NextBlock == null && curBlock.DragSplicRec.IntersectsWith(SplicRec))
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
        /// The only link this block holds is NextBlock.
        /// </summary>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            if (subBlock == NextBlock)
            { NextBlock = null; }
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // Writes no line of its own, only the blocks under it.
            return GetNextBlocklyToScript(model);
        }
    }
}
