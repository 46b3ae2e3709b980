/*
 * Implements an if block with a condition slot (subBlock1) and a body (processBlock1). It also
 * exposes processBlock2 as subBlock_Process2 for IfElseLogicBlockly's else branch. Calculate lays
 * out a first row with a label, the condition and a second label, places the body beneath it, and
 * sets the block's size. Draw builds the outline that MouseClick tests against. SelectSplicBlock
 * records which slot a dragged block hovers over. BlocklyToScript emits "if(cond)" with an
 * indented body, then the next block's script.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    /// <summary>
    /// If逻辑
    /// </summary>
    class IfLogicBlockly : BasicBlockly, IEditBlocklyInterface
    {
        public IfLogicBlockly() : this(0, 0) { }

        /// <summary>
        /// Labels drawn before and after the condition. They are public so IfElseLogicBlockly can
        /// draw them too.
        /// </summary>
        public string str1 = "如果";
        public string str2 = "那么";
        /// <summary>
        /// Typed condition used when no condition block is attached; CMBChangeValue replaces it
        /// only with a numeric string.
        /// </summary>
        private string str_bool = "0";

        /// <summary>
        /// 变量值
        /// </summary>
        public string Str_Bool
        {
            get { return str_bool; }
            set { str_bool = value; }
        }

        /// <summary>
        /// 子节点,比较变量
        /// </summary>
        public BasicBlockly subBlock_Bool
        {
            // Condition slot, stored in the base field subBlock1.
            get { return subBlock1; }
            set { subBlock1 = value; }
        }

        /// <summary>
        /// 子节点Process
        /// </summary>
        public BasicBlockly subBlock_Process
        {
            get { return processBlock1; }
            set { processBlock1 = value; }
        }

        /// <summary>
        /// 子节点Process
        /// </summary>
        public BasicBlockly subBlock_Process2
        {
            // Else body, stored in processBlock2. This class's own Calculate, Draw and MouseClick
            // never use it; IfElseLogicBlockly lays it out and draws it.
            get { return processBlock2; }
            set { processBlock2 = value; }
        }


       

        public IfLogicBlockly(int x, int y) : base(x, y)
        {           
        }

        /// <summary>
        /// Layout rectangles, recomputed by Calculate on every Draw. rectProcessSplic is the body
        /// drop target, and rectProcess is the area the body occupies.
        /// </summary>
        public Rectangle rectStr1;
        public Rectangle rectStr2;
        public Rectangle rectBool;
        public Rectangle rectProcess;
        public Rectangle rectProcessSplic;

        /// <summary>
        /// 绘制
        /// </summary>
        public override void Draw()
        {
            //********计算大小
            this.Calculate();
            //********绘制图形
            this.graphicsPath = GraphicsScopeUtils.GetGraphicsPathIfLogic(M_Rect, FirstLineHeight);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.LogicBdColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.LogicBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawUtil.DrawRectangle_Text_Left(g, rectStr1, str1, ColorLibrary.StrColor, font);
            DrawUtil.DrawRectangle_Text_Left(g, rectStr2, str2, ColorLibrary.StrColor, font);


            var currentPath = GraphicsScopeUtils.GetGraphicsPathBool(rectBool);
            // The condition slot's outline always uses the placeholder colour. Its fill turns to
            // the highlight while a drop is pending on it.
            DrawUtil.DrawGraphicsPathMono(g, currentPath, ColorLibrary.LogicNullContent);
            if (this.M_BlockState == BlockState.WaitSubSplic)
                DrawUtil.FillGraphicsPathMone(g, currentPath, ColorLibrary.WaitSplicColor);
            else
                DrawUtil.FillGraphicsPathMone(g, currentPath, ColorLibrary.LogicNullContent);


 
            if (this.subBlock_Process != null)
            {
                subBlock_Process.g = g;
                subBlock_Process.Draw();
            }

            if (this.subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                subBlock_Bool.Draw();
            }
            else
            {
                // The typed condition text is shown only when no condition block is attached.
                DrawUtil.DrawRectangle_Text(g, rectBool, str_bool, ColorLibrary.StrColor, font);
            }


            if (this.M_BlockState == BlockState.WaitSubSplicProcess)
            {
                // The pending-drop highlight takes the waiting block's width and is one line tall.
                GraphicsPath path = GraphicsScopeUtils.GetProcessGraphicsPath(new Rectangle(this.rectProcessSplic.X, rectProcessSplic.Y, this.waitBlock.M_Rect.Width, this.LineHeight));
                DrawUtil.FillGraphicsPathMone(this.g, path, ColorLibrary.WaitSplicColor);
            }

            this.DrawNextBlock();
            this.DrawFlag = true;
        }

        /// <summary>
        /// 计算内部项目位置
        /// </summary>
        public override void Calculate()
        {
            // FirstLineHeight grows only when a condition block is attached: its height plus
            // BlankY on both sides. For example, height 24 with BlankY 3 gives 30.
            FirstLineHeight = LineHeight;

            rectStr1 = new System.Drawing.Rectangle(
                M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, this.GetStrWidth( str1), GetStrHeight(str1));

            //***子Rect
            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = g;
                subBlock_Bool.SetRectCoord(rectStr1.Right, M_Rect.Y + this.BlankY, xAxisStart, yAxisStart);
                this.rectBool = subBlock_Bool.M_Rect;
                FirstLineHeight = rectBool.Height + BlankY * 2;
            }
            else
            {
                // The empty placeholder is as wide as the typed text plus 30 and as tall as the
                // first label.
                this.rectBool = new Rectangle(rectStr1.Right, rectStr1.Y, GetStrWidth_Real(str_bool) + 30, rectStr1.Height);
            }
            

            //**********第一行********
            rectStr2 = new System.Drawing.Rectangle(
                rectBool.Right + 5, rectStr1.Y, 50, rectStr1.Height);

            //**********第三行********
            //***最内层Rect          
            if (subBlock_Process != null)
            {
                subBlock_Process.g = g;
                // The body sits at X+10 just under the first row. A pending body drop moves it one
                // line lower and to the vWidth indent.
                subBlock_Process.SetRectCoord(M_Rect.X + 10, M_Rect.Y + FirstLineHeight, xAxisStart, yAxisStart);

                if (this.M_BlockState == BlockState.WaitSubSplicProcess)
                {
                    // While a drop is pending the body moves one line below the first row, using
                    // vWidth as its indent.
                    subBlock_Process.SetRectCoord(M_Rect.X + this.vWidth, M_Rect.Y + FirstLineHeight + this.LineHeight, xAxisStart, yAxisStart);
                }

                this.rectProcess = subBlock_Process.M_Rect;

                // The body area keeps the child's position but takes its height from
                // GetCurrentBlockHeight, plus one LineHeight when the child reports a waiting
                // block.
                this.rectProcess.Height = this.subBlock_Process.GetCurrentBlockHeight();
                if (this.subBlock_Process.GetSubHaveWaitBlock())
                {
                    this.rectProcess.Height += this.LineHeight;
                }

            }
            else
            {
                // An empty body reserves 100 by LineHeight at the vWidth indent.
                this.rectProcess = new Rectangle(M_Rect.X + vWidth, M_Rect.Y + FirstLineHeight, 100, LineHeight);
            }

            // The drop target matches the body area's width, so with no body it is 100 wide.
            this.rectProcessSplic = new Rectangle(M_Rect.X + 10, M_Rect.Y + FirstLineHeight, rectProcess.Width, LineHeight);


            //**********总体Size********
            M_Rect.Width = rectStr2.Right - M_Rect.X + rightBlank;
            // The height extends one LineHeight below the body, and the width runs to the second
            // label plus rightBlank.
            M_Rect.Height = rectProcess.Bottom - M_Rect.Y + LineHeight;

            // The base Calculate runs only after M_Rect has its final size.
            base.Calculate();
        }


        /// <summary>
        /// 清除子节点
        /// </summary>
        /// <param name="subBlock"></param>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            // Clears only the first slot holding the block, comparing by reference. The else body
            // is cleared by IfElseLogicBlockly's override, not here.
            if (subBlock_Bool == subBlock)
            {
                subBlock_Bool = null;
            }
            else if (subBlock_Process == subBlock)
            {
                subBlock_Process = null;
            }
            else if (NextBlock == subBlock)
            {
                NextBlock = null;
            }
        }



        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {

            // Clicks outside M_Rect are rejected at once. Otherwise the condition child goes
            // first, then the body, and the first child that handles the click wins.
            if (!M_Rect.Contains(point))
            {
                return false;
            }

            else if (subBlock_Bool != null && subBlock_Bool.MouseClick(point, ref moustState, ref curBlockly))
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
                // hit test decides selection.
                MoustSubRect(rectBool, point, BlockState.EditContent, EditMode.EditTxt0, str_bool, ref moustState);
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
            // The condition slot accepts bool or value blocks. The next connection accepts
            // Process, ElseIf and Else blocks, so else-if and else blocks can follow an if.
            if ((curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock)|| curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock))  && this.rectBool.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplic;
            }            
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.rectProcessSplic.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplicProcess;
            }
            else if ((curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process)||
                curBlock.BlocklyFunType.HasFlag(BlockltFunType.ElseIfFunBlock)||
                curBlock.BlocklyFunType.HasFlag(BlockltFunType.ElseFunBlock)) && this.SplicRec.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }

            // waitBlock is recorded only when a slot matched, and Draw uses its width for the body
            // highlight.
            this.waitBlock = curBlock;
            return true;
        }

        /// <summary>
        /// 移动关联的子树
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void MoveSub(int x, int y)
        {

            // Moves the condition and the body by the same offset.
            MoveBlockly(subBlock_Bool, x, y);
            MoveBlockly(subBlock_Process, x, y);
        }

        /// <summary>
        /// 获取下拉菜单参数
        /// </summary>
        /// <returns></returns>
        public List<ParItemModel> GetCMBShowList()
        {
            // This block offers no dropdown list and throws NotSupportedException.
            throw new NotSupportedException();
        }

        public void CMBChangeValue(object value)
        {
            var v_str = value as string;
            // Only values that RegexUtil.IsNum accepts replace str_bool. A non-string becomes null
            // through "as", and anything rejected leaves the old value in place.
            if (RegexUtil.IsNum(v_str))
            {
                this.str_bool = v_str;
            }
        }

        /// <summary>
        /// Blockly转换为脚本
        /// </summary>
        /// <returns></returns>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string returnStr = string.Empty;
            returnStr +=GetNoteBef(model);
            returnStr += model.GetIndentStr + "if(";
            // The condition block is written with the overload that takes no model. An empty slot
            // writes str_bool, so the default output is "if(0)".
            if (subBlock_Bool != null) returnStr += GetBlocklyToScript(subBlock_Bool);
            else returnStr += str_bool;
            returnStr += ")";
            returnStr += GetNoteCen(model);
            returnStr += this.newLine;
            returnStr += model.GetIndentStr + "{\r\n";
            // AddIndet and DelIndet bracket the body, so its lines get two extra spaces and the
            // closing brace returns to the if's indent.
            model.AddIndet();
            returnStr += GetBlocklyToScript(subBlock_Process,model);
            model.DelIndet();
            returnStr += model.GetIndentStr + "}";
            returnStr += GetNoteAft();
            returnStr +=newLine;
            // The next block's script is appended, so a chain of blocks comes out in order.
            returnStr +=GetNextBlocklyToScript(model);
            return returnStr;
        }
    }
}
