/*
 * Models a visual block that emits a move(...) script call with six arguments: a control name or
 * number, two coordinate pairs and a duration in milliseconds. Each argument has a label, an input
 * rectangle, a snap rectangle, a default text and an optional nested value block held in subBlock1
 * through subBlock6. Draw runs Calculate first, which lays the labels and inputs out left to right
 * and then refreshes the snap rectangles. MouseClick and SelectSplicBlock read those rectangles,
 * so they rely on a prior layout pass. Clicking an input sets an EditMode, and CMBChangeValue
 * later uses that mode to decide which default text receives the edited value.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    /// <summary>
    /// 移动控件
    /// </summary>
    public class SysAPIMoveBlockly : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        ///  移动控件 控件名/编号 X1 Y1 X2 Y2 移动时间(毫秒)
        /// </summary>
        public override BlocklyType M_BlockType => BlocklyType.SysAPI_Move;

        #region "Txt"
        /// <summary>
        /// 控件ID
        /// </summary>
        private Rectangle rect_str;
        /// <summary>
        /// X1
        /// </summary>
        private Rectangle rect_str2;
        /// <summary>
        /// Y1
        /// </summary>
        private Rectangle rect_str3;
        /// <summary>
        /// X2
        /// </summary>
        private Rectangle rect_str4;
        /// <summary>
        /// Y2
        /// </summary>
        private Rectangle rect_str5;
        /// <summary>
        /// 秒
        /// </summary>
        private Rectangle rect_str6;

        /// <summary>
        /// 控件ID
        /// </summary>
        private string str = "移动控件 控件名/编号";
        /// <summary>
        /// X1
        /// </summary>
        private string str2 = "X1";
        /// <summary>
        /// Y1
        /// </summary>
        private string str3 = "y1";
        /// <summary>
        /// X2
        /// </summary>
        private string str4 = "x2";
        /// <summary>
        /// Y2
        /// </summary>
        private string str5 = "y2";
        /// <summary>
        /// 秒
        /// </summary>
        private string str6 = "移动时间(单位毫秒)";
        #endregion

        #region "块"

        /// <summary>
        /// 输入块 控件ID
        /// </summary>
        public BasicBlockly block_ControlID
        {
            // The six block_ properties map one-to-one onto subBlock1 to subBlock6. The same slot
            // order is used by the WaitSubSplic states, the EditTxt0 to EditTxt5 modes and the
            // script argument order, so a slot must keep its position in all of them.
            get { return subBlock1; }
            set { subBlock1 = value; }
        }
        /// <summary>
        /// X1
        /// </summary>
        public BasicBlockly block_x1
        {
            get { return subBlock2; }
            set { subBlock2 = value; }
        }
        /// <summary>
        ///  Y1
        /// </summary>
        public BasicBlockly block_y1
        {
            get { return subBlock3; }
            set { subBlock3 = value; }
        }
        /// <summary>
        /// x2
        /// </summary>
        public BasicBlockly block_x2
        {
            get { return subBlock4; }
            set { subBlock4 = value; }
        }
        /// <summary>
        /// y2
        /// </summary>
        public BasicBlockly block_y2
        {
            get { return subBlock5; }
            set { subBlock5 = value; }
        }
        /// <summary>
        /// 输入块 移动时间(毫秒)
        /// </summary>
        public BasicBlockly block_time
        {
            get { return subBlock6; }
            set { subBlock6 = value; }
        }
        #endregion

        #region "矩形"
        /// <summary>
        /// 输入矩形 控件ID
        /// </summary>
        private Rectangle rect_ControlID;
        /// <summary>
        ///  X1
        /// </summary>
        private Rectangle rect_x1;
        /// <summary>
        ///  Y1
        /// </summary>
        private Rectangle rect_y1;
        /// <summary>
        /// x2
        /// </summary>
        private Rectangle rect_x2;
        /// <summary>
        /// y2
        /// </summary>
        private Rectangle rect_y2;
        /// <summary>
        /// 输入矩形:移动时间(毫秒)
        /// </summary>
        private Rectangle rect_time;

        /// <summary>
        /// 输入框拼接
        /// </summary>
        private Rectangle rect_splice_controlID;
        /// <summary>
        /// Each rect_splice_ field is the snap target for one input. Calculate normally copies the
        /// input rectangle into it, but while the matching WaitSubSplic state is active it keeps
        /// the zoomed rectangle that SelectSplicBlock set.
        /// </summary>
        private Rectangle rect_splice_x1;
        private Rectangle rect_splice_y1;
        private Rectangle rect_splice_x2;
        private Rectangle rect_splice_y2;
        private Rectangle rect_splice_time;

        #endregion

        #region "TXT默认编辑值"
        /// <summary>
        /// 控件ID
        /// </summary>
        public string str_ControlID = "0";
        /// <summary>
        /// X1
        /// </summary>
        public string str_x1 = "0";
        /// <summary>
        ///  Y1
        /// </summary>
        public string str_y1 = "0";
        /// <summary>
        /// x2
        /// </summary>
        public string str_x2 = "0";
        /// <summary>
        /// y2
        /// </summary>
        public string str_y2 = "0";
        /// <summary>
        /// 输入矩形:移动时间(毫秒)
        /// </summary>
        public string str_time = "1000";
        #endregion

        public SysAPIMoveBlockly()
        {
        }

        public SysAPIMoveBlockly(int x, int y) : base(x, y)
        {
        }


        /// <summary>
        /// Calculate runs before anything is painted, so the outline path and every label and input
        /// are drawn from geometry that matches the current texts and nested blocks.
        /// </summary>
        public override void Draw()
        {
            Calculate();
            #region 主体
            //获取四角高度的圆路径
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            //绘制主体
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            //填充
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            #endregion

            // Each slot is drawn in the same three steps: the waiting highlight tied to its
            // WaitSubSplic state, its label, then DrawBlockly given both the nested block and the
            // default text for that input rectangle.
            DrawWaitRect(rect_ControlID, BlockState.WaitSubSplic);
            DrawText(rect_str, str);
            DrawBlockly(block_ControlID, str_ControlID, rect_ControlID);

            DrawWaitRect(rect_x1, BlockState.WaitSubSplic2);
            DrawText(rect_str2, str2);
            DrawBlockly(block_x1, str_x1, rect_x1);

            DrawWaitRect(rect_y1, BlockState.WaitSubSplic3);
            DrawText(rect_str3, str3);
            DrawBlockly(block_y1, str_y1, rect_y1);

            DrawWaitRect(rect_x2, BlockState.WaitSubSplic4);
            DrawText(rect_str4, str4);
            DrawBlockly(block_x2, str_x2, rect_x2);

            DrawWaitRect(rect_y2, BlockState.WaitSubSplic5);
            DrawText(rect_str5, str5);
            DrawBlockly(block_y2, str_y2, rect_y2);

            DrawWaitRect(rect_time, BlockState.WaitSubSplic6);
            DrawText(rect_str6, str6);
            DrawBlockly(block_time, str_time, rect_time);

            // The chained next block is drawn after this block's own contents, and DrawFlag is set
            // only at the very end.
            DrawNextBlock();
            DrawFlag = true;
        }

        /// <summary>
        /// Geometry is built in a fixed chain: each label rectangle is placed from the input
        /// rectangle before it, and each input rectangle from its own label. A wider text or nested
        /// block in one slot therefore shifts every slot to its right. For example, lengthening
        /// str_x1 from "0" to "1000" can move the y1, x2, y2 and time labels and inputs further
        /// right and widen the block.
        /// </summary>
        public override void Calculate()
        {
            // Each pass starts from a single line height before the later sizing steps run.
            M_Rect.Height = LineHeight;
            #region 第一行

            //上文
            FirstLineHeight = LineHeight;

            //宽 = 左边距 + 文字长度 
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));

            // 输入框位置
            rect_ControlID = CalculateBlock(block_ControlID, str_ControlID, rect_str);

            rect_str2 = GetRightRect(rect_ControlID, str2, 10);
            rect_x1 = CalculateBlock(block_x1, str_x1, rect_str2);

            rect_str3 = GetRightRect(rect_x1, str3);
            rect_y1 = CalculateBlock(block_y1, str_y1, rect_str3);

            rect_str4 = GetRightRect(rect_y1, str4);
            rect_x2 = CalculateBlock(block_x2, str_x2, rect_str4);

            rect_str5 = GetRightRect(rect_x2, str5);
            rect_y2 = CalculateBlock(block_y2, str_y2, rect_str5);

            rect_str6 = GetRightRect(rect_y2, str6);
            rect_time = CalculateBlock(block_time, str_time, rect_str6);
            #endregion


            // The block's size is taken from rect_time because it is the last, rightmost input in
            // the chain. If a slot is appended after it, this argument has to become the new last
            // rectangle.
            SetMRectSize(rect_time);
            //将不正确的W 和H 重新计算
            AgainCalculate();
            // SetSplicRect runs after sizing and AgainCalculate, so it sees the finished geometry.
            SetSplicRect();
            //输入框的吸附框
            if (!(M_BlockState == BlockState.WaitSubSplic))
                rect_splice_controlID = rect_ControlID;

            // Each snap rectangle follows its input except while that input is the current drop
            // target. Skipping the copy in that state keeps the enlarged target set by
            // SelectSplicBlock across later Calculate calls.
            if (!(M_BlockState == BlockState.WaitSubSplic2))
                rect_splice_x1 = rect_x1;

            if (!(M_BlockState == BlockState.WaitSubSplic3))
                rect_splice_y1 = rect_y1;

            if (!(M_BlockState == BlockState.WaitSubSplic4))
                rect_splice_x2 = rect_x2;

            if (!(M_BlockState == BlockState.WaitSubSplic5))
                rect_splice_y2 = rect_y2;

            if (!(M_BlockState == BlockState.WaitSubSplic6))
                rect_splice_time = rect_time;
        }



        /// <summary>
        /// Second pass over every label and input in the same left-to-right order, run after
        /// SetMRectSize. The inputs also receive their nested block.
        /// </summary>
        private void AgainCalculate()
        {
            //第一行
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(block_ControlID, ref rect_ControlID);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_x1, ref rect_x1);

            AgainCalculateRect(ref rect_str3);
            AgainCalculateRect(block_y1, ref rect_y1);

            AgainCalculateRect(ref rect_str4);
            AgainCalculateRect(block_x2, ref rect_x2);

            AgainCalculateRect(ref rect_str5);
            AgainCalculateRect(block_y2, ref rect_y2);


            AgainCalculateRect(ref rect_str6);
            AgainCalculateRect(block_time, ref rect_time);
        }
        /// <summary>
        /// Returns false only when the point lies outside the block; in every other case it returns
        /// true, so a caller can stop searching at the first block that claims the click.
        /// </summary>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            // Nested blocks are offered the click first, in slot order. A click on a block sitting
            // in an input therefore goes to that block rather than opening this block's text
            // editing.
            if (block_ControlID != null && block_ControlID.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            if (block_x1 != null && block_x1.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            if (block_y1 != null && block_y1.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            if (block_x2 != null && block_x2.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            if (block_y2 != null && block_y2.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            if (block_time != null && block_time.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            // moustState is cleared before the input checks. If none of the MoustSubRect calls
            // changes it, it is still None below, and the click becomes a plain selection of this
            // block.
            moustState = MoustState.None;
            // The EditTxt0 to EditTxt5 modes chosen here are the keys CMBChangeValue switches on.
            // Pairing a mode with a different rectangle would write an edited value into the wrong
            // argument.
            MoustSubRect(rect_ControlID, point, BlockState.EditContent, EditMode.EditTxt0, str_ControlID, ref moustState);
            MoustSubRect(rect_x1, point, BlockState.EditContent, EditMode.EditTxt1, str_x1, ref moustState);
            MoustSubRect(rect_y1, point, BlockState.EditContent, EditMode.EditTxt2, str_y1, ref moustState);
            MoustSubRect(rect_x2, point, BlockState.EditContent, EditMode.EditTxt3, str_x2, ref moustState);
            MoustSubRect(rect_y2, point, BlockState.EditContent, EditMode.EditTxt4, str_y2, ref moustState);
            MoustSubRect(rect_time, point, BlockState.EditContent, EditMode.EditTxt5, str_time, ref moustState);


            if (moustState == MoustState.None)
            {
                M_BlockState = BlockState.Select;
                moustState = MoustState.SelectBlock;
            }
            curBlockly = this;
            return true;
        }

        /// <summary>
        /// Decides where a dragged block would attach. A value block intersecting an input's snap
        /// rectangle targets that input; failing that, a process block whose top-left corner lies
        /// in SplicRec targets the next position. Only the first matching branch applies, so where
        /// snap rectangles overlap the earlier slot wins. On a match, the state and waitBlock are
        /// set and true is returned; with no match, neither is touched.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            #region 考虑输入框的情况

            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_controlID))
            {
                M_BlockState = BlockState.WaitSubSplic;
                this.rect_splice_controlID = GraphicsScopeUtils.GetRectangle_Zoom(rect_ControlID);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_x1))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                this.rect_splice_x1 = GraphicsScopeUtils.GetRectangle_Zoom(rect_x1);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_y1))
            {
                M_BlockState = BlockState.WaitSubSplic3;
                this.rect_splice_y1 = GraphicsScopeUtils.GetRectangle_Zoom(rect_y1);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_x2))
            {
                M_BlockState = BlockState.WaitSubSplic4;
                this.rect_splice_x2 = GraphicsScopeUtils.GetRectangle_Zoom(rect_x2);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_y2))
            {
                M_BlockState = BlockState.WaitSubSplic5;
                this.rect_splice_y2 = GraphicsScopeUtils.GetRectangle_Zoom(rect_y2);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_time))
            {
                M_BlockState = BlockState.WaitSubSplic6;
                this.rect_splice_time = GraphicsScopeUtils.GetRectangle_Zoom(rect_time);
            }
            #endregion

            #region 考虑顺序函数
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process)
                && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                M_BlockState = BlockState.WaitNextSplic;
            }
            #endregion
            else
            {
                return false;
            }
            waitBlock = curBlock;
            return true;
        }



        /// <summary>
        /// The parameterless overload produces no text; script output comes from the
        /// ScriptConvertModel overload.
        /// </summary>
        public override string BlocklyToScript()
        {
            return "";
        }




        /// <summary>
        /// Routes an edited value to the default text chosen by the last input click. `as string`
        /// turns any non-string value into null, and the EditCmb modes and any other mode leave
        /// every field unchanged.
        /// </summary>
        public void CMBChangeValue(object value)
        {
            switch (editMode)
            {
                case EditMode.EditTxt0:
                    str_ControlID = value as string;
                    break;
                case EditMode.EditTxt1:
                    str_x1 = value as string;
                    break;
                case EditMode.EditTxt2:
                    str_y1 = value as string;
                    break;
                case EditMode.EditTxt3:
                    str_x2 = value as string;
                    break;
                case EditMode.EditTxt4:
                    str_y2 = value as string;
                    break;
                case EditMode.EditTxt5:
                    str_time = value as string;
                    break;
                case EditMode.EditCmb0:
                    break;
                case EditMode.EditCmb1:
                    break;
                case EditMode.EditCmb2:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a new, empty list on each call; none of the inputs offers drop-down choices.
        /// </summary>
        public List<ParItemModel> GetCMBShowList()
        {
            return new List<ParItemModel>();
        }

        /// <summary>
        /// Emits one line of the form "move(id,x1,y1,x2,y2,time)". An example with defaults:
        /// move(0,0,0,0,0,1000).
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // The text from GetNoteBef comes first, then the indent. IsNewLine stays false while
            // the line is assembled and is set to true after newLine is appended, before the
            // following blocks are converted.
            string str = GetNoteBef(model);

            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += "move(";

            str += ScriptSubBlocklyToString(block_ControlID, str_ControlID, model); ;
            str += ",";
            str += ScriptSubBlocklyToString(block_x1, str_x1, model); ;
            str += ",";
            str += ScriptSubBlocklyToString(block_y1, str_y1, model); ;
            str += ",";
            str += ScriptSubBlocklyToString(block_x2, str_x2, model); ;
            str += ",";
            str += ScriptSubBlocklyToString(block_y2, str_y2, model); ;
            str += ",";
            str += ScriptSubBlocklyToString(block_time, str_time, model); ;
            str += ")";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            // The next block's script is appended recursively, so the returned string covers this
            // block and everything chained after it.
            str += GetNextBlocklyToScript(model);
            return str;
        }

    }
}
