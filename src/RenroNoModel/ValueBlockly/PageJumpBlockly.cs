/*
 * A process block that writes a page(...) call to the script. The page ID comes from a value block
 * snapped into its slot or, when none is snapped, from its own typed text. Draw runs Calculate
 * first, so the label, ID slot, seams and block size are current, then paints the outline, label,
 * slot and following block. MouseClick lets a snapped value block claim the click before selecting
 * this block or entering edit mode on the slot. SelectSplicBlock records the dragged block in
 * waitBlock and sets a waiting state for the slot or the bottom seam. BlocklyToScript writes its
 * own line, then the chain under it.
 */
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.Util;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    /// <summary>
    /// 子转场景积木块
    /// 界面跳转积木块
    /// </summary>
    public class PageJumpBlockly : BasicBlockly
    {
        /*页面ID的范围*/
        public Rectangle rectPageID;
        /* 页面切换 文字范围 */
        public Rectangle rectStr1;
        /*页面ID的接缝范围*/
        public Rectangle subSplice;

        /*获取积木类型*/
        public override BlocklyType M_BlockType { get { return BlocklyType.PageJumpBlockly; } }
        /// <summary>
        /// Kept in the base ContentStr, the same field the edit mode changes, so typed edits become
        /// the page ID.
        /// </summary>
        public string PageID
        {
            set { ContentStr = value; }
            get { return ContentStr; }
        }

        /// <summary>
        /// The ID slot reuses the base subBlock1 field.
        /// </summary>
        public BasicBlockly subBlock_PageID { get { return subBlock1; } set { subBlock1 = value; } }

        /*默认构造方法*/
        public PageJumpBlockly() : this(0, 0) { }
        /*构造方法*/
        public string str1 = "页面切换";
        public PageJumpBlockly(int x, int y) : base(x, y)
        {
            // With nothing snapped and no edit, the script line is page(0).
            PageID = "0";
        }

        /*绘制器*/
        public override void Draw()
        {
            Calculate();
            // 绘制边框
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, Color.FromArgb(0, 0, 0));
            DrawUtil.FillGraphicsPathMone(this.g, graphicsPath, Color.FromArgb(100, 172, 209));

            DrawBlockly_Frame(g, graphicsPath);
            /*绘制字符*/
            DrawUtil.DrawRectangle_Text_Left(this.g, rectStr1, str1, ColorLibrary.StrColor, font);
            /*绘制储存数值的积木块*/
            DrawWaitRect(rectPageID, BlockState.WaitSubSplic);
            DrawBlockly(subBlock_PageID, PageID, rectPageID); 
            DrawNextBlock();
            DrawFlag = true;
        }
        /*计算器*/
        public override void Calculate()
        {
            // Height is reset to one line each pass; SetMRectSize then grows it to fit the slot.
            this.M_Rect.Height = LineHeight;
            this.rectStr1 = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY,
                        GetStrWidth_Real(str1), GetStrHeight_Real(str1));
            /*计算储存数值的积木块*/
            this.rectPageID = CalculateBlock(subBlock_PageID, PageID, rectStr1);
            SetMRectSize(rectPageID);
            //多次优化大小
            AgainCalculateRect(ref rectStr1);
            AgainCalculateRect(this.subBlock_PageID, ref rectPageID);
            //接缝
            SetSplicRect();
            // While a value block is waiting, the enlarged seam set in SelectSplicBlock is kept;
            // otherwise the seam follows the slot again.
            if (M_BlockState != BlockState.WaitSubSplic)
                subSplice = rectPageID;
            this.CalculateFlag = true;
        }
        /// <summary>
        /// Detaches the block from whichever link holds it, either the next block or the ID slot;
        /// any other block is ignored.
        /// </summary>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            if (NextBlock == subBlock)
            { NextBlock = null; }
            else if (subBlock_PageID == subBlock)
            { subBlock_PageID = null; }

        }
        /// <summary>
        /// A click inside M_Rect always returns true: the snapped ID block is tried first, then
        /// this block is selected, and a click on the slot switches to editing the ID.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))//未选中积木块
                return false;
            if (subBlock_PageID != null && subBlock_PageID.MouseClick(point, ref moustState, ref curBlockly))//页面ID积木块被选中
                return true;
            M_BlockState = BlockState.Select;
            moustState = SynoTro.MoustState.SelectBlock;
            curBlockly = this;
            if (rectPageID.Contains(point))//修改我自己
            {
                ContentRec = rectPageID;
                moustState = SynoTro.MoustState.EditBlock;
                M_BlockState = BlockState.EditContent;
            }
            return true;
        }
        /// <summary>
        /// Value blocks match when their drag rectangle overlaps the slot seam; process blocks
        /// match only when their top-left corner lies inside the bottom seam. When neither matches,
        /// the method returns false and changes neither the state nor waitBlock.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            //右侧输入积木块切换状态
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)
                && curBlock.DragSplicRec.IntersectsWith(subSplice))
            {
                M_BlockState = BlockState.WaitSubSplic;
                // The seam is widened while waiting, and Calculate keeps it, so small pointer
                // moves do not drop the hover.
                subSplice = GraphicsScopeUtils.GetRectangle_Zoom(rectPageID);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process)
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
        #region Script
        /// <summary>
        /// Example: no snapped block, PageID "3" and indent "  " give the note before, then "
        /// page(3)", the note after and a newline, then the script of NextBlock. A snapped block is
        /// written with its no-argument BlocklyToScript.
        /// </summary>
        public override string BlocklyToScript(Script.ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            str += "page(";
            if (subBlock_PageID != null)
            {
                str += subBlock_PageID.BlocklyToScript();
            }
            else
            {
                str += PageID;
            }
            str += ")";
            str += GetNoteAft();
            str += newLine;
            str += GetBlocklyToScript(NextBlock, model);
            return str;
        }
        #endregion
    }
}
