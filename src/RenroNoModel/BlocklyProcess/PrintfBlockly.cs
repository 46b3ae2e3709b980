/*
 * Implements a print block that reuses the page-jump block's layout and its single value slot,
 * changing only the caption and the emitted call.
 */
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoModel.ValueBlockly;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 打印积木
    /// </summary>
    class PrintfBlockly : PageJumpBlockly
    {
        public PrintfBlockly() : this(0, 0)
        {

        }
        public PrintfBlockly(int x, int y) : base(x, y)
        {
            str1 = "printf";
        }
        /// <summary>
        /// IsNewLine is off while the argument renders so it stays inline, then back on for the
        /// next blocks. With a sub-block rendering as msg, the statement is printf(msg) between the
        /// notes and followed by a line break.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
           str += model.GetIndentStr;
            model.IsNewLine = false;
           str += "printf(";
           str += ScriptSubBlocklyToString(subBlock_PageID, PageID, model);
            str += ")";
           str += GetNoteAft();
           str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
