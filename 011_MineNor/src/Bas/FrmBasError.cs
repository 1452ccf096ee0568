/*
 * Displays an exception in a child dialog. InitializeArguments must run before the form loads,
 * because it stores the exception that the Load handler reads. On load the form shrinks by the
 * hidden stack box's height and remembers that height. It then fills the summary box with the
 * error details and the stack box with the trace. The Details button toggles the stack box,
 * growing or shrinking the form by the remembered height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MineNor.Bas
{
    public partial class FrmBasError : MineNor.Bas.FrmBasChild
    {
        #region Enums

        public enum Mode { Display };
        public enum PurposeForCalling { DisplayError };
        public enum InitialingArgumentNames { Exception };
        #endregion

        #region Variables

        /// <summary>
        /// Starts at 1 only until Load replaces it with the stack box's designer height (149),
        /// which every later opening of the details reuses.
        /// </summary>
        private int rtHeight = 1;

        PurposeForCalling purposeForCalling;


        Exception exc;
        #endregion

        public FrmBasError()
        {
            InitializeComponent();
        }
        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            purposeForCalling = PurposeForCalling.DisplayError;
            callpurpose = GetPurpose((int)PurposeForCalling.DisplayError);
            buttonDetails.Visible = true;
            // args must hold the key "Exception", the enum name from ToString; a missing key makes
            // the dictionary indexer throw, and a value that is not an Exception fails the cast.
            exc = (Exception)args[InitialingArgumentNames.Exception.ToString()];
        }
        private void buttonDetails_Click(object sender, EventArgs e)
        {
            // Hiding subtracts the box's current height, so the form returns to its collapsed
            // size.
            if (this.richTextBoxStack.Visible == true)
            {
                this.Height -= this.richTextBoxStack.Height;
                richTextBoxStack.Visible = false;
                this.buttonDetails.Text = "&Details >>"; ;
            }
            else
            {
                // The height is reset before the form grows so the form always gains the
                // remembered amount rather than whatever height the box last had.
                richTextBoxStack.Height = rtHeight;
                this.Height += richTextBoxStack.Height;
                this.richTextBoxStack.Visible = true;
                this.buttonDetails.Text = "<< &Details"; ;
            }
        }

        private void FrmBasError_Load(object sender, EventArgs e)
        {
            // The box starts hidden, so its 149 pixels are removed from the form first; its height
            // is saved before anything else can resize it.
            this.Height -= this.richTextBoxStack.Height;
            rtHeight = this.richTextBoxStack.Height;
            if (exc is VELTEVIKException)
            {
                richTextBox1.Text = "Error Description: " + ((VELTEVIKException)exc).AppErrorMessage + "\n\n";
                richTextBox1.Text += "Error Number: " + ((VELTEVIKException)exc).AppErrorCode + "\n\n";
                richTextBox1.Text += "Date-Time: " + DateTime.Now + "\n\n";
                richTextBox1.Text += "Computer Name: " + Environment.MachineName + "\n\n";
                richTextBox1.Text += "Solution Version:" + Program.solnVer + "\n\n";
                richTextBox1.Text += "Application Version:" + Program.applVer + "\n\n";
                // Source and Method are shown only when Source is set; the non-VELTEVIKException
                // branch below always prints both, even when empty.
                if (((VELTEVIKException)exc).Source != null)
                {
                    richTextBox1.Text += "Source:" + ((VELTEVIKException)exc).Source + "\n\n";
                    richTextBox1.Text += "Method:" + ((VELTEVIKException)exc).TargetSite + "\n\n";
                }
                richTextBoxStack.Text = ((VELTEVIKException)exc).AppStackTrace;
            }
            else
            {
                richTextBox1.Text = "Error Description: " + exc.Message + "\n\n";
                richTextBox1.Text += "Date-Time: " + DateTime.Now + "\n\n";
                richTextBox1.Text += "Computer Name: " + Environment.MachineName + "\n\n";
                richTextBox1.Text += "Solution Version:" + Program.solnVer + "\n\n";
                richTextBox1.Text += "Application Version:" + Program.applVer + "\n\n";
                richTextBox1.Text += "Source:" + exc.Source + "\n\n";
                richTextBox1.Text += "Method:" + exc.TargetSite + "\n\n";
                richTextBoxStack.Text = exc.StackTrace;
            }

            mode = GetMode((int)Mode.Display);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
        }

        protected override void InitializeModes()
        {
            // The array is indexed by the Mode value, so adding a Mode needs a larger array.
            Modes = new string[1];
            Modes[(int)Mode.Display] = "Display";
        }

        protected override void InitializePurpose()
        {
            // Indexed by the PurposeForCalling value, so each new purpose needs a larger array.
            PurposeText = new string[1];
            PurposeText[(int)PurposeForCalling.DisplayError] = "Display Error";
        }

        private void FrmBasError_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
    }
}
