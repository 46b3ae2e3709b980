/*
 * A value block for the wid_val widget that reports BlocklyType.ValBlock; every other behavior is
 * inherited from ControlBasicValueBlockly.
 */
using ATKControl;
using RenroNo.Util;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklyValue
{
    class ValBlockly : ControlBasicValueBlockly
    {
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.ValBlock;
            }
        }
        public override wid_type type
        {
            get
            {
                return wid_type.wid_val;
            }
        }
        /// <summary>
        /// The position goes unchanged to the base constructor, and only the ControlTypeName label
        /// is set here.
        /// </summary>
        public ValBlockly(int x, int y) : base(x, y)
        {
            this.ControlTypeName = "变量";
        }

    }
}
