/*
 * Emits a "/=" compound assignment from the block's two operands. The operands come from
 * sub-blocks or literal text, and the chained next blocks follow.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 赋值积木 /=
    /// </summary>
    class AssignDivisionEqualBlock : AssignmentBlock
    {
        /// <summary>
        /// Carries Process and ElseFunBlock, so splice checks looking for either flag accept it.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.Process | BlockltFunType.ElseFunBlock;

        public AssignDivisionEqualBlock() : this(0, 0)
        {

        }
        public AssignDivisionEqualBlock(int x, int y) : base(x, y)
        {
            sign = "除去";
        }

        /// <summary>
        /// Line decoration depends on model.IsNewLine. When it is true, the note before, the
        /// indent, the note after and a line break wrap the expression. When it is false, only
        /// "left/=right" is produced, e.g. "n/=2". The next blocks are appended in both cases.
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
            str += "/=";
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
