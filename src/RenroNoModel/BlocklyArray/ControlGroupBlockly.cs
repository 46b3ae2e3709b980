/*
 * Visual block that produces a control-property reference of the form wid[id].attr. The id slot
 * holds either typed text or a nested value block stored in subBlock1, while the attribute is
 * always typed text. Calculate lays the pieces out left to right and Draw paints them. MouseClick
 * and CMBChangeValue edit the two text slots, and SelectSplicBlock lets a dragged value block snap
 * into the id slot. BlocklyToScript reads the same fields to emit the script.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.BlocklyLogic;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyArray
{
    public class ControlGroupBlockly : BasicBlockly, IEditBlocklyInterface
    {
        public override BlocklyType M_BlockType => BlocklyType.ControlGroup;
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;

        /// <summary>
        /// Alias for the inherited subBlock1; setting it to null brings back the typed id text.
        /// </summary>
        public BasicBlockly block_id
        {
            get => subBlock1;
            set => subBlock1 = value;
        }

        public string Str_ID { get => str_id; set => str_id = value; }
        public string Str_Attr { get => str_attr; set => str_attr = value; }

        private Rectangle rect_str;
        private Rectangle rect_str1;
        private Rectangle rect_id;
        private Rectangle rect_attr;
        private Rectangle rect_splice_id;
        /// <summary>
        /// Fixed captions drawn around the id slot; str_id and str_attr are the editable defaults,
        /// which give wid[0].x.
        /// </summary>
        private string str = "wid[";
        private string str1 = "].";
        private string str_id = "0";
        private string str_attr = "x";
        #region 构造
        public ControlGroupBlockly() : this(0, 0)
        {
        }
        public ControlGroupBlockly(int x, int y) : base(x, y)
        {
        }
        #endregion        
        #region 绘制
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect, 4);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.VarBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawUtil.DrawRectangle_Text_Centen(g, rect_str, str, ColorLibrary.StrColor, font);
            DrawWaitRect(rect_id, BlockState.WaitSubSplic);
            DrawBlockly(block_id, str_id, rect_id, ColorLibrary.AssignBdColor);
            DrawUtil.DrawRectangle_Text_Centen(g, rect_str1, str1, ColorLibrary.StrColor, font);
            GraphicsPath graphicsPath1 = GraphicsScopeUtils.GetFilledRecrangle(rect_attr, 50);
            DrawUtil.DrawGraphicsPathMoneBord(g, graphicsPath1, ColorLibrary.AssignBdColor, ColorLibrary.BlocklyBordColor);
            DrawUtil.DrawRectangle_Text(g, rect_attr, str_attr, ColorLibrary.StrColor, font);
            DrawFlag = true;
        }
        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            // Layout runs left to right: each rectangle starts at the right edge of the one before
            // it, so a wide nested block pushes "]." and the attribute box further right.
            rect_str = new Rectangle(M_Rect.X, M_Rect.Y + BlankY, GetStrWidth_Real(str), GetStrHeight_Real(str));
            if (block_id != null)
            {
                block_id.g = this.g;
                block_id.SetRectCoord(rect_str.Right, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                rect_id = block_id.M_Rect;
            }
            else
            {
                rect_id = GetRightRect_Real(rect_str, str_id, 0);
            }
            CalculatrMRect_Height(rect_id);
            rect_str1 = GetRightRect_Real(rect_id, str1, 0);
            rect_attr = GetRightRect_Real(rect_str1, str_attr, 0);
            SetMRectSize(rect_attr);
            AgainCalculateRect(block_id, ref rect_id);
            AgainCalculateRect(ref rect_attr);
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            SetSplicRect();
            // While a drop is pending, the enlarged splice rectangle set by SelectSplicBlock is
            // kept instead of being reset to the id rectangle.
            if (M_BlockState != BlockState.WaitSubSplic) rect_splice_id = rect_id;
        }
        #endregion
        #region 鼠标点击
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point)) return false;
            // A nested block gets the click first, so clicks inside it edit the child rather than
            // this block's id text.
            if (block_id != null && block_id.MouseClick(point, ref moustState, ref curBlockly)) return true;
            MoustSubRect(rect_id, point, BlockState.EditContent, EditMode.EditTxt0, str_id, ref moustState);
            MoustSubRect(rect_attr, point, BlockState.EditContent, EditMode.EditTxt1, str_attr, ref moustState);
            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }
        #endregion
        #region 块操作
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Refuses the block already in the id slot and the block above this one, so neither
            // can be joined here.
            if (curBlock == block_id || curBlock == UpBlockly) return false;
            // Only value blocks are accepted, and only when their drag rectangle overlaps the id
            // slot; the slot is then enlarged to show where the drop will land.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rect_splice_id))
            {
                M_BlockState = BlockState.WaitSubSplic;
                rect_splice_id = GraphicsScopeUtils.GetRectangle_Zoom(rect_id);
            }
            else
            {
                return false;
            }
            waitBlock = curBlock;
            return true;
        }
        #endregion       
        #region 编辑实现
        public List<RenroNo.RenroNoModel.OtherModel.ParItemModel> GetCMBShowList()
        {
            return new List<RenroNo.RenroNoModel.OtherModel.ParItemModel>();
        }

        public void CMBChangeValue(object value)
        {
            if (editMode == EditMode.EditTxt0)
            {
                // A non-string value becomes null through the as cast.
                str_id = value as string;
            }
            else if (editMode == EditMode.EditTxt1)
            {
                str_attr = value as string;
            }
        }
        #endregion
        #region 文本转换
        public override string BlocklyToScript()
        {
            string str = "wid[";
            if (block_id != null)
            {
                str += block_id.BlocklyToScript();
            }
            else
            {
                // A blank or null id is replaced by "0" and written back to the field, so the
                // block also displays 0 afterwards.
                if (str_id == null || str_id.Trim().Length == 0) str_id = "0";
                str += str_id;
            }
            str += "]";
            // Example: id text "3" and attribute "x" give "wid[3].x", and a nested block emitting
            // "i+1" gives "wid[i+1].x". The attribute text is appended as typed.
            str += "." + str_attr;
            return str;
           
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            return BlocklyToScript();
        }
        #endregion
    }
}
