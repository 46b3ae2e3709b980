namespace RenroNo.SynoTro
{
    /// <summary>
    /// 工作空间的光标与输入法状态
    /// </summary>
    public class CursorAndIME
    {
    }
}
