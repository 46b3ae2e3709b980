/*
 * Remainder block on the numeric two-operand base: its sign is "%", both operands start as 1, and
 * its level is 3.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class RemainderBlockly : NumOperationAddBlockly, IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;
        #endregion
        public RemainderBlockly():this(0, 0)
        {
            sign = "%";
        }
        public RemainderBlockly(int x, int y) : base(x, y)
        {
            sign = "%";
            strLeft = "1";
            strRight = "1";
            // Level 3 equals * and /, one step tighter than - at level 4.
            OperationLev = 3;
        }
    }
}
