/*
 * Increment statement block: a caption, a variable slot holding either a nested value block or a
 * typed name, and a trailing caption, converting to the variable followed by "++". AutoLessBlockly
 * reuses all of the layout, drawing and click handling, and changes only the trailing caption and
 * the operator "--". Draw runs Calculate first, and Calculate places the three parts left to right
 * and sizes the block from the last one. Value blocks dropped on the slot fill it, and process
 * blocks chain below except under a ForLogicBlockly parent.
 */
using System;
using System.Drawing;
using RenroNo.Util;
using System.Drawing.Drawing2D;
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    class AutoAddBlockly : BasicBlockly
    {
        public AutoAddBlockly() : this(0, 0) { }
        public string str = "变量";
        public string varName = "";
        public string str2 = "自加一";

        public Rectangle rectStr;
        public Rectangle rectName;
        public Rectangle rectStr2;

        /// <summary>
        /// Nested value block in the variable slot, held in the base class's first sub-block slot.
        /// When it is null, the typed varName is shown and emitted.
        /// </summary>
        public BasicBlockly subBlock
        {
            get { return subBlock1; }
            set { subBlock1 = value; }
        }
        public override BlockltFunType BlocklyFunType
        {
            get { return (BlockltFunType.Process | BlockltFunType.Variable); }
        }
        public override string ContentStr
        {
            get
            {
                return base.ContentStr;
            }
            set
            {
                // Every content edit is copied into varName, the name used when no block fills the
                // slot.
                base.ContentStr = value;
                varName = ContentStr;
            }
        }

        public AutoAddBlockly(int x, int y) : base(x, y) { }
        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetProcessGraphicsPath(M_Rect);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.AssignBdColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.AssignBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            DrawUtil.DrawRectangle_Text_Left(g, rectStr, str, ColorLibrary.StrColor, font);
            // DrawWaitRect receives the slot and the WaitSubSplic state, which SelectSplicBlock
            // sets while a value block is over the slot.
            DrawWaitRect(rectName, BlockState.WaitSubSplic);
            if (subBlock != null)
            {
                // The nested block is given this block's Graphics before it draws.
                subBlock.g = g;
                subBlock.Draw();
            }
            else
            {
                graphicsPath = GraphicsScopeUtils.GetFilledRecrangle(rectName, 50);
                DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BlocklyBordColor);
                DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.AssignBdColor);
                DrawUtil.DrawRectangle_Text(g, rectName, varName, ColorLibrary.StrColor, font);
            }

            DrawUtil.DrawRectangle_Text_Left(g, rectStr2, str2, ColorLibrary.StrColor, font);

            DrawNextBlock();

            DrawFlag = true;
        }

        public override void Calculate()
        {
            // Height and first-line height are reset to one line on every pass before the parts
            // are placed.
            M_Rect.Height = LineHeight;
            FirstLineHeight = LineHeight;
            rectStr = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + BlankY, GetStrWidth(str), GetStrHeight(str));
            // The slot rectangle comes from the nested block when one is attached, otherwise from
            // the typed name, placed right of the caption.
            rectName = CalculateBlock(subBlock, varName, rectStr);
            rectStr2 = GetRightRect(rectName, str2);

            // The block is sized from the trailing caption, the rightmost part, before the three
            // rectangles are passed to AgainCalculateRect.
            SetMRectSize(rectStr2);

            AgainCalculateRect(ref rectStr);
            AgainCalculateRect(subBlock, ref rectName);
            AgainCalculateRect(ref rectStr2);

            SetSplicRect();
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            // The nested block is tried first. moustState is set only when this block itself takes
            // the click.
            if (subBlock != null && subBlock.MouseClick(point, ref moustState, ref curBlockly))
                return true;

            M_BlockState = BlockState.Select;
            moustState = MoustState.SelectBlock;

            curBlockly = this;
            return true;
        }
        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // Drop targeting tests whether the dragged block's DragSplicRec overlaps the slot or
            // the splice area, not a single point.
            if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock) && curBlock.DragSplicRec.IntersectsWith(rectName))
            {
                M_BlockState = BlockState.WaitSubSplic;
            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && curBlock.DragSplicRec.IntersectsWith(SplicRec))
            {
                if (UpBlockly != null && UpBlockly is ForLogicBlockly)
                    return false;
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
            {
                return false;
            }
            // The accepted candidate waits in waitBlock under the state set above.
            waitBlock = curBlock;
            return true;
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            if(model.IsNewLine)
            {
                str += GetNoteBef(model);
                str += model.GetIndentStr;
            }
            // For example, varName i with no nested block, IsNewLine false and no next block gives
            // "i++".
            if (subBlock != null)
                str += subBlock.BlocklyToScript();
            else
                str += varName;
            str += "++";
            if(model.IsNewLine)
            {
                str += GetNoteAft();
                str += newLine;
            }
            // The next statement is appended through the model-aware helper.
            str += GetNextBlocklyToScript(model);
            return str;
        }

    }

    /// <summary>
    /// Decrement variant that inherits the layout, drawing, clicks and drop rules, and replaces
    /// only the caption and the emitted operator.
    /// </summary>
    class AutoLessBlockly : AutoAddBlockly
    {
        public override BlockltFunType BlocklyFunType
        {
            get { return (BlockltFunType.Process | BlockltFunType.Variable); }
        }
        public AutoLessBlockly() : this(0, 0) { }
        public AutoLessBlockly(int x, int y) : base(x, y)
        {
            // The base constructor has already set the increment caption, and it is replaced here
            // once the base has run.
            str2 = "自减一";
        }
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            if (model.IsNewLine)
            {
                str += GetNoteBef(model);
                str += model.GetIndentStr;
            }
            if (subBlock != null)
                str += subBlock.BlocklyToScript();
            else
                str += varName;
            // Same output as the increment block except for "--", for example "i--".
            str += "--";
            if (model.IsNewLine)
            {
                str += GetNoteAft();
                str += newLine;
            }
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
