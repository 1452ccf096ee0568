/*
 * Recomputes derived attribute values held in an XML document. Evaluate loads the XML into a
 * DataSet and copies each formula-less attribute's current value into its newvalue. It then
 * evaluates each attribute's formula, pass after pass, until a pass computes nothing new. Each
 * formula is tokenized by the JalriTec.Parser held in the field p, and its tokens are pushed on a
 * stack. Every closing bracket hands the innermost call to EvaluateExpression, and EvaluateTokens
 * computes a constant that goes back on the stack; variable tokens are looked up through getValue.
 * A call whose input is not ready reports Error so its row is retried later, and once the
 * attributes settle the document formula is evaluated the same way before the DataSet is written
 * back as XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
namespace telteRo
{
    using System.Data;
    using System.IO;

    /// <summary>
    /// Implements IoitParser as a formula evaluator over an XML-backed DataSet. The only state kept
    /// between calls is the parser in p, whose errorMessage collects the exception text of one
    /// evaluation.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C6659361-1625-4746-931C-36014B146679")]
    public class veltevikParser : IoitParser
    {
        /// <summary>
        /// One parser instance is shared across calls. Its errorMessage is cleared at the start of
        /// each evaluation pass, so only messages from the last pass and the document formula
        /// reach the output.
        /// </summary>
        JalriTec.Parser p = new JalriTec.Parser();

        /// <summary>
        /// This method will convert the given xml to dataset and 
        /// re-calculate the dependent attributes and return back as xml.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public string Evaluate(string xml)
        {
            // All work is done in EvaluateExpressions. The returned string is the whole input
            // DataSet rewritten: attribute and document rows have newvalue and processed filled
            // where they could be computed, and the first error row carries the collected
            // messages.
            return EvaluateExpressions(xml);
        }

		/// <summary>
		/// Resolves one variable token to its text. The expression argument is used only to build
		/// the error message. When a prefix matches but the name has no row, this throws. Callers
		/// that need a value treat an empty result as not ready.
		/// </summary>
		public string getValue(string expression, string atr, DataTable dataTableAtr, DataTable dataTableSys)
		{
			// The first character selects the source: '$' looks up an attribute's newvalue, and
			// '#' looks up a system variable's value. Any other prefix gives "". An empty atr
			// throws IndexOutOfRangeException here. Spaces after a comma or bracket stay in the
			// token, so they are trimmed first.
			atr = atr.Trim();
			if (atr[0] == '$')
			{
				DataView dv;
				dv = new DataView(dataTableAtr);
				// Single quotes in the name are doubled so the RowFilter string literal stays well
				// formed. For example, a name Q'x filters as attributename='Q''x'.
				dv.RowFilter = "attributename='" + atr.Substring(1).Replace("'", "''") + "'";
				if (dv.Count > 0)
				{
					// Only the first row with that name is used; duplicate names are not detected.
					// A DBNull newvalue comes back as "" through ToString.
					return (dv[0]["newvalue"].ToString());
				}
				else
				{
					string errMsg = string.Format("Error while parsing expression [{0}].\nInvalid Attribute [{1}]", expression, atr.Trim());
					Exception err = new Exception(errMsg);
					throw err;
				}
			}
			else if (atr[0] == '#')
			{
				DataView dv;
				dv = new DataView(dataTableSys);
				// Same escaping as for attributes, applied to the variablename column of the
				// system variable table.
				dv.RowFilter = "variablename='" + atr.Substring(1).Replace("'", "''") + "'";
				if (dv.Count > 0)
				{
					// System variables are read from the value column, not newvalue, and
					// EvaluateExpressions never writes to this table, so their values stay as the
					// input supplied them.
					return (dv[0]["value"].ToString());
				}
				else
				{
					string errMsg = string.Format("Error while parsing expression [{0}].\nInvalid SystemVariable [{1}]", expression, atr.Trim());
					Exception err = new Exception(errMsg);
					throw err;
				}
			}
			return ("");
		}

		/// <summary>
		/// True while the attribute $atr names has an expression not evaluated yet, so its empty
		/// newvalue means "not ready" rather than a genuinely empty value.
		/// </summary>
		private bool isPending(string atr, DataTable dataTableAtr)
		{
			// The first character is dropped whatever it is, and the rest is looked up among
			// attributes only. A name with no row is never pending.
			atr = atr.Trim();
			DataView dv = new DataView(dataTableAtr);
			dv.RowFilter = "attributename='" + atr.Substring(1).Replace("'", "''") + "'";
			// All three must hold: a row exists, it has a non-empty formula, and that formula has
			// not been marked processed "1". A row without a formula is never pending, so its
			// empty newvalue counts as a real empty value.
			return dv.Count > 0 && dv[0]["expression"].ToString() != "" && dv[0]["processed"].ToString() != "1";
		}

        /// <summary>
        /// This method will evaluate the given Tokens
        /// </summary>
        /// <param name="tokens"></param>
        /// <param name="dataTableAtr"></param>
        /// <param name="dataTableSys"></param>
        /// <returns></returns>
        private JalriTec.MetaData EvaluateTokens(string expression, List<JalriTec.MetaData> tokens, DataTable dataTableAtr, DataTable dataTableSys)
        {
            // The branches below set the type to Constant on success, or to Error when an input is
            // not ready or a call fails.
            JalriTec.MetaData newMetaData = new JalriTec.MetaData();

            // The list arrives in pop order: last argument first, function token last. Reversing
            // it in place puts the function first and the arguments left to right. For example,
            // pushed tokens F, a, b pop as b, a, F and become F, a, b, so tokens[1] is the first
            // argument.
            tokens.Reverse();
            JalriTec.MetaData firstMetaData = tokens[0];

            // The function is chosen by its name, trimmed and compared case-insensitively, and
            // tokens[1], tokens[2] and tokens[3] are its positional arguments. A call with fewer
            // arguments than the function reads throws ArgumentOutOfRangeException from the list
            // indexer, which lands in that function's catch.
            if (tokens[0].currentTokenType == JalriTec.ETokenType.Function)
            {
                // PadLeft(value, width, padChar) left-pads value to at least width characters. For
                // example, value "7", width "3" and pad "0" give "007". A value already as wide as
                // width, or wider, comes back unchanged.
                if (tokens[0].currentToken.Trim().ToLower() == "PadLeft".ToLower())
                {
                    string val = "";
                    int len = 0;
                    string lenStr = "";
                    char pad = ' ';
                    string PadStr = "";

                    try
                    {

                        // Every argument is read this way: a variable token goes through getValue,
                        // a Constant is used as written, and any other token type leaves the
                        // argument as "". An empty variable value ends the call with Error rather
                        // than an exception, so the row is tried again on a later pass, after the
                        // referenced attribute may have been computed.
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            val = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (val == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            val = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (val == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            val = tokens[1].currentToken;
                        }

                        if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            lenStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (lenStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            lenStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (lenStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            lenStr = tokens[2].currentToken;
                        }

                        if (tokens[3].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            PadStr = getValue(expression, tokens[3].currentToken, dataTableAtr, dataTableSys);
                            if (PadStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[3].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            PadStr = getValue(expression, tokens[3].currentToken, dataTableAtr, dataTableSys);
                            if (PadStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[3].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            PadStr = tokens[3].currentToken;
                        }

                        // Conversions run only after all three arguments are read. A non-numeric
                        // width throws FormatException, and a negative width makes String.PadLeft
                        // throw ArgumentOutOfRangeException; both go to the catch.
                        len = Convert.ToInt32(lenStr);
                        // Convert.ToChar on a string needs exactly one character, so a pad of
                        // "00", or a pad left as "", throws FormatException.
                        pad = Convert.ToChar(PadStr);
                        newMetaData.currentToken = val.PadLeft(len, pad);
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        // The rethrown exception leaves EvaluateExpression unchanged. The per-row
                        // catch in EvaluateExpressions adds its text to errorMessage, and the row
                        // stays unprocessed.
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for PadLeft\n" +
                                          "1st argument: <" + val + "> [String] to be Padded\n" +
                                          "2nd argumnet: <" + lenStr + "> [Numeric] It determines minimum resultant width of the string\n" +
                                          "3rd argument: <" + PadStr + "> [Single Character String] Padding character\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "SubString".ToLower())
                {
                    string val = "";
                    // SubString(value, start, length) takes a 1-based start, unlike
                    // String.Substring.
                    int indexStr = 1;
                    string indexStrStr = "";
                    int lenStr = 0;
                    string lenStrStr = "";
                    try
                    {
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            val = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (val == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            val = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (val == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            val = tokens[1].currentToken;
                        }

                        if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            indexStrStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (indexStrStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            indexStrStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (indexStrStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            indexStrStr = tokens[2].currentToken;
                        }

                        if (tokens[3].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            lenStrStr = getValue(expression, tokens[3].currentToken, dataTableAtr, dataTableSys);
                            if (lenStrStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[3].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            lenStrStr = getValue(expression, tokens[3].currentToken, dataTableAtr, dataTableSys);
                            if (lenStrStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[3].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            lenStrStr = tokens[3].currentToken;
                        }

                        indexStr = Convert.ToInt32(indexStrStr);
                        // This converts the start to the 0-based index that String.Substring
                        // expects. For example, value "ABCDEF", start "2" and length "3" give
                        // index 1 and the result "BCD". A start of "0" becomes -1 and throws.
                        indexStr = indexStr - 1;
                        lenStr = Convert.ToInt32(lenStrStr);

                        // A start or length that runs past the end is not clipped but throws
                        // ArgumentOutOfRangeException. For "ABCDEF", start 5 with length 3 needs
                        // index 4 through 6 and fails.
                        newMetaData.currentToken = val.Substring(indexStr, lenStr);
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for SubString\n" +
                                          "1st argument: <" + val + "> [String] from which the SubString has to be obtained\n" +
                                          "2nd argumnet: <" + indexStrStr + "> [Numeric] Starting index of the SubString\n" +
                                          "3rd argument: <" + lenStrStr + "> [Numeric] Length of the SubString\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "Join".ToLower())
                {
                    try
                    {
                        string val = "";
                        // Join concatenates every argument in order and accepts any number of
                        // them. An attribute not evaluated yet returns Error, so the row can be
                        // retried on a later pass; a genuinely empty value joins as "".
                        for (int i = 1; i < tokens.Count; i++)
                        {
                            // The two variable token types differ here. A VarType1 value is
                            // appended even when empty. An empty VarType2 value stops the call
                            // only when isPending says its attribute still has an unevaluated
                            // formula.
                            if (tokens[i].currentTokenType == JalriTec.ETokenType.VarType1)
                            {
                                val += getValue(expression, tokens[i].currentToken, dataTableAtr, dataTableSys);
                            }
                            else if (tokens[i].currentTokenType == JalriTec.ETokenType.VarType2)
                            {
                                string part = getValue(expression, tokens[i].currentToken, dataTableAtr, dataTableSys);
                                if (part == "" && isPending(tokens[i].currentToken, dataTableAtr))
                                {
                                    newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                    return newMetaData;
                                }
                                val += part;
                            }
                            else if (tokens[i].currentTokenType == JalriTec.ETokenType.Constant)
                            {
                                // For example, arguments "A", a variable holding "" and "B" join
                                // to "AB". Argument tokens of any other type add nothing.
                                val += tokens[i].currentToken;
                            }
                        }
                        newMetaData.currentToken = val;
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax in Join\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "Space".ToLower())
                {
                    string cntStr = "";
                    try
                    {
                        // Space(count) returns count space characters.
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            cntStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (cntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            cntStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (cntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            cntStr = tokens[1].currentToken;
                        }

                        // A non-numeric count throws FormatException into the catch. For example,
                        // "3" gives three spaces, while 0 or any negative count skips the loop and
                        // yields "".
                        int cnt = Convert.ToInt32(cntStr);
                        string spaceStr = "";
                        for (int i = 0; i < cnt; i++)
                        {
                            spaceStr += " ";
                        }
                        newMetaData.currentToken = spaceStr;
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for Space\n" +
                                                     "1st argument: <" + cntStr + "> [Numeric] which is to be used to represent number of Spaces.\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "GetDate".ToLower())
                {
                    // Today, in the yyyyMMdd form of the other date functions.
                    newMetaData.currentToken = DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "CreationDate".ToLower())
                {
                    string val = "";
                    try
                    {
                        // CreationDate takes no arguments and reads the system variable named
                        // CreationDate through the '#' branch of getValue. An empty stored value
                        // is returned as "" rather than as Error.
                        val = getValue(expression, "#CreationDate", dataTableAtr, dataTableSys);
                        newMetaData.currentToken = val;
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for CreationDate\n" +
                                                     "CreationDate variable: <" + val + ">\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "AddDays".ToLower() || tokens[0].currentToken.Trim().ToLower() == "SubtractDays".ToLower())
                {
                    string dtStr = "";
                    string daysCntStr = "";
                    try
                    {
                        // The date and the count are both read before any conversion. If either is
                        // an empty variable, the call returns Error for a retry before any parsing
                        // happens.
                        DateTime dt = DateTime.Now;
                        int daysCnt = 0;
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            dtStr = tokens[1].currentToken;
                        }

                        if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            daysCntStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (daysCntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            daysCntStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (daysCntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            daysCntStr = tokens[2].currentToken;
                        }

                        // The date is read by position: characters 0-3 are the year, 4-5 the month
                        // and 6-7 the day. Text shorter than eight characters throws from
                        // Substring, and anything after the eighth character is ignored.
                        int yr = Convert.ToInt32(dtStr.Substring(0, 4));
                        int mon = Convert.ToInt32(dtStr.Substring(4, 2));
                        int day = Convert.ToInt32(dtStr.Substring(6, 2));

                        // The DateTime constructor validates the parts, so a month of 13, or a day
                        // past the end of its month, throws ArgumentOutOfRangeException into the
                        // catch.
                        dt = new DateTime(yr, mon, day);

                        daysCnt = Convert.ToInt32(daysCntStr);
                        // SubtractDays is AddDays with the count turned round.
                        if (tokens[0].currentToken.Trim().ToLower() == "SubtractDays".ToLower())
                            daysCnt = -daysCnt;

                        // AddDays crosses month and year boundaries, so day 31 of a month plus one
                        // day gives day 1 of the next month.
                        DateTime dt1 = dt.AddDays(daysCnt);

                        // The result is written back as zero-padded yyyyMMdd, the layout the date
                        // functions read, so date calls can be nested inside one another.
                        newMetaData.currentToken = dt1.Year.ToString().PadLeft(4, '0') +
                                                        dt1.Month.ToString().PadLeft(2, '0') +
                                                        dt1.Day.ToString().PadLeft(2, '0');
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for AddDays\n" +
                                          "1st argument: <" + dtStr + "> [DateTime] which is to be used to caculate new Date\n" +
                                          "2nd argumnet: <" + daysCntStr + "> [Numeric] Number of days to calculate new Date\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "AddMonths".ToLower() || tokens[0].currentToken.Trim().ToLower() == "SubtractMonths".ToLower())
                {
                    string dtStr = "";
                    string monCntStr = "";
                    try
                    {
                        // Same argument reading and yyyyMMdd parsing as the day functions, with a
                        // month count in place of a day count.
                        DateTime dt = DateTime.Now;
                        int monCnt = 0;
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            dtStr = tokens[1].currentToken;
                        }

                        if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            monCntStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (monCntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            monCntStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (monCntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            monCntStr = tokens[2].currentToken;
                        }

                        int yr = Convert.ToInt32(dtStr.Substring(0, 4));
                        int mon = Convert.ToInt32(dtStr.Substring(4, 2));
                        int day = Convert.ToInt32(dtStr.Substring(6, 2));

                        dt = new DateTime(yr, mon, day);

                        monCnt = Convert.ToInt32(monCntStr);
                        // SubtractMonths is AddMonths with the count turned round.
                        if (tokens[0].currentToken.Trim().ToLower() == "SubtractMonths".ToLower())
                            monCnt = -monCnt;

                        // AddMonths keeps the day but clamps it to the length of the target month,
                        // so day 31 moved one month into a 30-day month becomes day 30.
                        DateTime dt1 = dt.AddMonths(monCnt);

                        newMetaData.currentToken = dt1.Year.ToString().PadLeft(4, '0') +
                                                        dt1.Month.ToString().PadLeft(2, '0') +
                                                        dt1.Day.ToString().PadLeft(2, '0');
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for AddMonths\n" +
                                          "1st argument: <" + dtStr + "> [DateTime] which is to be used to caculate new Date\n" +
                                          "2nd argumnet: <" + monCntStr + "> [Numeric] Number of months to calculate new Date\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "AddYears".ToLower() || tokens[0].currentToken.Trim().ToLower() == "SubtractYears".ToLower())
                {
                    string dtStr = "";
                    string yrCntStr = "";
                    try
                    {
                        // Same pattern again, with a count of whole years.
                        DateTime dt = DateTime.Now;
                        int yrCnt = 0;
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            dtStr = tokens[1].currentToken;
                        }

                        if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            yrCntStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (yrCntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            yrCntStr = getValue(expression, tokens[2].currentToken, dataTableAtr, dataTableSys);
                            if (yrCntStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[2].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            yrCntStr = tokens[2].currentToken;
                        }

                        int yr = Convert.ToInt32(dtStr.Substring(0, 4));
                        int mon = Convert.ToInt32(dtStr.Substring(4, 2));
                        int day = Convert.ToInt32(dtStr.Substring(6, 2));
                        dt = new DateTime(yr, mon, day);

                        yrCnt = Convert.ToInt32(yrCntStr);
                        // SubtractYears is AddYears with the count turned round.
                        if (tokens[0].currentToken.Trim().ToLower() == "SubtractYears".ToLower())
                            yrCnt = -yrCnt;

                        // AddYears clamps a leap day moved into a non-leap year to the last day of
                        // that year's February.
                        DateTime dt1 = dt.AddYears(yrCnt);

                        newMetaData.currentToken = dt1.Year.ToString().PadLeft(4, '0') +
                                                        dt1.Month.ToString().PadLeft(2, '0') +
                                                        dt1.Day.ToString().PadLeft(2, '0');
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for AddYears\n" +
                                          "1st argument: <" + dtStr + "> [DateTime] which is to be used to caculate new Date\n" +
                                          "2nd argumnet: <" + yrCntStr + "> [Numeric] Number of years to calculate new Date\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "GetDD".ToLower())
                {
                    string dtStr = "";
                    try
                    {
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            dtStr = tokens[1].currentToken;
                        }

                        // GetDD, GetMM and GetYYYY parse all three parts with Convert.ToInt32 but
                        // never build a DateTime. Every part must therefore be numeric, yet the
                        // date is not checked for being real: a day field of 99 is returned as
                        // "99".
                        int yr = Convert.ToInt32(dtStr.Substring(0, 4));
                        int mon = Convert.ToInt32(dtStr.Substring(4, 2));
                        int day = Convert.ToInt32(dtStr.Substring(6, 2));

                        // Padding restores the two-digit form lost in the integer round trip. For
                        // example, a day field "05" parses to 5 and is returned as "05".
                        newMetaData.currentToken = day.ToString().PadLeft(2, '0');
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for GetDD\n" +
                                          "1st argument: <" + dtStr + "> [DateTime] whose date part needs to be extracted\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "GetMM".ToLower())
                {
                    string dtStr = "";
                    try
                    {
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            dtStr = tokens[1].currentToken;
                        }

                        int yr = Convert.ToInt32(dtStr.Substring(0, 4));
                        int mon = Convert.ToInt32(dtStr.Substring(4, 2));
                        int day = Convert.ToInt32(dtStr.Substring(6, 2));

                        // For example, a month field "07" parses to 7 and comes back as "07".
                        newMetaData.currentToken = mon.ToString().PadLeft(2, '0');
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for GetMM\n" +
                                          "1st argument: <" + dtStr + "> [DateTime] whose month part needs to be extracted\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else if (tokens[0].currentToken.Trim().ToLower() == "GetYYYY".ToLower())
                {
                    string dtStr = "";
                    try
                    {
                        if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType1)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.VarType2)
                        {
                            dtStr = getValue(expression, tokens[1].currentToken, dataTableAtr, dataTableSys);
                            if (dtStr == "")
                            {
                                newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                                return newMetaData;
                            }
                        }
                        else if (tokens[1].currentTokenType == JalriTec.ETokenType.Constant)
                        {
                            dtStr = tokens[1].currentToken;
                        }

                        int yr = Convert.ToInt32(dtStr.Substring(0, 4));
                        int mon = Convert.ToInt32(dtStr.Substring(4, 2));
                        int day = Convert.ToInt32(dtStr.Substring(6, 2));

                        // The year is padded to four digits, so a year field "0099" comes back as
                        // "0099" rather than "99".
                        newMetaData.currentToken = yr.ToString().PadLeft(4, '0');
                        newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
                    }
                    catch (Exception err)
                    {
                        newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                        Exception ex = new Exception("Invalid syntax for GetYYYY\n" +
                                          "1st argument: <" + dtStr + "> [DateTime] whose year part needs to be extracted\n"
                                        + err.Message + "\n\n" + err.StackTrace);
                        throw ex;
                    }
                }
                else
                {
                    // Any other function name throws at once. The pass loop records the message
                    // and leaves the row unprocessed, so the same message is raised again on each
                    // later pass.
                    newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                    string errMsg = string.Format("Error while parsing expression [{0}].\nInvalid function [{1}]", expression, tokens[0].currentToken.Trim());
                    Exception err = new Exception(errMsg);
                    throw err;
                }
            }
            else if (tokens[0].currentTokenType == JalriTec.ETokenType.VarType1)
            {
                // A bare variable with no function resolves directly.
                newMetaData.currentToken = getValue(expression, tokens[0].currentToken, dataTableAtr, dataTableSys);
                // The value is taken as found, even when empty; unlike the VarType2 branch, there
                // is no pending check here.
                newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
            }
            else if (tokens[0].currentTokenType == JalriTec.ETokenType.VarType2)
            {
                // An attribute not evaluated yet returns Error, so the reference is retried on a
                // later pass.
                newMetaData.currentToken = getValue(expression, tokens[0].currentToken, dataTableAtr, dataTableSys);
                // Only an empty value whose attribute still has an unevaluated formula counts as
                // not ready. An empty value for a row with no formula passes through as "".
                if (newMetaData.currentToken == "" && isPending(tokens[0].currentToken, dataTableAtr))
                {
                    newMetaData.currentTokenType = JalriTec.ETokenType.Error;
                    return newMetaData;
                }
                newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
            }
            else if (tokens[0].currentTokenType == JalriTec.ETokenType.Constant)
            {
                // A formula that is a single constant evaluates to itself. This is also the path
                // taken when an earlier result already on the stack is evaluated again.
                newMetaData.currentToken = tokens[0].currentToken;
                newMetaData.currentTokenType = JalriTec.ETokenType.Constant;
            }

            // If tokens[0] is of any other type, the result keeps the default token type of
            // MetaData.
            return newMetaData;
        }

        /// <summary>
        /// This method will evaluate the given MetaData stack for one Function.
        /// </summary>
        /// <param name="stack"></param>
        /// <param name="dataTableAtr"></param>
        /// <param name="dataTableSys"></param>
        /// <returns></returns>
        private bool EvaluateExpression(string expression, Stack<JalriTec.MetaData> stack, DataTable dataTableAtr, DataTable dataTableSys)
        {
            try
            {
                // Collects one call's tokens from the top of the shared stack and replaces them
                // with the call's result. Returning false means the call was not ready, and the
                // caller abandons the formula for this pass.
                List<JalriTec.MetaData> tokens = new List<JalriTec.MetaData>();
                JalriTec.MetaData metaDataTemp = null;

                do
                {
                    // Pops until a Function token has been taken or the stack is empty. Opening
                    // brackets are dropped; commas never reach the stack, because the scan in
                    // EvaluateExpressions skips them. For a formula with no function call, this
                    // drains the whole stack.
                    metaDataTemp = stack.Pop();

                    if (metaDataTemp.currentTokenType != JalriTec.ETokenType.OpeningBracket)
                    {
                        tokens.Add(metaDataTemp);
                    }

                }
                while (stack.Count > 0 && metaDataTemp.currentTokenType != JalriTec.ETokenType.Function);

                // EvaluateTokens may throw; the catch below passes the exception on unchanged.
                JalriTec.MetaData newMetaData = EvaluateTokens(expression, tokens, dataTableAtr, dataTableSys);
                if (newMetaData.currentTokenType == JalriTec.ETokenType.Error)
                {
                    // On Error nothing is pushed back. The popped tokens are gone, which is why
                    // the caller rebuilds the stack from the formula on the next pass.
                    return false;
                }
                // Pushing the result as a Constant lets an enclosing call take it as an ordinary
                // argument. For example, in Join(PadLeft(x,3,0),y) the first closing bracket
                // replaces PadLeft and its arguments with the padded text. Then y is pushed, and
                // the second closing bracket evaluates Join over that text and y.
                stack.Push(newMetaData);
                return true;
            }
            catch
            {
                // A bare throw keeps the original stack trace, so the text recorded by the per-row
                // catch in EvaluateExpressions points at the failing function.
                throw;
            }
        }

        /// <summary>
        /// This method will evaluate the given xml.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        private string EvaluateExpressions(string xml)
        {
            // Each call builds a new DataSet from its input, so no table contents survive between
            // calls.
            DataSet ds = new DataSet();
            StringReader stringReader = new StringReader(xml);

            // The code needs tables named systemvariable, attribute, document and error. The
            // attribute table needs attributename, expression, currentvalue, newvalue and
            // processed columns, and document and error each need a first row. A table that is
            // absent comes back as null and fails where it is first used.
            ds.ReadXml(stringReader);
            DataTable dataTableSys = ds.Tables["systemvariable"];
            DataTable dataTableAtr = ds.Tables["attribute"];
            DataTable dataTableDoc = ds.Tables["document"];
            DataTable dataTableErr = ds.Tables["error"];
            // This seeding step counts an attribute with no formula but with a current value as
            // already computed, so formulas can read it through newvalue.
            for (int i = 0; i < dataTableAtr.Rows.Count; i++)
            {
                // For example, expression "" with currentvalue "12" gives newvalue "12" and
                // processed "1". Expression "" with currentvalue "" leaves the row and its
                // incoming newvalue untouched.
                if (dataTableAtr.Rows[i]["expression"].ToString() == "" && dataTableAtr.Rows[i]["currentvalue"].ToString() != "")
                {
                    dataTableAtr.Rows[i]["newvalue"] = dataTableAtr.Rows[i]["currentvalue"];
                    dataTableAtr.Rows[i]["processed"] = "1";
                }
            }

            // processStatus records whether a pass computed at least one row. Passes repeat until
            // one computes none, so a formula that depends on itself, directly or through others,
            // stays unprocessed.
            bool processStatus;
            do
            {
                // Each pass that sets processStatus marks at least one more row processed for
                // good. The loop therefore runs at most once per formula row, plus one final pass
                // that finds nothing to do.
                processStatus = false;
                p.errorMessage = "";
                // attribute holds the current row's formula text, not the attribute's name. It is
                // also the expression shown in error messages for that row.
                string attribute = null;
                // For example, suppose row A's formula takes a SubString of attribute B, B's
                // formula is GetDate, and B's newvalue is still empty when A is reached. Pass 1
                // marks A not ready and computes B. Pass 2 computes A. Pass 3 finds nothing new
                // and ends the loop.
                for (int i = 0; i < dataTableAtr.Rows.Count; i++)
                {
                    try
                    {
                        // An empty cell arrives as DBNull, whose ToString is "", so rows without a
                        // formula are skipped here.
                        if (dataTableAtr.Rows[i]["expression"] == null || dataTableAtr.Rows[i]["expression"].ToString() == "")
                            continue;
                        attribute = dataTableAtr.Rows[i]["expression"].ToString();
                        // Rows finished in an earlier pass, or seeded above, are skipped, so each
                        // formula is computed successfully at most once.
                        if (dataTableAtr.Rows[i]["processed"].ToString() == "1")
                            continue;

                        // A fresh stack is built for each row. The only state carried from row to
                        // row is the table contents and p.errorMessage.
                        List<JalriTec.MetaData> metaDataList = p.Tokenize(attribute);
                        List<JalriTec.MetaData> tokensTotalList = new List<JalriTec.MetaData>();
                        Stack<JalriTec.MetaData> tokensTotalStack = new Stack<JalriTec.MetaData>();
                        tokensTotalStack.Clear();
                        bool processed = true;
                        // Commas are dropped because argument positions come from stack order
                        // alone. Every other token is pushed, and each closing bracket evaluates
                        // the innermost open call.
                        for (int j = 0; j < metaDataList.Count; j++)
                        {
                            if (metaDataList[j].currentTokenType != JalriTec.ETokenType.ClosingBracket)
                            {
                                if (metaDataList[j].currentTokenType != JalriTec.ETokenType.Comma)
                                {
                                    tokensTotalStack.Push(metaDataList[j]);
                                }
                            }
                            else
                            {
                                // The first call that is not ready stops the scan, and the rest of
                                // the formula is not looked at in this pass.
                                processed = EvaluateExpression(attribute, tokensTotalStack, dataTableAtr, dataTableSys);
                                if (!processed)
                                    break;
                            }
                        }
                        // Tokens left after the scan get one more evaluation. This covers a
                        // formula that is just a variable or constant, and a function result
                        // already on the stack, which comes back as the same text.
                        if (processed && tokensTotalStack.Count > 0)
                        {
                            processed = EvaluateExpression(attribute, tokensTotalStack, dataTableAtr, dataTableSys);
                        }
                        if (!processed)
                        {
                            // An empty newvalue on a row whose formula is still unprocessed is
                            // exactly what isPending and the empty-value checks treat as not
                            // ready. Clearing it here keeps dependent formulas waiting.
                            dataTableAtr.Rows[i]["newvalue"] = "";
                            continue;
                        }

                        JalriTec.MetaData metaDataVal = tokensTotalStack.Pop();
                        // processStatus becomes true only here, after a row is fully computed. A
                        // pass in which every remaining row is not ready or throws therefore ends
                        // the loop.
                        processStatus = true;
                        dataTableAtr.Rows[i]["newvalue"] = metaDataVal.currentToken;
                        dataTableAtr.Rows[i]["processed"] = "1";

                    }
                    catch (Exception err)
                    {
                        // Exceptions are not fatal to the pass. The message and stack trace are
                        // appended to the parser's errorMessage, and the loop moves on to the next
                        // row. The row stays unprocessed and is retried; errorMessage is cleared
                        // at the start of each pass, so the error appears only once.
                        p.errorMessage = p.errorMessage + "\n" + err.Message + "\n" + err.StackTrace;
                    }
                }
            } while (processStatus);

            // The document formula is read from the document table's first row. It is evaluated
            // once, after the attribute passes, so it sees every attribute value those passes
            // could compute.
            string documentExp = dataTableDoc.Rows[0]["expression"].ToString();
            if (documentExp != null && documentExp != "")
            {
                try
                {
                    // This uses the same token scan as for attributes, with documentExp as the
                    // expression shown in errors. An input that is not ready here gets no retry:
                    // newvalue becomes "" and processed keeps its incoming value.
                    List<JalriTec.MetaData> metaDataList = p.Tokenize(documentExp);
                    List<JalriTec.MetaData> tokensTotalList = new List<JalriTec.MetaData>();
                    Stack<JalriTec.MetaData> tokensTotalStack = new Stack<JalriTec.MetaData>();
                    tokensTotalStack.Clear();
                    bool processed = true;
                    for (int j = 0; j < metaDataList.Count; j++)
                    {
                        if (metaDataList[j].currentTokenType != JalriTec.ETokenType.ClosingBracket)
                        {
                            if (metaDataList[j].currentTokenType != JalriTec.ETokenType.Comma)
                            {
                                tokensTotalStack.Push(metaDataList[j]);
                            }
                        }
                        else
                        {
                            processed = EvaluateExpression(documentExp, tokensTotalStack, dataTableAtr, dataTableSys);
                            if (!processed)
                                break;
                        }
                    }
                    if (processed && tokensTotalStack.Count > 0)
                    {
                        processed = EvaluateExpression(documentExp, tokensTotalStack, dataTableAtr, dataTableSys);
                    }
                    if (!processed)
                    {
                        dataTableDoc.Rows[0]["newvalue"] = "";
                    }
                    else
                    {
                        // On success, the document row gets its value and processed "1", like an
                        // attribute row.
                        JalriTec.MetaData metaDataVal = tokensTotalStack.Pop();
                        processStatus = true;
                        dataTableDoc.Rows[0]["newvalue"] = metaDataVal.currentToken;
                        dataTableDoc.Rows[0]["processed"] = "1";
                    }
                }
                catch (Exception err)
                {
                    // Errors from the document formula are appended after those collected in the
                    // last attribute pass.
                    p.errorMessage = p.errorMessage + "\n" + err.Message + "\n" + err.StackTrace;
                }
            }

            // The error row receives everything collected in errorMessage. This is "" when neither
            // the last pass nor the document formula raised an exception.
            dataTableErr.Rows[0]["message"] = p.errorMessage;

            // AcceptChanges commits the edits, so every row is in the Unchanged state when the
            // DataSet is written.
            ds.AcceptChanges();
            MemoryStream stream = new MemoryStream();
            // WriteXml writes the current data of every table, including the system variables,
            // which the passes leave as read.
            ds.WriteXml(stream);
            Byte[] xmlByteArray = stream.ToArray();
            // The bytes are decoded as UTF-8, the encoding WriteXml uses for the stream.
            return Encoding.UTF8.GetString(xmlByteArray);
        }
    }
}
