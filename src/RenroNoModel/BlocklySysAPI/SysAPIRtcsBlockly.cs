/*
 * Builds an editor block that sets the real-time clock from six values, year through second, and
 * turns them into one rtcs(...) script line. Calculate lays out a single row of labels and value
 * slots left to right, each placed from the rectangle before it, and Draw runs Calculate first so
 * painting matches the current content. Each value is a pair: typed text in a str_ field and a
 * child block in a sub-block slot. MouseClick, SelectSplicBlock and CMBChangeValue decide which
 * slot a click, a drop or an edit reaches. BlocklyToScript reads the same pairs back in the same
 * order.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using RenroNo.Util;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    /// <summary>
    /// Each date or time slot pairs a child block with a text field, and the pair is always passed
    /// together to layout, drawing, clicking and script calls.
    /// </summary>
    class SysAPIRtcsBlockly : BasicBlockly, IEditBlocklyInterface
    {
        public override BlocklyType M_BlockType
        {
            get { return BlocklyType.SysAPI_Rtcs; }
        }

        /// <summary>
        /// These properties alias the base class's subBlock1 to subBlock7, so the base class and
        /// these names share the same child block references.
        /// </summary>
        public BasicBlockly block_year { get => subBlock1; set => subBlock1 = value; }
        public BasicBlockly block_month { get => subBlock2; set => subBlock2 = value; }
        public BasicBlockly block_day { get => subBlock3; set => subBlock3 = value; }
        public BasicBlockly block_hour { get => subBlock4; set => subBlock4 = value; }
        public BasicBlockly block_min { get => subBlock5; set => subBlock5 = value; }
        public BasicBlockly block_sec { get => subBlock6; set => subBlock6 = value; }
        public BasicBlockly block_week { get => subBlock7; set => subBlock7 = value; }


        private Rectangle rect_str;
        private string str = "设置RTC时间";
        private Rectangle rect_str1;
        private string str1 = "年";
        private Rectangle rect_str2;
        private string str2 = "月";
        private Rectangle rect_str3;
        private string str3 = "日";
        private Rectangle rect_str4;
        private string str4 = "时";
        private Rectangle rect_str5;
        private string str5 = "分";
        private Rectangle rect_str6;
        private string str6 = "秒";
        /// <summary>
        /// Text typed into each slot starts as "0". CMBChangeValue replaces it, and it stores null
        /// when the edited value is not a string.
        /// </summary>
        public string str_year = "0";
        public string str_month = "0";
        public string str_day = "0";
        public string str_hour = "0";
        public string str_min = "0";
        public string str_sec = "0";
        Rectangle rect_year;
        Rectangle rect_month;
        Rectangle rect_day;
        Rectangle rect_hour;
        Rectangle rect_min;
        Rectangle rect_sec;


        /// <summary>
        /// Drop targets for the value slots. A dragged block's DragSplicRec is tested against
        /// these, not against the layout rectangles, so a target can differ from its slot while a
        /// drop is pending.
        /// </summary>
        Rectangle rect_splice_year;
        Rectangle rect_splice_moth;
        Rectangle rect_splice_day;
        Rectangle rect_splice_hour;
        Rectangle rect_splice_min;
        Rectangle rect_splice_sec;

        public SysAPIRtcsBlockly() : base() { }
        public SysAPIRtcsBlockly(int x, int y) : base(x, y) { }

        public override void Draw()
        {
            // Layout is recomputed on every draw, so text edits and newly attached blocks appear
            // without a separate layout call.
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);

            // Border, fill and frame come first. Then each label is drawn, followed by its slot.
            // Each slot gets DrawWaitRect with the wait state tied to that slot before its block
            // or text is drawn on top.
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawText(rect_str, str);
            DrawText(rect_str1, str1);
            DrawWaitRect(rect_year, BlockState.WaitSubSplic);
            DrawBlockly(block_year, str_year, rect_year);
            DrawText(rect_str2, str2);
            DrawWaitRect(rect_month, BlockState.WaitSubSplic2);
            DrawBlockly(block_month, str_month, rect_month);
            DrawText(rect_str3, str3);
            DrawWaitRect(rect_day, BlockState.WaitSubSplic3);
            DrawBlockly(block_day, str_day, rect_day);
            DrawText(rect_str4, str4);
            DrawWaitRect(rect_hour, BlockState.WaitSubSplic4);
            DrawBlockly(block_hour, str_hour, rect_hour);
            DrawText(rect_str5, str5);
            DrawWaitRect(rect_min, BlockState.WaitSubSplic5);
            DrawBlockly(block_min, str_min, rect_min);
            DrawText(rect_str6, str6);
            DrawWaitRect(rect_sec, BlockState.WaitSubSplic6);
            DrawBlockly(block_sec, str_sec, rect_sec);
            // The following block in the chain is drawn after this block's own row.
            DrawNextBlock();
            DrawFlag = true;

        }

        public override void Calculate()
        {
            // Height resets to one line before layout. Each label is placed right of the previous
            // slot and each slot right of its label, so adding a field means changing the
            // rectangle passed to the next call.
            M_Rect.Height = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            rect_str1 = GetRightRect(rect_str, str1);
            rect_year = CalculateBlock(block_year, str_year, rect_str1);

            rect_str2 = GetRightRect(rect_year, str2);
            rect_month = CalculateBlock(block_month, str_month, rect_str2);

            rect_str3 = GetRightRect(rect_month, str3);
            rect_day = CalculateBlock(block_day, str_day, rect_str3);
            rect_str4 = GetRightRect(rect_day, str4);
            rect_hour = CalculateBlock(block_hour, str_hour, rect_str4);
            rect_str5 = GetRightRect(rect_hour, str5);
            rect_min = CalculateBlock(block_min, str_min, rect_str5);
            rect_str6 = GetRightRect(rect_min, str6);
            rect_sec = CalculateBlock(block_sec, str_sec, rect_str6);

            // The seconds slot, being last in the row, sets the block's size. The second-pass
            // AgainCalculateRect calls run only after that, over every label and slot in the same
            // order as the first pass.
            SetMRectSize(rect_sec);
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            AgainCalculateRect(block_year, ref rect_year);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_month, ref rect_month);
            AgainCalculateRect(ref rect_str3);
            AgainCalculateRect(block_day, ref rect_day);
            AgainCalculateRect(ref rect_str4);
            AgainCalculateRect(block_hour, ref rect_hour);
            AgainCalculateRect(ref rect_str5);
            AgainCalculateRect(block_min, ref rect_min);
            AgainCalculateRect(ref rect_str6);
            AgainCalculateRect(block_sec, ref rect_sec);
            SetSplicRect();

            // A slot that is not the pending drop target has its drop rectangle reset to the
            // laid-out slot. For example, while M_BlockState is WaitSubSplic3, only
            // rect_splice_day keeps the rectangle set by SelectSplicBlock, and the other five
            // follow the layout.
            if (M_BlockState != BlockState.WaitSubSplic) rect_splice_year = rect_year;
            if (M_BlockState != BlockState.WaitSubSplic2) rect_splice_moth = rect_month;
            if (M_BlockState != BlockState.WaitSubSplic3) rect_splice_day = rect_day;
            if (M_BlockState != BlockState.WaitSubSplic4) rect_splice_hour = rect_hour;
            if (M_BlockState != BlockState.WaitSubSplic5) rect_splice_min = rect_min;
            if (M_BlockState != BlockState.WaitSubSplic6) rect_splice_sec = rect_sec;

        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // Points outside the block return false so the caller can try other blocks. Any point
            // inside returns true, even one that lands on a label.
            if (!M_Rect.Contains(point)) return false;

            // Attached children get the click first, in order year to second and then week. The
            // first child that accepts it ends the chain, and the empty bodies exist only to stop
            // there.
            if (block_year != null && block_year.MouseClick(point, ref moustState, ref curBlockly)) { }
            else if (block_month != null && block_month.MouseClick(point, ref moustState, ref curBlockly)) { }
            else if (block_day != null && block_day.MouseClick(point, ref moustState, ref curBlockly)) { }
            else if (block_hour != null && block_hour.MouseClick(point, ref moustState, ref curBlockly)) { }
            else if (block_min != null && block_min.MouseClick(point, ref moustState, ref curBlockly)) { }
            else if (block_sec != null && block_sec.MouseClick(point, ref moustState, ref curBlockly)) { }
            else if (block_week != null && block_week.MouseClick(point, ref moustState, ref curBlockly)) { }
            else
            {
                // No child took the click, so each text slot is tested against the point. The slot
                // that is hit sets one of EditTxt0 to EditTxt5, and CMBChangeValue later uses that
                // mode to choose which field to write.
                MoustSubRect(rect_year, point, BlockState.EditContent, EditMode.EditTxt0, str_year, ref moustState);
                MoustSubRect(rect_month, point, BlockState.EditContent, EditMode.EditTxt1, str_month, ref moustState);
                MoustSubRect(rect_day, point, BlockState.EditContent, EditMode.EditTxt2, str_day, ref moustState);
                MoustSubRect(rect_hour, point, BlockState.EditContent, EditMode.EditTxt3, str_hour, ref moustState);
                MoustSubRect(rect_min, point, BlockState.EditContent, EditMode.EditTxt4, str_min, ref moustState);
                MoustSubRect(rect_sec, point, BlockState.EditContent, EditMode.EditTxt5, str_sec, ref moustState);
                SetMouseSelect(ref moustState, ref curBlockly);
            }
            return true;
        }
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // One target is chosen per call, checked year to second and then the next-block
            // position. A value block whose drag rectangle overlaps two slot targets goes to the
            // earlier slot.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_year))
            {
                // The pending target becomes the GetRectangle_Zoom result for the slot, and
                // Calculate leaves it in place until the state moves away from WaitSubSplic.
                M_BlockState = BlockState.WaitSubSplic; rect_splice_year = GraphicsScopeUtils.GetRectangle_Zoom(rect_year);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_moth))
            {
                M_BlockState = BlockState.WaitSubSplic2; rect_splice_moth = GraphicsScopeUtils.GetRectangle_Zoom(rect_month);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_day))
            {
                M_BlockState = BlockState.WaitSubSplic3; rect_splice_day = GraphicsScopeUtils.GetRectangle_Zoom(rect_day);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_hour))
            {
                M_BlockState = BlockState.WaitSubSplic4; rect_splice_hour = GraphicsScopeUtils.GetRectangle_Zoom(rect_hour);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_min))
            {
                M_BlockState = BlockState.WaitSubSplic5; rect_splice_min = GraphicsScopeUtils.GetRectangle_Zoom(rect_min);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_sec))
            {
                M_BlockState = BlockState.WaitSubSplic6; rect_splice_sec = GraphicsScopeUtils.GetRectangle_Zoom(rect_sec);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                M_BlockState = BlockState.WaitNextSplic;
            }
            else { return false; }
            // waitBlock is set only when a target was found. A false return leaves both the block
            // state and waitBlock as they were.
            waitBlock = curBlock;
            return true;
        }

        public void CMBChangeValue(object value)
        {
            // editMode comes from the last text slot clicked in MouseClick. Under any other mode
            // the call changes nothing.
            if (editMode == EditMode.EditTxt0)
            {
                str_year = value as string;
            }
            else if (editMode == EditMode.EditTxt1)
            {
                str_month = value as string;
            }
            else if (editMode == EditMode.EditTxt2)
            {
                str_day = value as string;
            }
            else if (editMode == EditMode.EditTxt3)
            {
                str_hour = value as string;
            }
            else if (editMode == EditMode.EditTxt4)
            {
                str_min = value as string;
            }
            else if (editMode == EditMode.EditTxt5)
            {
                str_sec = value as string;
            }
        }

        /// <summary>
        /// This block has no drop-down slot, so there is no option list.
        /// </summary>
        public List<ParItemModel> GetCMBShowList()
        {
            return null;
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // The local str shadows the label field of the same name. The output is the leading
            // note, the indent, and rtcs( with the six values in year, month, day, hour, minute,
            // second order, for example rtcs(a,b,c,d,e,f), then the trailing note and a newline.
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            // IsNewLine stays false while the arguments are appended and is set true again before
            // the following block is converted.
            model.IsNewLine = false;
            str += "rtcs(";
            str += ScriptSubBlocklyToString(block_year, str_year, model);
            str += ",";
            str += ScriptSubBlocklyToString(block_month, str_month, model);
            str += ",";
            str += ScriptSubBlocklyToString(block_day, str_day, model);
            str += ",";
            str += ScriptSubBlocklyToString(block_hour, str_hour, model);
            str += ",";
            str += ScriptSubBlocklyToString(block_min, str_min, model);
            str += ",";
            str += ScriptSubBlocklyToString(block_sec, str_sec, model);
            str += ")";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            // The rest of the chain is appended after this line, so the returned text covers this
            // block and every block after it.
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
