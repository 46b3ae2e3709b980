/*
 * Defines a process-style block that emits a covx call from three arguments, a source, a target
 * and a length, each taken from a plugged-in value block or its typed text. Draw runs Calculate
 * and then paints the title followed by three labelled slots. Calculate chains title, label and
 * slot rectangles in sequence, sizes the block from the length slot and keeps each drop area in
 * step with its slot, except one a dragged block is hovering over. MouseClick, SelectSplicBlock
 * and CMBChangeValue handle the three slots in the same order, mapped to EditTxt0, EditTxt1 and
 * EditTxt2.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    /// <summary>
    /// 变量数据类型转换
    /// </summary>
    class SysAPICovxBlockly : BasicBlockly, IEditBlocklyInterface
    {

        public override BlocklyType M_BlockType { get => BlocklyType.SysAPI_Covx; }

        private string str = "变量类型转换";
        private string str1 = "源变量";
        private string str2 = "目标变量";
        private string str3 = "字符串长度";
        private string str4 = "格式";

        /// <summary>
        /// Source argument, stored in the inherited subBlock1; when null, str_attr0 is used.
        /// </summary>
        public BasicBlockly block_attr0 { get => subBlock1; set => subBlock1 = value; }
        public string str_attr0 = "0";
        /// <summary>
        /// Target argument, stored in the inherited subBlock2; when null, str_attr1 is used.
        /// </summary>
        public BasicBlockly block_attr1 { get => subBlock2; set => subBlock2 = value; }
        public string str_attr1 = "0";
        /// <summary>
        /// Length argument, stored in the inherited subBlock3; when null, str_lenght is used.
        /// </summary>
        public BasicBlockly block_lenght { get => subBlock3; set => subBlock3 = value; }
        public string str_lenght = "0";

        BasicBlockly block_format;
        public string str_format = "0";

        Rectangle rect_str, rect_str1, rect_str2,rect_str3,rect_str4;
        Rectangle rect_attr0, rect_attr1,rect_lenght,rect_format;

        //各个拖入框区域
        Rectangle rect_splice_attr0, rect_splice_attr1, rect_splice_lenght;

        public SysAPICovxBlockly() : base()
        {
        }
        public SysAPICovxBlockly(int x, int y) : base(x, y)
        {
        }
        public override void Draw()
        {
            // Layout runs first so the outline path and every slot rectangle reflect the current
            // texts and child blocks.
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawText(rect_str, str);
            DrawText(rect_str1, str1);
            DrawWaitRect(rect_attr0, BlockState.WaitSubSplic);
            DrawBlockly(block_attr0, str_attr0, rect_attr0);
            DrawText(rect_str2, str2);
            DrawWaitRect(rect_attr1, BlockState.WaitSubSplic2);
            DrawBlockly(block_attr1, str_attr1, rect_attr1);
            DrawText(rect_str3, str3);
            DrawWaitRect(rect_lenght, BlockState.WaitSubSplic3);
            DrawBlockly(block_lenght, str_lenght, rect_lenght);


            DrawNextBlock();
            DrawFlag = true;
        }


        public override void Calculate()
        {
            // Height is reset to one line each pass so a height from an earlier layout does not
            // carry over.
            M_Rect.Height = LineHeight;

            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            rect_str1 = GetRightRect(rect_str, str1);
            // Every rectangle is built from the previous one, so a wider source text moves the
            // target label, target slot, length label and length slot that follow it.
            rect_attr0 = CalculateBlock(block_attr0, str_attr0, rect_str1);
            rect_str2 = GetRightRect(rect_attr0, str2);
            rect_attr1 = CalculateBlock(block_attr1, str_attr1, rect_str2);
            rect_str3 = GetRightRect(rect_attr1,str3);
            rect_lenght = CalculateBlock(block_lenght, str_lenght, rect_str3);

            // The block's size is taken from the length slot, the last one; the AgainCalculateRect
            // calls run after so they see the final M_Rect.
            SetMRectSize(rect_lenght);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            AgainCalculateRect(block_attr0, ref rect_attr0);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_attr1, ref rect_attr1);
            AgainCalculateRect(ref rect_str3);
            AgainCalculateRect(block_lenght, ref rect_lenght);

            SetSplicRect();
            //未使用的拖入框不画
            if (M_BlockState != BlockState.WaitSubSplic) rect_splice_attr0 = rect_attr0;
            if (M_BlockState != BlockState.WaitSubSplic2) rect_splice_attr1 = rect_attr1;
            if (M_BlockState != BlockState.WaitSubSplic3) rect_splice_lenght = rect_lenght;

        }



        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // A click outside the block returns false and changes nothing.
            if (!M_Rect.Contains(point)) return false;
            //子积木优先响应，子积木响应了就返回，没响应才响应父积木的
            if (block_attr0 != null)
            {
                // Children answer in slot order, source, target, length; the first that handles
                // the click ends the method.
                if (block_attr0.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            if (block_attr1 != null)
            {
                if (block_attr1.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            if (block_lenght != null)
            {
                if (block_lenght.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            // All three slots are passed to MoustSubRect on every click, each with its rectangle,
            // its edit mode and current text.
            MoustSubRect(rect_attr0, point, BlockState.EditContent, EditMode.EditTxt0, str_attr0,ref moustState);
            MoustSubRect(rect_attr1, point, BlockState.EditContent, EditMode.EditTxt1, str_attr1,ref moustState);
            MoustSubRect(rect_lenght, point, BlockState.EditContent, EditMode.EditTxt2, str_lenght,ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            // Any click inside the block counts as handled, even one that hit no slot.
            return true;

        }

        /// <summary>
        /// 选中拖拽的积木
        /// </summary>
        /// <param name="curBlock"></param>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //拖入子黄
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_attr0))
            {
                // Slots are tested in order, so when the dragged rectangle overlaps several drop
                // areas the earliest slot wins and only its drop area is enlarged.
                M_BlockState = BlockState.WaitSubSplic;
                rect_splice_attr0 = GraphicsScopeUtils.GetRectangle_Zoom(rect_attr0);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_attr1))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                rect_splice_attr1 = GraphicsScopeUtils.GetRectangle_Zoom(rect_attr1);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_lenght))
            {
                M_BlockState = BlockState.WaitSubSplic3;
                rect_splice_lenght = GraphicsScopeUtils.GetRectangle_Zoom(rect_lenght);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                // A process block attaches below only when its top-left corner lies inside
                // SplicRec.
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                // Without a match the state and waitBlock are left unchanged.
                return false;
            }

            // The dragged block is kept only on a match, for the splice that follows.
            waitBlock = curBlock;
            return true;
        }

        public void CMBChangeValue(object value)
        {
            // The edit mode set by the click picks the field; a non-string value becomes null
            // through as, and any other mode changes nothing.
            if (editMode == EditMode.EditTxt0) str_attr0 = value as string;
            else if (editMode == EditMode.EditTxt1) str_attr1 = value as string;
            else if (editMode == EditMode.EditTxt2) str_lenght = value as string;

        }


        public List<ParItemModel> GetCMBShowList()
        {
            // All slots take free text, so there is no drop-down list and asking for one throws.
            throw new NotSupportedException();
        }


        public override string BlocklyToScript(ScriptConvertModel model)
        {
            //注释在前
            string ret = GetNoteBef(model);

            //自己在本行的缩进
            ret += model.GetIndentStr;
            // IsNewLine stays false while this line is written and is set back to true after
            // newLine, before the sibling script is added.
            model.IsNewLine = false;

            ret += "covx(";

            // Each argument falls back to its typed text when its slot is empty; with all defaults
            // the call reads covx(0,0,0,0).
            ret += ScriptSubBlocklyToString(block_attr0, str_attr0, model);
            ret += ",";
            ret += ScriptSubBlocklyToString(block_attr1, str_attr1, model);
            ret += ",";
            ret += ScriptSubBlocklyToString(block_lenght, str_lenght, model);
            // The call is closed with a fixed fourth argument of 0.
            ret += ",0)";

            ret += GetNoteAft();

            ret += newLine;
            model.IsNewLine = true;
            //兄弟节点积木代码
            ret += GetNextBlocklyToScript(model);
            return ret;
        }
    }
}
