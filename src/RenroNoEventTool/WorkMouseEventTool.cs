/*
 * Turns workspace mouse events into block selection, dragging, splicing, frame selection, panning
 * and inline editing, and records drags for undo. A press hides the editors, selects the block at
 * the point and snapshots it. If the hit put the block in an edit state, a text box or list box
 * opens; a press that hits no block starts frame selection. Left drags move the selected block and
 * look for splice targets, while right drags pan the view. Release splices or applies the frame,
 * and a move command is recorded when the block's position differs from the snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using RenroNo.SynoTro;
using System.Windows.Forms;
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.BELMEZABlockCache;
using System.Drawing;
using RenroNo.Util;

namespace RenroNo.RenroNoEventTool
{
    public class WorkMouseEventTool : Tool
    {
        /// <summary>
        /// Last left-drag position, updated on every left move so each offset is relative to the
        /// previous event.
        /// </summary>
        private Point lastPoint = new Point(0, 0);
        /// <summary>
        /// Where the press started; together with lastPoint it spans the frame selection.
        /// </summary>
        private Point startPoint = new Point(0, 0);
        /// <summary>
        /// A value of (0,0) means no right drag is under way; it is reset when the right button is
        /// released.
        /// </summary>
        private Point lastPoint_Right = new Point(0, 0);
        public Point StartPoint { get { return this.startPoint; } }
        public Point LastPoint { get { return this.lastPoint; } }
        SynoTro.MoustState moustState = SynoTro.MoustState.None;
        /// <summary>
        /// Set by any left move while a block is held, or by any right pan. On right release, a
        /// false value opens the context menu.
        /// </summary>
        bool MoveFlag = false;

        //图块状态操作前缓存
        CacheStateModel beforeStateCache;
        public MoustState MoustState
        {
            get { return moustState; }
        }

        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        /// <param name="space">工作空间</param>
        /// <param name="e"></param>
        public override void OnMouseDown(WorkSpace space, MouseEventArgs e)
        {
            MoveFlag = false;
            space.RefreshFlag = true;
            moustState = MoustState.None;
            Point point = new Point(e.X, e.Y);
            GraphicsScript script = space.graphicsScript;
            // Hides any editor still open from an earlier press before the new hit test.
            space.txb_Content.Visible = false;
            space.lb_ContentEdit.Visible = false;
            space.lb_ContentEdit2.Visible = false;
            script.AllUnSelect();
            // Runs after AllUnSelect clears the old selection; it picks the block at the point and
            // may change moustState through the ref.
            script.SelectBlockly(point, ref moustState);
            lastPoint = point;
            this.startPoint = point;
            if (script.curBlockly != null)
            {
                // Taken before any drag, so mouse up can build a Move command from the difference.
                beforeStateCache = new CacheStateModel(script.curBlockly);
                switch (script.curBlockly.M_BlockState)
                {
                    case BlockState.None:
                        break;
                    case BlockState.Select:
                        break;
                    case BlockState.WaitNextSplic:
                        break;
                    case BlockState.WaitUpSplic:
                        break;
                    case BlockState.WaitSubSplic:
                        break;
                    // Only the two edit states open an editor; the other states need nothing at
                    // press time.
                    case BlockState.EditContent:
                        {
                            EditTxbContent(space, script);
                        }
                        break;
                    case BlockState.EditContentCmb:
                        EditLbContent(space, script);
                        break;
                }
            }
            else
            {
                // A press on empty space makes the following left drag draw a selection frame
                // instead of moving a block.
                moustState = MoustState.FrameSelection;
            }
        }

        /// <summary>
        /// 编辑文本框的文本框显示与内容赋值
        /// </summary>
        private void EditTxbContent(WorkSpace space, GraphicsScript script)
        {
            // Lays the text box exactly over the block's content rectangle and tags it with the
            // block.
            space.txb_Content.Left = script.curBlockly.ContentRec.Left;
            space.txb_Content.Top = script.curBlockly.ContentRec.Top;
            space.txb_Content.Width = script.curBlockly.ContentRec.Width;
            space.txb_Content.Height = script.curBlockly.ContentRec.Height;
            space.txb_Content.Tag = script.curBlockly;
            space.txb_Content.Text = script.curBlockly.ContentStr;
            space.RefreshFlag = false;
            space.txb_Content.Visible = true;
        }
        /// <summary>
        ///编辑文本框的下拉选框显示与内容赋值
        /// </summary>
        private void EditLbContent(WorkSpace space, GraphicsScript script)
        {
            // Places the list just below the content rectangle. Example: a rectangle at Top 40
            // with Height 20 puts the list at 60.
            space.lb_ContentEdit.Left = script.curBlockly.ContentRec.Left;
            space.lb_ContentEdit.Top = script.curBlockly.ContentRec.Top + script.curBlockly.ContentRec.Height;
            space.lb_ContentEdit.Tag = script.curBlockly;
            Lb_ContentEditValue(space.lb_ContentEdit, space.mesageProjectControlInfo, script.curBlockly as IEditBlocklyInterface);
            space.RefreshFlag = false;
            space.lb_ContentEdit.Visible = true;
        }
        /// <summary>
        /// 将当前值块信息添加到下拉组件
        /// </summary>
        /// <returns>是否,获取下拉框内容。添加时要进行判空操作</returns>
        private bool Lb_ContentEditValue(ListBox lb, RenroNo.RenroNoModel.BELMEZAControlAttrInfo.MesageProjectControlInfo mesageProjectControlInfo, IEditBlocklyInterface block)
        {
            // Replaces any earlier items. ControlNameIDBlockly lists the project's parModels_Type,
            // and every other block lists its own GetCMBShowList result. Returns true in every
            // case.
            lb.Items.Clear();
            if (block is RenroNo.RenroNoModel.BlockLyControlAttr.ControlNameIDBlockly)
            {
                lb.Items.AddRange(mesageProjectControlInfo.parModels_Type.ToArray());
            }
            else
            {
                lb.Items.AddRange(block.GetCMBShowList().ToArray());
            }
            return true;
        }

        /// <summary>
        /// 在工作空间中鼠标左键双击事件
        /// </summary>
        /// <param name="space">工作空间</param>
        /// <param name="e"></param>
        public override void OnMouseDoubleClick(WorkSpace space, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 工作空间中鼠标移动事件
        /// </summary>
        /// <param name="space">工作空间</param>
        /// <param name="e"></param>
        public override void OnMouseMove(WorkSpace space, MouseEventArgs e)
        {
            GraphicsScript script = space.graphicsScript;
            if (e.Button == MouseButtons.Left)//鼠标左键移动事件
            {
                //鼠标左键移动图块
                int offsetX = (e.X - lastPoint.X);
                int offsetY = (e.Y - lastPoint.Y);
                lastPoint.X = e.X;
                lastPoint.Y = e.Y;
                if (script.curBlockly == null)
                {
                    return;
                }
                MoveFlag = true;
                // Only a block in Select state is dragged. A block equal to preBlockly is not
                // moved, but splice targets are still searched.
                if (script.curBlockly.M_BlockState == BlockState.Select)
                {
                    if (script.curBlockly != script.preBlockly)
                        script.curBlockly.MoustMove(offsetX, offsetY);
                    script.SelectSplicBlock();
                    script.ClearWaitBlock();
                }
            }
            else if (e.Button == MouseButtons.Right)//鼠标右键移动事件
            {
                // The first right move after a release only stores the position. Either coordinate
                // being 0 counts as unset.
                if (lastPoint_Right.X == 0 || lastPoint_Right.Y == 0)
                {
                    lastPoint_Right.X = e.X;
                    lastPoint_Right.Y = e.Y;
                }
                else
                {
                    int offsetX = (e.X - lastPoint_Right.X);
                    int offsetY = (e.Y - lastPoint_Right.Y);
                    // Zero movement is ignored, so MoveFlag stays false and a plain right click
                    // can still open the menu.
                    if (offsetX == 0 && offsetY == 0)
                        return;
                    MoveFlag = true;
                    lastPoint_Right.X = e.X;
                    lastPoint_Right.Y = e.Y;
                    // Moving the cursor right by 10 lowers _xAxisStart by 10.
                    space._xAxisStart -= offsetX;
                    space._yAxisStart -= offsetY;
                }


            }
        }

        /// <summary>
        /// 工作空间中鼠标左键抬起事件
        /// </summary>
        /// <param name="space">工作空间</param>
        /// <param name="e"></param>
        public override void OnMouseUp(WorkSpace space, MouseEventArgs e)
        {
            GraphicsScript script = space.graphicsScript;
            //鼠标左键抬起事件
            if (e.Button == MouseButtons.Left)
            {
                if (this.moustState == MoustState.FrameSelection)
                {
                    // Builds the rectangle from the press point and the last drag point, then
                    // selects the blocks it covers.
                    Rectangle rectangleNormalized = RectangleUtils.GetNormalizedRectangle(startPoint, lastPoint);
                    script.SelectBlocklyRectangle(rectangleNormalized);
                }
                else
                {
                    // Any other left release completes a drag: splice into the found target, then
                    // reset states and waiting marks.
                    script.SplicBlock();
                    script.StateReset();
                    script.ClearAllWaitBlock();
                }
            }
            else if (e.Button == MouseButtons.Right)//右键松开事件
            {
                // Resets the pan origin so the next right drag starts fresh.
                lastPoint_Right = new Point(0, 0);
                if (!MoveFlag)
                    space.ContentMentShow(e.Location);
            }
            // A Move command is recorded only when the block's position changed since the press; a
            // click without movement adds no history.
            if(script.curBlockly!=null)
            if (beforeStateCache != null && beforeStateCache.cache.Point != script.curBlockly.M_Point)
            {
                CacheStateModel afterCache = new CacheStateModel(script.curBlockly);
                script.AddCommand_Move(beforeStateCache, afterCache);
            }
            moustState = MoustState.None;
        }

        /// <summary>
        /// Runs the same splice-and-reset steps as a left release, without a mouse event and
        /// without recording a move.
        /// </summary>
        public void LeftMoustUp(GraphicsScript script)
        {
            script.SplicBlock();
            script.StateReset();
            script.ClearAllWaitBlock();
        }

    }
}
