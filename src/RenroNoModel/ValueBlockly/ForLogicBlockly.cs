/*
 * Implements a for-loop block with four child slots: init, condition, step and body, mapped onto
 * the base slots subBlock1 to subBlock3 and processBlock1. Calculate lays these slots out from the
 * actual sizes of attached children and sets the block's own size. Draw then builds the outline,
 * and MouseClick later hit-tests against that outline, so Draw must run before clicks are handled.
 * SelectSplicBlock records which slot a dragged block hovers over, and Draw and Calculate react to
 * that state. BlocklyToScript emits "for(init;cond;step)" followed by an indented body, then the
 * next block's script.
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
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    class ForLogicBlockly : BasicBlockly, IEditBlocklyInterface
    {
        /// <summary>
        /// Label texts drawn in rect_str1, rect_str2 and rect_str3, the three label positions
        /// computed by Calculate.
        /// </summary>
        private string str1 = "执行一次";
        private string str2 = "满足条件";
        private string str3 = "循环执行";

        /// <summary>
        /// Typed condition used when no condition block is attached. It is drawn in the empty
        /// condition slot and written into the script. CMBChangeValue replaces it only with a value
        /// that RegexUtil.IsConstant accepts.
        /// </summary>
        private string str_bool = "0";

        public string Str_Bool
        {
            get { return str_bool; }
            set { str_bool = value; }
        }

        /// <summary>
        /// The named slots are views onto the base fields: init is subBlock1, condition is
        /// subBlock2, step is subBlock3 and body is processBlock1.
        /// </summary>
        public BasicBlockly subBlock_Init
        {
            get { return subBlock1; }
            set { subBlock1 = value; }
        }
        public BasicBlockly subBlock_Bool
        {
            get { return subBlock2; }
            set { subBlock2 = value; }
        }
        public BasicBlockly subBlock_Calculate
        {
            get { return subBlock3; }
            set { subBlock3 = value; }
        }
        public BasicBlockly subBlock_Process
        {
            get { return processBlock1; }
            set { processBlock1 = value; }
        }


        /// <summary>
        /// Layout rectangles, all recomputed by Calculate on every Draw. rectProcessSplic is the
        /// drop target for a body block and is distinct from rectProcess, the area the body
        /// occupies.
        /// </summary>
        public Rectangle rect_str1;
        Rectangle rect_str2;
        Rectangle rect_str3;
        public Rectangle rectInit;
        public Rectangle rectBool;
        public Rectangle rectCalculate;
        public Rectangle rectProcess;
        public Rectangle rectProcessSplic;



        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.ForLogicBlockly;
            }
        }

        /// <summary>
        /// Declared as a Process block, the same flag that SelectSplicBlock tests for body and
        /// next-block drops. That lets this loop be dropped into another block's body or chained
        /// after one.
        /// </summary>
        public override BlockltFunType BlocklyFunType
        {
            get { return BlockltFunType.Process; }
        }


        public ForLogicBlockly() : base(0, 0) { }
        public ForLogicBlockly(int x, int y) : base(x, y) { }

        /// <summary>
        /// 绘制方块
        /// </summary>
        public override void Draw()
        {            
            // Layout runs first, so the rectangles used for the outline and the slots match the
            // current children.
            Calculate();

            // The outline is shaped around the slot rectangles. The last argument is the width
            // from the block's left edge to 20 past the third label.
            this.graphicsPath = GraphicsScopeUtils.GetGraphicsPathForLogic(M_Rect, rectInit, rectCalculate, rectBool,rectProcess,rect_str3.Right - M_Rect.X + 20);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.LogicBgColor);
            this.DrawBlockly_Frame(this.g, this.graphicsPath);

            DrawText(rect_str1, str1);
            DrawText(rect_str2, str2);
            DrawText(rect_str3, str3);

            if (subBlock_Init != null)
            {
                subBlock_Init.g = g;
                subBlock_Init.Draw();
            }
            else
            {
                // With no init block, the slot is highlighted only while a drop is pending on it
                // (WaitSubSplic, set by SelectSplicBlock). Otherwise nothing is drawn there.
                var waitSplicPath = GraphicsScopeUtils.GetProcessGraphicsPath(rectInit);
                if (this.M_BlockState == BlockState.WaitSubSplic)
                {
                    DrawUtil.DrawGraphicsPathMono(this.g, waitSplicPath, ColorLibrary.WaitSplicColor);
                    DrawUtil.FillGraphicsPathMone(this.g, waitSplicPath, ColorLibrary.WaitSplicColor);
                }
            }
            
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                subBlock_Bool.Draw();
            }
            else
            {
                // With no condition block, the slot is highlighted during a pending drop
                // (WaitSubSplic2). Otherwise it is drawn as a placeholder showing str_bool.
                var path = GraphicsScopeUtils.GetGraphicsPathBool(rectBool);
                if (this.M_BlockState == BlockState.WaitSubSplic2)
                {
                    DrawUtil.DrawGraphicsPathMono(this.g, path, ColorLibrary.WaitSplicColor);
                    DrawUtil.FillGraphicsPathMone(this.g, path, ColorLibrary.WaitSplicColor);
                }
                else
                {
                    //绘制显示默认值

                    DrawUtil.DrawGraphicsPathMono(g, path, ColorLibrary.BlocklyBordColor);
                    DrawUtil.FillGraphicsPathMone(g, path, ColorLibrary.LogicNullContent);
                    DrawUtil.DrawRectangle_Text(g, rectBool, str_bool, ColorLibrary.StrColor, font);
                }
            }
            if (subBlock_Calculate != null)
            {
                subBlock_Calculate.g = g;
                subBlock_Calculate.Draw();
            }
            else
            {
                var waitSplicPath = GraphicsScopeUtils.GetProcessGraphicsPath(rectCalculate);
                if (this.M_BlockState == BlockState.WaitSubSplic3)
                {
                    DrawUtil.DrawGraphicsPathMono(this.g, waitSplicPath, ColorLibrary.WaitSplicColor);
                    DrawUtil.FillGraphicsPathMone(this.g, waitSplicPath, ColorLibrary.WaitSplicColor);
                }
            }
            if (subBlock_Process != null)
            {
                subBlock_Process.g = g;
                subBlock_Process.Draw();
            }


            if (this.M_BlockState == BlockState.WaitSubSplicProcess)
            {
                // The pending-drop highlight takes the waiting block's width and one LineHeight,
                // placed at rectProcessSplic. Calculate has already pushed any existing body down
                // by 30 so the highlight fits above it.
                var path = GraphicsScopeUtils.GetProcessGraphicsPath(new Rectangle(this.rectProcessSplic.X, rectProcessSplic.Y, this.waitBlock.M_Rect.Width, this.LineHeight));
                DrawUtil.FillGraphicsPathMone(this.g, path, ColorLibrary.WaitSplicColor);
            }

            // The next block is drawn after this block's own content, and DrawFlag is set last.
            this.DrawNextBlock();
            this.DrawFlag = true;
        }


        /// <summary>
        /// 计算方块内部大小
        /// </summary>
        public override void Calculate()
        {
            // FirstLineHeight is reset to one line on every pass.
            FirstLineHeight = LineHeight;
            this.rect_str1 = new System.Drawing.Rectangle(
                M_Rect.X + LeftBlankX, M_Rect.Y + this.BlankY, this.GetStrWidth(str1), this.GetStrHeight(str2));



            //**********第一行********
            //***子Rect
            if (subBlock_Init != null)
            {
                subBlock_Init.g = this.g;
                // The init child is placed at (X+10, Y+30). Its M_Rect after SetRectCoord becomes
                // rectInit, so the following rows stack under its real size. An empty slot gets a
                // 50x30 placeholder instead.
                subBlock_Init.SetRectCoord(this.M_Rect.X + 10, M_Rect.Y + 30, xAxisStart, yAxisStart);
                this.rectInit = subBlock_Init.M_Rect;
            }
            else
            {
                this.rectInit = new Rectangle(M_Rect.X + 10, M_Rect.Y + 30, 50, 30);
            }

            this.rect_str2 = new System.Drawing.Rectangle(
                M_Rect.X + LeftBlankX, rectInit.Bottom + LeftBlankY, this.GetStrWidth(str2), this.GetStrHeight(str2));


            //**********第二行********
            //***子Rect            
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = this.g;
                subBlock_Bool.SetRectCoord(rect_str2.Right + 10, rectInit.Bottom + BlankY, xAxisStart, yAxisStart);
                this.rectBool = subBlock_Bool.M_Rect;
            }
            else
            {
                // The empty condition placeholder grows with the typed text: text width plus 30,
                // fixed height 20.
                this.rectBool = new Rectangle(rect_str2.Right + 10, rectInit.Bottom +5, GetStrWidth_Real(str_bool) + 30, 20);
            }
            ///***第二行字符串
            this.rect_str3 = new System.Drawing.Rectangle(
                rectBool.Right + 10, rectInit.Bottom + BlankY, 
                this.GetStrWidth(str3), this.StrLineHeight);

            //**********第三行********
            //***最内层Rect          
            if (subBlock_Process != null)
            {
                subBlock_Process.g = this.g;
                // The body starts at X+20, just under the condition row.
                subBlock_Process.SetRectCoord(M_Rect.X + 20, rectBool.Bottom + 5, xAxisStart, yAxisStart);

                // A pending body drop shifts the body down 30 more to make room for the highlight.
                // For example, with rectBool.Bottom = 100, the body moves from y 105 to y 135.
                if (this.M_BlockState == BlockState.WaitSubSplicProcess)
                {
                    subBlock_Process.SetRectCoord(this.M_Rect.X + 20, rectBool.Bottom + 5+30, this.xAxisStart, this.yAxisStart);
                    Debug.WriteLine("BlockState.WaitSubSplicProcess");
                }
                else
                {
                    Debug.WriteLine("无");
                }


                // The body area takes its position from the child but its height from
                // GetCurrentBlockHeight. It gains 30 when the child reports a waiting block and
                // another 30 for a pending drop into this block.
                this.rectProcess = subBlock_Process.M_Rect;
                this.rectProcess.Height = subBlock_Process.GetCurrentBlockHeight();
                if (this.subBlock_Process.GetSubHaveWaitBlock())
                {
                    this.rectProcess.Height += 30;
                }

                if (M_BlockState == BlockState.WaitSubSplicProcess)
                {
                    this.rectProcess.Height += 30;
                }
            
            }
            else
            {
                // An empty body reserves a 100x30 area.
                this.rectProcess = new Rectangle(M_Rect.X + 20, rectBool.Bottom + 5, 100, 30);
            }
            
            //***子Rect
            if (subBlock_Calculate != null)
            {
                subBlock_Calculate.g = this.g;
                // The step slot sits below the body with a 15-pixel gap, so on screen the step row
                // comes last even though the script writes it inside the header.
                subBlock_Calculate.SetRectCoord(this.M_Rect.X + 20, this.rectProcess.Bottom+15, xAxisStart, yAxisStart);
                this.rectCalculate = subBlock_Calculate.M_Rect;
            }
            else
            {
                this.rectCalculate = new Rectangle(M_Rect.X + 20, rectProcess.Bottom+15, 50, 30);
            }

            // The body drop target is a fixed 200x30 rectangle at the top of the body area,
            // whether or not a body is attached.
            this.rectProcessSplic = new Rectangle(M_Rect.X + 20, rectBool.Bottom + 5, 200, 30);



            //**********总体Size********
            M_Rect.Width = 300;            
            // The width is fixed at 300, and the height runs to 30 below the step slot. For
            // example, Y = 0 and rectCalculate.Bottom = 200 give a height of 230.
            M_Rect.Height = this.rectCalculate.Bottom - M_Rect.Y + 30;

            // Runs after the final size is known, because the next-block connection rectangle
            // (SplicRec, tested in SelectSplicBlock) depends on it.
            base.SetSplicRect();
        }


        /// <summary>
        /// 计算第一行首行高度
        /// </summary>
        public void CalceFirstLineHeigth()
        {
            // Takes the tallest attached init, condition or step block plus BlankY on both sides.
            // It adds 6 more only when init or step is attached. For example, heights 30 and 40
            // with BlankY 5 give 50, then 56.
            this.FirstLineHeight = base.LineHeight;
            bool hadBlock = false;
            List<int> heightList = new List<int>();
            if (this.subBlock_Init != null)
            {
                heightList.Add(this.subBlock_Init.M_Rect.Height);
                hadBlock = true;
            }
            if (this.subBlock_Bool != null)
            {
                heightList.Add(this.subBlock_Bool.M_Rect.Height);
            }
            if (this.subBlock_Calculate != null)
            {
                heightList.Add(this.subBlock_Calculate.M_Rect.Height);
                hadBlock = true;
            }
            if (heightList.Count > 0)
            {
                this.FirstLineHeight = heightList.Max() + BlankY * 2;               
            }

            if (hadBlock)
            {
                this.FirstLineHeight += 6;
            }
        }

        /// <summary>
        /// 清除子节点
        /// </summary>
        /// <param name="subBlock"></param>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            // Compares by reference and clears only the first slot that holds the block, checking
            // init, condition, step, body and then next.
            if (subBlock_Init == subBlock) subBlock_Init = null;
            else if (subBlock_Bool == subBlock) subBlock_Bool = null;
            else if (subBlock_Calculate == subBlock) subBlock_Calculate = null;
            else if (subBlock_Process == subBlock) subBlock_Process = null;
            else if (NextBlock == subBlock) NextBlock = null;
        }       

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="point"></param>
        /// <param name="moustState"></param>
        /// <param name="curBlockly"></param>
        /// <returns></returns>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {

            // Clicks outside M_Rect are rejected at once. Otherwise the children get the first
            // chance in the order init, condition, step, body, and the first child that handles
            // the click wins.
            if (!M_Rect.Contains(point))
            {
                return false;
            }

            else if (subBlock_Init != null && subBlock_Init.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            else if (subBlock_Bool != null && subBlock_Bool.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            else if (subBlock_Calculate != null && subBlock_Calculate.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            else if (subBlock_Process != null && subBlock_Process.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            else
            {                
                // The condition area is offered for text editing of str_bool before the outline
                // hit test decides whether this block gets selected.
                MoustSubRect(rectBool, point, BlockState.EditContent, EditMode.EditTxt0, str_bool, ref moustState);


                

                // graphicsPath comes from the last Draw, so a click is tested against the outline
                // as last drawn.
                if (graphicsPath.IsVisible(point))
                {
                    SetMouseSelect(ref moustState, ref curBlockly);
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// 选择接口
        /// </summary>
        /// <param name="curBlock"></param>
        /// <returns></returns>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Slots are tried in a fixed order, and the first match wins. The dragged block's
            // FlagPoint must lie in the slot and its flags must fit the slot: NumCalculation for
            // init and step, BoolFunBlock for the condition, and Process for the body and the next
            // connection.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.NumCalculation) && this.rectInit.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplic;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock) && this.rectBool.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplic2;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.NumCalculation) && this.rectCalculate.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplic3;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.rectProcessSplic.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplicProcess;
            }

            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.SplicRec.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }

            // waitBlock is recorded only when a slot matched. Draw uses its width for the body
            // drop highlight.
            this.waitBlock = curBlock;
            return true;
        }



        /// <summary>
        /// 移动关联的子树
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void MoveSub(int x,int y)
        {

            // Moves all four child slots by the same offset.
            MoveBlockly(subBlock_Init, x,y);
            MoveBlockly(subBlock_Bool, x,y);
            MoveBlockly(subBlock_Calculate, x,y);
            MoveBlockly(subBlock_Process, x,y);
        }

      
        /// <summary>
        /// Blockly转换为脚本
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.GetNoteBef(model));
            // Example: with init "i=0", condition "i<10", step "i++" and body "a();" at indent 0,
            // the output is "for(i=0;i<10;i++)", a line with "{", "a();" indented two spaces, then
            // "}". IsNewLine stays false while the header parts are written.
            sb.Append(model.GetIndentStr + "for(");
            model.IsNewLine = false;
            sb.Append(GetBlocklyToScript(subBlock_Init, model)+";");
            // An empty condition slot writes the typed str_bool instead.
            sb.Append((subBlock_Bool != null ? GetBlocklyToScript(subBlock_Bool, model) : str_bool) + ";");
            sb.Append(GetBlocklyToScript(subBlock_Calculate, model));
            sb.Append(")");
            sb.Append(base.GetNoteCen(model));
            sb.Append(this.newLine);
            sb.Append(model.GetIndentStr + "{\r\n");
            model.IsNewLine = true;
            // AddIndet and DelIndet bracket the body, so its lines get two extra spaces and the
            // closing brace returns to the loop's own indent.
            model.AddIndet();
            sb.Append(GetBlocklyToScript(subBlock_Process, model));
            model.DelIndet();
            sb.Append(model.GetIndentStr + "}");
            sb.Append(this.GetNoteAft());
            sb.Append(newLine);
            // The next block's script is appended, so a chain of blocks comes out in order.
            sb.Append(GetNextBlocklyToScript(model));

            return sb.ToString();
        }

        public List<ParItemModel> GetCMBShowList()
        {
            // This block offers no dropdown list and throws NotSupportedException.
            throw new NotSupportedException();
        }

        public void CMBChangeValue(object value)
        {
            var v_str = value as string;
            // A non-string value becomes null through "as". Only values that RegexUtil.IsConstant
            // accepts replace str_bool; anything else leaves it unchanged.
            if (RegexUtil.IsConstant(v_str))
            {
                this.str_bool = v_str;
            }
        }
    }
}
