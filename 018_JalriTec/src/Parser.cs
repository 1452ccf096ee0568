/*
 * Parses expressions of names, parentheses, commas and double-quoted literals against text lists
 * of enum values, two prefixed variable kinds and function signatures. Assigning a list, prefix or
 * separator rebuilds the matching DataTable, and the variable and function fills also store each
 * entry's hint in Hints. GetMetaData finds the caret token, the enclosing function and 1-based
 * parameter number, asks GetParamInfo for that parameter's declared type, classifies the token and
 * records the result in the trace table. GetChoices lists names that suit a parameter, and
 * ReplaceToken swaps the caret token for another.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace JalriTec
{
	internal class Parser
	{
		/// <summary>
		/// Rows of (name, type): name is EnumPrefix plus the value text, type is the enum type the
		/// value belongs to.
		/// </summary>
		public DataTable dataTableEnums;
		private string[] _EnumList;
		public DataTable dataTableVarType1s;
		private string[] _VarType1List;
		public DataTable dataTableVarType2s;
		private string[] _VarType2List;
		/// <summary>
		/// Rows of (function, name, type, signature, paramcount) built by FillFunctions; type holds
		/// the return type and signature the text between the parentheses.
		/// </summary>
		public DataTable dataTableFunctions;
		private string[] _FunctionList;
		/// <summary>
		/// Attribute/Value rows describing the most recent GetMetaData result.
		/// </summary>
		public DataTable dataTableTrace;
		private char _EnumPrefix = '@';
		private char _EnumSeperator = ' ';
		private bool _VarType1Enabled = true;
		private string _VarType1Name = "VarType1";
		private char _VarType1Prefix = '#';
		private char _VarType1Seperator = ' ';
		private bool _VarType2Enabled = true;
		private string _VarType2Name = "VarType2";
		private char _VarType2Prefix = '$';
		private char _VarType2Seperator = ' ';
		/// <summary>
		/// Hint text keyed by lowercase prefixed variable name or lowercase function name. The fill
		/// methods overwrite a recurring key but never clear the dictionary, so keys from earlier
		/// lists remain; enum entries add nothing.
		/// </summary>
		private Dictionary<string, string>  _Hints =  new Dictionary<string, string>();

		public string[] EnumList {
			get { return _EnumList; }
			set {
				_EnumList = value;
				FillEnums();
			}
		}

		public char EnumPrefix {
			get { return _EnumPrefix; }
			set {
				// A zero char restores the default '@'; either way the table is rebuilt so every
				// stored name carries the current prefix.
				if (value == 0) {
					_EnumPrefix = '@';
					FillEnums();
					return;
				}
				_EnumPrefix = value;
				FillEnums();
			}
		}

		public char EnumSeperator {
			get { return _EnumSeperator; }
			set {
				if (value == 0) {
					_EnumSeperator = ' ';
				} else {
					_EnumSeperator = value;
				}
				FillEnums();
			}
		}

		public string[] VarType1List {
			get { return _VarType1List; }
			set {
				_VarType1List = value;
				FillVarType1s();
			}
		}

		public bool VarType1Enabled {
			get { return _VarType1Enabled; }
			set { _VarType1Enabled = value; }
		}

		public string VarType1Name {
			get { return _VarType1Name; }
			set {
				if (value == null) {
                    _VarType1Name = "VarType1";
					return;
				}
				_VarType1Name = value;
			}
		}

		public char VarType1Prefix {
			get { return _VarType1Prefix; }
			set {
				// Unlike the other prefix setters, zero keeps the current prefix instead of
				// restoring a default; the table is still rebuilt.
				if (value != 0) {
					_VarType1Prefix = value;
				}
				FillVarType1s();
			}
		}

		public char VarType1Seperator {
			get { return  _VarType1Seperator; }
			set {
				if (value == 0) {
					_VarType1Seperator = ' ';
				} else {
					_VarType1Seperator = value;
				}
				FillVarType1s();
			}
		}

		public string[] VarType2List {
			get { return _VarType2List; }
			set {
				_VarType2List = value;
				FillVarType2s();
			}
		}

		public bool VarType2Enabled {
			get { return _VarType2Enabled; }
			set { _VarType2Enabled = value; }
		}

		public string VarType2Name {
			get { return _VarType2Name; }
			set {
				if (value == null) {
                    _VarType2Name = "VarType2";
					return;
				}
				_VarType2Name = value;
			}
		}

		public char VarType2Prefix {
			get { return _VarType2Prefix; }
			set {
				if (value == 0) {
					_VarType2Prefix = '$';
					FillVarType2s();
					return;
				}
				_VarType2Prefix = value;
				FillVarType2s();
			}
		}

		public char VarType2Seperator {
			get { return _VarType2Seperator; }
			set {
				if (value == 0) {
					_VarType2Seperator = ' ';
				} else {
					_VarType2Seperator = value;
				}
				FillVarType2s();
			}
		}

		public Dictionary<string, string> Hints {
			get { return _Hints; }
		}

		public string[] FunctionList {
			get { return _FunctionList; }
			set {
				_FunctionList = value;
				FillFunctions();
			}
		}

		public void FillEnums()
		{
			  string[] arr, parts;
			  DataRow enumRow;
			  string enumStr;

			  // Cleared first so each fill replaces the rows rather than appending to them.
			  dataTableEnums.Clear();
			  if ((_EnumList == null))
				   return;
			  for (int i = 0; i <= _EnumList.Length - 1; i ++ )
			  {
				  enumStr = _EnumList[i].Trim();

				  // strip out any hints
				  arr = enumStr.Split('|');

				  enumStr = arr[0].Trim();

				  parts = enumStr.Split(_EnumSeperator);
				  enumRow = dataTableEnums.NewRow();
				  enumRow["type"] = parts[0].Trim();
				  enumRow["name"] = _EnumPrefix + enumStr.Substring(parts[0].Length).Trim();
				  dataTableEnums.Rows.Add(enumRow);
			  }

		}


		/// <summary>
		/// Parses VarType1List entries into dataTableVarType1s the same way FillEnums does, but
		/// keeps the hint: Hints maps the lowercase name to the trimmed text after '|', or to an
		/// empty string when there is none. Example: 'numeric total|Running sum' gives type
		/// 'numeric', name '#total' and Hints['#total'] = 'Running sum'.
		/// </summary>
		private void FillVarType1s()
		{
			string varType1Str;
			string[] arr, parts;
			DataRow varType;

			  dataTableVarType1s.Clear();
			  if ((_VarType1List == null))
				   return;
			  
			  for (int i = 0; i <= _VarType1List.Length - 1; i ++ )
			  {
				  varType1Str = _VarType1List[i].Trim();
				  // strip out any hints
				  arr = varType1Str.Split('|');

				  varType1Str = arr[0].Trim();
				  parts = varType1Str.Split(_VarType1Seperator);
				  varType = dataTableVarType1s.NewRow();
				  varType["type"] = parts[0].Trim();
				  varType["name"] = _VarType1Prefix + varType1Str.Substring(parts[0].Length).Trim();
				  // Split returns at least one element, so arr[1] exists only when the entry
				  // contains '|'. Removing before Add makes a repeated name overwrite its hint
				  // instead of making Add throw on the duplicate key.
				  if (arr.Length > 1 && arr[1] != null) {
					  if (Hints.ContainsKey(varType["name"].ToString().ToLower())) {
						  Hints.Remove(varType["name"].ToString().ToLower());
					  }
					  Hints.Add(varType["name"].ToString().ToLower(), (arr[1].Trim()));
				  } else {
					  if (Hints.ContainsKey(varType["name"].ToString().ToLower())) {
						  Hints.Remove(varType["name"].ToString().ToLower());
					  }
					  Hints.Add(varType["name"].ToString().ToLower(), (""));
				  }

				  dataTableVarType1s.Rows.Add(varType);
			  }
		}

		/// <summary>
		/// Mirror of FillVarType1s using VarType2List, dataTableVarType2s and the VarType2 prefix
		/// and separator. Both write into the same Hints dictionary, so an identical prefixed name
		/// in the two lists keeps the hint from whichever list was filled last.
		/// </summary>
		private void FillVarType2s()
		{
			string varType2Str;
			string[] arr, parts;
			DataRow varType;

			  dataTableVarType2s.Clear();
			  if ((_VarType2List == null))
				   return;
			  for (int i = 0; i <= _VarType2List.Length - 1; i ++ )
			  {
                varType2Str = _VarType2List[i].Trim();
				  // strip out any hints
				  arr = varType2Str.Split('|');

				  varType2Str = arr[0].Trim();
				  parts = varType2Str.Split(_VarType2Seperator);
				  varType = dataTableVarType2s.NewRow();
				  varType["type"] = parts[0].Trim();
				  varType["name"] = _VarType2Prefix + varType2Str.Substring(parts[0].Length).Trim();
				  if (arr.Length > 1 && arr[1] != null) {
					  if (Hints.ContainsKey(varType["name"].ToString().ToLower())) {
						  Hints.Remove(varType["name"].ToString().ToLower());
					  }
					  Hints.Add(varType["name"].ToString().ToLower(), (arr[1].Trim()));
				  } else {
					  if (Hints.ContainsKey(varType["name"].ToString().ToLower())) {
						  Hints.Remove(varType["name"].ToString().ToLower());
					  }
					  Hints.Add(varType["name"].ToString().ToLower(), (""));
				  }
				  dataTableVarType2s.Rows.Add(varType);
			  }

		}

		/// <summary>
		/// Parses FunctionList entries of the form 'returntype name(param, param)|hint'. Example:
		/// 'numeric Max(numeric a, numeric b)|Larger value' gives function 'numeric Max(numeric a,
		/// numeric b)', type 'numeric', name 'Max', signature 'numeric a, numeric b', paramcount 2,
		/// and Hints['max'] = 'Larger value'.
		/// </summary>
		private void FillFunctions()
		{
			string functionStr, signature;
			string[] arr;
			string[] paramArr;
			DataRow functionRow;
			int spaceIndex;
			int leftprnthIndex;

			  dataTableFunctions.Clear();
			  if ((_FunctionList == null))
				   return;
			  for (int i = 0; i <= _FunctionList.Length - 1; i ++ )
			  {
				  functionStr = _FunctionList[i].Trim();
				  // strip out any hints
				  arr = functionStr.Split('|');

				  functionStr = arr[0].Trim();
				  functionRow = dataTableFunctions.NewRow();
				  
				  // The return type must be followed by a space and the name by '('; if either is
				  // missing, IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
				  spaceIndex = functionStr.IndexOf(' ');

				  functionRow["function"] = functionStr;
				  functionRow["type"] = functionStr.Substring(0, spaceIndex).Trim();
				  functionStr = functionStr.Substring(spaceIndex).Trim();
				  
				  leftprnthIndex = functionStr.IndexOf('(');
				  functionRow["name"] = functionStr.Substring(0, leftprnthIndex).Trim();
				  if (arr.Length > 1 && arr[1] != null) {
					  if (Hints.ContainsKey(functionRow["name"].ToString().ToLower())) {
						  Hints.Remove(functionRow["name"].ToString().ToLower());
					  }
					  Hints.Add(functionRow["name"].ToString().ToLower(), (arr[1].Trim()));
				  } else {
					  if (Hints.ContainsKey(functionRow["name"].ToString().ToLower())) {
						  Hints.Remove(functionRow["name"].ToString().ToLower());
					  }
					  Hints.Add(functionRow["name"].ToString().ToLower(), (""));
				  }
				  // The next step removes the first and last characters, which are the parentheses
				  // when the entry ends with ')': 'Max(numeric a)' leaves 'numeric a', and 'Now()'
				  // leaves an empty string.
				  functionStr = functionStr.Substring(leftprnthIndex).Trim();

				  // string within parenthesis
				  functionStr = functionStr.Substring(1, functionStr.Length - 2).Trim();
				  // Both this branch and the empty-string branch below store paramcount 1 for an
				  // empty parameter list. GetParamInfo then splits the empty signature into one
				  // blank entry and reports Void for parameter 1.
				  if (functionStr == ")") {
					  functionRow["signature"] = "";
					  functionRow["paramcount"] = "1";
				  } else {
					  functionRow["signature"] = functionStr;
					  if (functionStr == "") {
						  functionRow["paramcount"] = "1";
					  } else {
						  paramArr = functionStr.Split(',');
						  // Stored as text because every column has the default string type;
						  // GetParamInfo reads it back with Convert.ToInt32. A '...' entry counts
						  // as one parameter.
						  functionRow["paramcount"] = paramArr.Length;
					  }
				  }
				  
				  dataTableFunctions.Rows.Add(functionRow);
			  }

		}

		/// <summary>
		/// Rebuilds dataTableTrace with one Attribute/Value row per MetaData field, in a fixed
		/// order, so the table shows only the latest result.
		/// </summary>
		private void FillTrace(MetaData metaData)
		{
			  DataRow traceRow;

			  dataTableTrace.Clear();
			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.CurrentToken.ToString();
			  traceRow["Value"] = metaData.currentToken;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.CurrentTokenType.ToString();
			  traceRow["Value"] = metaData.currentTokenType;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.CurrentTokenDataType.ToString();
			// For enum tokens the row shows the enum name, which can be several comma-joined
			// types, instead of the Enum kind.
			if (metaData.currentTokenDataType.dataType != EDataType.Enum) {
				traceRow["Value"] = metaData.currentTokenDataType.dataType;
			} else {
				traceRow["Value"] = metaData.currentTokenDataType.enumName;
			}
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.StartMark.ToString();
			  traceRow["Value"] = metaData.startMark;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.Length.ToString();
			  traceRow["Value"] = metaData.length;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.Function.ToString();
			  traceRow["Value"] = metaData.functionName;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.ParameterNumber.ToString();
			  traceRow["Value"] = metaData.paramNumber;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.ParameterDataType.ToString();
			  // Only the kind is written here, so an enum parameter shows as Enum without its type
			  // name.
			  traceRow["Value"] = metaData.paramDataType.dataType;
			  dataTableTrace.Rows.Add(traceRow);

			  traceRow = dataTableTrace.NewRow();
			  traceRow["Attribute"] = EMetaInfoAttributes.ParameterDataName.ToString();
			  traceRow["Value"] = metaData.paramDataName;
			  dataTableTrace.Rows.Add(traceRow);

		}

		/// <summary>
		/// The list, prefix and separator setters call the Fill methods, which clear these tables,
		/// so every table must exist before any setter runs. All columns use the default string
		/// type.
		/// </summary>
		public Parser()
		{
			dataTableEnums = new DataTable();
			  dataTableEnums.Columns.Add("name");
			  dataTableEnums.Columns.Add("type");

			  dataTableVarType1s = new DataTable();
			  dataTableVarType1s.Columns.Add("name");
			  dataTableVarType1s.Columns.Add("type");

			  dataTableVarType2s = new DataTable();
			  dataTableVarType2s.Columns.Add("name");
			  dataTableVarType2s.Columns.Add("type");

			  dataTableFunctions = new DataTable();
			  dataTableFunctions.Columns.Add("function");
			  dataTableFunctions.Columns.Add("name");
			  dataTableFunctions.Columns.Add("type");
			  dataTableFunctions.Columns.Add("signature");
			  dataTableFunctions.Columns.Add("paramcount");

			  dataTableTrace = new DataTable();
			  dataTableTrace.Columns.Add("Attribute");
			  dataTableTrace.Columns.Add("Value");

		}

		/// <summary>
		/// Finds the first row whose name equals functionName and reports the declared type and
		/// name of its 1-based parameter paramNumber. returnDataType is replaced with a new
		/// DataType on every return path, so callers may pass null. returnDataName is set only for
		/// string, numeric, datetime and enum parameters and is null otherwise, including when no
		/// function matches.
		/// </summary>
		public void GetParamInfo(string functionName, int paramNumber, ref DataType returnDataType, out string returnDataName)
		{
			  int spaceIndex;
			  string parameter, filter;
			  string[] parameters;
			  int paramCount;
			  string paramType, paramName;

			  returnDataName = null;

			  filter = "name='{0}'";
			  // Single quotes are doubled so the name forms a valid RowFilter string literal.
			  filter = string.Format(filter, functionName == null ? null : functionName.Replace("'", "''"));

			  dataTableFunctions.DefaultView.RowFilter = filter;
			  if ((dataTableFunctions.DefaultView.Count == 0))
			  {
				  dataTableFunctions.DefaultView.RowFilter = "";
				  returnDataType = new DataType(EDataType.Undefined);
				  return;
			  }

			  parameter = dataTableFunctions.DefaultView[0]["signature"].ToString();

			  parameters = parameter.Split(',');
			  paramCount = Convert.ToInt32(dataTableFunctions.DefaultView[0]["paramcount"]);

			  // Past the declared count, a last parameter of '...' clamps the position to
			  // paramCount - 1, so every extra argument takes the type of the parameter just
			  // before '...'. Example: 'numeric a, ...' has paramcount 2, and paramNumber 2 or 5
			  // becomes 1, giving 'numeric a'. Without '...', paramNumber equal to paramCount
			  // still reads the last parameter, and only larger numbers give Undefined.
			  if (paramNumber >= paramCount)
			  {
				   if (parameters[paramCount - 1].Trim() == "...")
				   {
						paramNumber = paramCount - 1;
				   }
				   else if (paramNumber > paramCount)
				   {
						dataTableFunctions.DefaultView.RowFilter = "";
						returnDataType = new DataType(EDataType.Undefined);
						return;
				   }
			  }
               // paramNumber must be at least 1 because it indexes parameters[paramNumber - 1]. A
               // blank entry, as stored for an empty parameter list, gives Void.
               if (parameters[paramNumber-1].Trim() == "")
			  {
				  dataTableFunctions.DefaultView.RowFilter = "";
                returnDataType = new DataType(EDataType.Void);
                return;
			  }

			  // The parameter text is split at its first space into a lowercased type and a name;
			  // a parameter without a space makes Substring throw.
			  spaceIndex = parameters[paramNumber-1].Trim().IndexOf(' ');
			  paramType = parameters[paramNumber - 1].Trim().Substring(0, spaceIndex).Trim().ToLower();
			  paramName = parameters[paramNumber - 1].Trim().Substring(spaceIndex + 1).Trim();

			  // The filter is cleared before the type mapping, so the shared view is unfiltered on
			  // every return that follows.
			  dataTableFunctions.DefaultView.RowFilter = "";
			if (paramType == "string") {
				returnDataType = new DataType(EDataType.String);
				returnDataName = paramName;
				return;
			}
			if (paramType == "numeric") {
				returnDataType = new DataType(EDataType.Numeric);
				returnDataName = paramName;
				return;
			}
			if (paramType == "datetime") {
				returnDataType = new DataType(EDataType.DateTime);
				returnDataName = paramName;
				return;
			}
			// For 'enum X' the parameter name X doubles as the enum type name, which GetChoices
			// later matches against the type column of dataTableEnums.
			if (paramType == "enum") {
				returnDataType = new DataType(paramName);
				returnDataName = paramName;
				return;
			}
			returnDataType = new DataType(EDataType.Undefined);
		}

		/// <summary>
		/// Scans expression up to position - 1, toggling on each double quote, and returns the
		/// index of the quote that opens a string still unclosed before position, or -1. Example:
		/// for F("a,b and position 4, the comma, it returns 2. A position past the end returns -1
		/// even when a quote is open.
		/// </summary>
		public int GetOpenQuoteIndexIfAny(string expression, int position)
		{
			int ret;
			bool openFlag;
			int i;

			ret = -1;
			openFlag = false;
			for (i = 0; i < position; i ++) {
				if (i == expression.Length) {
					ret = -1;
					break;
				}
				if (expression[i] == '"') {
					if (openFlag) {
						ret = -1;
						openFlag = false;
					} else {
						ret = i;
						openFlag = true;
					}
				}
			}
			return ret;
	   }

		/// <summary>
		/// From position on, the first double quote opens and the second closes; returns the
		/// closing quote's index, or expression.Length - 1 when no closing quote follows. Example:
		/// for F( "ab", x from position 2 it returns 6.
		/// </summary>
		public int GetCloseQuoteIndex(string expression, int position)
		{
			int i;
			bool openFlag;

			openFlag = false;

			for (i = position; i < expression.Length; i ++) {
				if (expression[i] == '"') {
					if (openFlag) {
						break;
					}
					openFlag = true;
				}
			}
			if (i >= expression.Length) {
				return expression.Length - 1;
			}
			return i;
        }

		/// <summary>
		/// Fills metaData for the token at caret position, which must be between 0 and
		/// expression.Length, in three passes: the token span, then the enclosing function and
		/// parameter number, then the token's kind and data type, and finally FillTrace.
		/// paramDataType and paramDataName are not reset here, so when no enclosing function is
		/// found they keep what metaData already held.
		/// </summary>
		public void GetMetaData(string expression, int position, ref MetaData metaData)
		{
			int i, j, k;
			bool isLiteralString;
			string temp;

			metaData.functionName = "";
			metaData.paramNumber = 0;
			metaData.startMark = 0;
			metaData.length = 0;

			// find the start and end indexes of the current proposed token
			for (i = position - 1; i > -1; i--) {
				// The nearest delimiter left of the caret ends the search. If that delimiter lies
				// inside an open string literal, the token starts at the literal's opening quote
				// instead. With no delimiter, startMark stays 0. Example: for 'Max(#a, 12)' with
				// position 6 the search stops at '(' at index 3, so startMark is 4.
				if (expression[i] == '(' || expression[i] == ',' || expression[i] == ')') {
					j = GetOpenQuoteIndexIfAny(expression, i);
					if (j != -1) {
						metaData.startMark = j;
					} else {
						metaData.startMark = i+1;
					}
					break;
				}
			}
			
			isLiteralString = false;
			temp = expression.Substring(metaData.startMark).Trim();
			if (temp.Length > 0 && temp[0] == '"') {
				isLiteralString = true;
			}

			// A literal runs to its closing quote, so delimiters inside the quotes do not cut it.
			// Any other token ends before the next '(' ',' or ')' at or after startMark, or at the
			// end. Continuing the example, the ',' at index 6 gives length 2 and token '#a'.
			// Spaces right after the delimiter fall inside the span.
			if (isLiteralString) {
				k = GetCloseQuoteIndex(expression, metaData.startMark);
				metaData.length = k - metaData.startMark + 1;
			} else {
				metaData.length = expression.IndexOfAny(new char[] { '(' ,',' ,')'}, metaData.startMark);
				if (metaData.length != -1) {
					metaData.length = metaData.length - metaData.startMark;
				} else {
					metaData.length = expression.Length - metaData.startMark;
				}
			}

			// find the function name
			int closeCount = 0;
			bool processComplete = false;

			// Walks left, counting unmatched ')' in closeCount so nested calls are skipped; each
			// comma at depth 0 and the final opening '(' add one, so paramNumber is 1-based.
			// Delimiters inside string literals are ignored. Example: for 'Min(Max(a,b), c' with
			// the caret at the end, the comma before ' c' counts, Max(a,b) is skipped, and the
			// search stops at the first '(' with paramNumber 2.
			for (i = position - 1; !processComplete && i > -1; i--) {
				if (expression[i] == ')' && GetOpenQuoteIndexIfAny(expression, i) == -1) {
					closeCount++;
				} else if (closeCount == 0 && expression[i] == ',' && GetOpenQuoteIndexIfAny(expression, i) == -1) {
					metaData.paramNumber++;
				} else if (expression[i] == '(' && GetOpenQuoteIndexIfAny(expression, i) == -1) {
					if (closeCount > 0) {
						closeCount--;
					} else {
						metaData.paramNumber++;
						// A '(' at index 0 has no name in front, so the search ends with no
						// function name.
						if (i == 0)
							break;
						temp = expression;
						// The name is the text between the previous '(' or ',' (or the string
						// start) and this '('. For 'Min(Max(a,b), c' the '(' is at index 3 and
						// nothing precedes it, so j is -1 and the name is 'Min'.
						j = temp.LastIndexOfAny(new char[] { '(', ',' }, i - 1);
						metaData.functionName = expression.Substring(j + 1, i - 1 - j).Trim();
						processComplete = true;
					}
				}
			}

			// GetParamInfo replaces metaData.paramDataType with a new object rather than changing
			// the existing one.
			if (metaData.functionName != "") {
				GetParamInfo(metaData.functionName, metaData.paramNumber, ref metaData.paramDataType, out metaData.paramDataName);
			}

			// The stored token keeps its surrounding spaces; only the trimmed copy is classified.
			metaData.currentToken = expression.Substring(metaData.startMark, metaData.length);
			temp = metaData.currentToken.Trim();
			if (temp == "") {
				metaData.currentTokenType = ETokenType.Void;
				metaData.currentTokenDataType.SetDataType(EDataType.Void);
			} else {
				if (temp[0] == '"') {
					metaData.currentTokenType = ETokenType.Constant;
					metaData.currentTokenDataType.SetDataType(EDataType.String);
				} else {
					decimal dummy;
					// The order of tests matters. Numbers are checked before any prefix, using the
					// current culture through decimal.TryParse. The VarType1, VarType2 and enum
					// prefixes are tried in that order, so if two prefixes are the same character,
					// the earlier kind wins.
					bool isDecimal = decimal.TryParse(temp, out dummy);
					if (isDecimal) {
						metaData.currentTokenType = ETokenType.Constant;
						metaData.currentTokenDataType.SetDataType(EDataType.Numeric);
					} else if (temp[0] == VarType1Prefix) {
						metaData.currentTokenType = ETokenType.VarType1;
						string filter = "name='{0}'";
						// Names are stored with their prefix, so the whole token is matched.
						// RowFilter compares case-insensitively under the DataTable's default
						// CaseSensitive setting.
						filter = string.Format(filter, temp.Replace("'", "''"));
						dataTableVarType1s.DefaultView.RowFilter = filter;
						if (dataTableVarType1s.DefaultView.Count == 0) {
							metaData.currentTokenDataType.SetDataType(EDataType.Undefined);
						} else {
							string dt = dataTableVarType1s.DefaultView[0]["type"].ToString().ToLower();
							if (dt == "string") {
								metaData.currentTokenDataType.SetDataType(EDataType.String);
							} else if (dt == "numeric") {
								metaData.currentTokenDataType.SetDataType(EDataType.Numeric);
							} else if (dt == "datetime") {
								metaData.currentTokenDataType.SetDataType(EDataType.DateTime);
							} else {
								metaData.currentTokenDataType.SetDataType(EDataType.Undefined);
							}
						}
						dataTableVarType1s.DefaultView.RowFilter = "";
					} else if (temp[0] == VarType2Prefix) {
						metaData.currentTokenType = ETokenType.VarType2;
						string filter = "name='{0}'";
						filter = string.Format(filter, temp.Replace("'", "''"));
						dataTableVarType2s.DefaultView.RowFilter = filter;
						if (dataTableVarType2s.DefaultView.Count == 0) {
							metaData.currentTokenDataType.SetDataType(EDataType.Undefined);
						} else {
							string dt = dataTableVarType2s.DefaultView[0]["type"].ToString().ToLower();
							if (dt == "string") {
								metaData.currentTokenDataType.SetDataType(EDataType.String);
							} else if (dt == "numeric") {
								metaData.currentTokenDataType = new DataType(EDataType.Numeric);
							} else if (dt == "datetime") {
								metaData.currentTokenDataType.SetDataType(EDataType.DateTime);
							} else {
								metaData.currentTokenDataType.SetDataType(EDataType.Undefined);
							}
						}
						dataTableVarType2s.DefaultView.RowFilter = "";
					} else if (temp[0] == EnumPrefix) {
						metaData.currentTokenType = ETokenType.Enum;
						string filter = "name='{0}'";
						filter = string.Format(filter, temp.Replace("'", "''"));
						dataTableEnums.DefaultView.RowFilter = filter;
						// A value name can belong to several enum types, so the types of all
						// matching rows are joined with commas. Example: '@Red' listed under Color
						// and Signal gives 'Color,Signal'. No match still sets kind Enum, with an
						// empty name.
						string enums = "";
						if (dataTableEnums.DefaultView.Count == 0) {
							enums = "";
						} else {
							for (i = 0; i < dataTableEnums.DefaultView.Count; i++) {
								if (i > 0) {
									enums +=",";
                                }
								enums += dataTableEnums.DefaultView[i]["type"];
							}
						}
						metaData.currentTokenDataType.SetDataType(enums);
						dataTableEnums.DefaultView.RowFilter = "";
					} else {
						// Any other text is treated as a function name and typed by its return
						// type; an unknown name still gets token type Function, with an Undefined
						// data type.
						metaData.currentTokenType = ETokenType.Function;
						string filter = "name='{0}'";
						filter = string.Format(filter, temp.Replace("'", "''"));
						dataTableFunctions.DefaultView.RowFilter = filter;
						if (dataTableFunctions.DefaultView.Count == 0) {
							metaData.currentTokenDataType.SetDataType(EDataType.Undefined);
						} else {
							string dt = dataTableFunctions.DefaultView[0]["type"].ToString().ToLower();
							if (dt == "string") {
								metaData.currentTokenDataType.SetDataType(EDataType.String);
							} else if (dt == "numeric") {
								metaData.currentTokenDataType.SetDataType(EDataType.Numeric);
							} else if (dt == "datetime") {
								metaData.currentTokenDataType.SetDataType(EDataType.DateTime);
							} else {
								metaData.currentTokenDataType.SetDataType(EDataType.Undefined);
							}
						}
						dataTableFunctions.DefaultView.RowFilter = "";
					}
				}
			}
			FillTrace(metaData);
        }

      	/// <summary>
      	/// Returns completion names for parameter paramNumber of functionName. An empty
      	/// functionName, or a string parameter, offers every function, VarType1 and VarType2 name.
      	/// Numeric and datetime parameters offer only rows whose type matches. Enum parameters
      	/// offer that enum's values. Void, Undefined or an unknown function give an empty array.
      	/// Enum values are offered only in the enum case.
      	/// </summary>
      	public string[] GetChoices(string functionName, int paramNumber)
		{
			List<string> choices = new List<string>();

			if (functionName == "") {
				for (int i = 0; i < dataTableFunctions.Rows.Count; i++) {
					choices.Add(dataTableFunctions.Rows[i]["name"].ToString());
				}
				for (int i = 0; i < dataTableVarType1s.Rows.Count; i++) {
					choices.Add(dataTableVarType1s.Rows[i]["name"].ToString());
				}
				for (int i = 0; i < dataTableVarType2s.Rows.Count; i++) {
					choices.Add(dataTableVarType2s.Rows[i]["name"].ToString());
				}
			} else {
				DataType dt = null;
				string dummy;
				// dt starts null and GetParamInfo replaces it on every return path, so the checks
				// below do not see null.
				GetParamInfo(functionName, paramNumber, ref dt, out dummy);

				if (dt.dataType == EDataType.String) {
						for (int i = 0; i < dataTableFunctions.Rows.Count; i++) {
							choices.Add(dataTableFunctions.Rows[i]["name"].ToString());
						}
						for (int i = 0; i < dataTableVarType1s.Rows.Count; i++) {
							choices.Add(dataTableVarType1s.Rows[i]["name"].ToString());
						}
						for (int i = 0; i < dataTableVarType2s.Rows.Count; i++) {
							choices.Add(dataTableVarType2s.Rows[i]["name"].ToString());
						}
				} else if (dt.dataType == EDataType.Numeric || dt.dataType == EDataType.DateTime) {
					  string filter = "type='{0}'";
					  // The filter uses the enum member text 'Numeric' or 'DateTime', which
					  // matches rows stored as 'numeric' or 'datetime' because RowFilter ignores
					  // case under the default CaseSensitive setting. The same filter string is
					  // reused on all three tables.
					  filter = string.Format(filter, dt.dataType.ToString());

					  dataTableFunctions.DefaultView.RowFilter = filter;
					  for (int i = 0; i < dataTableFunctions.DefaultView.Count; i++) {
						choices.Add(dataTableFunctions.DefaultView[i]["name"].ToString());
					  }
					  dataTableFunctions.DefaultView.RowFilter = "";

					  dataTableVarType1s.DefaultView.RowFilter = filter;
					  for (int i = 0; i < dataTableVarType1s.DefaultView.Count; i++) {
						  choices.Add(dataTableVarType1s.DefaultView[i]["name"].ToString());
					  }
					  dataTableVarType1s.DefaultView.RowFilter = "";

					  dataTableVarType2s.DefaultView.RowFilter = filter;
					  for (int i = 0; i < dataTableVarType2s.DefaultView.Count; i++) {
						  choices.Add(dataTableVarType2s.DefaultView[i]["name"].ToString());
					  }
					  dataTableVarType2s.DefaultView.RowFilter = "";
				  } else if (dt.dataType == EDataType.Enum) {
					string filter = "type='{0}'";
					// dt.enumName is the parameter name X from 'enum X' in the signature, so this
					// lists the prefixed value names stored under type X.
					filter = string.Format(filter, dt.enumName == null ? null : dt.enumName.Replace("'", "''"));
					dataTableEnums.DefaultView.RowFilter = filter;
					for (int i = 0; i < dataTableEnums.DefaultView.Count; i++) {
						  choices.Add(dataTableEnums.DefaultView[i]["name"].ToString());
					}
					dataTableEnums.DefaultView.RowFilter = "";

				  }
			  }

			return choices.ToArray();

		}

		/// <summary>
		/// Replaces the token span that GetMetaData finds at position with newToken and puts the
		/// caret right after it. Example: 'Max(#a, 12)' with position 6 and newToken '#abc' gives
		/// 'Max(#abc, 12)' and newPosition 8. Spaces between the delimiter and the old token lie
		/// inside the span, so they are replaced too.
		/// </summary>
		public string ReplaceToken(string expression, int position, string newToken, out int newPosition)
		{
			MetaData metaData = new MetaData();
			GetMetaData(expression, position, ref metaData);
			string part1 = null;
			string part2 = null;
			// part1 and part2 stay null when the span touches either end of the string; null
			// concatenates as an empty string.
			if (metaData.startMark > 0) {
				part1 = expression.Substring(0, metaData.startMark);
			}

			if (metaData.startMark + metaData.length < expression.Length) {
				part2 = expression.Substring(metaData.startMark + metaData.length);
			}

			string newExpression = part1 + newToken + part2;

			newPosition = 0;
			if (part1 != null) {
				newPosition = part1.Length;
			}
			
			newPosition = newPosition + newToken.Length;

			return newExpression;
		}
	}
}
