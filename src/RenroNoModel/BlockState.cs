/*
 * States a block can be in during canvas work: none, selected by a click or by a dragged frame,
 * content being edited, or waiting to be spliced at a given connection.
 */
namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// 积木状态：选中、编辑内容，或等待把拖动的积木拼接到某个接口
    /// </summary>
    public enum BlockState
    {
        None,
        Select,
        Select_Frame,
        EditContent,
        EditContentCmb,
        WaitNextSplic,
        WaitUpSplic,
        WaitSubSplic,
        WaitSubSplic2,
        WaitSubSplic3,
        WaitSubSplic4,
        WaitSubSplic5,
        WaitSubSplic6,
        WaitSubSplic7,
        WaitSubSplicProcess,
        WaitSubSplicProcess2
    }
}
