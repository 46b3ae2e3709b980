/*
 * Implements a sound playback block with one value slot for a path or ID and a dropdown for the
 * play mode. Draw always calls Calculate first, which lays out caption, slot, second caption and
 * dropdown left to right and sizes the block from the last of them. A click inside the block
 * selects it and may start text editing of the slot or combo editing of the mode. GetCMBShowList
 * and CMBChangeValue then supply the mode list and store the choice. The script is
 * "play(path,mode)" on its own line, followed by the next blocks.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ATKControl;
using RenroNo.RenroNoModel.OtherModel;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 播放声音积木
    /// </summary>
    public class PlayBlockly : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        /// The selected play mode. Str_show is drawn in the dropdown and Str_script is written into
        /// the script. The constructor's initial value is a separate instance from those in
        /// play_modes, with script value "0".
        /// </summary>
        public ParItemModel mode;
        private Rectangle rect_str = new Rectangle();
        private Rectangle rect_str2 = new Rectangle();
        private Rectangle rectLeft = new Rectangle();
        private Rectangle rectRight = new Rectangle();
        /// <summary>
        /// The area a dragged value block must intersect to be offered the path slot. It follows
        /// rectLeft except while waiting, when SelectSplicBlock replaces it with a zoomed copy.
        /// </summary>
        private Rectangle subSplice = new Rectangle();

        /// <summary>
        /// Aliases the base field subBlock1, so base code that works on subBlock1 sees the same
        /// attached path block.
        /// </summary>
        public BasicBlockly leftBlockly { get => subBlock1; set => subBlock1 = value; }
        /// <summary>
        /// Routes the generic content text to path, so text editing of the slot changes the emitted
        /// path.
        /// </summary>
        public override string ContentStr { get => path; set => path = value; }

        public PlayBlockly() : this(0, 0)
        {

        }

        public string str = "播放音乐 音乐路径/ID";
        public string str2 = "播放模式";

        //音乐路径
        public string path = "0";
        /// <summary>
        /// The two dropdown choices, with script values "0" and "1".
        /// </summary>
        private List<ParItemModel> play_modes = new List<ParItemModel>() { new ParItemModel("单次播放", "0"), new ParItemModel("循环播放", "1") };
        public PlayBlockly(int x, int y) : base(x, y)
        {
            mode = new ParItemModel("单次循环", "0");
        }

        public override void Draw()
        {
            Calculate();

            // The outline is rebuilt from M_Rect on every draw, so it follows the size Calculate
            // just set.
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            g.DrawGraphicsPathMono(graphicsPath, ColorLibrary.BorderLineColor);
            g.FillGraphicsPathMone(graphicsPath, ColorLibrary.APIBgColor);

            DrawBlockly_Frame(g, graphicsPath);
            DrawText(rect_str, str);

            DrawWaitRect(rectLeft, BlockState.WaitSubSplic);
            DrawBlockly(leftBlockly, path, rectLeft);

            DrawText(rect_str2, str2);

            DrawDrapDownBox(rectRight, mode.Str_show);
            DrawNextBlock();
            DrawFlag = true;
        }

        /// <summary>
        /// Each rectangle is placed to the right of the previous one. The dropdown is widened by 20
        /// pixels so the triangle fits. SetMRectSize then grows the block to the last rectangle,
        /// and each rectangle is adjusted again once that size is final.
        /// </summary>
        public override void Calculate()
        {
            M_Rect.Height = LineHeight;
            FirstLineHeight = LineHeight;
            rect_str = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, GetStrWidth(str)
                                 , GetStrHeight(str));
            // CalculateBlock sizes the slot from the attached block when there is one, otherwise
            // from the path text.
            rectLeft = this.CalculateBlock(leftBlockly, path, rect_str);

            rect_str2 = this.GetRightRect(rectLeft, str2);
            rectRight = GetRightRect(rect_str2, mode.Str_show);
            rectRight.Width += 20;
            this.SetMRectSize(rectRight);

            AgainCalculateRect(ref rect_str);
            AgainCalculateRect(leftBlockly, ref rectLeft);
            AgainCalculateRect(ref rect_str2);
            AgainCalculateRect(ref rectRight);
            SetSplicRect();

            // Skipped while waiting, so the zoomed target set by SelectSplicBlock survives the
            // recalculation that every Draw performs.
            if (M_BlockState != BlockState.WaitSubSplic)
                subSplice = rectLeft;
        }

        /// <summary>
        /// The attached path block gets the click first. Otherwise any point inside M_Rect selects
        /// this block and returns true. A point in rectLeft additionally starts text editing, and a
        /// point in rectRight starts combo editing.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;
            if (leftBlockly != null && leftBlockly.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            M_BlockState = BlockState.Select;
            moustState = SynoTro.MoustState.SelectBlock;
            curBlockly = this;
            if (rectLeft.Contains(point))
            {
                ContentRec = rectLeft;
                moustState = SynoTro.MoustState.EditBlock;
                M_BlockState = BlockState.EditContent;
                editMode = EditMode.EditTxt0;
            }
            else if (rectRight.Contains(point))
            {
                ContentRec = rectRight;
                moustState = SynoTro.MoustState.EditBlock;
                M_BlockState = BlockState.EditContentCmb;
                editMode = EditMode.EditCmb0;
            }
            return true;
        }


        /// <summary>
        /// The path slot is tested first. A value block whose DragSplicRec overlaps subSplice waits
        /// to fill it. A process block whose top-left corner lies inside SplicRec waits to become
        /// the next block.
        /// </summary>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(subSplice))
            {
                M_BlockState = BlockState.WaitSubSplic;
                subSplice = GraphicsScopeUtils.GetRectangle_Zoom(rectLeft);
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.SplicRec.Contains(curBlock.M_Rect.X, curBlock.M_Rect.Y))
            {
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
                return false;
            waitBlock = curBlock;
            return true;
        }

        /// <summary>
        /// Clears at most one link per call, testing the next block before the path block.
        /// </summary>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            if (this.NextBlock == subBlock)
            {
                NextBlock = null;
            }
            else if (leftBlockly == subBlock)
            {
                leftBlockly = null;
            }
        }

        /// <summary>
        /// Hands out the same play_modes list instance on each call, and null for any other edit
        /// mode.
        /// </summary>
        public List<ParItemModel> GetCMBShowList()
        {

            if (editMode == EditMode.EditCmb0)
            {

                return play_modes;
            }
            return null;
        }

        /// <summary>
        /// The new value is stored only while combo editing is active; in any other edit mode the
        /// call does nothing.
        /// </summary>
        public void CMBChangeValue(object value)
        {
            if (editMode == EditMode.EditCmb0)
            {
                mode = value as ParItemModel;
            }
        }
        
        /// <summary>
        /// IsNewLine is turned off while the path block renders, so it comes out inline, and it is
        /// restored before the next blocks. With path 3 and loop mode the line is the indent plus
        /// "play(3,1)" and a line break.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            var str = model.GetIndentStr;
            model.IsNewLine = false;
            str += "play(";
            if (leftBlockly != null)
            {
                str += leftBlockly.BlocklyToScript(model);
            }
            else
            {
                str += path;
            }
            str += ",";
            str += mode.Str_script;
            str += ")\r\n";
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;

        }
    }
}
