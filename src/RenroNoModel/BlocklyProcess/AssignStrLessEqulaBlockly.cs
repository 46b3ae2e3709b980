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
        public AssignStrLessEqulaBlockly(int x, int y) : base(x, y)
        {
            str = "字符串";
            sign = "移除后面长度";
            strLeft = "\"\"";
            strRight = "\"\"";
        }

        /// <summary>
        /// Always writes its own line ending in "\r\n", with no trailing note, and converts the
        /// next block without the conversion context.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            string str = GetNoteBef(model);
            str += model.GetIndentStr;//制表符 归位
            str += GetBlocklyToScript(leftBlock);
            str += "-=";
            // A snapped right-hand block overrides the typed length.
            if (rightBlock != null)
            {
                str = str + rightBlock.BlocklyToScript() + "\r\n";
            }
            else
            {
                str = str + strRight + "\r\n";
            }
            str += GetBlocklyToScript(NextBlock);
            return str;
        }
    }
}
