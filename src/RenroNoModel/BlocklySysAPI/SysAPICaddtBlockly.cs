/*
 * Lays out, draws and converts a curve pass-through data call with three inputs: control ID,
 * channel and point count. Each input is either a nested value block (subBlock1 to subBlock3) or
 * an editable text, defaulting to "0", "0" and "100". Calculate fixes the height to one line,
 * chains label and slot rectangles left to right, sizes M_Rect from the point-count slot, then
 * adjusts every rectangle again. SelectSplicBlock, MouseClick and CMBChangeValue share
 * M_BlockState and editMode to pick the slot a drop or edit targets. BlocklyToScript writes
 * caddt(...) and then the blocks chained below.
 */
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System;
using RenroNo.RenroNoEventTool;
using System.Drawing;
using RenroNo.SynoTro;
using System.Collections.Generic;
using RenroNo.RenroNoModel.OtherModel;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    internal class SysAPICaddtBlockly : BasicBlockly, IEditBlocklyInterface
    {
        private string str = "曲线透传添加数据";
        private string str1 = "控件名称/控件ID";
        private string str2 = "通道";
        private string str3 = "透传的点数";

        private Rectangle rect_str;
        private Rectangle rect_str1;
        private Rectangle rect_str2;
        private Rectangle rect_str3;


        private Rectangle rect_ControlID;
        private Rectangle rect_ch;
        private Rectangle rect_points;
        /// <summary>
        /// 拼接区域，可以编辑
        /// </summary>
        private Rectangle rect_splice_controlID;
        /// <summary>
        /// 拼接区域，可以编辑
        /// </summary>
        private Rectangle rect_splice_ch;

        /// <summary>
        /// 拼接区域，可以编辑
        /// </summary>
        private Rectangle rect_splice_points;
        /// <summary>
        /// 积木类型
        /// </summary>
        public override BlocklyType M_BlockType
        {
            get { return BlocklyType.SysAPI_Caddt; }
        }

        /// <summary>
        /// These properties alias subBlock1, subBlock2 and subBlock3, so base-class code handling
        /// those fields sees the control ID, channel and point-count inputs.
        /// </summary>
        public BasicBlockly block_ControlID { get => subBlock1; set => subBlock1 = value; }
        public BasicBlockly block_ch { get => subBlock2; set => subBlock2 = value; }
        public BasicBlockly block_points { get => subBlock3; set => subBlock3 = value; }
        public string str_ControlID = "0";
        public string str_ch = "0";
        /// <summary>
        /// The point count starts at "100", while the other two slots start at "0".
        /// </summary>
        public string str_points = "100";
        public SysAPICaddtBlockly() { }
        public SysAPICaddtBlockly(int x, int y) : base(x, y) { }
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawText(rect_str, str);
            DrawText(rect_str1, str1);
            // Each slot's highlight is tied to its own wait state: WaitSubSplic for control ID,
            // WaitSubSplic2 for channel, WaitSubSplic3 for points.
            DrawWaitRect(rect_ControlID, BlockState.WaitSubSplic);
            DrawBlockly(block_ControlID, str_ControlID, rect_ControlID);

            DrawText(rect_str2, str2);
            DrawWaitRect(rect_ch, BlockState.WaitSubSplic2);
            DrawBlockly(block_ch, str_ch, rect_ch);

            DrawText(rect_str3, str3);
            DrawWaitRect(rect_points, BlockState.WaitSubSplic3);
            DrawBlockly(block_points, str_points, rect_points);
            DrawNextBlock();
            DrawFlag = true;

        }
        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            // Unlike the cadd block, the control ID has its own label to the right of the title,
            // so four labels alternate with three slots.
            rect_str1 = GetRightRect(rect_str, str1);
            rect_ControlID = CalculateBlock(block_ControlID, str_ControlID, rect_str1);
            rect_str2 = GetRightRect(rect_ControlID, str2);
            rect_ch = CalculateBlock(block_ch, str_ch, rect_str2);
            rect_str3 = GetRightRect(rect_ch, str3);
            rect_points = CalculateBlock(block_points, str_points, rect_str3);

            // The size is taken from the last slot before the second pass, which then adjusts each
            // rectangle to the final size.
            SetMRectSize(rect_points);
            //从新计算矩形大小
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            AgainCalculateRect(block_ControlID, ref rect_ControlID);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_ch, ref rect_ch);
            AgainCalculateRect(ref rect_str3);
            AgainCalculateRect(block_points, ref rect_points);

            SetSplicRect();

            // A slot waiting for a drop keeps the splice rectangle set in SelectSplicBlock. The
            // rest are reset to their slots on every layout.
            if (M_BlockState != BlockState.WaitSubSplic)
                rect_splice_controlID = rect_ControlID;
            if (M_BlockState != BlockState.WaitSubSplic2)
                rect_splice_ch = rect_ch;
            if (M_BlockState != BlockState.WaitSubSplic3)
                rect_splice_points = rect_points;
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
            {
                return false;
            }

            // Nested blocks are tried in slot order and take the click before the text slots.
            if (block_ControlID != null && block_ControlID.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            if (block_ch != null && block_ch.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            if (block_points != null && block_points.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            // Tags each text slot with EditTxt0, EditTxt1 or EditTxt2, matching the branches in
            // CMBChangeValue.
            MoustSubRect(rect_ControlID, point, BlockState.EditContent, EditMode.EditTxt0, str_ControlID, ref moustState);
            MoustSubRect(rect_ch, point, BlockState.EditContent, EditMode.EditTxt1, str_ch, ref moustState);
            MoustSubRect(rect_points, point, BlockState.EditContent, EditMode.EditTxt2, str_points, ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            // Returns true for every point inside M_Rect, so any click inside the block counts as
            // handled.
            return true;
        }
        /// <summary>
        /// Value blocks are matched by overlap with the splice rectangles in slot order; the first
        /// match wins. Process blocks attach below when the dragged block's top-left corner lies in
        /// SplicRec. On false, nothing changes.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //选中的是数值块
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_controlID))
            {
                M_BlockState = BlockState.WaitSubSplic;
                rect_splice_controlID = GraphicsScopeUtils.GetRectangle_Zoom(rect_ControlID);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_ch))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                rect_splice_ch = GraphicsScopeUtils.GetRectangle_Zoom(rect_ch);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_points))
            {
                M_BlockState = BlockState.WaitSubSplic3;
                rect_splice_points = GraphicsScopeUtils.GetRectangle_Zoom(rect_points);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))  //选中的是可以镶嵌在当前积木后面的添加块，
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
            // New-line mode is off while the three arguments convert and is turned back on only
            // before the following blocks.
            model.IsNewLine = false;

            strBlockly += @"caddt(";

            // Each argument comes from the nested block or the slot text, in the order control ID,
            // channel, points, separated by commas.
            strBlockly += ScriptSubBlocklyToString(block_ControlID, str_ControlID, model);
            strBlockly += @",";

            strBlockly += ScriptSubBlocklyToString(block_ch, str_ch, model);
            strBlockly += @",";

            strBlockly += ScriptSubBlocklyToString(block_points, str_points, model);

            strBlockly += @")";
            strBlockly += GetNoteAft();
            strBlockly += newLine;
            //对拼接块进行转换
            model.IsNewLine = true;
            strBlockly += GetNextBlocklyToScript(model);

            return strBlockly;
        }
        #endregion

        #region IEditBlocklyInterface 实现
        public List<ParItemModel> GetCMBShowList()
        {
            // No drop-down choices are offered; every slot takes free text.
            return new List<ParItemModel>();
        }
        public void CMBChangeValue(object value)
        {
            // A non-string value becomes null through the as cast. Any other editMode leaves all
            // three texts unchanged.
            if (editMode == EditMode.EditTxt0)
                str_ControlID = value as string;
            else if (editMode == EditMode.EditTxt1)
                str_ch = value as string;
            else if (editMode == EditMode.EditTxt2)
                str_points = value as string;
        }
        #endregion
    }
}
