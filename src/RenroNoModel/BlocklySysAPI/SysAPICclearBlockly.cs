/*
 * Defines a process-style block that writes a cclear call with two arguments when turned into
 * script, each taken from a plugged-in value block or else from its typed text. Draw runs
 * Calculate first, so every rectangle used for painting, hit testing and drop detection comes from
 * the current layout pass. Layout places label, label, slot, label, slot in sequence and sizes the
 * block from the last slot. MouseClick offers clicks to the two child blocks before the slots, and
 * CMBChangeValue later stores edited text in the field chosen by editMode.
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
    /// 曲线清除数据
    /// </summary>
    class SysAPICclearBlockly : BasicBlockly, IEditBlocklyInterface
    {

        private string str = "曲线清除数据";
        private string str1 = "控件名称/控件ID";
        private string str2 = "通道";

        public override BlocklyType M_BlockType { get => BlocklyType.SysAPI_Cclear; }

        public string str_ControlID = "0";
        /// <summary>
        /// Backed by the inherited subBlock1 rather than a field of its own; when it is null,
        /// str_ControlID is used as the argument text.
        /// </summary>
        public BasicBlockly block_ControlID { get => subBlock1; set => subBlock1 = value; }

        public string str_ch = "0";
        /// <summary>
        /// Backed by the inherited subBlock2; when it is null, str_ch is used as the argument text.
        /// </summary>
        public BasicBlockly block_ch { get => subBlock2; set => subBlock2 = value; }

        /// <summary>
        /// Recomputed on every Calculate call; the two slot rectangles are also where the typed
        /// text or child block is drawn and where a click can start editing.
        /// </summary>
        Rectangle rect_str, rect_str1, rect_str2;
        Rectangle rect_ControlID, rect_ch;

        //各个拖入框区域
        Rectangle rect_splice_controlID, rect_splice_ch;

        public SysAPICclearBlockly() : base()
        {
        }
        public SysAPICclearBlockly(int x, int y) : base(x, y)
        {
        }

        public override void Draw()
        {
            // Layout must run before the outline path is built, because the path comes from
            // M_Rect, whose width depends on the current texts or child blocks.
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawText(rect_str, str);
            DrawText(rect_str1, str1);
            DrawWaitRect(rect_ControlID, BlockState.WaitSubSplic);
            DrawBlockly(block_ControlID, str_ControlID, rect_ControlID);
            DrawText(rect_str2, str2);
            DrawWaitRect(rect_ch, BlockState.WaitSubSplic2);
            DrawBlockly(block_ch, str_ch, rect_ch);

            DrawNextBlock();
            DrawFlag = true;
        }

        public override void Calculate()
        {
            // Height is reset to one line at the start of each pass, so a height left over from an
            // earlier layout does not carry into this one.
            M_Rect.Height = LineHeight;

            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            rect_str1 = GetRightRect(rect_str, str1);
            // Each rectangle is computed from the one before it, so this order must be kept; a
            // longer str_ControlID widens rect_ControlID and so moves rect_str2 and rect_ch, which
            // are derived from it.
            rect_ControlID = CalculateBlock(block_ControlID, str_ControlID, rect_str1);
            rect_str2 = GetRightRect(rect_ControlID, str2);
            rect_ch = CalculateBlock(block_ch, str_ch, rect_str2);

            // The block's size is taken from the last slot, and the AgainCalculateRect calls run
            // only after it so they work with the final M_Rect.
            SetMRectSize(rect_ch);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            AgainCalculateRect(block_ControlID, ref rect_ControlID);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_ch, ref rect_ch);


            SetSplicRect();
            //未使用的拖入框不画
            if (M_BlockState != BlockState.WaitSubSplic) rect_splice_controlID = rect_ControlID;
            if (M_BlockState != BlockState.WaitSubSplic2) rect_splice_ch = rect_ch;

        }


        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // A click outside the block returns false and leaves every state unchanged.
            if (!M_Rect.Contains(point)) return false;
            //子积木优先响应，子积木响应了就返回，没响应才响应父积木的
            if (block_ControlID != null)
            {
                if (block_ControlID.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            if (block_ch != null)
            {
                if (block_ch.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            // Both calls run on every click, each with its slot rectangle, the edit mode that
            // CMBChangeValue later reads, and the slot's current text.
            MoustSubRect(rect_ControlID, point, BlockState.EditContent, EditMode.EditTxt0, str_ControlID,ref moustState);
            MoustSubRect(rect_ch, point, BlockState.EditContent, EditMode.EditTxt1, str_ch,ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            // Any click inside the block counts as handled, even one that hit neither slot.
            return true;

        }


        /// <summary>
        /// 选中拖拽的积木
        /// </summary>
        /// <param name="curBlock"></param>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //拖入子黄
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_controlID))
            {
                // Value blocks are tested against the slots in order, so if the dragged rectangle
                // overlaps both drop areas the control slot wins; its drop area is enlarged while
                // this state lasts.
                M_BlockState = BlockState.WaitSubSplic;
                rect_splice_controlID = GraphicsScopeUtils.GetRectangle_Zoom(rect_ControlID);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_ch))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                rect_splice_ch = GraphicsScopeUtils.GetRectangle_Zoom(rect_ch);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                // A process block attaches below this one only when its top-left corner lies
                // inside SplicRec; overlap alone is not enough.
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                // No match leaves M_BlockState and waitBlock unchanged.
                return false;
            }

            // The dragged block is remembered only on a match, for the later splice.
            waitBlock = curBlock;
            return true;
        }

        public List<ParItemModel> GetCMBShowList()
        {
            // Both slots take free text, so this block offers no drop-down list and asking for one
            // throws.
            throw new NotSupportedException();
        }

        public void CMBChangeValue(object value)
        {
            // editMode was set when a slot was clicked; a non-string value becomes null through
            // the as cast, and any other mode changes nothing.
            if (editMode == EditMode.EditTxt0)
            {
                str_ControlID = value as string;
            }
            else if (editMode == EditMode.EditTxt1)
            {
                str_ch = value as string;
            }

        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            //注释在前
            string ret = GetNoteBef(model);

            //自己在本行的缩进
            ret += model.GetIndentStr;
            // IsNewLine stays false while this line is written and is set back to true after
            // newLine, before the next sibling's script is appended.
            model.IsNewLine = false;


            ret += "cclear(";

            // With no child blocks and the default texts the line reads cclear(0,0), followed by
            // any trailing note.
            ret += ScriptSubBlocklyToString(block_ControlID, str_ControlID, model);
            ret += ",";
            ret += ScriptSubBlocklyToString(block_ch, str_ch, model);

            ret += ")";


            ret += GetNoteAft();

            ret += newLine;
            model.IsNewLine = true;
            //兄弟节点积木代码
            ret += GetNextBlocklyToScript(model);
            return ret;
        }

    }
}
