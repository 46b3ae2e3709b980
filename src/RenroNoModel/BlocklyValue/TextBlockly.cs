/*
 * Pairs BlocklyType.TextBlock with the wid_text widget type and a label string, adding nothing
 * else to ControlBasicValueBlockly, which supplies the rest of the behavior.
 */
using ATKControl;
using RenroNo.Util;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklyValue
{
    /// <summary>
    /// Value block for a plain text widget (wid_text).
    /// </summary>
    class TextBlockly : ControlBasicValueBlockly
    {
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.TextBlock;
            }
        }

        public override wid_type type
        {
            get
            {
                return wid_type.wid_text;
            }
        }

        /// <summary>
        /// The position goes unchanged to the base constructor, and only the ControlTypeName label
        /// is set here.
        /// </summary>
        public TextBlockly(int x, int y) : base(x, y)
        {
            this.ControlTypeName = "文本";
        }


    }
}
