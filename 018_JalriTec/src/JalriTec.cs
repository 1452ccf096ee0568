/*
 * Declares the token kinds the parser reports for a position in an expression, which ExprBldr maps
 * to colors, and an internal set of metadata attribute names numbered from zero.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.Win32;

namespace JalriTec
{
    //--------------------------------------------------------------
    public enum ETokenType
    //--------------------------------------------------------------
    {
        Constant,
        VarType1,
        VarType2,
        Function,
        Enum,
        /// <summary>
        /// Void has no color in Colorize and so stays black.
        /// </summary>
        Void
    }

    //--------------------------------------------------------------
    enum EMetaInfoAttributes : int
    //--------------------------------------------------------------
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
