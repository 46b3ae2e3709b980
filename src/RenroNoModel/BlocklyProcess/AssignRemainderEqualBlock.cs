/*
 * Emits a "%=" compound assignment. The operands are taken from attached sub-blocks or from
 * literal text, and the blocks chained below are appended.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 赋值积木 %=
    /// </summary>
    class AssignRemainderEqualBlock : AssignmentBlock
    {
        /// <summary>
        /// Process combined with ElseFunBlock, so checks on either flag accept it.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.Process | BlockltFunType.ElseFunBlock;

        public AssignRemainderEqualBlock() : this(0, 0)
        {

        }
        public AssignRemainderEqualBlock(int x, int y) : base(x, y)
        {
            sign = "余去";
        }

        /// <summary>
        /// Decoration follows model.IsNewLine. True gives note, indent, expression, note and line
        /// break; false gives only the expression, e.g. "i%=4". Next-block script is appended in
        /// both cases.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            var str = string.Empty;
            if (model.IsNewLine)
            {
                str += GetNoteBef(model);
                str += model.GetIndentStr;//tab制表符
            }
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            str += "%=";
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
