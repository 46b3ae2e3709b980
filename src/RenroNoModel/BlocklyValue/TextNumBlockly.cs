/*
 * A value block that reports BlocklyType.TextNumBlock; its widget type is TXT_NUMBER, not a
 * wid_-prefixed member, and every other behavior is inherited from ControlBasicValueBlockly.
 */
using ATKControl;
using RenroNo.Util;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklyValue
{
    class TextNumBlockly : ControlBasicValueBlockly
    {
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.TextNumBlock;
            }
        }

        public override wid_type type
        {
            get
            {
                return wid_type.TXT_NUMBER;
            }
        }

        /// <summary>
        /// The position goes unchanged to the base constructor; only ControlTypeName is set.
        /// </summary>
        public TextNumBlockly(int x, int y) : base(x, y)
        {

            this.ControlTypeName = "数值文本";
        }


    }
}
