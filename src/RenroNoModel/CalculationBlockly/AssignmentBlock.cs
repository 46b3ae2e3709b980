/*
 * Models an assignment statement with a label, a left slot, a sign and a right slot, where each
 * slot holds either a child block (subBlock1 or subBlock2) or typed text. Draw first runs
 * Calculate, which lays the parts out left to right; it then paints the outline, the slots and the
 * next chained block. While another block is dragged, SelectSplicBlock picks the slot or
 * next-block position it would join, sets M_BlockState and waitBlock, and enlarges the chosen
 * splice rectangle, which Calculate keeps until the state changes. MouseClick hands clicks to the
 * children first and then to the editable text slots, whose edits come back through
 * CMBChangeValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.MInterface;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;

namespace RenroNo.RenroNoModel.CalculationBlockly
{
    /// <summary>
    /// 赋值积木
    /// </summary>
    public class AssignmentBlock : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        /// Leading label drawn in rectStr; BlocklyToScript declares a local with the same name, so
        /// this field never reaches the script.
        /// </summary>
        public string str = "变量";
        /// <summary>
        /// Typed text shown and emitted for the left slot while leftBlock is null; CMBChangeValue
        /// writes it under EditMode.EditTxt0.
        /// </summary>
        public string strLeft = "";
        public string strRight = "";
        /// <summary>
        /// Drawn between the slots; this class's script always writes "=" no matter what sign
        /// holds, whereas subclasses reassign sign and BoolValueBlockly emits it.
        /// </summary>
        public string sign = "设为";
        public Rectangle rectStr;

        /// <summary>
        /// 左值矩形
        /// </summary>
        public Rectangle rectLeft;
        /// <summary>
        /// 右值矩形
        /// </summary>
        public Rectangle rectRight;
        /// <summary>
        /// 符号矩形
        /// </summary>
        public Rectangle rectSign;

        /// <summary>
        /// 左值拼接矩形
        /// </summary>
        public Rectangle rectLeftSplice;
        /// <summary>
        /// 右值拼接矩形
        /// </summary>
        public Rectangle rectRightSplice;

        /// <summary>
        /// 左模块
        /// </summary>
        public BasicBlockly leftBlock
        {
            // Reads and writes subBlock1 directly, so leftBlock and subBlock1 always name the same
            // child.
            get
            {
                return subBlock1;
            }
            set
            {
                subBlock1 = value;

            }
        }
        /// <summary>
        /// 右模块
        /// </summary>
        public BasicBlockly rightBlock
        {
            // Reads and writes subBlock2 directly, so rightBlock and subBlock2 always name the
            // same child.
            get
            {
                return subBlock2;
            }
            set
            {
                subBlock2 = value;

            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.AssignmentBlock;
            }
        }

        /// <summary>
        /// 功能类型
        /// </summary>
        public override BlockltFunType BlocklyFunType
        {
            get
            {
                // Both flags are set, so the Process branch of SelectSplicBlock lets this block be
                // chained under another block that accepts Process blocks; the subclasses replace
                // these flags.
                return BlockltFunType.OperFunBlock | BlockltFunType.Process;
            }
        }

        /// <summary>
        /// 只是为了创建边缘闭合矩形使用
        /// </summary>
        public AssignmentBlock() : this(0, 0)
        {

        }

        /// <summary>
        /// 重新设置开始坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public AssignmentBlock(int x, int y) : base(x, y)
        {


            // Subclass constructors run after this line and overwrite sign, for example with "=="
            // or "+".
            sign = "设为";



        }

        /// <summary>
        /// 绘制方法
        /// </summary>
        public override void Draw()
        {

            // Layout must be recomputed before painting, because every rectangle used below
            // depends on the current children, texts and M_BlockState.
            Calculate();


            // Outline built from M_Rect after Calculate has resized it.
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);

            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.AssignBdColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.AssignBgColor);


            DrawUtil.DrawRectangle_Text_Left(g, rectStr, str, ColorLibrary.StrColor, font);

            DrawBlockly_Frame(g, graphicsPath);

            GraphicsPath graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);

            // A filled slot paints its child; an empty slot paints either the enlarged drop
            // highlight, while SelectSplicBlock has marked it WaitSubSplic, or a framed box with
            // strLeft.
            if (leftBlock != null)
            {
                leftBlock.Draw();
            }
            else
            {
                if (M_BlockState == BlockState.WaitSubSplic)
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectLeft, 50);

                    DrawUtil.FillGraphicsPathMone(g, graphicsPath1, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectLeft, 4);
                    DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.AssignBdColor, ColorLibrary.BlocklyBordColor);

                    DrawUtil.DrawRectangle_Text_Left(g, rectLeft, strLeft, ColorLibrary.StrColor, font);
                }

            }

            DrawUtil.DrawRectangle_Text(g, rectSign, sign, ColorLibrary.StrColor, font);


            if (rightBlock != null)
            {
                rightBlock.Draw();
            }
            else
            {
                // WaitSubSplic2 is the right-slot counterpart of WaitSubSplic, also set by
                // SelectSplicBlock.
                if (M_BlockState == BlockState.WaitSubSplic2)
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rectRight, 50);

                    DrawUtil.FillGraphicsPathMone(g, graphicsPath1, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rectRight, 4);

                    DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.AssignBdColor, ColorLibrary.BlocklyBordColor);
                    DrawUtil.DrawRectangle_Text(g, rectRight, strRight, ColorLibrary.StrColor, font);

                }

            }

            // The chained block is drawn after this block's own content.
            DrawNextBlock();

            DrawFlag = true;
        }


        /// <summary>
        /// 计算各个块的矩形
        /// </summary>
        public override void Calculate()
        {
            // Height restarts from LineHeight on every pass; the final size is set by SetMRectSize
            // further down.
            M_Rect.Height = LineHeight;

            // Label placed at the LeftBlankX/LeftBlankY offsets from the block origin, sized to
            // its text.
            rectStr = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY,
                GetStrWidth(str), GetStrHeight_Real(str));

            // Each rectangle is placed to the right of the previous one (label, left, sign,
            // right), so this order cannot change; CalculateBlock uses the child when present, or
            // else the slot text.
            rectLeft = CalculateBlock(leftBlock, strLeft, rectStr);
            rectSign = GetRightRect(rectLeft, sign);
            rectRight = CalculateBlock(rightBlock, strRight, rectSign);

            // Sizing runs once every part has a rectangle and before the AgainCalculateRect
            // passes, which work on the parts after the block size is known.
            SetMRectSize(rectRight);

            AgainCalculateRect(ref rectStr);
            AgainCalculateRect(leftBlock, ref rectLeft);
            AgainCalculateRect(ref rectSign);
            AgainCalculateRect(rightBlock, ref rectRight);

            SetSplicRect();

            // Splice rectangles follow the slot rectangles, except for a slot in its waiting
            // state, where the enlarged rectangle from SelectSplicBlock is kept so the drop target
            // stays large while the drag hovers.
            if (!(M_BlockState == BlockState.WaitSubSplic))
                rectLeftSplice = rectLeft;
            if (!(M_BlockState == BlockState.WaitSubSplic2))
                rectRightSplice = rectRight;
        }

        /// <summary>
        /// 清楚子块的引用
        /// </summary>
        /// <param name="subBlock"></param>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {

            // Clears only the first matching reference, checked in the order left, right, next; a
            // block that is none of these leaves everything unchanged.
            if (leftBlock == subBlock)
            {
                leftBlock = null;
            }
            else if (rightBlock == subBlock)
            {
                rightBlock = null;
            }
            else if (NextBlock == subBlock)
            {
                NextBlock = null;
            }

        }

        /// <summary>
        /// 鼠标点击事件的处理
        /// </summary>
        /// <param name="point"></param>
        /// <param name="moustState"></param>
        /// <param name="curBlockly"></param>
        /// <returns></returns>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // Returning false for points outside lets the caller go on testing other blocks.
            if (!M_Rect.Contains(point))
            {
                return false;
            }
            // Set before the children are asked, so a child that handles the click can overwrite
            // moustState.
            moustState = MoustState.SelectBlock;

            // Children come first, so a click inside a nested block goes to that block.
            if (leftBlock != null && leftBlock.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            if (rightBlock != null && rightBlock.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            // The empty-slot areas are tested for text editing; EditTxt0 and EditTxt1 are the same
            // modes CMBChangeValue later reads.
            MoustSubRect(rectLeft, point, BlockState.EditContent, EditMode.EditTxt0, strLeft, ref moustState);
            MoustSubRect(rectRight, point, BlockState.EditContent, EditMode.EditTxt1, strRight, ref moustState);
            // Any point inside M_Rect that no child claims selects this block and returns true.
            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }

        /// <summary>
        /// 判断参数是否可以和当前块拼接
        /// </summary>
        /// <param name="curBlock"></param>
        /// <returns></returns>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {

            // Tests run in the order left, right, next, so a value block overlapping both slots
            // joins the left one; the slots compare curBlock.RectLeft with the splice rectangles,
            // while chaining needs the Process flag and FlagPoint inside SplicRec.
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
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitNextSplic;

            }
            else
            {
                return false;
            }

            // waitBlock is recorded only on a match; a false return leaves M_BlockState and
            // waitBlock unchanged.
            waitBlock = curBlock;
            return true;
        }

        /// <summary>
        /// 移动方法
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void MoveSub(int x, int y)
        {

            // Moves the children by the same offset; the next block is not moved here.
            base.MoveBlockly(leftBlock, x, y);
            base.MoveBlockly(rightBlock, x, y);
        }

        /// <summary>
        /// 转脚本
        /// </summary>
        /// <returns></returns>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            // In line mode, notes, indentation and a trailing newline wrap the statement;
            // otherwise it is emitted bare.
            if (model.IsNewLine)
            {
                str += this.GetNoteBef(model);
                str += model.GetIndentStr;
            }
            // Each side falls back to its typed text (strLeft, strRight) when its slot is empty;
            // "a=1" is one example.
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            // A left text "a" with a right child that gives "b+1" produces "a=b+1".
            str += "=";
            if (rightBlock != null)
                str += rightBlock.BlocklyToScript();
            else
                str += this.strRight;

            if (model.IsNewLine)
            {
                str += this.GetNoteAft();
                str += newLine;
            }

            // The chained block's script is appended, so one call emits the whole chain from here
            // on.
            str += GetBlocklyToScript(this.NextBlock, model);

            return str;
        }

        /// <summary>
        /// 返回blockly的脚本
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Calls the parameterless BlocklyToScript overload, which this class does not override
            // but both subclasses do.
            return BlocklyToScript();
        }

        /// <summary>
        /// 获取显示列表
        /// </summary>
        /// <returns></returns>
        public List<ParItemModel> GetCMBShowList()
        {
            // No choices are offered, so the edit box takes free text only.
            return new List<ParItemModel>();
        }

        /// <summary>
        /// 改变值
        /// </summary>
        /// <param name="value"></param>
        public void CMBChangeValue(object value)
        {
            // A non-string value becomes null through the as cast and is stored as null; any other
            // editMode changes nothing.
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
