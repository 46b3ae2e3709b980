/*
 * Kinds combine with |, so Process | BoolFunBlock is 5; test one kind with HasFlag or &.
 */
using System;

namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// 积木功能类型；一个积木可兼有几种，故每个成员各占一位
    /// </summary>
    [Flags]
    public enum BlockltFunType
    {
        Process = 1,
        ValueFunBlock = 2,
        BoolFunBlock = 4,
        ElseFunBlock = 8,
        ElseIfFunBlock = 16,
        Variable = 32,
        NumCalculation = 64,
        OperFunBlock = 128
    }
}
