/*
 * Greater-than comparison block on BoolValueBlockly, setting only the sign ">" and level 5.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class MoreBlockly : BoolValueBlockly, IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public MoreBlockly():this(0, 0)
        {
        }
    public MoreBlockly(int x, int y) : base(x, y)
        {
            sign = ">";
            // At level 5 it is written without brackets under an AND (6) or OR (7) parent.
            OperationLev = 5;
        }
    }
}
