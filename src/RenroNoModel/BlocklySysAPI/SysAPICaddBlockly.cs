/*
 * Lays out, draws and converts a curve-data call with three inputs: control ID, channel and value.
 * Each input is either a nested value block (subBlock1 to subBlock3) or an editable text that
 * starts as "0". Draw resets the height and runs Calculate. Calculate chains label and slot
 * rectangles left to right, sizes M_Rect from the value slot, then adjusts every rectangle in a
 * second pass. SelectSplicBlock and MouseClick set M_BlockState and editMode, which Draw and
 * CMBChangeValue read to tell the three slots apart. BlocklyToScript writes cadd(...) and then the
 * blocks chained below.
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
    internal class SysAPICaddBlockly : BasicBlockly, IEditBlocklyInterface
    {
        private string str = "曲线添加数据 控件名称/控件ID";
        private string str2 = "通道";
        private string str3 = "值";

        private Rectangle rect_str;

        private Rectangle rect_str2;

        private Rectangle rect_str3;


        private Rectangle rect_ControlID;
        private Rectangle rect_ch;
        private Rectangle rect_value;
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
        private Rectangle rect_splice_value;
        /// <summary>
        /// 积木类型
        /// </summary>
        public override BlocklyType M_BlockType
        {
            get { return BlocklyType.SysAPI_Cadd; }
        }

        /// <summary>
        /// These properties alias subBlock1, subBlock2 and subBlock3, so base-class code using
        /// those fields sees the three inputs.
        /// </summary>
        public BasicBlockly block_ControlID { get => subBlock1; set => subBlock1 = value; }
        public BasicBlockly block_ch { get => subBlock2; set => subBlock2 = value; }
        public BasicBlockly block_value { get => subBlock3; set => subBlock3 = value; }
        public string str_ControlID = "0";
        public string str_ch = "0";
        public string str_value = "0";

        public SysAPICaddBlockly() { }
        public SysAPICaddBlockly(int x, int y) : base(x, y) { }
        public override void Draw()
        {
            // The height returns to one line before each layout. Calculate does not set it itself,
            // so other code that calls Calculate starts from whatever height is already there.
            M_Rect.Height = LineHeight;
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawText(rect_str, str);
            DrawWaitRect(rect_ControlID, BlockState.WaitSubSplic);
            DrawBlockly(block_ControlID, str_ControlID, rect_ControlID);

            DrawText(rect_str2, str2);
            DrawWaitRect(rect_ch, BlockState.WaitSubSplic2);
            DrawBlockly(block_ch, str_ch, rect_ch);

            DrawText(rect_str3, str3);
            DrawWaitRect(rect_value, BlockState.WaitSubSplic3);
            DrawBlockly(block_value, str_value, rect_value);
            DrawNextBlock();
            DrawFlag = true;
      }
        public override void Calculate()
        {
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            // The control ID slot follows the first label directly. Channel and value each get
            // their own label to their left.
            rect_ControlID = CalculateBlock(block_ControlID, str_ControlID, rect_str);
            rect_str2 = GetRightRect(rect_ControlID, str2);
            rect_ch = CalculateBlock(block_ch, str_ch, rect_str2);
            rect_str3 = GetRightRect(rect_ch, str3);
            rect_value = CalculateBlock(block_value, str_value, rect_str3);

            // Sizing follows the last slot, so a wider nested block in any slot pushes the right
            // edge out.
            SetMRectSize(rect_value);
            //从新计算矩形大小
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(block_ControlID, ref rect_ControlID);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_ch, ref rect_ch);
            AgainCalculateRect(ref rect_str3);
            AgainCalculateRect(block_value, ref rect_value);

            SetSplicRect();

            // A slot waiting for a drop keeps the splice rectangle set in SelectSplicBlock. The
            // others are reset to their slot rectangles on every layout.
            if (M_BlockState != BlockState.WaitSubSplic)
                rect_splice_controlID = rect_ControlID;
            if (M_BlockState != BlockState.WaitSubSplic2)
                rect_splice_ch = rect_ch;
            if (M_BlockState != BlockState.WaitSubSplic3)
                rect_splice_value = rect_value;
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
            {
                return false;
            }

            // Nested blocks are tried in slot order and take the click before any text slot.
            if (block_ControlID != null && block_ControlID.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            if (block_ch != null && block_ch.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            if (block_value != null && block_value.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            // Tags each text slot with EditTxt0, EditTxt1 or EditTxt2, matching the branches in
            // CMBChangeValue.
            MoustSubRect(rect_ControlID, point, BlockState.EditContent, EditMode.EditTxt0, str_ControlID, ref moustState);
            MoustSubRect(rect_ch, point, BlockState.EditContent, EditMode.EditTxt1, str_ch, ref moustState);
            MoustSubRect(rect_value, point, BlockState.EditContent, EditMode.EditTxt2, str_value, ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            // Returns true for every point inside M_Rect, even where no slot or child was hit.
            return true;
        }
        /// <summary>
        /// Value blocks are matched by overlap with the splice rectangles in slot order: control
        /// ID, then channel, then value. The first match wins. Process blocks attach below when the
        /// dragged block's top-left corner lies in SplicRec. On false, state and waitBlock stay
        /// unchanged.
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
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_value))
            {
                M_BlockState = BlockState.WaitSubSplic3;
                rect_splice_value = GraphicsScopeUtils.GetRectangle_Zoom(rect_value);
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
            // A non-string value becomes null through the as cast. Any other editMode leaves all
            // three texts as they are.
            if (editMode == EditMode.EditTxt0)
                str_ControlID = value as string;
            else if (editMode == EditMode.EditTxt1)
                str_ch = value as string;
            else if (editMode == EditMode.EditTxt2)
                str_value = value as string;
        }

        public List<ParItemModel> GetCMBShowList()
        {
            // No drop-down choices are offered; all three slots take free text.
            return new List<ParItemModel>();
        }
        #endregion

        #region 脚本转换调用方法
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string strBlockly = GetNoteBef(model);
            strBlockly += model.GetIndentStr;
            model.IsNewLine = false;

            strBlockly += @"cadd(";


            // Each argument uses the nested block's script if there is one, otherwise the raw slot
            // text. Example: with no nested blocks and the defaults, the call reads cadd(0,0,0).
            if (block_ControlID == null)
            {
                strBlockly += str_ControlID;
            }
            else
            {
                strBlockly += block_ControlID.BlocklyToScript(model);
            }
            strBlockly += @",";

            if (block_ch == null)
            {
                strBlockly += str_ch;
            }
            else
            {
                strBlockly += block_ch.BlocklyToScript(model);
            }
            strBlockly += @",";

            if (block_value == null)
            {
                strBlockly += str_value;
            }
            else
            {
                strBlockly += block_value.BlocklyToScript(model);
            }

            strBlockly += @")";

            strBlockly += GetNoteAft();
            strBlockly += newLine;

            //对拼接块进行转换
            model.IsNewLine = true;
            strBlockly += GetNextBlocklyToScript(model);

            return strBlockly;
        }
        #endregion
    }
}
