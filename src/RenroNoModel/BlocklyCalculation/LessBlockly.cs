/*
 * Less-than comparison block built on BoolValueBlockly; it differs only in its sign "<" and its
 * precedence level.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class LessBlockly : BoolValueBlockly,IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public LessBlockly():this(0, 0)
        {
        }
        public LessBlockly(int x, int y) : base(x, y)
        {
            sign = "<";
            // Level 5 is shared by all comparisons, between arithmetic (3–4) and AND (6).
            OperationLev = 5;
        }
    }
}
