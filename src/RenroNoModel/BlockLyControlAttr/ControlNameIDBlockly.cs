/*
 * Value block offering a drop-down choice: it shows a caption and a combo box whose selected
 * ParItemModel supplies the script text. A click inside the combo area puts the block into
 * combo-edit mode. The editor reads the options from GetCMBShowList and reports the choice through
 * CMBChangeValue. No block can be dropped onto it, and it converts to the selected item's script
 * value, or to an empty string when nothing is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ATKControl;
using RenroNo.Util;
using System.Drawing.Drawing2D;
using System.Drawing;
using RenroNo.RenroNoEventTool;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoForm;
using RenroNo.RenroNoModel.OtherModel;

namespace RenroNo.RenroNoModel.BlockLyControlAttr
{
    class ControlNameIDBlockly : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        /// Selected item. Null means nothing is chosen; a placeholder is then shown and the script
        /// is empty.
        /// </summary>
        public ParItemModel mode;
        private Rectangle rect_str;
        private Rectangle rect_mode;

        public override BlockltFunType BlocklyFunType
        {
            get { return BlockltFunType.ValueFunBlock; }
        }

        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.SysAPI_Beep;
            }
        }

        /// <summary>
        /// Chains through the (x, y) constructor, which clears mode, and only then stores the given
        /// model.
        /// </summary>
        public ControlNameIDBlockly(ParItemModel model) : this(0, 0) { mode = model; }

        public ControlNameIDBlockly() : this(0, 0) { }
        string str = "控件序号";
        public ControlNameIDBlockly(int x, int y) : base(x, y)
        {
            mode = null;
        }

        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect, 4);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.VarBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawText(rect_str, str);
            // The placeholder text is shown until an item is chosen. Calculate measures the same
            // text, so the box width matches what is drawn.
            if (mode != null)
            {
                DrawDrapDownBox(rect_mode, mode.Str_show);
            }
            else
            {
                DrawDrapDownBox(rect_mode, "选择控件");
            }

            DrawNextBlock();
            DrawFlag = true;
        }

        public void DrawDrapDownBox(Rectangle rect, string str)
        {
            // Draws the box outline and fill, then the text 2 pixels above the box top, then a
            // filled drop-down triangle built from the same rectangle.
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle(rect, 50);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.AssignBdColor);
            DrawUtil.DrawRectangle_Text(g, new Point(rect.X, rect.Y - 2), str, ColorLibrary.StrColor, font);

            GraphicsPath trianglePath = GraphicsScopeUtils.GetGraphicsPath_Triangle(rect);
            DrawUtil.FillGraphicsPathMone(g, trianglePath, ColorLibrary.DropdownBoxColor);
        }

        public override void Calculate()
        {
            FirstLineHeight = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str), GetStrHeight(str));
            if (mode != null)
            {
                rect_mode = GetRightRect(rect_str, mode.Str_show);
            }
            else
            {
                rect_mode = GetRightRect(rect_str, "选择控件");
            }
            // Widens the box 20 pixels beyond the text width for the drop-down triangle.
            rect_mode.Width += 20;

            // The block size is set from the combo rectangle, the last part, before both
            // rectangles go through AgainCalculateRect.
            SetMRectSize(rect_mode);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_mode);

            SetSplicRect();
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            M_BlockState = BlockState.Select;
            moustState = MoustState.SelectBlock;

            curBlockly = this;

            // Only a click on the combo box opens the editor. A click elsewhere just selects the
            // block.
            if (rect_mode.Contains(point))
            {
                ContentRec = rect_mode;
                moustState = MoustState.EditBlock;
                M_BlockState = BlockState.EditContentCmb;
                editMode = EditMode.EditCmb0;
            }

            return true;
        }

        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Always false, so no dragged block can attach to this one.
            return false;
        }

        public void CMBChangeValue(object value)
        {
            // Values that arrive in other edit modes are ignored. A value that is not a
            // ParItemModel sets mode to null.
            if (editMode == EditMode.EditCmb0)
                mode = value as ParItemModel;
        }

        public List<ParItemModel> GetCMBShowList()
        {
            // Builds a new list of two fixed items, with script values "0" and "1", on every call.
            return new List<ParItemModel>() { new ParItemModel("单次播放", "0"), new ParItemModel("循环播放", "1") };
        }

        public override string BlocklyToScript()
        {
            // Emits only the selected item's Str_script, for example "1" for the second listed
            // item. The model overload below does the same and adds no line ending.
            if (mode != null)
            {
                return mode.Str_script;
            }
            return "";
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            if (mode != null)
            {
                return mode.Str_script;
            }
            return "";
        }
    }
}
