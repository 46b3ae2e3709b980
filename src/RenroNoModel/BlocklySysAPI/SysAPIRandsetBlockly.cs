/*
 * Models a block that emits randset(min,max) from two inputs. Each input has a nested value block
 * in subBlock1 or subBlock2 and a default text, which starts as 0 for min and 100 for max.
 * Calculate chains a title label, the min label and input, then the max label and input from left
 * to right, and sizes the block from the max input; Draw always recalculates before painting. The
 * WaitSubSplic and WaitSubSplic2 states, the EditTxt0 and EditTxt1 modes and the script argument
 * order all put min first and max second, and must stay aligned.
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
    /// 设置随机数范围
    /// </summary>
    class SysAPIRandsetBlockly : BasicBlockly, IEditBlocklyInterface
    {
        public override BlocklyType M_BlockType => BlocklyType.SysAPI_Randset;

        #region "标签"
        /// <summary>
        /// 设置随机数范围
        /// </summary>
        private Rectangle rect_str;
        /// <summary>
        /// 最小值
        /// </summary>
        private Rectangle rect_str1;
        /// <summary>
        /// 最大值
        /// </summary>
        private Rectangle rect_str2;

        /// <summary>
        /// 设置随机数范围
        /// </summary>
        private string str = "设置随机数范围";
        /// <summary>
        /// 最小值
        /// </summary>
        private string str1 = "最小值";
        /// <summary>
        /// 最大值
        /// </summary>
        private string str2 = "最大值";
        #endregion

        #region "输入块"
        /// <summary>
        /// 最小值
        /// </summary>
        public BasicBlockly block_min
        {
            get { return subBlock1; }
            set { subBlock1 = value; }
        }
        /// <summary>
        /// 最大值
        /// </summary>
        public BasicBlockly block_max
        {
            get { return subBlock2; }
            set { subBlock2 = value; }
        }



        /// <summary>
        /// 输入矩形 最小值
        /// </summary>
        private Rectangle rect_str_min;
        /// <summary>
        /// 输入矩形 最大值
        /// </summary>
        private Rectangle rect_str_max;
        #endregion

        #region "输入块 拼接"
        /// <summary>
        /// 输入矩形 最小值
        /// </summary>
        private Rectangle rect_splice_min;
        /// <summary>
        /// 输入矩形 最大值
        /// </summary>
        private Rectangle rect_splice_max;
        #endregion
        #region "TXT默认编辑值"
        /// <summary>
        /// 输入矩形 最小值
        /// </summary>
        public string str_min = "0";
        /// <summary>
        /// 输入矩形 最大值
        /// </summary>
        public string str_max = "100";

        #endregion

        public SysAPIRandsetBlockly()
        {

        }



        public SysAPIRandsetBlockly(int x, int y) : base(x, y)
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
            DrawText(rect_str1, str1);
            DrawWaitRect(rect_str_min, BlockState.WaitSubSplic);
            DrawBlockly(block_min, str_min, rect_str_min);

            DrawText(rect_str2, str2);
            DrawWaitRect(rect_str_max, BlockState.WaitSubSplic2);
            DrawBlockly(block_max, str_max, rect_str_max);

            DrawNextBlock();
            DrawFlag = true;
        }

        /// <summary>
        /// Each rectangle is anchored on the one before it, so widening the title or the min input
        /// pushes the max label and input to the right. The block's size is taken from rect_str_max
        /// because it is last in the chain.
        /// </summary>
        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            //设置的随机数范围
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            //最小值
            rect_str1 = GetRightRect(rect_str, str1);
            //输入块位置 
            rect_str_min = CalculateBlock(block_min, str_min, rect_str1);

            //最大值
            rect_str2 = GetRightRect(rect_str_min, str2);
            rect_str_max = CalculateBlock(block_max, str_max, rect_str2);

            SetMRectSize(rect_str_max);
            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(ref rect_str1);
            AgainCalculateRect(block_min, ref rect_str_min);

            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(block_max, ref rect_str_max);

            // The snap rectangles are refreshed only after sizing. Each one is left as the zoomed
            // target while its own WaitSubSplic state is active, so a pending drop keeps its
            // enlarged target across redraws.
            SetSplicRect();
            //输入框的吸附框
            if (!(M_BlockState == BlockState.WaitSubSplic))
                rect_splice_min = rect_str_min;
            if (!(M_BlockState == BlockState.WaitSubSplic2))
                rect_splice_max = rect_str_max;

        }


        /// <summary>
        /// Returns false only outside the block. Nested blocks are tried min first, then the two
        /// inputs are checked, and SetMouseSelect completes the click, so every other path returns
        /// true.
        /// </summary>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            if (block_min != null && block_min.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            if (block_max != null && block_max.MouseClick(point, ref moustState, ref curBlockly))
                return true;


            // EditTxt0 marks the min input and EditTxt1 the max input; CMBChangeValue relies on
            // this pairing.
            MoustSubRect(rect_str_min, point, BlockState.EditContent, EditMode.EditTxt0, str_min, ref moustState);

            MoustSubRect(rect_str_max, point, BlockState.EditContent, EditMode.EditTxt1, str_max, ref moustState);


            SetMouseSelect(ref moustState, ref curBlockly);
            return true;
        }

        /// <summary>
        /// Branches are tried in the order min, max, then the next position, and the first match
        /// wins. A match sets M_BlockState and waitBlock and returns true; otherwise nothing
        /// changes and false is returned.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            #region 考虑输入框的情况
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_min))
            {
                M_BlockState = BlockState.WaitSubSplic;
                this.rect_splice_min = GraphicsScopeUtils.GetRectangle_Zoom(rect_str_min);
            }

            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(rect_splice_max))
            {
                M_BlockState = BlockState.WaitSubSplic2;
                this.rect_splice_max = GraphicsScopeUtils.GetRectangle_Zoom(rect_str_max);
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
        /// The parameterless overload only forwards to the base class; the ScriptConvertModel
        /// overload below builds the randset call.
        /// </summary>
        public override string BlocklyToScript()
        {
            return base.BlocklyToScript();
        }

        public List<ParItemModel> GetCMBShowList()
        {
            return new List<ParItemModel>();
        }

        /// <summary>
        /// A non-string value becomes null through `as`, and modes other than EditTxt0 and EditTxt1
        /// change nothing.
        /// </summary>
        public void CMBChangeValue(object value)
        {
            if (editMode == EditMode.EditTxt0)
            {
                str_min = value as string;
            }
            else if (editMode == EditMode.EditTxt1)
            {
                str_max = value as string;
            }
        }

        /// <summary>
        /// The arguments are emitted min first, then max, separated by a comma, each built by
        /// ScriptSubBlocklyToString from its slot's nested block and default text. IsNewLine is
        /// false while the line is built and true before the chained blocks' script is appended.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);

            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += "randset(";
            str += ScriptSubBlocklyToString(block_min, str_min, model); ;
            str += ",";
            str += ScriptSubBlocklyToString(block_max, str_max, model);
            str += ")";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
