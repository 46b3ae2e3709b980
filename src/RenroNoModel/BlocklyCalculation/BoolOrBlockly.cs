/*
 * OR block: reuses the AND block's layout, drawing, clicks and splicing, and only changes the
 * sign, sets precedence level 7 and emits || instead of &&.
 */
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.SynoTro;
using RenroNo.Util;
using System.Drawing.Drawing2D;
using RenroNo.RenroNoEventTool;
using System.Text;
using ATKControl;
using System.Linq;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.MInterface;

namespace RenroNo.RenroNoModel.BlocklyCalculation
{
    internal class BoolOrBlockly : BoolAndBlockly
    {
        #region 属性
        public override BlockltFunType BlocklyFunType => BlockltFunType.BoolFunBlock;
        #endregion
        public BoolOrBlockly():this(0, 0)
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="x">横坐标</param>
        /// <param name="y">纵坐标</param> 
        public BoolOrBlockly(int x, int y) :base(x,y)
        {
            sign = "或";
            // Level 7 is above AND's 6, so an AND parent brackets an OR operand.
            OperationLev = 7;
        }

        #region 文本转换
        public override string BlocklyToScript()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (leftBlock != null)
            {
                IOperation isOperation = leftBlock as IOperation;
                // An operand on either side is bracketed if its level is above 7 or it is an AND
                // block. Because BoolOrBlockly derives from BoolAndBlockly, a nested OR also
                // matches and is bracketed. Example: a left AND emitting a&&b and right text c
                // give (a&&b)||c.
                if (isOperation != null && isOperation.OperationLev > OperationLev||leftBlock is BoolAndBlockly)
                {
                    stringBuilder.Append("(" + leftBlock.BlocklyToScript() + ")");
                }
                else
                    stringBuilder.Append(leftBlock.BlocklyToScript());
            }
            else
            {
                stringBuilder.Append(strLeft);
            }
            stringBuilder.Append("||");
            if (rightBlock != null)
            {
                IOperation isOperation = rightBlock as IOperation;
                if (isOperation != null && isOperation.OperationLev > OperationLev||rightBlock is BoolAndBlockly)
                {
                    stringBuilder.Append("(" + rightBlock.BlocklyToScript() + ")");
                }
                else
                    stringBuilder.Append(rightBlock.BlocklyToScript());
            }
            else
            {
                stringBuilder.Append(strRight);
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
