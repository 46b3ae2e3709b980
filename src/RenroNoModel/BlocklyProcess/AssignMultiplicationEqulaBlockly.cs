/*
 * Emits a "*=" compound assignment. It uses sub-block scripts or literal operand text, followed by
 * the scripts of the next blocks.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 赋值积木 *=
    /// </summary>
    class AssignMultiplicationEqulaBlockly : AssignmentBlock
    {
        /// <summary>
        /// Process plus ElseFunBlock, so splice tests for either flag match this block.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.Process | BlockltFunType.ElseFunBlock;

        public AssignMultiplicationEqulaBlockly() : this(0, 0)
        {

        }
        public AssignMultiplicationEqulaBlockly(int x, int y) : base(x, y)
        {
            sign = "乘上";
        }

        /// <summary>
        /// Only when model.IsNewLine is true are the note, indent and line break added around the
        /// expression. Otherwise the text is just "left*=right", e.g. "v*=3". The next blocks are
        /// appended either way.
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
            str += "*=";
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
