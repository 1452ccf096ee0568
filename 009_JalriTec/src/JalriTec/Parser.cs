/*
 * Splits an expression made of names, numbers, quoted strings, brackets and commas into typed
 * tokens described by MetaData. Tokenize reads left to right, calling GetMetaData2 at the running
 * offset and advancing by the span it reports, so leading spaces belong to the token that follows
 * them. GetMetaData instead finds the token around a cursor by scanning back to the nearest
 * bracket or comma, using the two quote helpers so that delimiters inside a string do not split
 * it. ReplaceToken builds on GetMetaData to splice new text in. The prefix properties set the
 * leading characters the classifiers compare against.
 */
using System;
using System.Collections.Generic;

namespace JalriTec
{
    class Parser
    {
        public string errorMessage = "";
        private char _EnumPrefix = '@';
        /// <summary>
        /// Assigning '\0' restores the default '@'; any other character is stored as given, and
        /// EnumSeperator and the VarType2 prefix and separator setters follow the same rule.
        /// </summary>
        public char EnumPrefix
        {
            get
            {
                return _EnumPrefix;
            }
            set
            {
                if (value == '\0')
                    _EnumPrefix = '@';
                else
                    _EnumPrefix = value;
            }
        }
        private char _EnumSeperator = ' ';
        public char EnumSeperator
        {
            get
            {
                return _EnumSeperator;
            }
            set
            {
                if (value == '\0')
                    _EnumSeperator = ' ';
                else
                    _EnumSeperator = value;
            }
        }

        //var type 1 params
        private bool _VarType1Enabled = true;
        public bool VarType1Enabled
        {
            get
            {
                return _VarType1Enabled;
            }
            set
            {
                _VarType1Enabled = value;
            }
        }
        private string _VarType1Name = "VarType1";
        /// <summary>
        /// A null name restores the default, while an empty string is stored as given.
        /// </summary>
        public string VarType1Name
        {
            get
            {
                return _VarType1Name;
            }
            set
            {
                if (value == null)
                    _VarType1Name = "VarType1";
                else
                    _VarType1Name = value;
            }
        }
        private char _VarType1Prefix = '#';
        /// <summary>
        /// Unlike the other prefix setters, '\0' is ignored here, so the previous prefix is kept
        /// rather than reset to '#'.
        /// </summary>
        public char VarType1Prefix
        {
            get
            {
                return _VarType1Prefix;
            }
            set
            {
                if (value != '\0')
                    _VarType1Prefix = value;
            }
        }
        private char _VarType1Seperator = ' ';
        public char VarType1Seperator
        {
            get
            {
                return _VarType1Seperator;
            }
            set
            {
                if (value == '\0')
                    _VarType1Seperator = ' ';
                else
                    _VarType1Seperator = value;
            }
        }

        //var type 2
        private bool _VarType2Enabled = true;
        public bool VarType2Enabled
        {
            get
            {
                return _VarType2Enabled;
            }
            set
            {
                _VarType2Enabled = value;
            }
        }
        private string _VarType2Name = "VarType2";
        public string VarType2Name
        {
            get
            {
                return _VarType2Name;
            }
            set
            {
                if (value == null)
                    _VarType2Name = "VarType2";
                else
                    _VarType2Name = value;
            }
        }
        private char _VarType2Prefix = '$';
        public char VarType2Prefix
        {
            get
            {
                return _VarType2Prefix;
            }
            set
            {
                if (value == '\0')
                    _VarType2Prefix = '$';
                else
                    _VarType2Prefix = value;
            }
        }
        private char _VarType2Seperator = ' ';
        public char VarType2Seperator
        {
            get
            {
                return _VarType2Seperator;
            }
            set
            {
                if (value == '\0')
                    _VarType2Seperator = ' ';
                else
                    _VarType2Seperator = value;
            }
        }

