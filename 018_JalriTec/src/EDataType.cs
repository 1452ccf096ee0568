/*
 * Names data kinds, with Undefined first as the zero-valued default.
 */
using System;

namespace JalriTec
{
    //========================================================
    public enum EDataType
    {
        Undefined,
        Void,
        String,
        Numeric,
        DateTime,
        Enum
    }
}
