/*
 * Models a single-argument block that emits print(...) from a nested value block held in subBlock1
 * together with the default text str_sub. Draw recalculates geometry, then paints the label, the
 * single input and the chained next block. MouseClick and SelectSplicBlock use the rectangles
 * Calculate left behind, and CMBChangeValue writes an edited value back into str_sub when the
 * input was clicked in EditTxt0 mode.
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
    /// 打印属性
    /// </summary>
    class SysAPIPrint : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        ///  打印属性
        /// </summary>
        public override BlocklyType M_BlockType => BlocklyType.SysAPI_Print;

        #region 文本
        /// <summary>
        /// 打印属性
        /// </summary>
        public Rectangle rect_str;
        #endregion

        /// <summary>
        /// 输入块 类型
        /// </summary>
        public BasicBlockly block_sub
        {
            get { return subBlock1; }
            set { subBlock1 = value; }
        }

        #region 参数

        /// <summary>
        /// 输入矩形 类型
        /// </summary>
        public Rectangle rect_sub;
        /// <summary>
        /// 输入框的吸附框
        /// </summary>
        public Rectangle rect_splice_sub;

        #endregion

        public SysAPIPrint() : this(0, 0)
        {

        }
        /// <summary>
        /// 打印属性
        /// </summary>
        public string str = "打印属性";

        #region "TXT默认编辑值"
        /// <summary>
        /// 输入矩形 类型
        /// </summary>
        public string str_sub = "0";
        #endregion


        public SysAPIPrint(int x, int y) : base(x, y)
        {

        }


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
            DrawText(rect_str, str);
            DrawWaitRect(rect_sub, BlockState.WaitSubSplic);
            DrawBlockly(block_sub, str_sub, rect_sub);
            DrawNextBlock();
            DrawFlag = true;
        }

        /// <summary>
        /// Layout mirrors the multi-input blocks with a single slot: the label, the input placed
        /// after it, sizing from that input, a second pass, and then the snap rectangle. The snap
        /// rectangle is left unchanged while the block is in WaitSubSplic.
        /// </summary>
        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            rect_sub = CalculateBlock(block_sub, str_sub, rect_str);
            SetMRectSize(rect_sub);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(block_sub, ref rect_sub);

            SetSplicRect();
            if (!(M_BlockState == BlockState.WaitSubSplic))
                rect_splice_sub = rect_sub;


        }

        /// <summary>
        /// Returns false only outside the block. A nested block gets the click first, then the
        /// input rectangle may switch to text editing, and SetMouseSelect finishes the click, so
        /// true is returned in every other case.
        /// </summary>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            if (block_sub != null && block_sub.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            MoustSubRect(rect_sub, point, BlockState.EditContent, EditMode.EditTxt0, str_sub, ref moustState);

            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }

        /// <summary>
        /// A value block touching the input's snap rectangle takes priority over attaching a
        /// process block below. With no match, false is returned and waitBlock keeps its old value.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            #region 考虑输入框的情况

            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_sub))
            {
                M_BlockState = BlockState.WaitSubSplic;
                this.rect_splice_sub = GraphicsScopeUtils.GetRectangle_Zoom(rect_sub);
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

        public List<ParItemModel> GetCMBShowList()
        {
            return new List<ParItemModel>();
        }

        /// <summary>
        /// Only EditTxt0 is handled, and a non-string value becomes null through `as`.
        /// </summary>
        public void CMBChangeValue(object value)
        {
            if (editMode == EditMode.EditTxt0)
            {
                str_sub = value as string;
            }
        }

        /// <summary>
        /// The argument is built by ScriptSubBlocklyToString from the nested block and str_sub, the
        /// same way each move argument is built. IsNewLine is false while the line is assembled and
        /// true before the chained blocks' script is appended.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);

            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += "print(";
            str += ScriptSubBlocklyToString(block_sub, str_sub, model);
            str += ")";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
