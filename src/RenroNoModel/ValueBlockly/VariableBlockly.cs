/*
 * A value block that names a variable. It draws a rounded box with a darker inner box sized to the
 * name, and its script text is just the name. BlocklyFunType is ValueFunBlock, which is what slots
 * such as the page ID slot test for. The name lives in the base ContentStr.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Toolbox;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel.ValueBlockly
{
    class VariableBlockly : BasicBlockly
    {
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;
        /*获取积木类型*/
        public override BlocklyType M_BlockType { get { return BlocklyType.IntValueBlockly; } }
        public string name
        {
            set { ContentStr = value; }
            get { return ContentStr; }
        }
        /*
         * 绘制变量积木
         * 类型：var  name
         */
        public VariableBlockly(string name) : base(0,0)
        {
            this.name = name;
        }
        /// <summary>
        /// The 60 by 20 rectangle is only a starting size; Calculate recomputes the width and
        /// height on every draw.
        /// </summary>
        public VariableBlockly(int x,int y, string name):base(x,y)
        {
            M_Point = new Point(x, y);
            M_Rect = new Rectangle(x, y, 60, 20);
            this.name = name;
        }
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect, 4);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.VarBgColor);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.VarBdColor);
            GraphicsPath VarPath= GraphicsScopeUtils.GetFilledRecrangle_RadianPx(ContentRec, 4);
            DrawUtil.FillGraphicsPathMone(g, VarPath, ColorLibrary.VarBdColor);
            // The name text is skipped while the block is in EditContent.
            if(M_BlockState != BlockState.EditContent)
                DrawUtil.DrawRectangle_Text(g, M_Rect, name, ColorLibrary.StrColor, font);


            DrawFlag = true;
        }
        /*计算器*/
        public override void Calculate()
        {
            // Example: a name 30 wide gives NameWidth 40, an inner box 50 wide starting 10 in, and
            // a block 70 wide. The inner box is inset 6 at top and bottom of one line.
            int NameWidth = CharUtil.GetStringWidth(g, name, font) + 10;

            ContentRec = new Rectangle(
                M_Rect.X + 10,
                M_Rect.Y + 6,
                NameWidth + 10,
                LineHeight - 12);

            M_Rect.Width = ContentRec.Width + 20;
            M_Rect.Height = LineHeight;

            
            SetSplicRect();
            base.Calculate();
        }
        /// <summary>
        /// Unlike the other blocks, a hit here leaves moustState unchanged.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))//未选中积木块
                return false;
            M_BlockState = BlockState.Select;
            curBlockly = this;
            return true;
        }

        #region Script
        /// <summary>
        /// Both overloads return the bare name, so it can be embedded in another block's
        /// expression.
        /// </summary>
        public override string BlocklyToScript()
        {
            return name;
        }
        public override string BlocklyToScript(Script.ScriptConvertModel model)
        {
            return name;
        }
        #endregion
    }
}
