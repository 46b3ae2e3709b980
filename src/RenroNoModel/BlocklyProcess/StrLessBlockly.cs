/*
 * Implements the string-trim operator block. It keeps the string join block's drawing, click and
 * splice behaviour and changes only the captions and the operator, which becomes "-".
 */
using RenroNo.RenroNoModel.Script;
using RenroNo.SynoTro;
using RenroNo.Util;
using System.Drawing.Drawing2D;

namespace RenroNo.RenroNoModel.BlocklyProcess
{
    /// <summary>
    /// 删减字符串- 运算积木
    /// </summary>
    class StrLessBlockly : StrAddBlockly
    {
        /// <summary>
        /// Stays a pure value block, so it fits value slots like its base.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;

        public StrLessBlockly() : this(0, 0)
        {

        }
        /// <summary>
        /// The operand literals again default to "", giving ""-"" when both slots stay empty.
        /// </summary>
        public StrLessBlockly(int x, int y) : base(x, y)
        {
            str = "删减字符串";
            sign = "尾部 长度为";
            strLeft = "\"\"";
            strRight = "\"\"";
        }

        /// <summary>
        /// The left operand comes first and the right one follows the minus sign, each from its
        /// block or literal. For left s and right 2 the result is s-2.
        /// </summary>
        public override string BlocklyToScript()
        {
            var str = string.Empty;
            if (leftBlock != null)
                str += leftBlock.BlocklyToScript();
            else
                str += strLeft;
            str += "-";
            if (rightBlock != null)
                str += rightBlock.BlocklyToScript();
            else
                str += strRight;
            return str;
        }

        /// <summary>
        /// Like the base, returns only the bare expression and ignores indentation and next blocks.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            return this.BlocklyToScript();
        }
    }
}
