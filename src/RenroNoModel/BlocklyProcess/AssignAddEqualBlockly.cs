/*
 * Turns an assignment block into a "+=" statement. Each operand is its sub-block's script, or the
 * stored literal text when the slot is empty. The blocks chained after it are appended.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 赋值积木 +=
    /// </summary>
    class AssignAddEqualBlockly : AssignmentBlock
    {
        /// <summary>
        /// Carries both Process and ElseFunBlock, so a HasFlag test for either flag accepts it.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.Process | BlockltFunType.ElseFunBlock;

        public AssignAddEqualBlockly() : this(0, 0)
        {

        }
        public AssignAddEqualBlockly(int x, int y) : base(x, y)
        {
            sign = "增加";
        }

        /// <summary>
        /// When model.IsNewLine is false, the note, indent and trailing line break are left out and
        /// only the bare "left+=right" is emitted. With left x and right 1 the result is "x+=1", or
        /// the indent plus "x+=1" plus a line break when IsNewLine is true.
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
            str += "+=";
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
