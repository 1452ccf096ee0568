/*
 * Evaluates a small nested function-call expression, such as join(a,substring(xyz,1,1)), to a
 * string. Calculate drives it: Tokenize splits the text into bracket, comma, name and value
 * tokens. Evaluate then walks them with a stack and, at each closing bracket, passes the arguments
 * back to the nearest function name to ExecuteFunction. The answer is read from the first token.
 * The token list, stack and order counter are shared instance fields reset per call, so one
 * instance must not run two calculations at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

namespace MonitoringService {
        class Parser {
            private enum TokenType {
                Comma,
                OpenBracket,
                CloseBracket,
                NumericValue,
                StringValue,
                Function,
                Result
            }

            private enum ExpressionType {
                FolderPath,
                FolderName
            }

            /// <summary>
            /// For a function token, result starts as its name and is replaced by the function's
            /// output when Evaluate turns it into a Result token.
            /// </summary>
            private class Token {
                public string tokenValue;
                public Parser.TokenType tokenType;
                public int order;
                public string result;
            }

            private ArrayList stack;
            private ArrayList tokens;
            private DataTable dtTokens;
            /// <summary>
            /// Calculate resets this to 1 before use.
            /// </summary>
            private int order = 49;

            public Parser() {
                dtTokens = new DataTable();
                dtTokens.Columns.Add("tokenType");
                dtTokens.Columns.Add("tokenValue");
                dtTokens.Columns.Add("result");
                dtTokens.Columns.Add("order");
            }

            public string Calculate(int Push_id, DataTable dtAttribute, string Expression) {
                order = 1;
                Tokenize(Expression);
                // Copies each token into dtTokens; order is still 0 here because only Evaluate
                // assigns it, and the result column stays empty.
                for (int i = 0; i < tokens.Count; i++) {
                    Token t1 = (Token)tokens[i];
                    DataRow nr = dtTokens.NewRow();
                    nr["tokenType"] = t1.tokenType.ToString();
                    nr["tokenValue"] = t1.tokenValue;
                    nr["order"] = t1.order;
                    dtTokens.Rows.Add(nr);
                }

                Evaluate(Push_id, dtAttribute);
                // Evaluate rewrites the outermost function token in place, and for an expression
                // that starts with a function name that token is tokens[0]. For example, join(a,b)
                // leaves result "ab" there.
                Token t = (Token)tokens[0];
                string ret = t.result;
                stack.Clear();

                tokens.Clear();
                dtTokens.Dispose();
                return ret;
            }

            /// <summary>
            /// A ',', '(' or ')' becomes its own token; any other run of characters up to the next
            /// of them becomes one token, spaces included. Example: substring(abc,0,2) gives
            /// substring, (, abc, comma, 0, comma, 2, ).
            /// </summary>
            private void Tokenize(string expression) {
                tokens = new ArrayList();
                //do tokenization
                for (int i = 0; i < expression.Length; i++) {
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
                        t.result = ")";
                        tokens.Add(t);
                    } else {
                        string s1 = "";
                        int j = i;
                        for (; j < expression.Length; j++) {
                            if ((expression[j] == '(') || (expression[j] == ')') || (expression[j] == ','))
                                break;
                            else {
                                s1 += expression[j];
                            }
                        }

                        // The character that ended the run sets the type: '(' makes it a function
                        // name. A run that reaches the end of the text with no delimiter adds no
                        // token.
                        if (j < expression.Length && expression[j] == '(') {
                            Token t = new Token();
                            t.tokenType = TokenType.Function;
                            t.tokenValue = s1;
                            t.result = s1;
                            tokens.Add(t);
                        } else if (j < expression.Length && (expression[j] == ',' || expression[j] == ')')) {
                            Token t = new Token();
                            int value;
                            // Both kinds keep the raw text, so 007 stays 007.
                            if (Int32.TryParse(s1, out value)) {
                                t.tokenType = TokenType.NumericValue;
                                t.tokenValue = s1;
                                t.result = s1;
                            } else {
                                t.tokenType = TokenType.StringValue;
                                t.tokenValue = s1;
                                t.result = s1;
                            }
                            tokens.Add(t);
                        }
                        // j is on the delimiter, so the loop's increment lands on it and it is
                        // tokenized next.
                        i = j - 1;
                    }
                }
            }
            
            /// <summary>
            /// Names match case-insensitively and an unknown name throws; the finally block closes
            /// the reader and connection on every path.
            /// </summary>
            private string ExecuteFunction(int Push_id, DataTable dtAttribute, string function, ArrayList args) {
                SqlConnection Connection = null;
                SqlDataReader rs = null;
                SqlCommand cmd = null;
                string strResult = null;

                try {
                    if (function.ToLower() == "substring") {
                        string arg1 = Convert.ToString(args[0]);
                        Int32 arg2 = Convert.ToInt32(args[1]);
                        Int32 arg3 = Convert.ToInt32(args[2]);
                        // Takes a start and a length, so substring(abcdef,1,3) gives bcd; a
                        // non-numeric or out-of-range argument throws.
                        strResult = arg1.Substring(arg2, arg3);
                    } else if (function.ToLower() == "atrval") {
                        string arg1 = Convert.ToString(args[0]);
                        // Doubling single quotes keeps the argument a literal inside the RowFilter
                        // expression. The filter stays on the default view afterwards, and if no
                        // row matches, indexing the view throws.
                        dtAttribute.DefaultView.RowFilter = ("id='" + arg1.Replace("'", "''") + "'");
                        DataRow dr = dtAttribute.DefaultView[0].Row;
                        strResult = dr["value"].ToString();
                    } else if (function.ToLower() == "startpoint") {
                        string arg1 = Convert.ToString(args[0]);
                        // With fix, the second argument is returned as given; otherwise it is an
                        // alias looked up for this push.
                        if (arg1 == "fix") {
                            strResult = Convert.ToString(args[1]);
                        } else {
                            string alias = Convert.ToString(args[1]);
                            string connString = "Initial Catalog={0};Integrated Security=SSPI;Trusted_Connection=yes;Data Source=" + MonitoringService.ostrDatabaseServer;
                            connString = string.Format(connString, "veltevik_master");
                            Connection = new SqlConnection(connString);
                            Connection.Open();

                            string sql1 = "select VELTEVIKCompany from Push where (Push_id = {0})";
                            sql1 = string.Format(sql1, Push_id);
                            cmd = new SqlCommand(sql1, Connection);
                            rs = cmd.ExecuteReader();
                            // If no Push row exists for Push_id, reading the column throws.
                            rs.Read();
                            Int32 intVELTEVIKCompanyID = Convert.ToInt32(rs["VELTEVIKCompany"].ToString());
                            rs.Close();
                            rs = null;


                            // The alias is passed as a parameter, while the int Push_id is
                            // formatted into the text.
                            string strSQL = "select VELTEVIKFolder from VELTEVIKFldrAlias where (Push_id = {0})and(Alias = @Alias)";
                            strSQL = string.Format(strSQL, Push_id);
                            cmd = new SqlCommand(strSQL, Connection);
                            cmd.Parameters.AddWithValue("@Alias", alias);
                            rs = cmd.ExecuteReader();
                            // Only the first matching folder is used.
                            if (rs.Read()) {
                                strResult = rs["VELTEVIKFolder"].ToString();
                                rs.Close();
                                rs = null;
                            } else {
                                rs.Close();
                                rs = null;
                                string err1 = "Undefined alias {0}.";
                                err1 = string.Format(err1, alias);
                                Exception e2 = new Exception(err1);
                                throw e2;
                            }

                        }
                    } else if (function.ToLower() == "join") {
                        // Joins every argument in order, so join(a,1,b) gives a1b; with no
                        // arguments the result stays null.
                        for(int i = 0; i < args.Count; i++) {
                            strResult = strResult + Convert.ToString(args[i]);
                        }
                    }else{
                        string err1 = "Invalid function {0}.";
                        err1 = string.Format(err1, function);
                        Exception e2 = new Exception(err1);
                        throw e2;
                    }
                    return strResult;
                } catch (Exception e) {
                    throw e;
                } finally {
                    if (rs != null) rs.Close();
                    if (Connection != null) Connection.Close();
                }
            }

            /// <summary>
            /// Pushes every token except ')'. A ')' reduces the innermost call and pushes its
            /// result back, so an enclosing call sees it as an ordinary argument. For
            /// join(a,substring(xyz,1,1)), substring reduces to y first and join then gives ay.
            /// </summary>
            private void Evaluate(int Push_id, DataTable dtAttribute) {
                stack = new ArrayList();
                for (int i = 0; i < tokens.Count; i++) {
                    Token t = (Token)tokens[i];
                    if (t.tokenType != TokenType.CloseBracket) {
                        stack.Add(t);
                    } else {
                        //pop values in reverse order till you reach function and create 
                        //argument list
                        ArrayList args = new ArrayList();
                        string strToken = null;
                        strToken = ")";
                        // Pops until a Function token. Values and earlier results are inserted at
                        // the front, so args keeps left-to-right order; commas and '(' are
                        // dropped. A ')' with no function below it empties the stack and the index
                        // goes out of range.
                        do {
                            t = (Token)stack[stack.Count - 1];
                            if(t.tokenType == TokenType.NumericValue || t.tokenType == TokenType.StringValue) {
                                args.Insert(0, t.tokenValue);
                            } else if(t.tokenType == TokenType.Result) {
                                args.Insert(0, t.result);
                            }
                            stack.Remove(t);
                            strToken = t.result + strToken;
                        } while (t.tokenType != TokenType.Function);
                        //pop function name and execute it
                        string functionName = t.tokenValue;
                        
                        // The function token itself becomes the Result with the next order number,
                        // so inner calls get lower numbers than the calls containing them.
                        t.result = ExecuteFunction(Push_id, dtAttribute, functionName, args);
                        t.tokenType = TokenType.Result;
                        t.order = order;
                        order = order + 1;
                        stack.Add(t);

                    }
                }
            }
        } 
    }