        private Dictionary<string, string> _Hints = new Dictionary<string, string>();
        /// <summary>
        /// There is no setter, so callers get the same dictionary instance and change its entries
        /// in place.
        /// </summary>
        public Dictionary<string, string> Hints
        {
            get { return _Hints; }
        }

        /// <summary>
        /// Scans expression[0..position) and flips state at each double quote, returning the index
        /// of the last opening quote still unmatched, or -1 when the quotes before position are
        /// balanced. Example: for f("a,b") and position 4, the only quote before index 4 is at 2,
        /// so 2 is returned; GetMetaData uses this to tell a comma inside a string from a real
        /// separator.
        /// </summary>
        public int GetOpenQuoteIndexIfAny(string expression, int position)
        {
            bool isquote = false;
            int pos = -1;
            for (int i = 0; i < position; i++)
            {
                // A position past the end stops the scan there and reports -1, even if a quote was
                // left open.
                if (i == expression.Length)
                {
                    pos = -1;
                    break;
                }
                else if (expression[i] == '\"')
                {
                    if (isquote)
                    {
                        pos = -1;
                        isquote = false;
                    }
                    else
                    {
                        pos = i;
                        isquote = true;
                    }
                }
            }
            return pos;
        }

        /// <summary>
        /// The first double quote at or after position counts as the opening one, and the index of
        /// the next quote is returned. Example: in f("a,b") from position 2, the quote at 2 opens
        /// and the one at 6 is returned.
        /// </summary>
        public int GetCloseQuoteIndex(string expression, int position)
        {
            bool isquote = false;
            int pos;
            for (pos = position; pos < expression.Length; pos++)
            {
                if (expression[pos] == '\"')
                {
                    if (isquote)
                        break;
                    else
                        isquote = true;
                }
            }
            // With no closing quote the last index is returned, so a caller's token runs to the
            // end of the string; for "abc from 0 that gives 3.
            if (pos >= expression.Length)
                return expression.Length - 1;
            else
                return pos;
        }
        /// <summary>
        /// Classifies the token that begins at position by reading forward. startMark stays at
        /// position and length covers any leading spaces plus the token, so consecutive calls in
        /// Tokenize cover the string piece after piece. Example: in f("a", 2) at position 6, the
        /// space is skipped, '2' falls to the last branch, the next delimiter is ')' at 8, and the
        /// token is " 2" with length 2.
        /// </summary>
        public void GetMetaData2(string expression, int position, ref MetaData metaData)
        {
            //Initialize
            metaData.functionName = "";
            metaData.paramNumber = 0;
            metaData.startMark = 0;
            metaData.length = 0;
            //Remove spaces first
            int i = position;
            // Only plain spaces are skipped; they remain inside the token because startMark is not
            // moved past them.
            while (i < expression.Length && expression[i] == ' ')
                i++;
            // Only spaces remained, so they become one Void token reaching the end of the string.
            if (i >= expression.Length)
            {
                metaData.currentTokenType = ETokenType.Void;
                metaData.startMark = position;
                metaData.length = expression.Length - position;
            }
            else if (expression[i] == '(')
            {
                metaData.currentTokenType = ETokenType.OpeningBracket;
                metaData.startMark = position;
                metaData.length = i - position + 1;
            }
            else if (expression[i] == ')')
            {
                metaData.currentTokenType = ETokenType.ClosingBracket;
                metaData.startMark = position;
                metaData.length = i - position + 1;
            }
            else if (expression[i] == ',')
            {
                metaData.currentTokenType = ETokenType.Comma;
                metaData.startMark = position;
                metaData.length = i - position + 1;
            }
            else if (expression[i] == VarType1Prefix)
            {
                metaData.currentTokenType = ETokenType.VarType1;
                metaData.startMark = position;
                // A prefixed name runs up to, but not including, the next bracket or comma, so
                // spaces before that delimiter stay in the token: "#a )" yields "#a ".
                int length1 = expression.IndexOfAny(new Char[] { '(', ',', ')' }, i + 1);
                if (length1 == -1)
                    metaData.length = expression.Length - position;
                else
                    metaData.length = length1 - position;
            }
            else if (expression[i] == VarType2Prefix)
            {
                metaData.currentTokenType = ETokenType.VarType2;
                metaData.startMark = position;
                int length1 = expression.IndexOfAny(new Char[] { '(', ',', ')' }, i + 1);
                if (length1 == -1)
                    metaData.length = expression.Length - position;
                else
                    metaData.length = length1 - position;
            }
            else if (expression[i] == EnumPrefix)
            {
                metaData.currentTokenType = ETokenType.VarType2;
                metaData.startMark = position;
                int length1 = expression.IndexOfAny(new Char[] { '(', ',', ')' }, i + 1);
                if (length1 == -1)
                    metaData.length = expression.Length - position;
                else
                    metaData.length = length1 - position;
            }
            else if (expression[i] == '"')
            {
                metaData.currentTokenType = ETokenType.Constant;
                metaData.startMark = position;
                metaData.length = i - position;
                // The token runs through the next double quote, so commas and brackets inside the
                // string do not end it; in f("a,b") from 2 the closing quote is at 6, giving
                // length 5.
                int length1 = expression.IndexOfAny(new Char[] { '"' }, i + 1);
                metaData.length = length1 - position + 1;
            }
            else
            {
                //number or function
                metaData.startMark = position;
                int length1 = expression.IndexOfAny(new Char[] { '(', ',', ')' }, i + 1);
                if (length1 == -1)
                    metaData.length = expression.Length - position;
                else
                    metaData.length = length1 - position;
                string value = expression.Substring(metaData.startMark, metaData.length);
                if (value.Trim() == "")
                    metaData.currentTokenType = ETokenType.Void;
                decimal d;
                // decimal.TryParse uses the current culture and allows surrounding white space, so
                // " 2" is a Constant; anything that does not parse, such as "sum", is classed as
                // Function.
                bool result = decimal.TryParse(value, out d);
                if (result)
                    metaData.currentTokenType = ETokenType.Constant;
                else
                    metaData.currentTokenType = ETokenType.Function;
            }
            // The stored text keeps leading and trailing spaces; Tokenize trims only quoted
            // constants.
            metaData.currentToken = expression.Substring(metaData.startMark, metaData.length);
        }

