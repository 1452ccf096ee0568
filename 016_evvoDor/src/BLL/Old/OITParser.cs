/*
 * Evaluates a small nested-function expression language, such as join(fetch(name),space(1)), into
 * a string for a given push id and attribute table. Calculate has Tokenize split the text into
 * names, brackets, commas and literals. Evaluate then pushes the tokens on a stack and, at each
 * ')', pops back to the nearest function name and replaces it with the string ExecuteFunction
 * returns, so inner calls finish before outer ones. ExecuteFunction handles text helpers, lookups
 * in the attribute table, and the start function, which reads folder ids from SQL Server. The
 * token list, stack and order counter are instance fields that each Calculate call resets.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using evvoDor.BLL.Msc;
namespace evvoDor.BLL.Old
{
	public class OITParser
	{
		/// <summary>
		/// Each Calculate appends one row per token, holding its type, text and order.
		/// </summary>
		DataTable dtTokens;
		/// <summary>
		/// Sequence number stamped on each function token as it is evaluated; Calculate resets it
		/// to 1, so the first innermost call gets 1, the next 2, and so on.
		/// </summary>
		int		  order=49;
		private enum TokenType {
			Comma, OpenBracket, CloseBracket, NumericValue, StringValue, Function, Result,
		};
		private enum ExpressionType {
			FolderPath,FolderName
		};
		/// <summary>
		/// tokenValue holds the trimmed text used as a function name or argument; result holds the
		/// untrimmed text for literals, and the computed string once a Function token becomes a
		/// Result.
		/// </summary>
		private class Token {
			public string tokenValue;
			public TokenType tokenType;
			public int order;
			public string result;
		};
        
		/// <summary>
		/// Evaluate rebuilds stack and Tokenize rebuilds tokens on every call, so their contents
		/// belong to the current Calculate only.
		/// </summary>
		private ArrayList stack;
		private ArrayList tokens;
        
		public OITParser() {
			dtTokens = new DataTable();
			dtTokens.Columns.Add("tokenType");
			dtTokens.Columns.Add("tokenValue");
			
			dtTokens.Columns.Add("result");
			dtTokens.Columns.Add("order");
		}
        
		/// <summary>
		/// Returns the result of the first token. For an expression starting with a function,
		/// Evaluate turns that token into the final Result; for a bare literal such as abc it is
		/// that literal's untrimmed text; an empty expression gives null.
		/// </summary>
		public string Calculate(int Push_id, DataTable dtAttribute, string Expression) {
			try {
				order=1;
				Tokenize(Expression);

				int i;
				Token token;
				DataRow dr;

				// Rows are written before Evaluate runs, and Tokenize never sets order, so the
				// order column holds 0 for every row.
				for(i=0; i<tokens.Count; i++)
				{
					token=(Token)tokens[i];
					dr=dtTokens.NewRow();
					dr["tokenType"]=token.tokenType.ToString();
					dr["tokenValue"]=token.tokenValue;
					dr["order"]=token.order;
					dtTokens.Rows.Add(dr);
				}

				string str = null;

				if (tokens.Count > 0) {					
					// Evaluate works on the same Token objects held in tokens, so the function
					// token at index 0 carries the outermost result afterwards.
					Evaluate(Push_id, dtAttribute);
					Token t = (Token)tokens[0];
                    
					str = t.result;
                    
				}
				if (stack != null) {
					stack.Clear();
				}
				if (tokens != null) {
					tokens.Clear();
				}

				dtTokens.Dispose();
					
				return str;
			} catch(Exception e) {
				throw (e);
			}
		}
        
		/* Tokenizer */
		private void Tokenize(string expression) {
			try {
				tokens = new ArrayList();

				int i;
				// Each run of characters up to the next '(', ')' or ',' forms one token: a
				// Function when the run ends at '(', otherwise a value. Example: substring(abc,
				// 2,1) gives Function substring, '(', String abc, ',', Numeric ' 2', ',', Numeric
				// 1, ')'.
				for(i=0; i<expression.Length; i++) {
					if (expression[i] == ',') {						
						Token t = new Token();
						t.tokenType = TokenType.Comma;
						t.tokenValue = ",";						
						t.result = ",";
						tokens.Add(t);
					} else if (expression[i] == '(') {						
						Token t = new Token();
						t.tokenType = TokenType.OpenBracket;
						t.tokenValue = "(";						
						t.result = "(";
						tokens.Add(t);
					} else if (expression[i] == ')') {					

						Token t = new Token();
						t.tokenType = TokenType.CloseBracket;
						t.tokenValue = ")";						
						t.result=")";
						tokens.Add(t);
					} else {
						string t="";
						int j;						
						for(j=i; j<expression.Length ; j++) {							
							if (expression[j] == '(' || expression[j] == ')' || expression[j] == ',') {
								break;
							}
							t+=expression[j];
						}
                        
						if (j<expression.Length && expression[j] == '(') {							
							Token token = new Token();
							token.tokenType = TokenType.Function;
							token.tokenValue = t.Trim();
							token.result=t;
							tokens.Add(token);
						} else if (j==expression.Length || 
							expression[j] == ',' || 
							expression[j] == ')' ) {							
							// Even a run made only of spaces, as between ')' and ',' in
							// join(space(1) ,b), becomes an empty StringValue and so an extra
							// argument.
							Token token = new Token();
							int ppp;
							// int.TryParse accepts surrounding spaces, so ' 2' is numeric, while
							// 2.5 or abc becomes StringValue; Evaluate passes the trimmed text on
							// either way.
							if(int.TryParse(t,out ppp))
							{
								token.tokenType = TokenType.NumericValue;
								token.tokenValue = t.Trim();								
								token.result=t;
							}
							else
							{
								token.tokenType = TokenType.StringValue;
								token.tokenValue = t.Trim();
								token.result=t;
							}
							tokens.Add(token);
						}
						// Steps back one so the loop's i++ lands on the delimiter, which the next
						// pass turns into its own token.
						i=j-1;
					}
				}
			} catch(Exception e) {
				throw (e);
			}
		}
		
		/// <summary>
		/// Dispatches on the lowercased function name, with args already in left-to-right order.
		/// The catch rethrows every error with the push id, arguments and all attribute id:value
		/// pairs appended. The finally closes any reader or connection still open, also after early
		/// returns.
		/// </summary>
		private string ExecuteFunction(int Push_id, DataTable dtAttribute, string function, ArrayList args) {
			SqlConnection cmxp_db=null;
			SqlDataReader tqry = null;
			SqlCommand qry= null;
			SqlConnection attr_db = null;
			
			try {
				string str = null;
					
				if (function.ToLower() == "substring") {					
					string source = Convert.ToString(args[0]);
					int pos = Convert.ToInt32(args[1]);
					int len = Convert.ToInt32(args[2]);
					// Position is 1-based: substring(abcdef,2,3) calls Substring(1,3) and gives
					// bcd.
					str = source.Substring(pos-1, len);
						
				} else if (function.ToLower() == "fetch") {					
					string AttributeType = Convert.ToString(args[0]);
					// The filter is set on the table's DefaultView, so it stays applied to that
					// view after this call; an empty value column yields null.
					dtAttribute.DefaultView.RowFilter="id='"+AttributeType+"'";
					if(dtAttribute.DefaultView.Count==0){
						string errMsg = null;
						errMsg = "Error:<OITParser.ExecuteFunction>\nInvalid Attribute Type <{0}>";
						errMsg = String.Format(errMsg, args[0]);
						Exception ex = new Exception(errMsg);
						throw ex; 
					}
					string set=dtAttribute.DefaultView[0].Row["value"].ToString();
					if(set=="")
						str=null;
					else
						str=set;
				}				
				else if (function.ToLower() == "checkparams") {					
					for(int i=0;i<args.Count;i++)
					{
						string AttributeType = Convert.ToString(args[i]);
						// A separate DataView per id leaves DefaultView's filter alone. It returns
						// 0 on the first missing id, and 1 when all ids exist or none are given.
						DataView dv=new DataView(dtAttribute);
						dv.RowFilter="id='"+AttributeType+"'";
						if(dv.Count==0){
							return "0";							
						}
					}
					return "1";						
				}				
				else if (function.ToLower() == "space") {					
					// space(n) and comma(n) repeat one character n times; a count of zero or less
					// leaves str null rather than empty.
					int cnt = Convert.ToInt32(args[0]);
					int i;
					for(i=0; i<cnt; i++) {
						str += " ";
					}
				} else if (function.ToLower() == "comma") {					
					int cnt = Convert.ToInt32(args[0]);
					int i;
					for(i=0; i<cnt; i++) {
						str += ",";
					}
				} else if (function.ToLower() == "ifnull") {					
					string arg1 = Convert.ToString(args[0]);
					string thenValue = Convert.ToString(args[1]);
					string elseValue = Convert.ToString(args[2]);
					// A null Result argument arrives through Convert.ToString as an empty string,
					// so null and empty both take the then branch.
					if (arg1 == null || arg1 == "") {
						return thenValue;
					} else {
						return elseValue;
					}
				} else if (function.ToLower() == "ifequalelse") {					
					string arg1 = Convert.ToString(args[0]);
					string arg2 = Convert.ToString(args[1]);
					string thenValue = Convert.ToString(args[2]);
					string elseValue = Convert.ToString(args[3]);
					// The comparison ignores case: ifequalelse(Abc,aBC,y,n) gives y.
					if (arg1.ToLower() == arg2.ToLower()) {
						return thenValue;
					} else {
						return elseValue;
					}
				} else if (function.ToLower() == "null") {
					return null;
				}
				else if (function.ToLower() == "start") {					
					// The first argument selects fix, alias or attribute, ignoring case.
					string value= Convert.ToString(args[0]);

					
					if (value.ToLower() == "fix") {						
						str = Convert.ToString(args[1]);
					}
					else if(value.ToLower() == "alias")	{						
						string alias = Convert.ToString(args[1]);
						
						// Reads the push's Com_id from the master database, then looks up the
						// folder for this push and alias. When no row matches, a non-blank third
						// argument is returned trimmed as the default; otherwise it throws.
						cmxp_db =OITDatabase.GetMasterConnectionForWindows();
						string sqlScript="select Com_id from InfPsh_Push where (Psh_id = {0})";
						sqlScript=string.Format(sqlScript,Push_id);
						qry= new SqlCommand(sqlScript,cmxp_db);
						tqry = qry.ExecuteReader();
						tqry.Read();
						int Owner_Com_id= Convert.ToInt32(tqry["Com_id"].ToString());
						tqry.Close();
						tqry=null;						
						
						sqlScript="select OIT_Folder from InfOITFldrAlias_OITFolderAlias where (Psh_id = {0})and(Alias = @Alias)";
						sqlScript=string.Format(sqlScript,Push_id);
						qry= new SqlCommand(sqlScript,cmxp_db);
						qry.Parameters.AddWithValue("@Alias",alias);
						tqry = qry.ExecuteReader();
						if(tqry.Read()){
							int folderRecId = Convert.ToInt32(tqry["OIT_Folder"].ToString());
							str= Convert.ToString(folderRecId);
							tqry.Close();
							tqry=null;
						}									
						else
						{
							tqry.Close();
							tqry=null;
							if(args.Count > 2 && args[2]!=null && Convert.ToString(args[2]).Trim()!="")
							{
								str=Convert.ToString(args[2]).Trim();
								return str;
							}
							string errMsg = "Undefined alias {0}.";
							errMsg =string.Format(errMsg,alias);
							Exception ex = new Exception(errMsg);
							throw ex; 
						}
					}
					else if(value.ToLower()=="attribute")
					{						
						string atr_name= Convert.ToString(args[1]);
						string atr_label= Convert.ToString(args[2]);
						
						cmxp_db =OITDatabase.GetMasterConnectionForWindows();
						string sqlScript="select Com_id from InfPsh_Push where (Psh_id = {0})";
						sqlScript=string.Format(sqlScript,Push_id);
						qry= new SqlCommand(sqlScript,cmxp_db);
						tqry = qry.ExecuteReader();
						tqry.Read();
						int Owner_Com_id= Convert.ToInt32(tqry["Com_id"].ToString());
						tqry.Close();
						tqry=null;						
						// The folder map is in the owning company's database, reached through the
						// Com_id read just above. attr_db is closed and set to null on both
						// outcomes, so the finally does not close it again.
						attr_db = OITDatabase.GetComConnectionForWindows(null,null,Owner_Com_id);
						
						sqlScript="select folder_rec_id from infAtrMap_AttributeMap where "+
							"((Psh_id = "+Push_id+")"+
							"and(AtrType_name = '"+atr_name.Replace("'","''")+"')"+
							"and(Atr_purpose = '"+"Folder".Replace("'","''")+"')"+
							"and(Atr_id = '"+atr_label.Replace("'","''")+"'))";
						
						qry= new SqlCommand(sqlScript,attr_db);
						tqry = qry.ExecuteReader();
						if(tqry.Read()){
							int folderRecId = Convert.ToInt32(tqry["folder_rec_id"].ToString());
							str= Convert.ToString(folderRecId);
							tqry.Close();
							tqry=null;
							attr_db.Close();
							attr_db=null;							
						}									
						else
						{
							tqry.Close();
							tqry=null;
							attr_db.Close();
							attr_db=null;							
							// The fallback is the fifth argument, args[4]; args[3] is not read
							// here.
							if(args.Count > 4 && args[4]!=null && Convert.ToString(args[4]).Trim()!="" )
							{
								str=Convert.ToString(args[4]).Trim();
								return str;
							}
							string errMsg = "Undefined Folder for the Attribute <{0}>, <{1}>.";							
							errMsg =string.Format(errMsg,atr_name,atr_label);							
							Exception ex = new Exception(errMsg);
							throw ex; 
						}
					}
					else{
						string errMsg = "Argument type mismatch for function <StartPoint>.";
						// The message has no placeholder, so Format leaves it unchanged.
						errMsg = string.Format(errMsg, function);
						Exception ex = new Exception(errMsg);
						throw ex;
					}
				} else if (function.ToLower() == "join") {					
					int i;
					// Concatenates all arguments in order; with no arguments str stays null.
					for(i=0; i<args.Count; i++) {
						str += Convert.ToString(args[i]);
					}
				} else {
					string errMsg = "Invalid function <{0}>.";
					errMsg = string.Format(errMsg, function);
					Exception ex = new Exception(errMsg);
					throw ex;
				}
				return str;
			} catch(Exception e) {
				string msg = "Error:<OITParser.ExecuteFunction>\n" + e.Message + "\nPushId: " + Push_id + "\nFunction: " + function;
				msg += "\nParameters: ";
				int i;
				for(i=0; i<args.Count; i++) {
					msg += string.Format("\n\t\t{0}", Convert.ToString(args[i]));
				}
				msg += "\nAttributes: ";
				for(i=0; i<dtAttribute.Rows.Count; i++) {
					msg += string.Format("\n\t\t{0}:\t\t{1}", dtAttribute.Rows[i]["id"], dtAttribute.Rows[i]["value"]);
				}
				Exception ex = new Exception(msg);
				throw ex;
			}
			finally
			{
				if(tqry!=null)
					tqry.Close();
				
				if(attr_db!=null)
					attr_db.Close();

				if(cmxp_db!=null)
				{
					cmxp_db.Close();
					cmxp_db.Dispose();
				}
			}
		}
        
		/// <summary>
		/// Every token except ')' is pushed. A ')' pops entries down to and including the nearest
		/// Function, keeping literal values and earlier Results as arguments and dropping commas
		/// and '('. Example: in join(a,space(1)), the first ')' reduces space to ' ', and the
		/// second reduces join to 'a '.
		/// </summary>
		private void Evaluate(int Push_id, DataTable dtAttribute) {
			try {
				stack = new ArrayList();
                
				int i;
				for(i=0; i<tokens.Count; i++) {
					Token t = (Token)tokens[i];
                    
					if (t.tokenType != TokenType.CloseBracket) {
						stack.Add(t);
					}
					else {
						// we have a bracket, so start solving this expression 
						// until an open bracket is seen
						ArrayList temp = new ArrayList();
						string paramDisp = null; // used for display purpose only
						paramDisp = ")";
						do {
							// An unmatched ')' eventually reads from an empty stack and throws
							// ArgumentOutOfRangeException.
							t = (Token)stack[stack.Count-1];
							if (t.tokenType == TokenType.NumericValue 
								|| t.tokenType == TokenType.StringValue) {
								// Entries come off the top in reverse, so inserting at 0 restores
								// left-to-right argument order.
								temp.Insert(0, t.tokenValue);
							}
							else if (t.tokenType == TokenType.Result) {
								temp.Insert(0, t.result);
							}
							stack.Remove(t);
							paramDisp = t.result + paramDisp;
                            
						} while (t.tokenType != TokenType.Function);
                        
						string oper = t.tokenValue;						
                        
						t.result = ExecuteFunction(Push_id, dtAttribute, oper, temp);						
						// The Function token itself becomes the Result, so an outer call sees it
						// as an argument and Calculate can read the final value from it.
						t.tokenType = TokenType.Result;
						t.order = order;												 
						order++;
						stack.Add(t);
					}
				}
			} catch(Exception e) {
				throw (e);
			}
		}
	}
}
