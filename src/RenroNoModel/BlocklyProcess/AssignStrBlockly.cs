/*
 * Emits a plain "=" string assignment as a full statement line, followed by the scripts of the
 * chained blocks. The block keeps the base class's BlocklyFunType.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    class AssignStrBlockly : AssignmentBlock
    {
        public AssignStrBlockly() : this(0, 0)
        {

        }
        /// <summary>
        /// The right operand starts as the literal "", which is emitted verbatim while no sub-block
        /// fills that slot.
        /// </summary>
        public AssignStrBlockly(int x, int y) : base(x, y)
        {
            str = "字符串";
            sign = "设为";
            strRight = "\"\"";
        }

        /// <summary>
        /// Always writes a full line: note, indent, left=right, note after and line break. For
        /// example, name with an empty right slot gives name="". The following blocks come next.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;//tab制表符
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            str += "=";
            if (rightBlock != null)
            {
                str +=  rightBlock.BlocklyToScript();
            }
            else
            {
                str +=  strRight;
            }
            str += GetNoteAft();
            str +=  newLine;//换行符
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
