/*
 * Gives seven node kinds the numbers 1 through 7. No member is 0, so default(JSONBinaryTag)
 * matches none of them.
 */
using System;

namespace SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
