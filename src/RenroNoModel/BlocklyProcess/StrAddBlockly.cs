/*
 * Implements a value block that joins two string operands with "+". It inherits the assignment
 * block's fields and rectangles but reports itself only as a value, so it plugs into other blocks'
 * value slots. Draw paints each operand as its attached block or, when empty, as either a
 * highlighted target or a boxed literal. Click, splice and text-change handling all pick the left
 * or right side by rectangle and edit mode. The script is the bare expression, with no indent,
 * notes or next blocks.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 字符串+=号
    /// </summary>
    class StrAddBlockly : AssignmentBlock, IEditBlocklyInterface
    {
        /// <summary>
        /// Only ValueFunBlock, so value slots accept it and next-block splices that look for
        /// Process do not.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;

        public StrAddBlockly() : this(0, 0)
        {

        }
        /// <summary>
        /// Both operands default to the literal "", so an untouched block emits ""+"".
        /// </summary>
        public StrAddBlockly(int x, int y) : base(x, y)
        {
            str = "合并字符串";
            sign = "和";
            strLeft = "\"\"";
            strRight = "\"\"";
        }

        /// <summary>
        /// Calculate runs first so all rectangles match the current content. The left empty slot is
        /// highlighted in WaitSubSplic and the right one in WaitSubSplic2, so the state shows which
        /// side a drop would fill.
        /// </summary>
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetGraphicsPathValue(M_Rect);
            g.DrawGraphicsPathMono(graphicsPath, ColorLibrary.OperationBdColor);
            g.FillGraphicsPathMone(graphicsPath, ColorLibrary.OperationBgColor);
            DrawBlockly_Frame(g, graphicsPath);//绘制积木事件边框
            g.DrawRectangle_Text(rectStr, str, ColorLibrary.StrColor, font);

            GraphicsPath gp = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);
            if (leftBlock != null)
            {
                leftBlock.Draw();
            }
            else
            {
                if (M_BlockState == BlockState.WaitSubSplic)
                {
                    // The zoomed fill marks the empty left slot as the current drop target while a
                    // value block hovers over it.
                    gp = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectLeft, 50);
                    g.FillGraphicsPathMone(gp, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    gp = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);
                    g.DrawGraphicsPathMoneBord(gp, ColorLibrary.ContentBgColor, ColorLibrary.BlocklyBordColor);//绘制左侧背景框
                    g.DrawRectangle_Text(rectLeft, strLeft, ColorLibrary.OperationStrColor, font);
                }
            }

            g.DrawRectangle_Text(rectSign, sign, ColorLibrary.OperationSignColor, font);

            if (rightBlock != null)
            {
                rightBlock.Draw();
            }
            else
            {
                if (M_BlockState == BlockState.WaitSubSplic2)
                {
                    gp = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectRight, 50);
                    g.FillGraphicsPathMone(gp, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    // The right slot is drawn with larger rounding and left-aligned text, unlike
                    // the left slot.
                    gp = GraphicsScopeUtils.GetFilledRecrangle(rectRight, 50);
                    g.DrawGraphicsPathMoneBord(gp, ColorLibrary.OperationContentBgColor, ColorLibrary.BlocklyBordColor);//绘制右侧侧背景框
                    g.DrawRectangle_Text_Left(rectRight, strRight, ColorLibrary.OperationStrColor, font);
                }
            }
            DrawNextBlock();
            DrawFlag = true;
        }

        /// <summary>
        /// moustState is preset to SelectBlock before the operand blocks are asked, so either child
        /// can overwrite it through ref. If neither takes the click, both operand boxes are tested
        /// for text editing, the block is selected, and true is returned for any point inside
        /// M_Rect.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;
            moustState = SynoTro.MoustState.SelectBlock;
            if (leftBlock != null && leftBlock.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            else if (rightBlock != null && rightBlock.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            else
            {
                MoustSubRect(rectLeft, point, BlockState.EditContent, EditMode.EditTxt0, strLeft, ref moustState);
                MoustSubRect(rectRight, point, BlockState.EditContent, EditMode.EditTxt1, strRight, ref moustState);
                SetMouseSelect(ref moustState, ref curBlockly);
                return true;
            }
        }

        /// <summary>
        /// Rejects its current operands and the block it hangs under; attaching the block above as
        /// an operand would make a loop.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            if (curBlock == leftBlock || curBlock == rightBlock || curBlock == this.UpBlockly)
                return false;

            // Only an empty slot is offered, and the left side is tested first, so a drag
            // overlapping both empty slots targets the left. strEditType records which side was
            // chosen.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectLeft.IntersectsWith(curBlock.DragSplicRec) && leftBlock == null)
            {
                strEditType = BlocklyStrEditType.Left;
                M_BlockState = BlockState.WaitSubSplic;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && rectRight.IntersectsWith(curBlock.DragSplicRec) && rightBlock == null)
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
        /// The edit mode set when the user clicked decides which literal receives the edited text:
        /// EditTxt0 for the left, EditTxt1 for the right.
        /// </summary>
        public void CMBChangeValue(object value)
        {
            if (editMode == EditMode.EditTxt0)
            {
                strLeft = value as String;
            }
            else if (editMode == EditMode.EditTxt1)
            {
                strRight = value as string;
            }
        }

        /// <summary>
        /// With a left block rendering as a and an empty right slot holding "x", the result is
        /// a+"x". No parentheses are added, so nested blocks give one flat expression.
        /// </summary>
        public override string BlocklyToScript()
        {
            var str = string.Empty;
            if (leftBlock != null)
                str += leftBlock.BlocklyToScript();
            else
                str += strLeft;
            str += "+";
            if (rightBlock != null)
                str += rightBlock.BlocklyToScript();
            else
                str += strRight;
            return str;
        }
        /// <summary>
        /// Ignores the model, so no indent, notes, line break or next-block script is produced
        /// here.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            return this.BlocklyToScript();
        }
    }
}
