/*
 * Tests the ExprBldr expression editor hosted on a shown form. The constructor gives it five
 * function signatures and one variable, then finds its inner expression box, hint box and choice
 * list by control name. Each test raises characters through Press and then checks the expression
 * text, the choices listed and the part of the hint that is selected and coloured.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace JalriTec.Tests
{
    /// <summary>
    /// The expression editor on a form, set up as MineNor's archive-expression dialog sets it up;
    /// keys are raised through the controls' own KeyPress events. Needs an X display (xvfb-run -a).
    /// </summary>
    public class ExprBldrTests : IDisposable
    {
        readonly Form mfrmHost = new Form();
        readonly ExprBldr mebExpr = new ExprBldr();
        readonly RichTextBox mrtbExpr, mrtbHint;
        readonly ListBox mlbChoice;

        public ExprBldrTests()
        {
            // Each entry reads return type, name, then typed parameters. The tests rely on these
            // return types to decide which choices fit an argument.
            mebExpr.FunctionList = new string[] {
                "String SubString(String String1, Numeric Position, Numeric Length)",
                "DateTime GetDate()",
                "DateTime AddDays(DateTime Date, Numeric Days)",
                "DateTime AddMonths(DateTime Date, Numeric Months)",
                "Numeric GetDD(DateTime Date)" };
            // A variable entry is type and name, then a bar and its description; it is offered as
            // #CreationDate in the choice list.
            mebExpr.VarType1List = new string[] { "DateTime CreationDate|Date the document was created" };
            mfrmHost.Controls.Add(mebExpr);
            mfrmHost.Show();
            Application.DoEvents();
            // Find searches all nested controls; indexing [0] throws if the editor has no control
            // of that name.
            mrtbExpr = (RichTextBox)mfrmHost.Controls.Find("textBoxExpression", true)[0];
            mrtbHint = (RichTextBox)mfrmHost.Controls.Find("textBoxHint", true)[0];
            mlbChoice = (ListBox)mfrmHost.Controls.Find("listBoxChoice", true)[0];
        }

        public void Dispose() { mfrmHost.Dispose(); }

        /// <summary>
        /// Calls the protected Control.OnKeyPress by reflection, so the control's KeyPress handlers
        /// run as for a typed character. DoEvents then lets any work they posted to the message
        /// loop finish before the asserts.
        /// </summary>
        static void Press(Control lctlTarget, char lchrKey)
        {
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lctlTarget, new object[] { new KeyPressEventArgs(lchrKey) });
            Application.DoEvents();
        }

        /// <summary>
        /// Item texts of the choice list in display order, for comparing whole lists.
        /// </summary>
        string[] Choices() { return mlbChoice.Items.Cast<object>().Select(o => o.ToString()).ToArray(); }

        [Fact]
        public void Typing_OffersChoices_TakesOne_AndColoursTheArgumentInTheHint()
        {
            // Typing A with nothing else in the box makes the editor show the list and select the
            // first name starting with A.
            Press(mrtbExpr, 'A');
            // The list is expected on the host form itself rather than inside the editor.
            Assert.Same(mfrmHost, mlbChoice.Parent);
            Assert.True(mlbChoice.Visible);
            Assert.Equal("AddDays", mlbChoice.SelectedItem);

            // The parenthesis is pressed on the list, so the selected choice is taken and the
            // parenthesis appended.
            Press(mlbChoice, '(');
            Assert.Equal("AddDays(", mebExpr.Expr);
            // The first argument of AddDays is a DateTime. Only items of that type are offered:
            // the #CreationDate variable, then the DateTime functions by name. SubString (String)
            // and GetDD (Numeric) are left out.
            Assert.Equal(new[] { "#CreationDate", "AddDays", "AddMonths", "GetDate" }, Choices());

            Assert.Contains("DateTime AddDays(DateTime Date, Numeric Days)", mrtbHint.Text);
            Assert.Equal("DateTime Date", mrtbHint.SelectedText);
            Assert.Equal(Color.Blue.ToArgb(), mrtbHint.SelectionColor.ToArgb());
        }

        [Fact]
        public void SecondArgument_OffersOnlyItsType()
        {
            // Setting Expr and putting the caret at its end stands in for the user having typed
            // it.
            mebExpr.Expr = "AddDays(#CreationDate";
            mebExpr.SelectionStart = mebExpr.Expr.Length;

            Press(mrtbExpr, ',');

            Assert.Equal("AddDays(#CreationDate,", mebExpr.Expr);
            // The comma moves to the second argument, Numeric Days, so GetDD is the only function
            // returning Numeric that is offered.
            Assert.Equal(new[] { "GetDD" }, Choices());
            Assert.Equal("Numeric Days", mrtbHint.SelectedText.Trim());
        }

        [Fact]
        public void InsideAText_NoChoicesAreOffered()
        {
            mebExpr.Expr = "SubString(";
            mebExpr.SelectionStart = mebExpr.Expr.Length;

            // An opening double quote starts a text literal, inside which the editor offers
            // nothing.
            Press(mrtbExpr, '"');

            Assert.Equal("SubString(\"", mebExpr.Expr);
            Assert.False(mlbChoice.Visible);
        }
    }
}
