/*
 * Declares four interfaces with no access modifier, so they are internal: a float content
 * rectangle, a BlocklyAdded callback, point and rectangle range checks, and a settable
 * OperationLev.
 */
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using System.Drawing;

namespace RenroNo.RenroNoModel.MInterface
{
    interface IEditBlocklyContent
    {
        RectangleF ContentRec { get; set; }
    }

    interface IUICallBackInterface
    {
        void BlocklyAdded();
    }

    interface ISubBlockSplic
    {
        bool CheckSubRange(Point point);
        bool CheckSubRange(Rectangle rect);
    }

    interface IOperation
    {
        int OperationLev { get; set; }
    }
}
