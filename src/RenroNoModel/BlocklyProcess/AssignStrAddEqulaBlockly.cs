/*
 * Emits a "+=" string append statement. Unlike the numeric compound blocks, it always writes a
 * full line with notes, indent and line break, whatever IsNewLine says.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    class AssignStrAddEqulaBlockly : AssignmentBlock
    {
        /// <summary>
        /// Process and ElseFunBlock, so HasFlag tests for either flag accept this block.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.Process | BlockltFunType.ElseFunBlock;

        public AssignStrAddEqulaBlockly() : this(0, 0)
        {

        }
        /// <summary>
        /// The right operand defaults to the two-character literal "", so an empty right slot emits
        /// it as source text.
        /// </summary>
        public AssignStrAddEqulaBlockly(int x, int y) : base(x, y)
        {
            str = "字符串";
            sign = "面拼接";
            strRight = "\"\"";
        }

        /// <summary>
        /// With left s and an empty right slot, the output is the note, indent, s+="", the note
        /// after and a line break, then the following blocks.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;//tab制表符
            str += leftBlock != null ? leftBlock.BlocklyToScript() : strLeft;
            str += "+=";
            if (rightBlock != null)
            {
                str += rightBlock.BlocklyToScript();
            }
            else
            {
                str += strRight;
            }
            str += GetNoteAft();
            str += newLine;//换行符
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
