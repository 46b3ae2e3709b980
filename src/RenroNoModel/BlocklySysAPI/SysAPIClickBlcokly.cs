/*
 * Defines a process-style block that emits a click call whose two arguments, a control and an
 * event number, come from plugged-in value blocks or typed text. Draw calls Calculate first, so
 * the rectangles used for painting, hit testing and drop detection match the current texts and
 * child blocks. Calculate lays out label, slot, label, slot in sequence and sizes the block from
 * the last slot. MouseClick lets child blocks answer first and then passes each slot to
 * MoustSubRect; CMBChangeValue writes edited text back to the field that matches editMode.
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
    /// 激发控件事件
    /// </summary>
    public class SysAPIClickBlcokly : BasicBlockly, IEditBlocklyInterface
    {
        public override BlocklyType M_BlockType { get => BlocklyType.SysAPI_Click; }


        /// <summary>
        /// A single label sits directly before the control slot, so the layout has no separate
        /// label rectangle between the two.
        /// </summary>
        private string str = "激发控件事件 控件名/编号";
        /// <summary>
        /// Stored in the inherited subBlock1; when it is null, str_ControlID supplies the argument.
        /// </summary>
        public BasicBlockly block_ControlID { get => subBlock1; set => subBlock1 = value; }
        public string str_ControlID = "0";

        private string str2 = "事件编号";
        /// <summary>
        /// Stored in the inherited subBlock2; when it is null, str_event_id supplies the argument.
        /// </summary>
        public BasicBlockly block_EventID { get => subBlock2; set => subBlock2 = value; }
        public string str_event_id = "0";

        Rectangle rect_str;
        Rectangle rect_str2;
        /// <summary>
        /// Slot rectangles are also the edit areas passed to MoustSubRect and the base for the drop
        /// areas.
        /// </summary>
        Rectangle rect_ControlID, rect_event_id;


        //各个拖入框区域
        Rectangle rect_Splice_controlID, rect_Splice_eventID;

        public SysAPIClickBlcokly() : base()
        {
        }
        public SysAPIClickBlcokly(int x, int y) : base(x, y)
        {
        }

        public override void Draw()
        {
            // Layout runs first because the outline path is built from M_Rect, whose size follows
            // the slot contents.
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawText(rect_str, str);
            DrawWaitRect(rect_ControlID, BlockState.WaitSubSplic);
            DrawBlockly(block_ControlID, str_ControlID, rect_ControlID);

            DrawText(rect_str2, str2);
            DrawWaitRect(rect_event_id, BlockState.WaitSubSplic2);
            DrawBlockly(block_EventID, str_event_id, rect_event_id);

            DrawNextBlock();
            DrawFlag = true;
        }

        public override void Calculate()
        {
            // Height is reset to one line each pass so an earlier layout's height does not carry
            // over.
            M_Rect.Height = LineHeight;

            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            // The control slot is placed from the first label, and every later rectangle is built
            // from the one before it, so a wider control text moves rect_str2 and rect_event_id.
            rect_ControlID = CalculateBlock(block_ControlID, str_ControlID, rect_str);
            rect_str2 = GetRightRect(rect_ControlID, str2);
            rect_event_id = CalculateBlock(block_EventID, str_event_id, rect_str2);
            // Size comes from the last slot; the AgainCalculateRect calls follow so they see the
            // final M_Rect.
            SetMRectSize(rect_event_id);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(block_ControlID, ref rect_ControlID);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_EventID, ref rect_event_id);


            SetSplicRect();
            //未使用的拖入框不画
            if (M_BlockState != BlockState.WaitSubSplic) rect_Splice_controlID = rect_ControlID;
            if (M_BlockState != BlockState.WaitSubSplic2) rect_Splice_eventID = rect_event_id;

        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // Clicks outside the block are not handled and change nothing.
            if (!M_Rect.Contains(point)) return false;
            //子积木优先响应，子积木响应了就返回，没响应才响应父积木的
            if (block_ControlID != null)
            {
                // Children are asked first; if the control child handles the click, the event
                // child and this block's slots are not consulted.
                if (block_ControlID.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            if (block_EventID != null)
            {
                if (block_EventID.MouseClick(point, ref moustState, ref curBlockly)) return true;
            }

            // Both slots are checked on every click, each with its own rectangle, edit mode and
            // current text.
            MoustSubRect(rect_ControlID, point, BlockState.EditContent, EditMode.EditTxt0, str_ControlID,ref moustState);
            MoustSubRect(rect_event_id, point, BlockState.EditContent, EditMode.EditTxt1, str_event_id,ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            // Any click inside the block is reported as handled.
            return true;

        }


        /// <summary>
        /// 选中拖拽的积木
        /// </summary>
        /// <param name="curBlock"></param>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //拖入子黄
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_Splice_controlID))
            {
                // The control slot is tested first, so it wins when the dragged rectangle overlaps
                // both drop areas.
                M_BlockState = BlockState.WaitSubSplic;
                rect_Splice_controlID = GraphicsScopeUtils.GetRectangle_Zoom(rect_ControlID);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_Splice_eventID))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                rect_Splice_eventID = GraphicsScopeUtils.GetRectangle_Zoom(rect_event_id);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                // A process block attaches below only when its top-left corner falls inside
                // SplicRec.
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                // Without a match the state and waitBlock stay as they were.
                return false;
            }

            waitBlock = curBlock;
            return true;
        }


        public void CMBChangeValue(object value)
        {
            // editMode decides which field receives the value; as yields null for non-string
            // input, and any other mode leaves both fields unchanged.
            switch (editMode)
            {

                case EditMode.EditTxt0:
                    str_ControlID = value as string;
                    break;
                case EditMode.EditTxt1:
                    str_event_id = value as string;
                    break;


            }

        }

        public List<ParItemModel> GetCMBShowList()
        {
            // Both slots take free text, so there is no drop-down list and a request for one
            // throws.
            throw new NotSupportedException();
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            //注释在前
            string ret = GetNoteBef(model);

            //自己在本行的缩进
            ret += model.GetIndentStr;
            // IsNewLine is false while this line is written and true again after newLine, before
            // the sibling script follows.
            model.IsNewLine = false;

            ret += "click(";
            // Each argument is built inline: a plugged-in block's own BlocklyToScript output is
            // inserted, otherwise the typed text as it stands, so the defaults give click(0,0).
            if (block_ControlID == null)
            {
                ret += str_ControlID;
            }
            else
            {
                ret += block_ControlID.BlocklyToScript(model);
            }
            ret += ",";
            if (block_EventID == null)
            {
                ret += str_event_id;
            }
            else
            {
                ret += block_EventID.BlocklyToScript(model);
            }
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
