/*
 * Declares the token kinds that Parser assigns to each piece of an expression, plus a set of
 * metadata attribute names internal to the assembly.
 */
using System;

namespace JalriTec
{
    public enum ETokenType
    {
        Constant,
        VarType1,
        VarType2,
        Function,
        Enum,
        Void,
        ClosingBracket,
        OpeningBracket,
        Comma,
        Error
    }
    enum EMetaInfoAttributes
    {
        CurrentToken,
        CurrentTokenType,
        CurrentTokenDataType,
        StartMark,
        Length,
        Function,
        ParameterNumber,
        ParameterDataType,
        ParameterDataName
    }
}
