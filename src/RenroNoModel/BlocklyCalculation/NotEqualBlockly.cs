/*
 * Inequality comparison block on BoolValueBlockly, setting the sign "!=" and level 5.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class NotEqualBlockly : BoolValueBlockly, IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public NotEqualBlockly():this(0, 0)
        {
            // The chained constructor has already set this sign and level 5, so this assignment
            // leaves the state as it was.
            sign = "!=";
        }
        public NotEqualBlockly(int x, int y) : base(x, y)
        {
            sign = "!=";
            OperationLev = 5;
        }
    }
}
