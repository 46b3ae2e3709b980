/*
 * Reuses the layout, drawing and interaction of SysAPIACKBlcokly under a different label and block
 * type, and emits rest() as its script line.
 */
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    /// <summary>
    /// 复位
    /// </summary>
    class SysAPIRestBlockly : SysAPIACKBlcokly
    {
        public override BlocklyType M_BlockType => BlocklyType.SysAPI_Rest;

        public SysAPIRestBlockly() : this(0, 0)
        {

        }

        public SysAPIRestBlockly(int x, int y) : base(x, y)
        {
            // The label is assigned after the base constructor has run, so it replaces any label
            // set there; the parameterless constructor chains here as well.
            str = "复位";
        }





        /// <summary>
        /// Emits "rest()" with no arguments.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // The local str hides the inherited label field, so the label never appears in the
            // output.
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += "rest()";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }

    }
}
