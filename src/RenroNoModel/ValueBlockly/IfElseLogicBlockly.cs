/*
 * Extends the if block with an else branch. It reuses IfLogicBlockly's layout for the condition
 * row and first body, then adds an else label row and a second body stored in processBlock2.
 * Calculate calls the base layout first and then extends the size downwards. Draw, MouseClick and
 * SelectSplicBlock are replaced to cover the second body and its drop target. ClearSubBlock and
 * MoveSub defer to the base and then handle the second body. The script output is
 * "if(cond){...}else{...}".
 */
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    class IfElseLogicBlockly : IfLogicBlockly
    {
       


        /// <summary>
        /// Label drawn in rectStr3, between the first body and the second.
        /// </summary>
        public string str3 = "else";

        public Rectangle rectStr3;        
        public Rectangle rectProcess2;
        public Rectangle rectProcessSplic2;

        public IfElseLogicBlockly() : this(0, 0) { }


        public IfElseLogicBlockly(int x, int y) : base(x, y)
        {
            // Starting size, used until the first Calculate replaces it.
            this.M_Rect = new Rectangle(x, y, 100, 30);
        }


        public override void Draw()
        {
            // DrawFlag is set here before layout, whereas the base Draw sets it last.
            this.DrawFlag = true;
            this.Calculate();

            // The outline takes the first-row height and the height of the middle section, from
            // the end of the first row to the else label. For example, Y = 0, FirstLineHeight = 30
            // and rectStr3.Y = 90 give 60.
            this.graphicsPath = GraphicsScopeUtils.GetGraphicsPathIfElseLogic(M_Rect, FirstLineHeight,rectStr3.Y - M_Rect.Y - FirstLineHeight);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.LogicBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawUtil.DrawRectangle_Text_Left(this.g, rectStr1, str1, ColorLibrary.StrColor, font);
            DrawUtil.DrawRectangle_Text_Left(this.g, rectStr2, str2, ColorLibrary.StrColor, font);
            DrawUtil.DrawRectangle_Text_Left(this.g, rectStr3, str3, ColorLibrary.StrColor, font);


            // The condition slot is filled with the highlight while a drop is pending on it
            // (WaitSubSplic), and with the placeholder colour otherwise. This override draws no
            // str_bool text there.
            var currentPath = GraphicsScopeUtils.GetGraphicsPathBool(rectBool);            
            if (this.M_BlockState == BlockState.WaitSubSplic)
            {
                DrawUtil.FillGraphicsPathMone(this.g, currentPath, ColorLibrary.WaitSplicColor);
            }
            else
            {
                DrawUtil.FillGraphicsPathMone(this.g, currentPath, ColorLibrary.LogicNullContent);
            }



            if (subBlock_Process != null)
            {
                subBlock_Process.g = this.g;
                subBlock_Process.Draw();
            }

            if (subBlock_Process2 != null)
            {
                subBlock_Process2.g = this.g;
                subBlock_Process2.Draw();
            }

            if (subBlock_Bool != null)
            {
                subBlock_Bool.g = this.g;
                subBlock_Bool.Draw();
            }

            // M_BlockState holds only one value, so at most one of the two body highlights is
            // drawn.
            if (this.M_BlockState == BlockState.WaitSubSplicProcess)
            {
                GraphicsPath path = GraphicsScopeUtils.GetProcessGraphicsPath(new Rectangle(this.rectProcessSplic.X, rectProcessSplic.Y, this.waitBlock.M_Rect.Width, this.LineHeight));
                DrawUtil.FillGraphicsPathMone(this.g, path, ColorLibrary.WaitSplicColor);
            }
            else if (this.M_BlockState == BlockState.WaitSubSplicProcess2)
            {
                GraphicsPath path = GraphicsScopeUtils.GetProcessGraphicsPath(new Rectangle(this.rectProcessSplic2.X, rectProcessSplic2.Y, this.waitBlock.M_Rect.Width, this.LineHeight));
                DrawUtil.FillGraphicsPathMone(this.g, path, ColorLibrary.WaitSplicColor);
            }

            this.DrawNextBlock();
        }



        /// <summary>
        /// 计算Tile位置
        /// </summary>
        public override void Calculate()
        {
            // The base pass lays out the label, the condition and the first body and sets a
            // provisional size. The lines below add the else row and second body and then resize.
            base.Calculate();

            // The else row starts where the first body's area ends.
            this.rectStr3 = new System.Drawing.Rectangle(
                    M_Rect.X + this.LeftBlankX, this.rectProcess.Bottom, GetStrWidth(this.str1), LineHeight);

            //**********第五行********  
            //***最内层Rect  
            if (subBlock_Process2 != null)
            {
                subBlock_Process2.g = this.g;

                // The second body is indented by vWidth under the else row. A pending drop into it
                // pushes it down one more LineHeight to make room for the highlight.
                subBlock_Process2.SetRectCoord(this.M_Rect.X + this.vWidth, this.rectStr3.Bottom, this.xAxisStart, this.yAxisStart);
                if (this.M_BlockState == BlockState.WaitSubSplicProcess2)
                {
                    subBlock_Process2.SetRectCoord(this.M_Rect.X + this.vWidth, this.rectStr3.Bottom + this.LineHeight, this.xAxisStart, this.yAxisStart);
                }


                this.rectProcess2 = subBlock_Process2.M_Rect;
                // The area height comes from the child's GetCurrentBlockHeight, plus one
                // LineHeight when the child reports a waiting block.
                this.rectProcess2.Height = subBlock_Process2.GetCurrentBlockHeight();
                if (this.subBlock_Process2.GetSubHaveWaitBlock())
                {
                    this.rectProcess2.Height += this.LineHeight;
                }

                
            }
            else
            {
                // An empty second body reserves 100 by LineHeight, one line below the first body.
                this.rectProcess2 = new Rectangle(
                    M_Rect.X + this.vWidth, rectProcess.Bottom + this.LineHeight, 100, LineHeight);
            }



            // The drop target for the second body sits at the top of its area and is as wide as
            // rectProcess2.
            this.rectProcessSplic2 = new Rectangle(M_Rect.X + this.vWidth, rectStr3.Bottom, rectProcess2.Width, this.LineHeight);
            //**********总体Size*******    
            M_Rect.Width = this.rectStr2.Right - M_Rect.X + this.rightBlank;
            // The height extends one LineHeight below the second body, and the width runs from the
            // left edge to the second label plus rightBlank.
            M_Rect.Height = this.rectProcess2.Bottom - M_Rect.Y +this.LineHeight;

            // Repeated because the size changed after the base pass, so the next-block connection
            // follows the new bottom edge.
            this.SetSplicRect();
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {

            // The order is condition, first body, second body, then the outline. This override
            // selects the block by setting its state directly and offers no text editing of
            // str_bool.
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
            else if (subBlock_Process2 != null && subBlock_Process2.MouseClick(point, ref moustState, ref curBlockly))
            {
                return true;
            }
            else if (graphicsPath.IsVisible(point))
            {
                this.M_BlockState = BlockState.Select;
                moustState = MoustState.SelectBlock;
                curBlockly = this;
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// 选择接口
        /// </summary>
        /// <param name="curBlock"></param>
        /// <returns></returns>
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Tried in order, first match wins. Here the condition accepts only BoolFunBlock, and
            // only Process blocks can attach to either body or the next connection.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock) && this.rectBool.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplic;
            }            
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.rectProcessSplic.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplicProcess;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.rectProcessSplic2.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitSubSplicProcess2;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && this.SplicRec.Contains(curBlock.FlagPoint))
            {
                this.M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }

            this.waitBlock = curBlock;
            return true;
        }

        /// <summary>
        /// 清除子节点
        /// </summary>
        /// <param name="subBlock"></param>
        public override void ClearSubBlock(BasicBlockly subBlock)
        {
            // The base clears the condition, the first body or the next block. The second body is
            // then checked separately.
            base.ClearSubBlock(subBlock);
            if (subBlock_Process2 == subBlock) { subBlock_Process2 = null; }            
        }

        /// <summary>
        /// 移动关联的子树
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void MoveSub(int x, int y)
        {
            base.MoveSub(x, y);
            // Moves the second body along with the children the base already moves.
            MoveBlockly(subBlock_Process2, x, y);            
        }



        /// <summary>
        /// Blockly转换为脚本
        /// </summary>
        /// <returns></returns>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // Example at indent 0 with condition "a>1": "if(a>1)", "{", the first body indented
            // two spaces, "}", "else", "{", the second body indented, "}", then the next block's
            // script.
            string returnStr = String.Empty;
            returnStr += GetNoteBef(model);
            returnStr += model.GetIndentStr + "if(";
            // Written as IfLogicBlockly and ElseLogicBlockly write theirs: an empty condition slot
            // gives the typed condition, each body is one indent level deeper.
            if (subBlock_Bool != null) returnStr += GetBlocklyToScript(subBlock_Bool);
            else returnStr += Str_Bool;
            returnStr += ")";
            returnStr += GetNoteCen(model);
            returnStr += newLine;
            returnStr += model.GetIndentStr + "{\r\n";
            model.AddIndet();
            returnStr += GetBlocklyToScript(subBlock_Process, model);
            model.DelIndet();
            returnStr += model.GetIndentStr + "}\r\n";
            // The closing brace, "else" and the opening brace each get their own line at the
            // block's indent.
            returnStr += model.GetIndentStr + "else\r\n";
            returnStr += model.GetIndentStr + "{\r\n";
            model.AddIndet();
            returnStr += GetBlocklyToScript(subBlock_Process2, model);
            model.DelIndet();
            returnStr += model.GetIndentStr + "}";
            returnStr += GetNoteAft();
            returnStr += newLine;
            returnStr += GetNextBlocklyToScript(model);
            return returnStr;
        }
    }
}
