/*
 * Less-or-equal comparison block built on BoolValueBlockly, setting only the sign "<=" and level
 * 5.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class LessEqualBlockly : BoolValueBlockly, IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public LessEqualBlockly():this(0, 0)
        {
        }
        public LessEqualBlockly(int x, int y) : base(x, y)
        {
            sign = "<=";
            // Level 5 sits above arithmetic and below AND, so an AND parent leaves it unbracketed.
            OperationLev = 5;
        }
    }
}
