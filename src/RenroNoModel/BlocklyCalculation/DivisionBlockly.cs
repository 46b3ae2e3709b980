/*
 * Division block: the numeric two-operand block with sign "/" and precedence level 3.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class DivisionBlockly : NumOperationAddBlockly,IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;
        #endregion
        public DivisionBlockly():this(0, 0)
        {
        }
        public DivisionBlockly(int x, int y) : base(x, y)
        {
            sign = "/";
            // Level 3 equals * and % and sits below 4 for -, so these are the tightest-binding
            // shown operators.
            OperationLev = 3;
        }
    }
}
