/*
 * Builds an editor block that sets whether a screen control accepts touch, written to the script
 * as tsw(control,state). The control is typed text or an attached value block placed after the
 * label. The state is a drop-down whose chosen ParItemModel supplies both the text shown and the
 * value written. MouseClick sets the edit mode, GetCMBShowList offers the two choices when in
 * drop-down mode, and CMBChangeValue stores the edited text or the chosen item.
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
    class SysAPITswBlockly : BasicBlockly, IEditBlocklyInterface
    {
        public override BlocklyType M_BlockType
        {
            get { return BlocklyType.SysAPI_Tsw; }
        }

        public BasicBlockly block_ControlID { get => subBlock1; set => subBlock1 = value; }


        private Rectangle rect_str;
        private string str = "触摸控件 控件名称/控件ID";
        private Rectangle rect_str2;
        private string str2 = "状态";
        /// <summary>
        /// Current state choice: Str_show is drawn in the block and Str_script is written to the
        /// script. Only the (x, y) constructor assigns it.
        /// </summary>
        public ParItemModel model;
        public string str_ControlID = "0";
        Rectangle rect_ControlID;
        Rectangle rect_state;


        /// <summary>
        /// Drop target for the control slot. Calculate refreshes it only outside WaitSubSplic, so
        /// the rectangle set by SelectSplicBlock stays in place while a drop is pending.
        /// </summary>
        Rectangle rect_Splice_controlID;

        public SysAPITswBlockly() : base() { }
        public SysAPITswBlockly(int x, int y) : base(x, y)
        {
            // The default choice carries script value 0, matching the first option in
            // GetCMBShowList.
            model = new ParItemModel("禁止触摸", "0");
        }

        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawText(rect_str, str);
            DrawWaitRect(rect_ControlID, BlockState.WaitSubSplic);
            DrawBlockly(block_ControlID, str_ControlID, rect_ControlID);
            DrawText(rect_str2, str2);
            DrawText(rect_state, model.Str_show);
            DrawDrapDownBox(rect_state, model.Str_show); 
            DrawNextBlock();
            DrawFlag = true;
        }

        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            rect_ControlID = CalculateBlock(block_ControlID, str_ControlID, rect_str);
            rect_str2 = GetRightRect(rect_ControlID, str2);
            // The state slot is laid out like a slot with no block, then widened by 20 before it
            // sets the block size, so the block's right edge sits 20 past the state text.
            rect_state = CalculateBlock(null, model.Str_show, rect_str2);
            rect_state.Width += 20;
            SetMRectSize(rect_state);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(block_ControlID, ref rect_ControlID);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(ref rect_state);
            SetSplicRect();

            if (M_BlockState != BlockState.WaitSubSplic) rect_Splice_controlID = rect_ControlID;
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point)) return false;

            if (block_ControlID != null && block_ControlID.MouseClick(point, ref moustState, ref curBlockly)) { }
            else
            {
                // A hit on the control slot selects text editing (EditTxt0), and a hit on the
                // state slot selects the drop-down (EditCmb0).
                MoustSubRect(rect_ControlID, point, BlockState.EditContent, EditMode.EditTxt0, str_ControlID, ref moustState);
                MoustSubRect(rect_state, point, BlockState.EditContentCmb, EditMode.EditCmb0, model.Str_show, ref moustState);
                SetMouseSelect(ref moustState, ref curBlockly);
            }
            return true;
        }

        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_Splice_controlID))
            {
                M_BlockState = BlockState.WaitSubSplic; rect_Splice_controlID = GraphicsScopeUtils.GetRectangle_Zoom(rect_ControlID);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                M_BlockState = BlockState.WaitNextSplic;
            }
            else { return false; }
            waitBlock = curBlock;
            return true;
        }

        public List<ParItemModel> GetCMBShowList()
        {
            // Options are returned only in drop-down mode; in text mode the result is null.
            // Choosing the second option makes BlocklyToScript write 1 as the state.
            if (editMode == EditMode.EditCmb0)
            {
                return new List<ParItemModel>()
                {
                    new ParItemModel("禁止触摸","0"),
                    new ParItemModel("允许触摸","1")
                };
            }
            return null;
        }

        public void CMBChangeValue(object value)
        {
            // A value that is not a ParItemModel is stored as null, and a non-string text edit
            // sets str_ControlID to null in the same way.
            if (editMode == EditMode.EditCmb0) model = value as ParItemModel;
            if (editMode == EditMode.EditTxt0)
            {
                str_ControlID = value as string;
            }
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += "tsw(";
            str += ScriptSubBlocklyToString(block_ControlID, str_ControlID, model);
            str += ",";
            // The parameter model shadows the field, so this.model is needed to reach the chosen
            // state. With the default choice the line reads tsw(<control>,0).
            str += this.model.Str_script;
            str += ")";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
