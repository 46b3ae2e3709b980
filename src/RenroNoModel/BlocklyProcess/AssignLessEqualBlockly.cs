/*
 * Emits a "-=" compound assignment statement. Each operand is taken from a sub-block when one is
 * attached, otherwise from the stored literal text. The script of the following blocks is
 * appended.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 赋值积木 -=
    /// </summary>
    class AssignLessEqualBlockly : AssignmentBlock
    {
        /// <summary>
        /// Both Process and ElseFunBlock are set, so checks for either flag accept this block.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.Process | BlockltFunType.ElseFunBlock;

        public AssignLessEqualBlockly() : this(0, 0)
        {

        }
        /// <summary>
        /// Sets the base caption and the connecting word drawn between the two operand slots.
        /// </summary>
        public AssignLessEqualBlockly(int x, int y) : base(x, y)
        {
            str = "变量";
            sign = "减少";
        }

        /// <summary>
        /// When model.IsNewLine is true, the statement is wrapped in notes, indent and a line
        /// break; otherwise it is inline only. With operands hp and 5 the inline form is "hp-=5".
        /// The chained next blocks' script is added last.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            var str = string.Empty;
            if (model.IsNewLine)
            {
                str += GetNoteBef(model);
                str += model.GetIndentStr;//制表符 归位
            }
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            str += "-=";
            if (rightBlock != null)
                str += rightBlock.BlocklyToScript();
            else
                str += strRight;
            if (model.IsNewLine)
            {
                str += GetNoteAft();
                str += newLine;
            }
            str += GetBlocklyToScript(NextBlock, model);
            return str;
        }
    }
}
