/*
 * Defines the abstract base for a block in a graphical block editor: blocks are laid out,
 * hit-tested and painted with GDI+, and each one turns itself into script text. Blocks form a tree
 * through NextBlock/UpBlockly chains, seven attribute slots (subBlock1..subBlock7) and two process
 * slots (processBlock1, processBlock2). SetRectCoord stores the block's position in M_Rect
 * (workspace-relative) and M_Point (plus the axis start), then runs Calculate so subclasses can
 * size themselves and place children. On a drop, SelectSplicBlock_Sub searches the tree for a
 * block whose SelectSplicBlock override accepts the dragged block, and SplicBlock then links it
 * into the slot that the receiver's M_BlockState names. Drawing and text measuring use the
 * Graphics field g, so a parent copies its g into a child before calling the child's Draw or
 * SetRectCoord.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;

namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// 積木基礎類別
    /// </summary>
    public abstract class BasicBlockly
    {
        /// <summary>
        /// Set together with M_BlockState and ContentRec by MoustSubRect when a click lands inside
        /// an editable sub-rectangle.
        /// </summary>
        public RenroNo.RenroNoEventTool.EditMode editMode;
        /// <summary>
        /// 下一個積木
        /// </summary>
        public BasicBlockly NextBlock;
        /// <summary>
        /// 上一個積木
        /// </summary>
        public BasicBlockly UpBlockly;
        /// <summary>
        /// 屬性欄第一子積木
        /// </summary>
        public BasicBlockly subBlock1;
        /// <summary>
        /// 屬性欄第二子智木
        /// </summary>
        public BasicBlockly subBlock2;
        /// <summary>
        /// 屬性欄第三子積木
        /// </summary>
        public BasicBlockly subBlock3;
        /// <summary>
        /// 屬性欄第四子積木
        /// </summary>
        public BasicBlockly subBlock4;
        /// <summary>
        /// 屬性欄第五子積木
        /// </summary>
        public BasicBlockly subBlock5;
        /// <summary>
        /// 屬性欄第六子積木
        /// </summary>
        public BasicBlockly subBlock6;
        /// <summary>
        /// 屬性欄第七子積木
        /// </summary>
        public BasicBlockly subBlock7;

        /// <summary>
        /// 過程欄第一積木
        /// </summary>
        public BasicBlockly processBlock1;
        /// <summary>
        /// 過程欄第二積木
        /// </summary>
        public BasicBlockly processBlock2;
        /// <summary>
        /// 下一個暫拼接積木
        /// </summary>
        public BasicBlockly waitBlock;
        /// <summary>
        /// 圖形池
        /// </summary>
        public GraphicsPath waitPath;
        /// <summary>
        /// 暫拼接區域
        /// </summary>
        public Rectangle preRect;

        /// <summary>
        /// 開始拖積木顯示暫拼其矩形區域
        /// </summary>
        public Rectangle DragSplicRec;
        /// <summary>
        /// 拼接矩形
        /// </summary>
        public Rectangle SplicRec;
        /// <summary>
        /// 內容矩形
        /// </summary>
        public Rectangle ContentRec;
        /// <summary>
        /// 矩陣
        /// </summary>
        public Rectangle M_Rect;
        /// <summary>
        /// 座標
        /// </summary>
        public Point M_Point;

        /// <summary>
        /// 字型
        /// </summary>
        public virtual Font font { get; set; } = FontHelper.font16;
        /// <summary>
        /// 積木狀態
        /// </summary>
        public BlockState M_BlockState { get; set; } = BlockState.None;
        /// <summary>
        /// 積木編輯類型
        /// </summary>
        public BlocklyStrEditType strEditType { get; set; } = BlocklyStrEditType.None;
        /// <summary>
        /// 積木行高
        /// </summary>
        public int LineHeight = 30;
        /// <summary>
        /// 積木首行高
        /// </summary>
        public int FirstLineHeight = 30;
        /// <summary>
        /// 暫拼積木大小
        /// </summary>
        public int WaitSplicWidth = 30;
        /// <summary>
        /// 積木行高(常規字)
        /// </summary>
        public int StrLineHeight = 20;
        /// <summary>
        /// 左行X軸偏移量
        /// </summary>
        public int LeftBlankX = 10;
        /// <summary>
        /// 左行Y軸偏移量
        /// </summary>
        public int LeftBlankY = 6;
        /// <summary>
        /// 積木空白區域Y
        /// </summary>
        public int BlankY = 3;
        /// <summary>
        /// 積木元素空白區域X
        /// </summary>
        public int BlankSpace = 5;
        /// <summary>
        /// 積木右邊Y偏移量
        /// </summary>
        public int rightBlank = 5;
        /// <summary>
        /// 脈與積木Y間隔
        /// </summary>
        public int vWidth = 10;

        /// <summary>
        /// X軸起始位置
        /// </summary>
        public int xAxisStart = 0;
        /// <summary>
        /// Y軸起始位置
        /// </summary>
        public int yAxisStart = 0;

        /// <summary>
        /// 工作區域寬度
        /// </summary>
        public int workSpaceWidth = 0;
        /// <summary>
        /// 工作區域高度
        /// </summary>
        public int workSpaceHeight = 0;

        /// <summary>
        /// 比例尺(像素)
        /// </summary>
        public int pxValue = 1;

        /// <summary>
        /// 換行符
        /// </summary>
        public string newLine = "\r\n";

        /// <summary>
        /// 積木類型
        /// </summary>
        public virtual BlocklyType M_BlockType { get; set; }

        /// <summary>
        /// 積木功能類型
        /// </summary>
        public virtual BlockltFunType BlocklyFunType
        {
            get
            {
                // The base class reports every block as the Process kind; a block of another kind
                // has to override this getter.
                return BlockltFunType.Process;
            }
        }

        /// <summary>
        /// 積木路徑
        /// </summary>
        public virtual GraphicsPath graphicsPath { get; set; }

        /// <summary>
        /// 內容字符串
        /// </summary>
        public virtual string ContentStr { get; set; }

        /// <summary>
        /// 前註埠
        /// </summary>
        public List<string> _note_bef = null;
        /// <summary>
        /// 後註埠
        /// </summary>
        public string _note_aft = string.Empty;
        /// <summary>
        /// 中註端
        /// </summary>
        public List<string> _note_cen = null;

        /// <summary>
        /// 工具條
        /// </summary>
        public ToolTip tip = new ToolTip();

        /// <summary>
        /// 繪製標誌
        /// </summary>
        public bool DrawFlag { get; set; }

        /// <summary>
        /// 繪圖
        /// </summary>
        public Graphics g;

        /// <summary>
        /// 計算標誌
        /// </summary>
        public bool CalculateFlag { get; set; }

        #region 構造函數
        /// <summary>
        /// M_Point and M_Rect start at (0,0) with zero size; the real position comes later from
        /// SetRectCoord or MoveToPoint.
        /// </summary>
        public BasicBlockly()
        {

        }
        /// <param name="x">X軸座標</param>
        /// <param name="y">Y座標</param>
        public BasicBlockly(int x, int y)
        {
            // Only the absolute point is set here; M_Rect stays empty until SetRectCoord or
            // MoveToPoint runs, so the two disagree until then.
            M_Point = new Point(x, y);
        }

        #endregion

        /// <summary>
        /// 設置積木的寬度
        /// </summary>
        /// <param name="width">寬度</param>
        public void SetWidth(int width)
        {
            // M_Rect is a field of struct type, so this assignment changes the block's own
            // rectangle; it would not compile if M_Rect were turned into a property.
            M_Rect.Width = width;
        }

        /// <summary>
        /// 設置積木的高度
        /// </summary>
        /// <param name="height">高度</param>
        public void SetHeight(int height)
        {
            M_Rect.Height = height;
        }

        /// <summary>
        /// 繪圖
        /// </summary>
        public virtual void Draw()
        {

        }

        /// <summary>
        /// 繪製左上標誌點
        /// </summary>
        public Point FlagPoint
        {
            get
            {
                // Taken from M_Rect, so this is the workspace-relative corner, not the absolute
                // M_Point.
                return new Point(M_Rect.X, M_Rect.Y);
            }
        }

        /// <summary>
        /// 左半邊矩形
        /// </summary>
        public Rectangle RectLeft
        {
            get
            {
                // Half the block width, capped at 20 px: a width of 30 gives 15, a width of 100
                // gives 50 and is capped to 20.
                int width = M_Rect.Width / 2;
                if (width > 20)
                    width = 20;

                return new Rectangle(M_Rect.X, M_Rect.Y, width, M_Rect.Height);
            }
        }

        /// <summary>
        /// 右半邊矩形
        /// </summary>
        public Rectangle RectRight
        {
            get
            {
                int width = M_Rect.Width / 2;
                if (width > 20)
                    width = 20;

                // Anchored to the right edge with the same capped width: for X 100 and width 100
                // the rectangle spans X 180 to 200.
                return new Rectangle(M_Rect.Right - width, M_Rect.Y, width, M_Rect.Height);
            }
        }

        /// <summary>
        /// 繪製下一積木
        /// </summary>
        public virtual void DrawNextBlock()
        {
            // Places the chained block directly under this one, hands it this Graphics, and paints
            // a placeholder when a drop is pending below this block.
            if (NextBlock != null)
            {
                NextBlock.g = g;

                // The next block starts at this block's left edge and bottom with the same axis
                // start; MoveToPoint only sets coordinates and does not run Calculate.
                NextBlock.MoveToPoint(xAxisStart, yAxisStart, M_Rect.X, M_Rect.Bottom);
                if (M_BlockState == BlockState.WaitNextSplic)
                {
                    // While a drop is pending, the next block is pushed down one more LineHeight
                    // (30 by default) to open a gap: with this block's bottom at 60 it moves to Y
                    // 90.
                    NextBlock.MoveToPoint(xAxisStart, yAxisStart, M_Rect.X, M_Rect.Bottom + LineHeight);
                    // The gap's width copies waitBlock's width, so waitBlock must be non-null
                    // whenever the state is WaitNextSplic.
                    preRect = new Rectangle(M_Rect.X, M_Rect.Bottom, waitBlock.M_Rect.Width, LineHeight);
                    var graphpath = GraphicsScopeUtils.GetProcessGraphicsPath(preRect);
                    DrawUtil.FillGraphicsPathMone(g, graphpath, ColorLibrary.WaitSplicColor);
                }

                NextBlock.Draw();
            }
            else
            {
                // At the end of a chain the placeholder is still painted under this block, since
                // there is no next block to push down.
                if (M_BlockState == BlockState.WaitNextSplic)
                {
                    preRect = new Rectangle(M_Rect.X, M_Rect.Bottom, waitBlock.M_Rect.Width, LineHeight);
                    var graphpath = GraphicsScopeUtils.GetProcessGraphicsPath(preRect);
                    DrawUtil.FillGraphicsPathMone(g, graphpath, ColorLibrary.WaitSplicColor);
                }
            }

            // Set on both paths, whether or not a next block exists.
            DrawFlag = true;
        }
        /// <summary>
        /// 繪製子積木層
        /// </summary>
        public virtual void DrawSub(int x, int y)
        {

        }

        /// <summary>
        /// 程式編輯器按鍵觸發時調用
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnKeyPress(KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// 設置積木編輯內容
        /// </summary>
        /// <param name="obj"></param>
        public virtual void SetContent(object obj)
        {

        }

        /// <summary>
        /// 檢查積木是否合格
        /// </summary>
        /// <returns>合格返回true,否則false</returns>
        public virtual bool CheckedBlock()
        {
            // The base class accepts every block; validation lives in overrides.
            return true;
        }


        /// <summary>
        /// x and y are workspace-relative; M_Point adds the axis start, so x 40 with xAxisStart 100
        /// gives M_Rect.X 40 and M_Point.X 140.
        /// </summary>
        public virtual void SetRectCoord(int x, int y, int xAxisStart, int yAxisStart)
        {
            M_Rect.X = x;
            M_Rect.Y = y;
            M_Point.X = x + xAxisStart;
            M_Point.Y = y + yAxisStart;
            this.xAxisStart = xAxisStart;
            this.yAxisStart = yAxisStart;

            // Runs last because overrides place children with the xAxisStart and yAxisStart stored
            // just above.
            Calculate();
        }
        /// <summary>
        /// 需要計算子積木的空間
        /// </summary>
        public virtual void Calculate()
        {
            // SetSplicRect reads M_Rect.Bottom and Width, so an override must finish sizing M_Rect
            // before calling it for the splice rectangles to match the block.
            SetSplicRect();
        }

        public virtual bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // The base class handles no click and leaves moustState and curBlockly untouched.
            return false;
        }


        /// <summary>
        /// 選擇拼接積木
        /// </summary>
        /// <param name="curBlock">當前積木</param>
        /// <returns>拼接在哪個積木內</returns>
        public virtual bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // The base class never accepts a drop, so SelectSplicBlock_Sub finds a match only
            // through overrides.
            return false;
        }
        /// <summary>
        /// 子積木遞歸方法
        /// </summary>
        public virtual bool SelectSplicBlock_Sub(BasicBlockly curBlock, ref BasicBlockly blockly)
        {
            // Depth-first search in a fixed order: attribute slots 1 to 7, then process slots 1
            // and 2, then this block. The first match ends the search, so a nested child wins over
            // the block that contains it. NextBlock is not searched here.
            if (this.subBlock1 != null)
            {
                if (this.subBlock1.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.subBlock2 != null)
            {
                if (this.subBlock2.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.subBlock3 != null)
            {
                if (this.subBlock3.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.subBlock4 != null)
            {
                if (this.subBlock4.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.subBlock5 != null)
            {
                if (this.subBlock5.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.subBlock6 != null)
            {
                if (this.subBlock6.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.subBlock7 != null)
            {
                if (this.subBlock7.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.processBlock1 != null)
            {
                if (this.processBlock1.SelectSplicBlock_Sub(curBlock, ref blockly)) return true;
            }
            if (this.processBlock2 != null)
            {
                if (this.processBlock2.SelectSplicBlock_Sub(curBlock, ref blockly)) { return true; }
            }
            // This block is asked only after all its children declined; on success blockly is set
            // to this so the caller learns which block accepts the drop.
            if (SelectSplicBlock(curBlock))
            {
                blockly = this;
                return true;
            }
            // blockly keeps whatever value the caller passed in when nothing matches.
            return false;                   
        }

        /// <summary>
        /// 拼接積木
        /// </summary>
        /// <param name="curBlock">當前積木</param>
        public void SplicBlock(BasicBlockly curBlock)
        {
            // The slot is chosen by this block's own state; curBlock may be the head of a chain,
            // which is kept whole.
            if (this.M_BlockState == BlockState.WaitNextSplic)
            {
                // lastblock is the tail of the dropped chain; any existing next block is hooked
                // after it, so dropping A-B between X and Y gives X-A-B-Y.
                BasicBlockly lastblock = curBlock.GetLastBlockly();
                //如果NextBlock不為空則將當前積木拼接到斷裂處
                if (NextBlock != null)
                {
                    NextBlock.UpBlockly = lastblock;
                    lastblock.NextBlock = NextBlock;
                }

                // Always points to the head of the dropped chain, whether or not a chain was
                // split.
                NextBlock = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic)
            {
                // An existing child in slot 1 is unlinked and shifted right by this block's width
                // through Move, which offsets only M_Point and its own chain: with a width of 120
                // it moves 120 px right.
                if (subBlock1 != null)
                {
                    subBlock1.UpBlockly = null;
                    subBlock1.Move(this.M_Rect.Width, 0);
                }
                subBlock1 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic2)
            {
                if (subBlock2 != null)
                {
                    subBlock2.UpBlockly = null;
                    subBlock2.Move(this.M_Rect.Width, 0);
                }
                subBlock2 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic3)
            {
                // For slots 3 to 7 the displaced child only loses its UpBlockly; unlike slots 1
                // and 2 it is not moved.
                if (subBlock3 != null)
                    subBlock3.UpBlockly = null;
                subBlock3 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic4)
            {
                if (subBlock4 != null)
                    subBlock4.UpBlockly = null;
                subBlock4 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic5)
            {
                if (subBlock5 != null)
                    subBlock5.UpBlockly = null;
                subBlock5 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic6)
            {
                if (subBlock6 != null)
                    subBlock6.UpBlockly = null;
                subBlock6 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplic7)
            {
                if (subBlock7 != null)
                    subBlock7.UpBlockly = null;
                subBlock7 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplicProcess)
            {
                // The dropped chain goes in front of the slot's current body: the old first body
                // block is hooked after the dropped chain's tail.
                BasicBlockly lastblock = curBlock.GetLastBlockly();
                if (processBlock1 != null)
                {
                    processBlock1.UpBlockly = lastblock;
                    lastblock.NextBlock = processBlock1;
                }

                processBlock1 = curBlock;
            }
            else if (this.M_BlockState == BlockState.WaitSubSplicProcess2)
            {
                BasicBlockly lastblock = curBlock.GetLastBlockly();
                if (processBlock2 != null)
                {
                    processBlock2.UpBlockly = lastblock;
                    lastblock.NextBlock = processBlock2;
                }

                processBlock2 = curBlock;
            }

            // Runs for every state, including one that matched no branch, so curBlock always gets
            // this block as its parent here.
            curBlock.UpBlockly = this;
            // Clearing the state ends the pending drop; a selected dropped block is also returned
            // to None.
            M_BlockState = BlockState.None;
            if (curBlock.M_BlockState == BlockState.Select)
                curBlock.M_BlockState = BlockState.None;
        }       

        /// <summary>
        /// 清楚子積木
        /// </summary>
        /// <param name="subBlock"></param>
        public virtual void ClearSubBlock(BasicBlockly subBlock)
        {
            // Compares references and clears at most one of NextBlock and subBlock1 to subBlock7;
            // nothing changes if subBlock is in none of them.
            if (this.NextBlock == subBlock)
                this.NextBlock = null;
            else if (this.subBlock1 == subBlock)
                this.subBlock1 = null;
            else if (this.subBlock2 == subBlock)
                this.subBlock2 = null;
            else if (this.subBlock3 == subBlock)
                this.subBlock3 = null;
            else if (this.subBlock4 == subBlock)
                this.subBlock4 = null;
            else if (this.subBlock5 == subBlock)
                this.subBlock5 = null;
            else if (this.subBlock6 == subBlock)
                this.subBlock6 = null;
            else if (this.subBlock7 == subBlock)
                this.subBlock7 = null;
        }

        /// <summary>
        /// 移動屬性積木
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public virtual void MoveSub(int x, int y)
        {

        }

        /// <summary>
        /// 繪製選中邊框
        /// </summary>
        public virtual void DrawSelectBorder()
        {
            // Outlines the stored graphicsPath in blue, so g and graphicsPath must already be set
            // by an earlier draw.
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, Color.Blue, 1);
        }

        /// <summary>
        /// 獲取最後一個積木
        /// </summary>
        /// <returns></returns>
        public BasicBlockly GetLastBlockly()
        {
            // Recurses along NextBlock to the tail; a lone block returns itself. Recursion depth
            // equals the chain length.
            if (NextBlock == null)
            {
                return this;
            }
            else
            {
                return NextBlock.GetLastBlockly();
            }
        }
        /// <summary>
        /// Attribute children in slot order with empty slots skipped; process slots and NextBlock
        /// are not included, and the list is empty when no slot is filled.
        /// </summary>
        public List<BasicBlockly> GetSubBlocklyList()
        {
            List<BasicBlockly> list = new List<BasicBlockly>();
            if (subBlock1 != null)
                list.Add(subBlock1);
            if (subBlock2 != null)
                list.Add(subBlock2);
            if (subBlock3 != null)
                list.Add(subBlock3);
            if (subBlock4 != null)
                list.Add(subBlock4);
            if (subBlock5 != null)
                list.Add(subBlock5);
            if (subBlock6 != null)
                list.Add(subBlock6);
            if (subBlock7 != null)
                list.Add(subBlock7);
            return list;
        }
        /// <summary>
        /// 移動
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public void Move(int x, int y)
        {
            // Shifts only the absolute M_Point, not M_Rect, then moves subclass children through
            // MoveSub and the whole following chain recursively: Move(5, -3) on a three-block
            // chain shifts each M_Point by (5, -3).
            M_Point.X += x;
            M_Point.Y += y;
            MoveSub(x, y);
            MoveBlockly(NextBlock, x, y);
        }

        /// <summary>
        /// Unlike SetRectCoord, this sets coordinates only: no Calculate runs and no children or
        /// next blocks move.
        /// </summary>
        public void MoveToPoint(int xAxisStart, int yAxisStart, int x, int y)
        {
            this.xAxisStart = xAxisStart;
            this.yAxisStart = yAxisStart;
            M_Rect.X = x;
            M_Rect.Y = y;
            M_Point.X = x + xAxisStart;
            M_Point.Y = y + yAxisStart;
        }

        /// <summary>
        /// 移動當前積木
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public void MoustMove(int x, int y)
        {
            // Same shift as Move, but the block first leaves its parent: the parent's slot is
            // cleared and UpBlockly reset, while NextBlock stays, so the block and everything
            // after it travel together.
            M_Point.X += x;
            M_Point.Y += y;
            if (UpBlockly != null)
            {
                UpBlockly.ClearSubBlock(this);
                UpBlockly = null;
            }
            MoveSub(x, y);
            MoveBlockly(NextBlock, x, y);
        }

        /// <summary>
        /// 移動下一個積木
        /// </summary>
        /// <param name="blockly">積木</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public void MoveBlockly(BasicBlockly blockly, int x, int y)
        {
            // Null-safe, so the end of a chain stops the recursion in Move.
            if (blockly != null)
                blockly.Move(x, y);
        }
        /// <summary>
        /// 設置拼接區域
        /// </summary>
        public void SetSplicRect()
        {
            //拖動區域
            DragSplicRec = new Rectangle(M_Rect.X, M_Rect.Y, M_Rect.Width, WaitSplicWidth);
            //拼圖區域
            SplicRec = new Rectangle(M_Rect.X, M_Rect.Bottom, M_Rect.Width, WaitSplicWidth);
        }

        /// <summary>
        /// 獲取字符串寬
        /// </summary>
        /// <returns></returns>
        public int GetContentWidth(Graphics g)
        {
            // Uses the Graphics passed in, not the field g, and measures ContentStr in this
            // block's font.
            return DrawUtil.GetStringWidth(g, ContentStr, font);
        }

        public int GetStrWidth(string str)
        {
            // Measures with the field g, so g must be assigned before Calculate runs;
            // CalculateBlock and AgainCalculateRect copy g into a child before laying it out.
            return CharUtil.GetStringWidth(g, str, font);
        }

        public int GetStrWidth_Real(string str)
        {
            // Same measurement through CharUtil's _Real variant, with the field g and this block's
            // font.
            return CharUtil.GetStringWidth_Real(g, str, font);
        }

        public int GetStrHeight(string str)
        {
            // Height counterpart of GetStrWidth, also using the field g.
            return CharUtil.GetStringHeight(g, str, font);
        }
        public int GetStrHeight_Real(string str)
        {
            // Height counterpart of GetStrWidth_Real.
            return CharUtil.GetStringHeight_Real(g, str, font);
        }

        /// <summary>
        /// 獲取下一個積木
        /// </summary>
        /// <returns>獲取積木所對應的腳本語言</returns>
        public string GetNextBlocklyToScript(ScriptConvertModel model)
        {
            // Returns only what the next block's override produces; whether that includes blocks
            // further down is up to that override.
            if (NextBlock != null)
            {                
                return NextBlock.BlocklyToScript(model);
            }
            else
            {
                return string.Empty;
            }
        }

        public string GetBlocklyToScript(BasicBlockly blockly, ScriptConvertModel model)
        {
            // An empty slot gives an empty string instead of a call on null.
            if (blockly == null)
            {
                return string.Empty;
            }
            else
                return blockly.BlocklyToScript(model);
        }
        public string GetBlocklyToScript(BasicBlockly blockly)
        {
            // Same null check, but calls the overload without a conversion model.
            if (blockly == null)
            {
                return string.Empty;
            }
            else
                return blockly.BlocklyToScript();
        }
        /// <summary>
        /// 獲取當前積木的高度
        /// </summary>
        /// <returns></returns>
        public int GetCurrentBlockHeight()
        {
            // Adds M_Rect heights down the chain, ignoring waitBlock: heights 30, 40 and 30 give
            // 100.
            if (NextBlock != null)
            {
                return M_Rect.Height + NextBlock.GetCurrentBlockHeight();
            }
            else
            {
                return M_Rect.Height;
            }
        }

        /// <summary>
        /// 獲取之後的積木是否帶有等待積木
        /// </summary>
        /// <returns></returns>
        public bool GetSubHaveWaitBlock()
        {
            // True when this block or any later block in the chain waits for a next splice;
            // attribute and process slots are not checked.
            if (this.M_BlockState == BlockState.WaitNextSplic)
            {
                return true;
            }
            else
            {
                if (NextBlock != null)
                    return NextBlock.GetSubHaveWaitBlock();
                else
                    return false;
            }
        }
        /// <summary>
        /// 獲取當行積木和下一行積木的總高度
        /// </summary>
        /// <returns>總高度</returns>
        public int GetBlockHeight()
        {
            // Adds the height of waitBlock's chain when one is set: a 30 px block with a 60 px
            // wait chain and a 40 px next block gives 30 + 60 + 40 = 130.
            if (NextBlock != null)
            {
                if (waitBlock != null)
                    return M_Rect.Height + waitBlock.GetCurrentBlockHeight() + NextBlock.GetBlockHeight();
                else
                    return M_Rect.Height + NextBlock.GetBlockHeight();
            }
            else
            {
                // At the end of a chain a pending wait adds one LineHeight instead of waitBlock's
                // height: 30 + 30 = 60 with the defaults.
                if (waitBlock != null)
                    return M_Rect.Height + LineHeight;
                else
                    return M_Rect.Height;
            }
        }
        /// <summary>
        /// GraphicsPath集掃描
        /// </summary>
        /// <param name="p_GraphicsPath">路徑</param>
        /// <param name="p_Point">滑鼠座標</param>
        /// <returns>返回進入真假</returns>
        public static bool ScanGraphicsPath(Point p_Point, GraphicsPath p_GraphicsPath)
        {
            // Hit test: a Region built from the path answers whether the point lies inside it; the
            // point must be in the same coordinates as the path, and the Region is disposed by the
            // using block.
            using (Region region = new Region())
            {
                //設置繪圖路徑的初始狀態設置為空白，用此方法可以清除圖像中出不需要的圖片。
                region.MakeEmpty();
                //用此方法可以重新合併帶滑鼠座標的繪圖路徑
                region.Union(p_GraphicsPath);
                //判斷該繪圖路徑中是否包含傳入的滑鼠詠稱該対象所包含的點的坐標就return 真!!
                return region.IsVisible(p_Point);
            }
        }

        /// <summary>
        /// 積木轉成String腳本
        /// </summary>
        /// <returns></returns>
        public virtual string BlocklyToScript(ScriptConvertModel model)
        {
            // The base class produces no script; each block type overrides this.
            return "";
        }

        /// <summary>
        /// 積木轉成String腳本
        /// </summary>
        /// <returns></returns>
        public virtual string BlocklyToScript()
        {
            // Parameterless overload, used by GetBlocklyToScript without a model; it also returns
            // an empty string in the base class.
            return "";
        }

        /// <summary>
        /// Each entry of _note_bef becomes one line made of "//", the model's indent, the text and
        /// CRLF: notes "a" and "b" with indent "  " give "//  a\r\n//  b\r\n". A null list gives
        /// "".
        /// </summary>
        public virtual string GetNoteBef(ScriptConvertModel model)
        {
            string rtn = "";
            if (_note_bef != null && _note_bef.Count >= 0)
            {
                for (int i = 0; i < _note_bef.Count; i++)
                {
                    rtn += "//" + model.GetIndentStr + _note_bef[i] + "\r\n";
                }
            }
            return rtn;
        }
        /// <summary>
        /// Same format as GetNoteBef, applied to _note_cen.
        /// </summary>
        public virtual string GetNoteCen(ScriptConvertModel model)
        {
            string rtn = "";
            if (_note_cen != null && _note_cen.Count >= 0)
            {
                for (int i = 0; i < _note_cen.Count; i++)
                {
                    rtn += "//" + model.GetIndentStr + _note_cen[i] + "\r\n";
                }
            }
            return rtn;
        }


        /// <summary>
        /// A trailing comment made of six spaces, "//" and the note, with no line break, so it can
        /// follow code on the same line; an empty note gives "".
        /// </summary>
        public virtual string GetNoteAft()
        {
            string rtn = "";
            if (_note_aft != string.Empty)
            {
                rtn += "      //" + _note_aft;
            }
            return rtn;
        }
        /// <summary>
        /// 獲取右邊矩形
        /// </summary>
        /// <param name="leftRect">左邊矩形</param>
        /// <param name="str">文字</param>
        /// <returns></returns>
        public Rectangle GetRightRect(Rectangle leftRect, string str)
        {
            // Places a text rectangle 3 px right of leftRect and 6 px below the block's top, sized
            // to the text, then grows M_Rect so it fits: text 20 px high with BlankY 3 makes
            // M_Rect at least 25 px high.
            Rectangle rect = new Rectangle(leftRect.Right + 3, M_Rect.Y + 6, GetStrWidth(str), GetStrHeight(str));

            CalculatrMRect_Height(rect);

            return rect;
        }

        /// <summary>
        /// 獲取右邊矩形
        /// </summary>
        /// <param name="leftRect">左邊矩形</param>
        /// <param name="str">文字</param>
        /// <param name="interval">間距</param>
        /// <returns></returns>
        public Rectangle GetRightRect(Rectangle leftRect, string str, int interval)
        {
            // Same placement with a caller-chosen gap instead of 3 px.
            Rectangle rect = new Rectangle(leftRect.Right + interval, M_Rect.Y + 6, GetStrWidth(str), GetStrHeight(str));

            CalculatrMRect_Height(rect);

            return rect;
        }
        /// <summary>
        /// 獲取右邊矩形
        /// </summary>
        /// <param name="leftRect">左邊矩形</param>
        /// <param name="str">文字</param>
        /// <param name="interval">間距</param>
        /// <returns></returns>
        public Rectangle GetRightRect_Real(Rectangle leftRect, string str, int interval)
        {
            // Uses the _Real width and a 3 px top offset instead of 6; the height still comes from
            // GetStrHeight.
            Rectangle rect = new Rectangle(leftRect.Right + interval, M_Rect.Y + 3, GetStrWidth_Real(str), GetStrHeight(str));

            CalculatrMRect_Height(rect);

            return rect;
        }

        /// <summary>
        /// 繪製積木框選
        /// </summary>
        /// <param name="g"></param>
        /// <param name="graphicsPath"></param>
        public void DrawBlockly_Frame(Graphics g, GraphicsPath graphicsPath)
        {
            // Outlines the given path in red, 2 px wide, only while the block is in the
            // Select_Frame state.
            if (this.M_BlockState == BlockState.Select_Frame)
                DrawUtil.DrawGraphicsPathMono(g, graphicsPath, Color.Red, 2);
        }

        /// <summary>
        /// 繪製積木
        /// </summary>
        /// <param name="subBlockly">積木子</param>
        /// <param name="str">字符串</param>
        /// <param name="rect">矩形</param>
        public void DrawBlockly(BasicBlockly subBlockly, string str, Rectangle rect)
        {
            // A filled slot is drawn by its child with this block's g; an empty slot is drawn as a
            // box filled with APIContentBgColor with str written inside.
            if (subBlockly != null)
            {
                subBlockly.g = g;
                subBlockly.Draw();
            }
            else
            {
                // This overwrites the field graphicsPath with the empty slot's path, replacing
                // whatever path was stored there.
                graphicsPath = GraphicsScopeUtils.GetFilledRecrangle(rect, 50);

                DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
                DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIContentBgColor);
                DrawUtil.DrawRectangle_Text(g, rect, str, ColorLibrary.StrColor, font);
            }
        }

        /// <summary>
        /// Same as the overload above, but an empty slot is filled with the caller's color.
        /// </summary>
        public void DrawBlockly(BasicBlockly subBlockly, string str, Rectangle rect, Color bg_color)
        {
            if (subBlockly != null)
            {
                subBlockly.g = g;
                subBlockly.Draw();
            }
            else
            {
                graphicsPath = GraphicsScopeUtils.GetFilledRecrangle(rect, 50);

                DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
                DrawUtil.FillGraphicsPathMone(g, graphicsPath, bg_color);
                DrawUtil.DrawRectangle_Text(g, rect, str, ColorLibrary.StrColor, font);
            }
        }

        /// <summary>
        /// 繪製文字
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="str"></param>
        public void DrawText(Rectangle rect, string str)
        {
            // Only the rectangle's top-left point is used; its size does not affect the text.
            DrawUtil.DrawRectangle_Text(g, new Point(rect.X, rect.Y), str, ColorLibrary.StrColor, font);
        }

        /// <summary>
        /// 繪製暫拼矩形
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="state"></param>
        public void DrawWaitRect(Rectangle rect, BlockState state)
        {
            // The placeholder appears only when this block's state equals the given state, so a
            // subclass can highlight just the one slot waiting for a drop.
            if (this.M_BlockState == state)
            {
                GraphicsPath graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_Zoom(rect, 50);
                DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.WaitSplicColor);
            }
        }
        /// <summary>
        /// 繪製下拉框
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <param name="str">文字</param>
        public void DrawDrapDownBox(Rectangle rect, string str)
        {
            // Draws a box with the text 2 px above the rectangle's top and a triangle marker; like
            // DrawBlockly it replaces the field graphicsPath.
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle(rect, 50);

            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.APIContentBgColor);
            DrawUtil.DrawRectangle_Text(g, new Point(rect.X, rect.Y - 2), str, ColorLibrary.StrColor, font);
            GraphicsPath gp = GraphicsScopeUtils.GetGraphicsPath_Triangle(rect);
            DrawUtil.FillGraphicsPathMone(g, gp, ColorLibrary.DropdownBoxColor);
        }

        /// <summary>
        /// 監聽子矩形
        /// </summary>
        /// <param name="sub_rect">子矩形</param>
        /// <param name="point">座標</param>
        /// <param name="blockState">狀態</param>
        /// <param name="str">內容</param>
        /// <param name="moustState">滑鼠狀態</param>
        public void MoustSubRect(Rectangle sub_rect, Point point, BlockState blockState, RenroNoEventTool.EditMode mode, string str, ref MoustState moustState)
        {
            // A point outside sub_rect changes nothing; when several rectangles are checked in
            // turn, the last one containing the point decides the state.
            if (!sub_rect.Contains(point)) return;

            ContentRec = sub_rect;
            this.M_BlockState = blockState;
            this.editMode = mode;
            moustState = MoustState.EditBlock;
            // The current text is copied into ContentStr so editing starts from what the slot
            // showed.
            ContentStr = str;
        }

        /// <summary>
        /// 設置滑鼠以選中
        /// </summary>
        /// <param name="moustState">滑鼠狀態</param>
        /// <param name="curBlockly">當前積木</param>
        public void SetMouseSelect(ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            // Selection is applied only when the mouse is idle or already selecting; in any other
            // mouse state the block's state is kept, but curBlockly still becomes this block.
            if (moustState == MoustState.None || moustState == MoustState.SelectBlock)
            {
                M_BlockState = BlockState.Select;
                moustState = MoustState.SelectBlock;
            }
            curBlockly = this;
        }

        /// <summary>
        /// 計算積木寬度
        /// </summary>
        /// <param name="subBlock">子積木</param>
        /// <param name="substr">字符串</param>
        /// <param name="rect_left">左邊矩形</param>
        /// <returns></returns>
        public Rectangle CalculateBlock(BasicBlockly subBlock, string substr, Rectangle rect_left)
        {
            // With a child, the child gets this g and is placed at rect_left.Right and BlankY
            // below the top, and FirstLineHeight becomes its height plus two BlankY: a 24 px child
            // gives 30. Without one, a text rectangle is placed with no gap.
            Rectangle result = new Rectangle(0, 0, 0, 0);
            if (subBlock != null)
            {
                subBlock.g = g;
                subBlock.SetRectCoord(rect_left.Right, M_Rect.Y + BlankY, xAxisStart, yAxisStart);
                result = subBlock.M_Rect;
                FirstLineHeight = result.Height + BlankY * 2;
            }
            else
            {
                result = GetRightRect(rect_left, substr, 0);
            }

            // Either way M_Rect grows to fit the result, but never shrinks.
            CalculatrMRect_Height(result);
            return result;
        }

        /// <summary>
        /// 設置矩形大小
        /// </summary>
        /// <param name="rect"></param>
        public void SetMRectSize(Rectangle rect)
        {
            // Width runs from the block's left edge to the last element's right edge plus
            // rightBlank: X 100 and right edge 250 give 155 with the default 5.
            this.M_Rect.Width = rect.Right - M_Rect.X + rightBlank;
        }

        /// <summary>
        /// 腳本子積木轉成字符串
        /// </summary>
        /// <param name="subblock"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ScriptSubBlocklyToString(BasicBlockly subblock, string str, ScriptConvertModel model)
        {
            // The child's script when the slot is filled, otherwise str as the fallback text.
            if (subblock == null)
            {
                return str;
            }
            else
            {
                return subblock.BlocklyToScript(model);
            }
        }

        /// <summary>
        /// 計算矩形座標
        /// </summary>
        /// <param name="rect"></param>
        public void AgainCalculateRect(ref Rectangle rect)
        {
            // Centers rect vertically in the block: block Y 10 and height 40 with rect height 20
            // give Y 20; integer division drops a half pixel.
            rect.Y = M_Rect.Y + (M_Rect.Height - rect.Height) / 2;
        }

        public void AgainCalculateRect(BasicBlockly blockly, ref Rectangle rect)
        {
            // Centers first, so a child is laid out at the centered position and rect then takes
            // the child's actual rectangle.
            rect.Y = M_Rect.Y + (M_Rect.Height - rect.Height) / 2;
            if (blockly != null)
            {
                blockly.g = g;
                blockly.SetRectCoord(rect.X, rect.Y, xAxisStart, yAxisStart);
                rect = blockly.M_Rect;
            }
            else
            {
                // Without a child this repeats the same centering, leaving rect as computed above.
                AgainCalculateRect(ref rect);
            }
        }

        public void CalculatrMRect_Height(Rectangle rect, ref Rectangle m_rect)
        {
            // Grows the caller's rectangle to the content height plus BlankY plus 2 (20 gives 25
            // with BlankY 3); it never shrinks.
            if (m_rect.Height < rect.Height + BlankY + 2)
                m_rect.Height = rect.Height + BlankY + 2;
        }

        public void CalculatrMRect_Height(Rectangle rect)
        {
            // Same growth rule applied to this block's own M_Rect.
            if (M_Rect.Height < rect.Height + BlankY + 2)
                M_Rect.Height = rect.Height + BlankY + 2;
        }
    }
}
