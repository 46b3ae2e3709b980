/*
 * Lays out, draws and converts a beep call with two inputs, time and frequency. Each input is
 * either a nested value block (block_time or block_frequency) or an editable text that starts as
 * "0". Calculate places the labels and slots left to right, sizes M_Rect from the last slot, then
 * runs AgainCalculateRect over every rectangle. SelectSplicBlock, MouseClick and CMBChangeValue
 * share M_BlockState and editMode to decide which slot a drop or an edit goes to.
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
    internal class SysAPIBeepBlockly : BasicBlockly, IEditBlocklyInterface
    {
        private string str = "激活蜂鸣器";
        private string str1 = "时间";
        private string str2 = "频率";

        private Rectangle rect_str;
        private Rectangle rect_str1;
        private Rectangle rect_str2;


        private Rectangle rect_time;
        private Rectangle rect_frequency;
        /// <summary>
        /// 拼接区域，可以编辑
        /// </summary>
        private Rectangle rect_splice_time;
        /// <summary>
        /// 拼接区域，可以编辑
        /// </summary>
        private Rectangle rect_splice_frequency;
        /// <summary>
        /// 积木类型
        /// </summary>
        public override BlocklyType M_BlockType
        {
            get { return BlocklyType.SysAPI_Beep; }
        }

        /// <summary>
        /// These properties alias the base class's subBlock1 and subBlock2, so shared code working
        /// on those fields sees the time and frequency inputs.
        /// </summary>
        public BasicBlockly block_time { get => subBlock1; set => subBlock1 = value; }
        public BasicBlockly block_frequency { get => subBlock2; set => subBlock2 = value; }



        public string str_time = "0";
        public string str_frequency = "0";

        public SysAPIBeepBlockly() { }
        public SysAPIBeepBlockly(int x, int y) : base(x, y) { }
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawText(rect_str, str);
            DrawText(rect_str1, str1);
            // Each slot's waiting highlight is tied to its own state: WaitSubSplic for time,
            // WaitSubSplic2 for frequency.
            DrawWaitRect(rect_time, BlockState.WaitSubSplic);
            DrawBlockly(block_time, str_time, rect_time);

            DrawText(rect_str2, str2);
            DrawWaitRect(rect_frequency, BlockState.WaitSubSplic2);
            DrawBlockly(block_frequency, str_frequency, rect_frequency);
            DrawNextBlock();
            DrawFlag = true;
        }
        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            rect_str1 = GetRightRect(rect_str, str1);
            // Each rectangle is placed to the right of the one before it, so the order of these
            // calls sets the left-to-right order on screen.
            rect_time = CalculateBlock(block_time, str_time, rect_str1);


            rect_str2 = GetRightRect(rect_time, str2);
            rect_frequency = CalculateBlock(block_frequency, str_frequency, rect_str2);

            // The block's size comes from the last slot. The second pass then adjusts each
            // rectangle once that size is known.
            SetMRectSize(rect_frequency);
            //从新计算矩形大小
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            AgainCalculateRect(block_time, ref rect_time);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_frequency, ref rect_frequency);

            SetSplicRect();

            // While a drop on a slot is pending, that slot's splice rectangle keeps the value
            // SelectSplicBlock gave it instead of being reset to the slot.
            if (M_BlockState != BlockState.WaitSubSplic)
                rect_splice_time = rect_time;
            if (M_BlockState != BlockState.WaitSubSplic2)
                rect_splice_frequency = rect_frequency;
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
            {
                return false;
            }

            // Nested value blocks get the click first. The text slots are checked only if neither
            // block takes it.
            if (block_time != null && block_time.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            if (block_frequency != null && block_frequency.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            // EditTxt0 and EditTxt1 mark which text CMBChangeValue will later write.
            MoustSubRect(rect_time, point, BlockState.EditContent, EditMode.EditTxt0, str_time, ref moustState);
            MoustSubRect(rect_frequency, point, BlockState.EditContent, EditMode.EditTxt1, str_frequency, ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            // Returns true for every point inside M_Rect, so any click inside the block counts as
            // handled.
            return true;
        }
        /// <summary>
        /// Value blocks match when DragSplicRec overlaps a slot's splice rectangle, with time
        /// checked before frequency. Process blocks attach below when the dragged block's top-left
        /// corner lies in SplicRec. On false, nothing changes.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //选中的是数值块
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_time))
            {
                M_BlockState = BlockState.WaitSubSplic;
                rect_splice_time = GraphicsScopeUtils.GetRectangle_Zoom(rect_time);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_frequency))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                rect_splice_frequency = GraphicsScopeUtils.GetRectangle_Zoom(rect_frequency);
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

        #region IEditBlocklyInterface 实现
        public void CMBChangeValue(object value)
        {
            // A value that is not a string becomes null through the as cast. An editMode other
            // than the two text modes leaves both texts untouched.
            if (editMode == EditMode.EditTxt0)
                str_time = value as string;
            else if (editMode == EditMode.EditTxt1)
                str_frequency = value as string;
        }

        public List<ParItemModel> GetCMBShowList()
        {
            // No drop-down choices are offered; both slots take free text.
            return new List<ParItemModel>();
        }
        #endregion

        #region 脚本转换调用方法
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string strBlockly = GetNoteBef(model);
            strBlockly += model.GetIndentStr;
            // New-line mode is off while the arguments convert and back on before the following
            // blocks.
            model.IsNewLine = false;
            strBlockly += @"beep(";
            // Each argument comes from the nested block or the slot text, separated by one comma.
            strBlockly += ScriptSubBlocklyToString(block_time, str_time, model);
            strBlockly += @",";

            strBlockly += ScriptSubBlocklyToString(block_frequency, str_frequency, model);

            strBlockly += @")";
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
