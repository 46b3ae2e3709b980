/*
 * A value block that reports BlocklyType.VideoBlock with the VIDEO widget type; every other
 * behavior is inherited from ControlBasicValueBlockly.
 */
using ATKControl;
using RenroNo.Util;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.BlocklyValue
{
    class VideoBlockly : ControlBasicValueBlockly
    {
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.VideoBlock;
            }
        }
        public override wid_type type
        {
            get
            {
                return wid_type.VIDEO;
            }
        }
        /// <summary>
        /// The position goes unchanged to the base constructor, and only the ControlTypeName label
        /// is set here.
        /// </summary>
        public VideoBlockly(int x, int y) : base(x, y)
        {
            this.ControlTypeName = "视频";
        }
        

    }
}
