/*
 * Four kinds of attribute value: string, value, color and enum.
 */
using System;

namespace RenroNo.RenroNoModel.BELMEZAControlAttrInfo
{
    public enum AttrValueType
    {
        String,
        Value,
        Color,
        Enum
    }
}
