/*
 * Subtraction block on the numeric two-operand base: its sign is "-", both operands start as 1,
 * and its level is 4.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using ATKControl;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.Util;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class NumLessBlockly : NumOperationAddBlockly, IOperation
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;
        #endregion
        public NumLessBlockly():this(0, 0)
        {
            sign = "-";
        }
        public NumLessBlockly(int x,int y):base(x,y)
        {
            sign = "-";
            strLeft = "1";
            strRight = "1";
            // Level 4 sits between * / % (3) and comparisons (5), so an AND parent never brackets
            // it.
            OperationLev = 4;
        }
    }
}
