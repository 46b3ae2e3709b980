/*
 * Edit slots for inline editing: EditTxt0 to EditTxt8 take values 0 to 8, and EditCmb0 to EditCmb4
 * take 32 to 36.
 */
namespace RenroNo.RenroNoEventTool
{
    public enum EditMode
    {
        EditTxt0 = 0,
        EditTxt1,
        EditTxt2,
        EditTxt3,
        EditTxt4,
        EditTxt5,
        EditTxt6,
        EditTxt7,
        EditTxt8,

        EditCmb0 = 32,
        EditCmb1,
        EditCmb2,
        EditCmb3,
        EditCmb4
    }
}
