/*
 * Reuses PageJumpBlockly with a new label and an empty page value. It writes get(...) using the
 * attached sub-block's script if one is set, and PageID otherwise.
 */
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklySysAPI
{
    class SysAPItGetBlockly : PageJumpBlockly
    {
        public SysAPItGetBlockly() : this(0, 0)
        {
        }

        public SysAPItGetBlockly(int x, int y) : base(x, y)
        {
            str1 = "获取属性";
            // With PageID left empty and no sub-block attached, the line written is get(), with
            // any notes and indent around it.
            PageID = "";
        }

        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;
            str += "get(";
            if (subBlock_PageID != null)
            {
                str += subBlock_PageID.BlocklyToScript();
            }
            else
            {
                str += PageID;
            }
            str += ")";
            str += GetNoteAft();
            str += newLine;
            str += GetBlocklyToScript(NextBlock, model);
            return str;
        }
    }
}