        /// <summary>
        /// Finds the token that contains the cursor at position. It scans left from position - 1 to
        /// the nearest bracket or comma; if an unmatched quote lies before that delimiter, the
        /// token starts at the quote, otherwise just after the delimiter, and with no delimiter at
        /// 0. Example: f("a,b") with position 5 meets the comma at 4, sees the open quote at 2, and
        /// so returns the whole "a,b" string as one Constant.
        /// </summary>
        public void GetMetaData(string expression, int position, ref MetaData metaData)
        {
            //Initialize
            metaData.functionName = "";
            metaData.paramNumber = 0;
            metaData.startMark = 0;
            metaData.length = 0;

            //Determine start position
            for (int i = position - 1; i > -1; i--)
            {
                // Indexing starts at position - 1, so position must be at most expression.Length;
                // at 0 the loop is skipped and startMark stays 0.
                char ch = expression[i];
                if (ch == '(' || ch == ',' || ch == ')')
                {
                    int quotePosition = GetOpenQuoteIndexIfAny(expression, i);
                    if (quotePosition != -1)
                    {
                        metaData.startMark = quotePosition;
                        break;
                    }
                    else
                    {
                        metaData.startMark = i + 1;
                        break;
                    }
                }
            }
            //determine length
            bool isquote = false;
            // Trimming lets spaces between the delimiter and an opening quote still mark the token
            // as quoted.
            string quotestring = expression.Substring(metaData.startMark).Trim();
            if (quotestring.Length > 0 && quotestring[0] == '\"')
                isquote = true;

            if (isquote)
            {
                // The search starts at startMark, so the first quote found after any spaces is the
                // opening one and the returned index is its partner.
                int quotePos = GetCloseQuoteIndex(expression, metaData.startMark);
                metaData.length = quotePos - metaData.startMark + 1;
            }
            else
            {
                // Outside quotes the token ends at the first bracket or comma at or after
                // startMark, or at the end of the string.
                metaData.length = expression.IndexOfAny(new Char[] { '(', ',', ')' }, metaData.startMark);
                if (metaData.length != -1)
                    metaData.length = metaData.length - metaData.startMark;
                else
                    metaData.length = expression.Length - metaData.startMark;
            }

            //here determine the token type according to the token value
            metaData.currentToken = expression.Substring(metaData.startMark, metaData.length);
            string value = metaData.currentToken.Trim();
            if (value == "")
            {
                metaData.currentTokenType = ETokenType.Void;
                return;
            }
            if (value[0] == '"')
            {
                metaData.currentTokenType = ETokenType.Constant;
                return;
            }
            // The order of these checks decides ties: anything that parses as a decimal is a
            // Constant even if it begins with a configured prefix, so with VarType1Prefix set to
            // '-', "-5" is still a Constant.
            decimal d;
            bool result = decimal.TryParse(value, out d);
            if (result)
            {
                metaData.currentTokenType = ETokenType.Constant;
                return;
            }
            if (value[0] == VarType1Prefix)
            {
                metaData.currentTokenType = ETokenType.VarType1;
                return;
            }
            if (value[0] == VarType2Prefix)
            {
                metaData.currentTokenType = ETokenType.VarType2;
                return;
            }
            if (value[0] == EnumPrefix)
            {
                metaData.currentTokenType = ETokenType.Enum;
                return;
            }
            metaData.currentTokenType = ETokenType.Function;
        }
        /// <summary>
        /// Swaps the token that GetMetaData finds around position for newToken, keeping the text
        /// before startMark and after startMark + length. newPosition is the offset just past the
        /// inserted text. Example: "f(ab,c)" with position 3 finds "ab" at 2, and "xyz" gives
        /// "f(xyz,c)" with newPosition 5; newToken must be non-null because its Length is read.
        /// </summary>
        public string ReplaceToken(string expression, int position, string newToken, out int newPosition)
        {
            MetaData metaData = new MetaData();
            GetMetaData(expression, position, ref metaData);
            string first = null;
            string second = null;
            // A token at the very start or end leaves its side null, which concatenates as empty.
            if (metaData.startMark > 0)
                first = expression.Substring(0, metaData.startMark);
            if (metaData.startMark + metaData.length < expression.Length)
                second = expression.Substring(metaData.startMark + metaData.length);

            string result = first + newToken + second;
            //Set newposition
            newPosition = 0;
            if (first != null)
                newPosition = first.Length;
            newPosition = newPosition + newToken.Length;

            return result;
        }
        /// <summary>
        /// Builds the full token list by calling GetMetaData2 at the running offset and adding its
        /// length, so the loop relies on each reported length being positive to move forward.
        /// Example: f("a", 2) yields Function "f", OpeningBracket, Constant a, Comma, Constant " 2"
        /// and ClosingBracket.
        /// </summary>
        public List<MetaData> Tokenize(string expression)
        {
            List<MetaData> allMetaData = new List<MetaData>();
            int position = 0;
            while (position < expression.Length)
            {
                MetaData metaData = new MetaData();
                GetMetaData2(expression, position, ref metaData);
                // Only quoted constants are unwrapped: the trimmed text loses its first and last
                // characters, so "a,b" becomes a,b, while startMark and length still describe the
                // raw span.
                if (metaData.currentTokenType == ETokenType.Constant && metaData.currentToken.Trim()[0] == '\"')
                    metaData.currentToken = metaData.currentToken.Trim().Substring(1, metaData.currentToken.Trim().Length - 2);
                allMetaData.Add(metaData);
                position = position + metaData.length;
            }
            return allMetaData;
        }
    }

}
