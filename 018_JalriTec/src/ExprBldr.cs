/*
 * A user control for building an expression: a single-line rich text box on top and a read-only
 * hint pane below, split by a horizontal splitter, plus a sorted pop-up choice list. Typed
 * printable characters are inserted by the key handler itself, then the parser's metadata for the
 * caret decides whether to open the list with parser.GetChoices for the enclosing function and
 * parameter number. While the list has focus, its key handler narrows the selection by a typed
 * prefix and commits it with Enter, double-click, '(', ')' or ',', swapping the token in through
 * parser.ReplaceToken. Every text or caret change rebuilds the hint pane through DisplayHint, and
 * recolors tokens when _ColorizeTokens is set. At load the list is moved onto the enclosing Form,
 * so its position is worked out in that Form's coordinates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace JalriTec
{
    //===================================================================
    public partial class ExprBldr : System.Windows.Forms.UserControl
    //===================================================================
    {
        public ExprBldr()
        {
            InitializeComponent();
        }

        #region public Properties
        //--------------------------------------------------------------
        public string Expr
        //--------------------------------------------------------------
        {
            get { return this.textBoxExpression.Text; }
            // Setting Text raises TextChanged, so hints are rebuilt (and colors too, when enabled)
            // just as if the user had typed.
            set { this.textBoxExpression.Text = value; }
        }

        //--------------------------------------------------------------
        public int SelectionStart
        //--------------------------------------------------------------
        {
            get { return this.textBoxExpression.SelectionStart; }
            // A caret move raises SelectionChanged, which refreshes the hint pane for the new
            // position.
            set { this.textBoxExpression.SelectionStart = value; }
        }

        //--------------------------------------------------------------
        public int ExprBoxHeight
        //--------------------------------------------------------------
        {
            // With the splitter oriented horizontally, SplitterDistance is the height of the top
            // panel that holds the expression box.
            get { return splitContainer1.SplitterDistance; }
            set { splitContainer1.SplitterDistance = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string[] EnumList
        //--------------------------------------------------------------
        {
            // Kept by the parser rather than by this control, so it feeds GetMetaData, GetChoices
            // and the token types Colorize reads.
            get { return this.parser.EnumList; }
            set { this.parser.EnumList = value; }
        }

        string _EnumDescription = "Enum";
        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string EnumDescription
        //--------------------------------------------------------------
        {
            get { return this._EnumDescription; }
            // A null value resets the description to "Enum", so the getter never returns null.
            set { this._EnumDescription = (null == value)? "Enum" : value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public bool VarType1Enabled
        //--------------------------------------------------------------
        {
            // This and the following VarType and function properties likewise pass straight
            // through to the parser instance.
            get { return this.parser.VarType1Enabled; }
            set { this.parser.VarType1Enabled = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string VarType1Name
        //--------------------------------------------------------------
        {
            get { return this.parser.VarType1Name; }
            set { this.parser.VarType1Name = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string[] VarType1List
        //--------------------------------------------------------------
        {
            get { return this.parser.VarType1List; }
            set { this.parser.VarType1List = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public bool VarType2Enabled
        //--------------------------------------------------------------
        {
            get { return this.parser.VarType2Enabled; }
            set { this.parser.VarType2Enabled = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string VarType2Name
        //--------------------------------------------------------------
        {
            get { return this.parser.VarType2Name; }
            set { this.parser.VarType2Name = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string[] VarType2List
        //--------------------------------------------------------------
        {
            get { return this.parser.VarType2List; }
            set { this.parser.VarType2List = value; }
        }

        //--------------------------------------------------------------
        [System.ComponentModel.Category("Expression")]
        public string[] FunctionList
        //--------------------------------------------------------------
        {
            get { return this.parser.FunctionList; }
            set { this.parser.FunctionList = value; }
        }

        /// <summary>
        /// The one parser shared by every handler here; it holds the lists, the function table and
        /// the hint lookup.
        /// </summary>
        Parser parser = new Parser();
        /// <summary>
        /// Colors per token type used by Colorize; tokens of any other type, such as Void, stay
        /// black.
        /// </summary>
        System.Drawing.Color _ConstantColor = Color.Maroon;
        System.Drawing.Color _EnumColor = Color.Purple;
        System.Drawing.Color _VarType1Color = Color.Orange;
        System.Drawing.Color _VarType2Color = Color.Green;
        System.Drawing.Color _FunctionColor = Color.Blue;
        #endregion

        /// <summary>
        /// Left false unless set; when true, every TextChanged runs Colorize before the hint
        /// refresh.
        /// </summary>
        bool _ColorizeTokens;
        /// <summary>
        /// The caret position recorded each time textBoxExpression_KeyPress opens the choice list.
        /// </summary>
        public int CurrentTagStart = 0;
        /// <summary>
        /// Shows the hint of the selected list item beside the list; hidden whenever the list is
        /// hidden.
        /// </summary>
        System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Prefix typed since the list last opened, matched against list items case-insensitively.
        /// </summary>
        public string intellisenseBuffer = "";
        /// <summary>
        /// Set when textBoxExpression_KeyPress forwards its first character, which is already in
        /// the box, so listBoxChoice_KeyPress adds it to the prefix and filters without inserting
        /// it a second time.
        /// </summary>
        public bool KeyTransfered = false;


        //--------------------------------------------------------------
        private void textBoxExpression_KeyPress(object sender, KeyPressEventArgs e)
        //--------------------------------------------------------------
        {
            int keyPressed = (int)e.KeyChar;
            // Tab is passed through untouched and opens no list.
            if (keyPressed == (int)Keys.Tab)
            {
                e.Handled = false;
                return;
            }

            // Handled keeps the box from inserting the character itself. Backspace stays unhandled
            // so the box deletes as usual. Other characters outside 32 to 126, non-ASCII letters
            // included, are dropped.
            e.Handled = (keyPressed != (int)Keys.Back);
            if (keyPressed < 32 || keyPressed > 126) return;

            // Inserting through SelectedText replaces any selection and leaves the caret after the
            // new character, so the metadata below already includes it.
            textBoxExpression.SelectedText = e.KeyChar.ToString();

            string text = textBoxExpression.Text;
            int i = textBoxExpression.SelectionStart;

            MetaData metaData = new MetaData();
            // Fills metaData for the text at the caret, giving the token type, enclosing function
            // name and parameter number used below.
            this.parser.GetMetaData(text, i, ref metaData);

            // Inside a constant no list is offered; focus stays in the expression box.
            if (metaData.currentTokenType == ETokenType.Constant)
            {
                textBoxExpression.Focus();
                return;
            }

            // A closing parenthesis is inserted but opens no list.
            if (e.KeyChar == ')')
                return;

            listBoxChoice.Items.Clear();
            // Choices depend on which parameter of which function the caret sits in.
            string[] choices = parser.GetChoices(metaData.functionName, metaData.paramNumber);
            listBoxChoice.Items.AddRange(choices);
            // The box's top-left is taken to screen coordinates and then into the client
            // coordinates of the list's parent, which after Load is the Form.
            System.Drawing.Point ptControl = textBoxExpression.PointToScreen(textBoxExpression.Location);
            System.Drawing.Point ptForm = listBoxChoice.Parent.PointToClient(ptControl);
            System.Drawing.Point pt = textBoxExpression.GetPositionFromCharIndex(textBoxExpression.SelectionStart); // get caret position

            CurrentTagStart = textBoxExpression.SelectionStart;
            // The list drops two line heights below the caret; GetHeight is truncated before
            // doubling, so a 13.6 px line gives 26 px, and a caret at (40, 2) puts the list at
            // (40, 28) past the box's corner.
            pt.Y += (int)textBoxExpression.Font.GetHeight() * 2;
            ptForm.X += pt.X;
            ptForm.Y += pt.Y;

            listBoxChoice.Location = ptForm;
            listBoxChoice.Visible = true;
            // Each opening starts with an empty prefix and no forwarded key.
            intellisenseBuffer = "";
            KeyTransfered = false;
            // After '(' or ',' no name has been started yet, so the full list is shown with
            // nothing filtered.
            if ('(' == (char)e.KeyChar || ',' == (char)e.KeyChar)
            {
                listBoxChoice.Focus();
                return;
            }

            // Any other printable character starts a name: it seeds the prefix and is passed to
            // the list handler so the first matching item is selected at once.
            KeyTransfered = true;
            intellisenseBuffer += e.KeyChar;
            listBoxChoice_KeyPress(sender, e);

            listBoxChoice.Focus();
        }

        //--------------------------------------------------------------
        private void listBoxChoice_KeyPress(object sender, KeyPressEventArgs e)
        //--------------------------------------------------------------
        {
            // Marking every key handled stops the list box's own keyboard search; all typing is
            // routed through this method.
            e.Handled = true;
            int keyPressed = (int)e.KeyChar;
            // Backspace or Escape abandons the list without touching the text; focusing the box
            // makes the list lose focus, and its Leave handler hides it.
            if (e.KeyChar == (char)Keys.Back || ((int)e.KeyChar == (int)Keys.Escape))
            {
                textBoxExpression.Focus();
                return;
            }

            if ((e.KeyChar == '\n') || (e.KeyChar == '\r'))
            {
                // Enter commits the selected item; ReplaceToken returns the new text and, in
                // startMark, where the caret goes. With nothing selected, focus just returns to
                // the box.
                string selectedToken = listBoxChoice.Text;
                if (selectedToken != "")
                {
                    listBoxChoice.Items.Clear();
                    MetaData md = new MetaData();
                    parser.GetMetaData(textBoxExpression.Text, textBoxExpression.SelectionStart, ref md);
                    int startMark;
                    textBoxExpression.Text = this.parser.ReplaceToken(textBoxExpression.Text, textBoxExpression.SelectionStart, selectedToken, out startMark);
                    textBoxExpression.SelectionStart = startMark;
                }

                textBoxExpression.Focus();
                return;
            }

            // '(', ')' and ',' commit the selection as a double-click would, then rerun the box's
            // key handler with the same key, so the character follows the chosen token and, for
            // '(' or ',', a fresh list opens for the next parameter.
            if (e.KeyChar == '(')
            {
                listBoxChoice_DoubleClick(sender, null);
                textBoxExpression_KeyPress(sender, e);
                return;
            }

            // The rerun inserts ')' and then stops there, so no new list appears.
            if (e.KeyChar == ')')
            {
                listBoxChoice_DoubleClick(sender, null);
                textBoxExpression_KeyPress(sender, e);
                return;
            }

            if (e.KeyChar == ',')
            {
                listBoxChoice_DoubleClick(sender, null);
                textBoxExpression_KeyPress(sender, e);
                return;
            }

            // Other control and non-ASCII characters are ignored while the list has focus.
            if (keyPressed < 32 || keyPressed > 126) return;

            // A key typed while the list has focus extends the prefix and is also typed into the
            // box at the caret, so the text keeps pace with the user; only the first forwarded key
            // skips this.
            if (!KeyTransfered)
            {
                intellisenseBuffer += e.KeyChar;
                textBoxExpression.SelectedText = "" + (char)e.KeyChar;
            }
            KeyTransfered = false;

            MetaData md2 = new MetaData();
            parser.GetMetaData(textBoxExpression.Text, textBoxExpression.SelectionStart, ref md2);

            // Once the text at the caret reads as a constant, the list is given up and focus
            // returns to the box, which hides it.
            if (md2.currentTokenType == ETokenType.Constant)
            {
                textBoxExpression.Focus();
                return;
            }

            // Selects the first item whose text starts with the prefix; the list is sorted, so
            // with items "Max" and "Min" and prefix "mi", "Min" is chosen. With no match, nothing
            // stays selected.
            listBoxChoice.SelectedItems.Clear();

            bool bFound = false;
            for (int i = 0; i < listBoxChoice.Items.Count; ++i)
            {
                string token = listBoxChoice.Items[i].ToString();
                bFound = token.ToLower().StartsWith(intellisenseBuffer.ToLower(), true, null);
                if (bFound)
                {
                    listBoxChoice.SelectedIndex = i;
                    return;
                }
            }
        }

        //--------------------------------------------------------------
        private void listBoxChoice_Leave(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            // Hiding on Leave means every path that refocuses the expression box also closes the
            // list.
            listBoxChoice.Visible = false;
        }

        //--------------------------------------------------------------
        private void listBoxChoice_DoubleClick(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            // Also called with null EventArgs from the key handler; the prefix is cleared whether
            // or not anything is committed.
            intellisenseBuffer = "";
            string selectedToken = listBoxChoice.Text;
            if (selectedToken != "")
            {
                listBoxChoice.Items.Clear();

                MetaData md = new MetaData();
                parser.GetMetaData(textBoxExpression.Text, textBoxExpression.SelectionStart, ref md);
                int startMark;
                textBoxExpression.Text = this.parser.ReplaceToken(textBoxExpression.Text, textBoxExpression.SelectionStart, selectedToken, out startMark);
                textBoxExpression.SelectionStart = startMark;
                // A zero length leaves a plain caret after the inserted token instead of a
                // selection.
                textBoxExpression.SelectionLength = 0;
            }
            textBoxExpression.Focus();
        }

        //--------------------------------------------------------------
        private void Colorize()
        //--------------------------------------------------------------
        {
            // The user's selection is saved because recoloring moves the selection around; it is
            // restored at the end.
            int nSelPosition = textBoxExpression.SelectionStart;
            int nSelLength = textBoxExpression.SelectionLength;

            string exprStr = textBoxExpression.Text;

            // DoPainting is switched off for the recolor and back on at the end.
            textBoxExpression.DoPainting = false;
            // All text is reset to black first, so tokens that changed type lose their old color.
            textBoxExpression.SelectionStart = 0;
            textBoxExpression.SelectionLength = textBoxExpression.Text.Length;
            textBoxExpression.SelectionColor = Color.Black;

            string[] tokens = exprStr.Split(new char[] { '(', ',', ')' });

            // Each step colors the token found at i over md.length characters, then skips past it
            // plus one more through the loop increment: if md.length is 3 at i = 0, characters 0-2
            // are colored and the next lookup is at 4, so character 3 is passed over. A length of
            // 0 advances by one.
            for (int i = 0; i < exprStr.Length; ++i)
            {
                MetaData md = new MetaData();
                parser.GetMetaData(exprStr, i, ref md);

                textBoxExpression.SelectionStart = i;
                textBoxExpression.SelectionLength = md.length;
                if (md.currentTokenType == ETokenType.Function)
                {
                    textBoxExpression.SelectionColor = _FunctionColor;
                }
                else if (md.currentTokenType == ETokenType.VarType1)
                {
                    textBoxExpression.SelectionColor = _VarType1Color;
                }
                else if (md.currentTokenType == ETokenType.VarType2)
                {
                    textBoxExpression.SelectionColor = _VarType2Color;
                }
                else if (md.currentTokenType == ETokenType.Enum)
                {
                    textBoxExpression.SelectionColor = _EnumColor;
                }
                else if (md.currentTokenType == ETokenType.Constant)
                {
                    textBoxExpression.SelectionColor = _ConstantColor;
                }
                i += md.length;
            }

            textBoxExpression.SelectionStart = nSelPosition;
            textBoxExpression.SelectionLength = nSelLength;
            textBoxExpression.DoPainting = true;
        }

        //--------------------------------------------------------------
        private void DisplayHint(MetaData metaData)
        //--------------------------------------------------------------
        {
            // The old content is recolored black before it is emptied, so the new text does not
            // inherit the highlight color.
            textBoxHint.SelectionStart = 0;
            textBoxHint.SelectionLength = textBoxHint.Text.Length;
            textBoxHint.SelectionColor = Color.Black;
            textBoxHint.Text = "";

            //--- function hints
            DataView dv = new DataView(parser.dataTableFunctions);
            // Picks the row of parser.dataTableFunctions whose name column equals the enclosing
            // function name.
            dv.RowFilter = string.Format("name='{0}'", metaData.functionName);

            if (dv.Count >= 1)
            {
                string text_Function = dv[0]["function"].ToString();
                textBoxHint.Text = "\n\n" + dv[0]["function"];
                // The signature is split on parentheses and commas: "f(a,b)" gives f, a, b and an
                // empty tail.
                string[] strTokens = text_Function.Split(new char[] { '(', ')', ',' });

                // idStart points at the first parameter after the two leading newlines: for
                // "f(a,b)" it is 2 + 1 + 1 = 4, the index of "a".
                int idStart = "\n\n".Length + strTokens[0].Length + 1;
                int iToken;
                // Each step moves past one parameter and its separator, so paramNumber counts from
                // 1: for paramNumber 2 the loop runs once and idStart becomes 6, the index of "b".
                // A parameter followed by "..." stops the walk, so with "f(a,...)" every later
                // argument highlights "a".
                for (iToken = 1; iToken < metaData.paramNumber && iToken < strTokens.Length; ++iToken)
                {
                    if (iToken + 1 < strTokens.Length && strTokens[iToken + 1].Trim() == "...")
                        break;

                    idStart += 1 + strTokens[iToken].Length;
                }

                // With a parameter number past the end of the signature nothing is highlighted.
                if (iToken < strTokens.Length)
                {
                    textBoxHint.SelectionStart = idStart;
                    textBoxHint.SelectionLength = strTokens[iToken].Length;
                    textBoxHint.SelectionColor = Color.Blue;
                }

                // Appending to Text drops the existing coloring, so the highlight is saved and
                // reapplied after the function's own hint is added.
                if (parser.Hints.ContainsKey(metaData.functionName.ToString().ToLower()))
                {
                    int Start = textBoxHint.SelectionStart;
                    int Length = textBoxHint.SelectionLength;
                    string strHint = parser.Hints[metaData.functionName.ToString().ToLower()].ToString();
                    textBoxHint.Text += "\n" + strHint;
                    textBoxHint.SelectionStart = Start;
                    textBoxHint.SelectionLength = Length;
                    textBoxHint.SelectionColor = Color.Blue;
                }
            }

            //--- token hints
            if (metaData.currentToken != null)
            {
                // Hint keys are looked up in lower case, so entries in parser.Hints must be stored
                // that way to be found.
                if (parser.Hints.ContainsKey(metaData.currentToken.ToString().ToLower()))
                {
                    int Start = textBoxHint.SelectionStart;
                    int Length = textBoxHint.SelectionLength;
                    string strHint = parser.Hints[metaData.currentToken.ToString().ToLower()].ToString();
                    // Appends the token, its data type and its hint, again reapplying the saved
                    // highlight after Text is replaced.
                    textBoxHint.Text = textBoxHint.Text + "\n\n" + metaData.currentToken + ": " + metaData.currentTokenDataType.dataType.ToString() + "\n" + strHint; ;
                    textBoxHint.SelectionStart = Start;
                    textBoxHint.SelectionLength = Length;
                    textBoxHint.SelectionColor = Color.Blue;
                }
            }
        }

        //--------------------------------------------------------------
        private void textBoxExpression_SelectionChanged(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            string text = textBoxExpression.Text;
            int caretPosition = textBoxExpression.SelectionStart;
            MetaData metaData = new MetaData();
            // Every caret move rebuilds the hint pane for the function and parameter at the new
            // position.
            parser.GetMetaData(text, caretPosition, ref metaData);
            DisplayHint(metaData);
        }

        //--------------------------------------------------------------
        private void textBoxExpression_TextChanged(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            // Recoloring runs before the hint refresh, and only when _ColorizeTokens is set.
            if (_ColorizeTokens)
                Colorize();

            MetaData metaData = new MetaData();
            parser.GetMetaData(textBoxExpression.Text, textBoxExpression.SelectionStart, ref metaData);
            DisplayHint(metaData);
        }

        //--------------------------------------------------------------
        private void ExprBldr_Load(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            // Tooltip delays are in milliseconds.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;

            toolTip.ShowAlways = true;

            // Find the first parent which is a 'Form'
            Control p = this;
            // The loop assumes the control sits inside a Form when Load runs; it climbs parents
            // until it reaches one.
            while (!(p is Form))
            {
                p = p.Parent;
            }
            // On the Form the list can extend past this control's bounds and lie over sibling
            // controls; BringToFront keeps it on top.
            listBoxChoice.Parent = p;
            listBoxChoice.TabIndex = this.TabIndex;
            listBoxChoice.BringToFront();
        }

        //--------------------------------------------------------------
        private void listBoxChoice_SelectedValueChanged(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            string strHint = "";
            if (listBoxChoice.SelectedItem != null)
            {
                // The lookup has no ContainsKey check, so each offered item is expected to have a
                // lower-cased entry in parser.Hints.
                strHint = parser.Hints[listBoxChoice.SelectedItem.ToString().ToLower()].ToString();
            }

            // The tooltip appears at the list's bottom-right corner, with empty text when nothing
            // is selected.
            toolTip.Show(strHint, listBoxChoice, listBoxChoice.Width, listBoxChoice.Height);
        }

        //--------------------------------------------------------------
        private void listBoxChoice_VisibleChanged(object sender, EventArgs e)
        //--------------------------------------------------------------
        {
            // Hides the tooltip together with the list, however the list was closed.
            if (!this.listBoxChoice.Visible)
            {
                toolTip.Hide(listBoxChoice);
            }
        }
    }
}
