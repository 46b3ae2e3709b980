/*
 * Models a block that emits printh(...) whose argument is the typed text str_sub; it has no slot
 * for a nested value block. Draw recalculates the layout, then paints the label, the text and the
 * chained next block. A click on the text rectangle opens it for editing in EditTxt0 mode, and
 * CMBChangeValue stores the result.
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
    /// 发送十六进制数据
    /// </summary>
    class SysAPIPrinth : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        /// 发送十六进制数据
        /// </summary>
        public override BlocklyType M_BlockType => BlocklyType.SysAPI_Printh;

        #region 文本
        /// <summary>
        /// 发送十六进制数据
        /// </summary>
        public Rectangle rect_str;
        #endregion

        #region "矩形"
        /// <summary>
        /// 输入矩形 类型
        /// </summary>
        public Rectangle rect_sub;


        #endregion

        public SysAPIPrinth() : this(0, 0)
        {

        }
        /// <summary>
        /// 发送十六进制数据
        /// </summary>
        public string str = "发送十六进制数据";

        #region "TXT默认编辑值"
        /// <summary>
        /// 输入矩形 类型
        /// </summary>
        public string str_sub = "0";
        #endregion


        public SysAPIPrinth(int x, int y) : base(x, y)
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
            // null is passed as the block because this input never holds a nested block. There is
            // no DrawWaitRect call, since nothing can be dropped into this input.
            DrawBlockly(null, str_sub, rect_sub);
            DrawNextBlock();
            DrawFlag = true;
        }

        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            // The text rectangle is sized from str_sub itself, and the block is sized from that
            // rectangle, so editing the text can change the block's width. Only the label gets the
            // second pass.
            rect_sub = GetRightRect(rect_str, str_sub);
            SetMRectSize(rect_sub);
            AgainCalculateRect(ref rect_str);

            SetSplicRect();

        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            MoustSubRect(rect_sub, point, BlockState.EditContent, EditMode.EditTxt0, str_sub, ref moustState);
            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }

        /// <summary>
        /// Only attaching a process block below is considered, tested by whether the dragged
        /// block's top-left corner lies in SplicRec. Value blocks are never accepted.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process)
                && SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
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

        public List<ParItemModel> GetCMBShowList()
        {
            return new List<ParItemModel>();
        }

        public void CMBChangeValue(object value)
        {
            if (editMode == EditMode.EditTxt0)
            {
                str_sub = value as string;
            }
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += "printh(";
            // str_sub is inserted verbatim, so the output is exactly the typed text: "0" gives
            // printh(0), and a null str_sub gives printh().
            str += str_sub;
            str += ")";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
