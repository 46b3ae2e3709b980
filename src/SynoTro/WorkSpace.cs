/*
 * A drawing surface: it paints the blocks held by graphicsScript, draws rulers along the top and
 * left edges, and shows a dashed rubber-band rectangle while a frame selection is in progress.
 * Mouse events go to WorkMouseEventTool and key presses to WorkKeyEventTool, while Ctrl+Z, Ctrl+R
 * and Delete call undo, redo and delete on graphicsScript directly. A hidden text box and two list
 * boxes act as inline editors, and each reads the block it edits from its Tag. When an edit is
 * committed, the editor records an undo command in graphicsScript where needed, hides itself,
 * returns focus to this control and sets RefreshFlag. The context menu calls the same
 * graphicsScript operations and shows the undo and redo step counts taken from its cacheManage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using RenroNo.Util;
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using RenroNo.RenroNoModel.BlockLyControlAttr;
using RenroNo.RenroNoModel.MInterface;
using RenroNo.BELMEZABlockCache;
using BELMEZAControl;


namespace RenroNo.SynoTro
{
    public partial class WorkSpace : UserControl
    {
        /// <summary>
        /// Holds and draws the blocks and owns the undo/redo history; every edit, shortcut and menu
        /// command in this control goes through it.
        /// </summary>
        public GraphicsScript graphicsScript;
        private IUICallBackInterface uICall;
        public WorkMouseEventTool mouseEventTool;
        private WorkKeyEventTool keyEventTool;
        public MesageProjectControlInfo mesageProjectControlInfo;
        public CursorAndIME cursorAndIME = null;
        /// <summary>
        /// Set to true whenever an inline editor commits or closes.
        /// </summary>
        public bool RefreshFlag = true;
        /// <summary>
        /// The world coordinate shown at the left edge of the surface; a value v appears at pixel v
        /// - _xAxisStart, so with -80 the value 0 sits 80 pixels from the left.
        /// </summary>
        public int _xAxisStart = -80;
        /// <summary>
        /// The same offset for the vertical direction: with -30, the value 0 appears 30 pixels
        /// below the top edge.
        /// </summary>
        public int _yAxisStart = -30;

        public UpdateLogInfo updateLog { get; set; }

        public WorkSpace()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and double buffering lets OnPaint redraw the
            // whole surface without flicker; ResizeRedraw is needed because both rulers span the
            // current Width and Height.
            this.SetStyle(
              ControlStyles.UserPaint |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer |
              ControlStyles.DoubleBuffer |
              ControlStyles.ResizeRedraw, true);
            // Must run after InitializeComponent, because it hooks events on the designer-created
            // text box and list boxes, which are null before then.
            Init();
        }
        private void Init()
        {
            graphicsScript = new GraphicsScript();
            mouseEventTool = new WorkMouseEventTool();
            keyEventTool = new WorkKeyEventTool();
            mesageProjectControlInfo = new MesageProjectControlInfo();
            txb_Content.KeyDown += new KeyEventHandler(txb_Content_OnKeyDown);
            txb_Content.TextChanged += new EventHandler(txb_Content_OnTextChanged);

            lb_ContentEdit.SelectedIndexChanged += new EventHandler(lb_Content_SelectIndexChanged);
            lb_ContentEdit.MouseMove += new MouseEventHandler(lb_Content_MouseMoveEventHandler);
            lb_ContentEdit.MouseDown += new MouseEventHandler(lb_Content_MouseDown);

            lb_ContentEdit2.SelectedIndexChanged += new EventHandler(lb_Content_SelectIndexChanged2);
            lb_ContentEdit2.MouseMove += new MouseEventHandler(lb_Content_MouseMoveEventHandler2);
            lb_ContentEdit2.MouseDown += new MouseEventHandler(lb_Content_MouseDown2);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The tool runs before base, so its state is already updated when subscribers to the
            // MouseDown event run.
            mouseEventTool.OnMouseDown(this, e);
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouseEventTool.OnMouseMove(this, e);
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseEventTool.OnMouseUp(this, e);
            base.OnMouseUp(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //一些快捷键的尝试
            if (e.Control) //Ctrl相关
            {
                // Only Ctrl+Z and Ctrl+R are handled; other Ctrl combinations fall through to base
                // unchanged.
                switch (e.KeyCode)
                {
                    case Keys.Z: //撤销
                        graphicsScript.Undo();
                        break;
                    case Keys.R: //重复
                        graphicsScript.Redo();
                        break;
                }
            }
            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Delete acts on key release; the arrow and Escape cases are empty, so those keys
            // currently do nothing here.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    graphicsScript.DeleteBlocklys();
                    break;
                case Keys.Up:
                    break;
                case Keys.Down:
                    break;
                case Keys.Left:
                    break;
                case Keys.Right:
                    break;
                case Keys.Escape:
                    break;
            }
            base.OnKeyUp(e);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Base runs first, so KeyPress subscribers see the key before the key tool does.
            base.OnKeyPress(e);
            keyEventTool.OnKeyPress(this, e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Commits the inline text edit when Return is pressed or any key is pressed with Control
        /// held.
        /// </summary>
        private void txb_Content_OnKeyDown(object o, KeyEventArgs e)
        {
            TextBox textBox = o as TextBox;
            BasicBlockly basicBlockly = textBox.Tag as BasicBlockly;

            if (e.KeyData.HasFlag(Keys.Control) || e.KeyCode == Keys.Return)
            {
                txb_Content.Visible = false;
                RefreshFlag = true;
                // The TextChanged handler already copies each change into ContentStr, so this
                // comparison usually finds them equal and adds a command only when they still
                // differ.
                if (basicBlockly.ContentStr != textBox.Text)
                {
                    TxtEditCacheModel txtModel = new TxtEditCacheModel();
                    txtModel.BefStr = basicBlockly.ContentStr;
                    txtModel.AftStr = textBox.Text;
                    txtModel.Blockly = basicBlockly;
                    txtModel.Flag = basicBlockly.strEditType;
                    txtModel.Mode = basicBlockly.editMode;
                    graphicsScript.AddCommand_BlockTxtEdit(txtModel);
                }
                basicBlockly.ContentStr = textBox.Text;
                basicBlockly.M_BlockState = BlockState.None;
                // Focus goes back to the control so that the shortcuts in OnKeyDown and OnKeyUp
                // receive keys again.
                this.Focus();
            }
        }

        private void DrawArea_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Order matters: clear, then blocks, then rulers over the blocks so they stay visible, and
        /// the selection frame last so it lies on top of everything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.Clear(Color.White);
            graphicsScript.DrawBlocks(g, this.Font, _xAxisStart, _yAxisStart);
            DrawAxisX(g);
            DrawAxisY(g);
            DrawCurrentSelect(g);
            base.OnPaint(e);
        }
        /// <summary>
        /// 绘制坐标横轴
        /// </summary>
        /// <param name="g">绘图工具</param>
        private void DrawAxisX(Graphics g)
        {
            int width = 20;
            int heightLong = 5;
            int heightShort = 3;
            int scale = 10;

            // Moves the start toward zero onto a multiple of 10, because C# % keeps the sign of
            // the dividend: -85 - (-5) = -80, which is drawn at pixel 5, and 85 - 5 = 80, which is
            // drawn at pixel -5.
            scale = _xAxisStart - _xAxisStart % 10;

            // A white strip 20 pixels high with a black border forms the top ruler; DrawAxisY
            // later paints over its left 20 pixels.
            RectangleF axisRect = new RectangleF(0, 0, this.Width, 20);
            Color color = Color.FromArgb(255, 255, 255, 255);
            DrawUtil.DrawRectangleMono(g, axisRect, color);
            DrawUtil.DrawRectangleStroke(g, axisRect, Color.Black, 1);

            PointF point1 = new PointF(0, 0);
            PointF point2 = new PointF(0, 0);
            decimal startPosYAxis = width;
            decimal endPosYAxisShort = width - heightShort;
            decimal endPosYAxisLong = width - heightLong;
            decimal strYAxis = scale;
            RectangleF strRect = new RectangleF(0, 0, 0, 0);
            // One pass per tick, 10 units and 10 pixels apart; the loop exits by return once a
            // tick's x passes the right edge.
            while (true)
            {
                //求坐标
                point1 = GetPointF((strYAxis - _xAxisStart) * 1, startPosYAxis);
                // Multiples of 100 get a 5-pixel tick and a label, and the rest get a 3-pixel
                // tick; both run upward from the ruler's bottom edge at y = 20.
                bool isX10 = strYAxis % 100 == 0;
                if (isX10) point2 = GetPointF((strYAxis - _xAxisStart) * 1, endPosYAxisLong);
                else point2 = GetPointF((strYAxis - _xAxisStart) * 1, endPosYAxisShort);
                //超出绘图区域就退出
                if (point1.X > this.Width) return;
                if (isX10)
                {
                    //绘制文字
                    strRect.X = point1.X - 50;
                    strRect.Y = 2;
                    strRect.Width = 100;
                    strRect.Height = width;
                    DrawUtil.DrawString(g, strYAxis.ToString(), this.Font, strRect, Color.Black);
                    //绘制大刻度线
                    if (strYAxis == 0) DrawUtil.DrawLine(g, point1, point2, Color.Red, 2);
                    else DrawUtil.DrawLine(g, point1, point2, Color.Black, 2);
                }
                else
                {
                    //绘制刻度线
                    DrawUtil.DrawLine(g, point1, point2, Color.Black, 1);
                }
                strYAxis += 10;
            }
        }
        /// <summary>
        /// 绘制坐标竖轴
        /// </summary>
        /// <param name="g">绘图工具</param>
        private void DrawAxisY(Graphics g)
        {
            int width = 20;
            int heightLong = 5;
            int heightShort = 3;
            int scale = 10;

            // Same rounding as in DrawAxisX: with the default -30, ticks start at -30, drawn at
            // pixel 0.
            scale = _yAxisStart - _yAxisStart % 10;

            RectangleF axisRect = new RectangleF(0, 0, width, this.Height);
            Color color = Color.FromArgb(255, 255, 255, 255);
            DrawUtil.DrawRectangleMono(g, axisRect, color);
            DrawUtil.DrawRectangleStroke(g, axisRect, Color.Black, 1);


            PointF point1 = new PointF(0, 0);
            PointF point2 = new PointF(0, 0);
            decimal startPosYAxis = width;
            decimal endPosYAxisShort = width - heightShort;
            decimal endPosYAxisLong = width - heightLong;
            decimal strYAxis = scale;
            RectangleF strRect = new RectangleF(0, 0, 0, 0);

            // A 100 by 20 box centred on the origin; the rotated drawing places it around
            // tempCent, so it needs no offset of its own.
            RectangleF strRect2 = new RectangleF(-50, -width / 2, 100, width);//图形旋转后对应坐标

            // Ticks run down the left ruler and point left from x = 20; the loop ends once a tick
            // passes the bottom edge.
            while (true)
            {
                //求坐标
                point1 = GetPointF(startPosYAxis, (strYAxis - _yAxisStart) * 1);
                bool isX10 = strYAxis % 100 == 0;
                if (isX10) point2 = GetPointF(endPosYAxisLong, (strYAxis - _yAxisStart) * 1);
                else point2 = GetPointF(endPosYAxisShort, (strYAxis - _yAxisStart) * 1);
                //超出绘图区域就退出
                if (point1.Y > this.Height) return;
                if (isX10)
                {
                    //绘制文字
                    strRect.X = 0;
                    strRect.Y = point1.Y - 50;
                    strRect.Width = width;
                    strRect.Height = 100;
                    //绘制大刻度线
                    if (strYAxis == 0) DrawUtil.DrawLine(g, point1, point2, Color.Red, 2);
                    else DrawUtil.DrawLine(g, point1, point2, Color.Black, 2);
                    // The centre of strRect is (10, tick y), so each rotated label is centred on
                    // its tick inside the 20-pixel ruler.
                    PointF tempCent = GetRectangleCent(strRect);
                    // The 270-degree rotation makes the label read along the vertical ruler.
                    DrawUtil.DrawString(g, strYAxis.ToString(), this.Font, strRect2, tempCent, Color.Black, 270);
                }
                else
                {
                    //绘制刻度线
                    DrawUtil.DrawLine(g, point1, point2, Color.Black, 1);
                }
                strYAxis += 10;
            }
        }
        /// <summary>
        /// 绘制当前操作内容
        /// </summary>
        /// <param name="g">绘图工具</param>
        private void DrawCurrentSelect(Graphics g)
        {
            // Draws nothing unless a frame selection drag is active.
            if (mouseEventTool.MoustState != MoustState.FrameSelection) return;
            // The rectangle is built from the drag start and the latest mouse point and is drawn
            // twice with two dash styles, first black and then white.
            DrawUtil.DrawRectangle_Dash(g,
               RectangleUtils.GetNormalizedRectangle(
               new Point(mouseEventTool.StartPoint.X, mouseEventTool.StartPoint.Y),
               new Point(mouseEventTool.LastPoint.X, mouseEventTool.LastPoint.Y)),
               Color.Black, 1);
            DrawUtil.DrawRectangle_Dash2(g,
               RectangleUtils.GetNormalizedRectangle(
               new Point(mouseEventTool.StartPoint.X, mouseEventTool.StartPoint.Y),
               new Point(mouseEventTool.LastPoint.X, mouseEventTool.LastPoint.Y)),
               Color.White, 1);
        }

        PointF GetPointF(decimal x, decimal y)
        {
            // The ruler arithmetic runs in decimal and converts to float only at this point.
            return new PointF((float)x, (float)y);
        }
        RectangleF GetRectangleF(decimal x, decimal y, decimal width, decimal height)
        {
            return new RectangleF((float)x, (float)y, (float)width, (float)height);
        }
        PointF GetRectangleCent(RectangleF rectangle)
        {
            PointF temp = new PointF()
            {
                X = rectangle.X + rectangle.Width / 2,
                Y = rectangle.Y + rectangle.Height / 2,
            };
            return temp;
        }

        /// <summary>
        /// Opens a second-level list only for control-name blocks: the selected index picks the
        /// items from mesageProjectControlInfo, and the list appears to the right of the first one,
        /// aligned with its top.
        /// </summary>
        private void lb_Content_SelectIndexChanged(object o, EventArgs e)
        {
            ListBox listBox = o as ListBox;
            IEditBlocklyInterface blockly = listBox.Tag as IEditBlocklyInterface;
            if (blockly == null) return;
            if (blockly is ControlNameIDBlockly)
            {
                lb_ContentEdit2.Items.Clear();
                // The second list takes the same block as its Tag, so its click handler changes
                // that block.
                lb_ContentEdit2.Tag = blockly;
                lb_ContentEdit2.Items.AddRange(mesageProjectControlInfo.GetParItemModels(lb_ContentEdit.SelectedIndex).ToArray());
                lb_ContentEdit2.Visible = true;
                lb_ContentEdit2.Left = lb_ContentEdit.Left + lb_ContentEdit.Width;
                lb_ContentEdit2.Top = lb_ContentEdit.Top;
            }
        }
        private void lb_Content_SelectIndexChanged2(object o, EventArgs e)
        {


        }
        private void lb_Content_MouseMoveEventHandler(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 when the pointer is not over an item, so hovering over
            // empty space leaves the selection as it is.
            int itemUnderMouse = lb_ContentEdit.IndexFromPoint(e.X, e.Y);
            if (itemUnderMouse != -1)
            {
                // Setting the index only when it differs means the hover selection follows the
                // pointer, and the first list's SelectedIndexChanged handler rebuilds the second
                // list only when the hovered item changes.
                if (lb_ContentEdit.SelectedIndex != itemUnderMouse)
                {
                    lb_ContentEdit.SelectedIndex = itemUnderMouse;
                }
            }
        }
        private void lb_Content_MouseMoveEventHandler2(object sender, MouseEventArgs e)
        {
            int itemUnderMouse = lb_ContentEdit2.IndexFromPoint(e.X, e.Y);
            if (itemUnderMouse != -1)
            {
                if (lb_ContentEdit2.SelectedIndex != itemUnderMouse)
                {
                    lb_ContentEdit2.SelectedIndex = itemUnderMouse;
                }
            }
        }
        /// <summary>
        /// Commits a choice from the first list; for control-name blocks the click does nothing,
        /// because their final choice is made in the second list.
        /// </summary>
        private void lb_Content_MouseDown(object sender, MouseEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            IEditBlocklyInterface blockly = listBox.Tag as IEditBlocklyInterface;
            if (blockly == null) return;
            if (!(blockly is ControlNameIDBlockly))
            {
                // A click with nothing selected still closes both lists without changing the
                // value. A control block's choice is recorded as one undo step.
                if (listBox.SelectedItem != null)
                {
                    ControlBasicValueBlockly control = blockly as ControlBasicValueBlockly;
                    // The snapshot is taken before CMBChangeValue and completed with SetAfter
                    // afterwards, so the command holds both the old and the new state.
                    EditControlCacheModle cache = control == null ? null : new EditControlCacheModle(control);
                    blockly.CMBChangeValue(listBox.SelectedItem);
                    if (cache != null)
                    {
                        cache.SetAfter(control);
                        graphicsScript.AddCommand_ControlBlockEdit(cache);
                    }
                }
                lb_ContentEdit.Visible = false;
                lb_ContentEdit2.Visible = false;
                this.Focus();
                RefreshFlag = true;
            }


        }
        /// <summary>
        /// Applies the hovered sub-item to the block shared with the first list, then closes both
        /// lists and returns focus.
        /// </summary>
        private void lb_Content_MouseDown2(object sender, MouseEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            IEditBlocklyInterface blockly = listBox.Tag as IEditBlocklyInterface;
            if (blockly == null) return;

            if (listBox.SelectedItem != null) blockly.CMBChangeValue(listBox.SelectedItem);
            lb_ContentEdit.Visible = false;
            lb_ContentEdit2.Visible = false;
            this.Focus();
            RefreshFlag = true;


        }

        /// <summary>
        /// The menu items call the same graphicsScript operations as the Delete key and the Ctrl+Z
        /// and Ctrl+R shortcuts.
        /// </summary>
        private void 删除选中块ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            graphicsScript.DeleteBlocklys();
        }

        private void 清空块ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            graphicsScript.Clear();
        }

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            graphicsScript.Undo();
        }

        private void 重做ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            graphicsScript.Redo();
        }
        /// <summary>
        /// Runs on every change to the text box, including changes made by code; a text box whose
        /// Tag is not a BasicBlockly is ignored.
        /// </summary>
        void txb_Content_OnTextChanged(object o, EventArgs e)
        {
            TextBox textBox = o as TextBox;
            BasicBlockly basicBlockly = textBox.Tag as BasicBlockly;
           
            if (basicBlockly == null)
            {
            }
            else
            {
                if (basicBlockly.ContentStr != textBox.Text)
                {
                    // Each keystroke that changes the text is recorded as its own text-edit
                    // command before the block is updated.
                    TxtEditCacheModel txtModel = new TxtEditCacheModel();
                    txtModel.BefStr = basicBlockly.ContentStr;
                    txtModel.AftStr = textBox.Text;
                    txtModel.Blockly = basicBlockly;
                    txtModel.Flag = basicBlockly.strEditType;
                    txtModel.Mode = basicBlockly.editMode;
                    graphicsScript.AddCommand_BlockTxtEdit(txtModel);
                }
                basicBlockly.ContentStr = textBox.Text;
                // Blocks that are also editable get the new text through CMBChangeValue as well,
                // just as list choices reach them.
                if (basicBlockly is IEditBlocklyInterface) (basicBlockly as IEditBlocklyInterface).CMBChangeValue(textBox.Text);
                // The box only grows: with a content width of 150 and a box 127 wide, it becomes
                // 160, and later shorter text never narrows it.
                using (Graphics g = textBox.CreateGraphics())
                    if (textBox.Width < basicBlockly.GetContentWidth(g) + 10) textBox.Width = basicBlockly.GetContentWidth(g) + 10;
            }
        }
        /// <summary>
        /// Appends the current undo and redo step counts in parentheses to the two menu captions,
        /// then shows the menu at p in this control's client coordinates.
        /// </summary>
        public void ContentMentShow(Point p)
        {
            btn_Undo.Text = "撤销(" + graphicsScript.cacheManage.CanUndoSetp() + ")";
            btn_Redo.Text = "重做(" + graphicsScript.cacheManage.CanRedoSetp() + ")";
            this.ContextMenu_Right.Show(this, p);
        }

    }
}
