/*
 * Inherits the += block, so it keeps Process and ElseFunBlock, but overrides the script so it
 * emits "-=" on a string operand.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    class AssignStrLessEqulaBlockly : AssignAddEqualBlockly
    {
        public AssignStrLessEqulaBlockly() : this(0, 0)
        {

        }
        /// <summary>
        /// Both operand literals default to "", so an unfilled block emits ""-="" as its statement.
        /// </summary>
        public AssignStrLessEqulaBlockly(int x, int y) : base(x, y)
        {
            str = "字符串";
            sign = "移除后面长度";
            strLeft = "\"\"";
            strRight = "\"\"";
        }

        /// <summary>
        /// Always writes a full statement line, with note, indent, "left-=right" and a line break,
        /// whatever IsNewLine says.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // The note before the statement is written ahead of the indent, and the note after
            // sits before the line break. The next blocks' script is appended last.
            string str = GetNoteBef(model);
            str += model.GetIndentStr;//制表符 归位
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            str += "-=";
            if (rightBlock != null)
            {
                str += rightBlock.BlocklyToScript();
            }
            else
            {
                str += strRight;
            }
            str += GetNoteAft();
            str += newLine;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
