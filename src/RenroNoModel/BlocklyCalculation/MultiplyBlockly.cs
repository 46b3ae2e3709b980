/*
 * Multiplication block: the numeric two-operand block with sign "*" and level 3.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class MultiplyBlockly : NumOperationAddBlockly
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;
        #endregion
        public MultiplyBlockly():this(0, 0)
        {
        }
        public MultiplyBlockly(int x, int y) : base(x, y)
        {
            sign = "*";
            // Level 3 matches / and %, the tightest-binding level among the shown blocks.
            OperationLev = 3;
        }
    }
}
