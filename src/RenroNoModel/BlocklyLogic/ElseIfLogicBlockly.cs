/*
 * Implements the "else if" branch block on top of the If block's layout and slots, changing only
 * its caption, click routing, splice rules and script output. Clicks go to the condition and body
 * sub-blocks before this block handles them itself. When a block is dragged over it, its kind and
 * drop point decide which slot it waits to fill. The script is "else if(cond)", then a braced body
 * indented one level deeper, then the script of the blocks that follow.
 */
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.SynoTro;
using RenroNo.Util;
using System;
using System.Drawing;
using System.Linq;

namespace RenroNo.RenroNoModel.BlocklyLogic
{
    class ElseIfLogicBlockly : IfLogicBlockly
    {
        /// <summary>
        /// Blocks above that accept ElseIfFunBlock in their next-splice check can attach this block
        /// under them, as this block's own SelectSplicBlock does.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.ElseIfFunBlock;
        public ElseIfLogicBlockly() : this(0, 0)
        {

        }
        public ElseIfLogicBlockly(int x, int y) : base(x, y)
        {
            str1 = "再如果";
        }

        /// <summary>
        /// The condition sub-block and then the body sub-block get the click first. Only if neither
        /// takes it does this block test its condition box and then its own outline. A point inside
        /// M_Rect but outside graphicsPath returns false.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;
            else if (subBlock_Bool != null && subBlock_Bool.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            else if (subBlock_Process != null && subBlock_Process.MouseClick(point, ref moustState, ref curBlockly))
                return true;
            else
            {
                // Hands the condition box, the target edit state and the current condition text to
                // the base helper before the outline test, so a click on the box can start editing
                // the condition.
                MoustSubRect(rectBool, point, BlockState.EditContent, EditMode.EditTxt0, Str_Bool, ref moustState);
                if (graphicsPath.IsVisible(point))
                {
                    SetMouseSelect(ref moustState, ref curBlockly);
                    return true;
                }
                else
                    return false;
            }
        }

        public override bool SelectSplicBlock(BasicBlockly curBlock)
        {
            // The checks run in order, so a dragged block carrying both value and process flags
            // goes to the condition slot first. Bool or value blocks with FlagPoint in rectBool
            // wait to fill the condition. Process blocks inside rectProcessSplic wait to become
            // the body. Process, else and else-if blocks inside SplicRec wait to become the next
            // block.
            if ((curBlock.BlocklyFunType.HasFlag(BlockltFunType.BoolFunBlock)
                || curBlock.BlocklyFunType.HasFlag(BlockltFunType.ValueFunBlock)) && rectBool.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitSubSplic;

            }
            else if (curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) && rectProcessSplic.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitSubSplicProcess;
            }
            else if ((curBlock.BlocklyFunType.HasFlag(BlockltFunType.Process) || curBlock.BlocklyFunType.HasFlag(BlockltFunType.ElseFunBlock)
                || curBlock.BlocklyFunType.HasFlag(BlockltFunType.ElseIfFunBlock))
                && this.SplicRec.Contains(curBlock.FlagPoint))
            {
                M_BlockState = BlockState.WaitNextSplic;
            }
            else
                return false;
            // waitBlock is set only after a state was chosen; a false return leaves both
            // untouched.
            waitBlock = curBlock;
            return true;
        }
        /// <summary>
        /// For a condition sub-block that renders as a&gt;1, the result is the note, indent and
        /// "else if(a&gt;1)", a line break, "{", the body lines, "}" and the following blocks. An
        /// empty slot falls back to the Str_Bool text.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = string.Empty;
            str += GetNoteBef(model);
            str += model.GetIndentStr;
            str += "else if(";
            if (subBlock_Bool != null)
                str += GetBlocklyToScript(subBlock_Bool);
            else
                str += Str_Bool;
            str += ")";
            str += GetNoteCen(model);
            str += newLine;
            str += model.GetIndentStr + "{\r\n";
            // The indent is raised before the body and lowered after it, so body lines sit one
            // level deeper. If the pair is unbalanced, every later block is misindented.
            model.AddIndet();//制表符
            str += GetBlocklyToScript(subBlock_Process, model);
            model.DelIndet();//制表符
            str += model.GetIndentStr + "}";
            str += GetNoteAft();
            str += newLine;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
