/*
 * None, the default value 0, means neither side is being edited.
 */
namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// 积木正在编辑的文本：无、左边或右边
    /// </summary>
    public enum BlocklyStrEditType
    {
        None,
        Left,
        Right
    }
}
