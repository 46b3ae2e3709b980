/*
 * A value block for the wid_textslider widget that reports BlocklyType.TextSliderBlock; every
 * other behavior is inherited from ControlBasicValueBlockly.
 */
using ATKControl;
using RenroNo.Util;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklyValue
{
    class TextSliderBlockly : ControlBasicValueBlockly
    {
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.TextSliderBlock;
            }
        }
        public override wid_type type
        {
            get
            {
                return wid_type.wid_textslider;
            }
        }
        /// <summary>
        /// The position goes unchanged to the base constructor, and only the ControlTypeName label
        /// is set here.
        /// </summary>
        public TextSliderBlockly(int x, int y) : base(x, y)
        {
            this.ControlTypeName = "滑动文本";
        }


    }
}
