/*
 * Reuses the layout and input handling of SysAPIACKBlcokly and changes only its label. It writes a
 * bare version() call followed by the rest of the block chain.
 */
using RenroNo.RenroNoModel.Script;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    class SysAPIVersionBlockly : SysAPIACKBlcokly
    {
        public override BlocklyType M_BlockType 
        {
            get { return BlocklyType.SysAPI_Version; }
        }


        /// <summary>
        /// The parameterless constructor chains to (0, 0), so the label is replaced whichever
        /// constructor is used.
        /// </summary>
        public SysAPIVersionBlockly() : this(0, 0) { }
        public SysAPIVersionBlockly(int x, int y) : base(x, y)
        {
            str = "获取固件版本";
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            model.IsNewLine = false; 
            str += "version()";
            str += GetNoteAft();
            str += newLine;
            model.IsNewLine = true;
            str += GetNextBlocklyToScript(model);
            return str;
        }
    }
}
