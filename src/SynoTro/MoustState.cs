/*
 * Six mouse interaction states: none, two block-selection stages, moving, editing, frame
 * selection.
 */
namespace RenroNo.SynoTro
{
    public enum MoustState
    {
        None,
        SelectBlockPrepare,
        SelectBlock,
        MoveBlock,
        EditBlock,
        FrameSelection
    }
}
