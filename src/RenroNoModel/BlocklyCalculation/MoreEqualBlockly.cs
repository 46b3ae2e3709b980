/*
 * Greater-or-equal comparison block on BoolValueBlockly, setting only the sign ">=" and level 5.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class MoreEqualBlockly :BoolValueBlockly, IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public MoreEqualBlockly():this (0, 0)
        {
        }
        public MoreEqualBlockly(int x, int y) : base(x, y)
        {
            sign = ">=";
            // It has the same level as the other comparisons, so all comparisons are treated alike
            // when bracketing.
            OperationLev = 5;
        }
    }
}
