using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MineNor.Bas
{
    /// <summary>
    /// FrmBasChild class represents Basic definition of M3Transactions of SolleDor.
    /// It includes basic commands (execution and visibility) that are common to all M3Transactions,
    /// along with common code used for capturing toolbar click and status bar data. 
    /// </summary>
    public partial class FrmBasChild : FrmBasCore
    {
        protected bool _closeClick;
        protected bool _winclose;
        protected string[] Modes;
        protected string[] PurposeText;
        #region Data Toggling Methods

        //used in the Code In form LostFocusConfirmation
        protected virtual void PrepareToAutoValidateData() { }
        //used in the Code In partent LostFocusConfirmation - after PrepareToAutoValidateData
        protected virtual bool UpdatesPending() { return true; }
        //used in the Code In partent LostFocusConfirmation - after UpdatesPending
        protected virtual bool AnyModificationsOrDetailDeletions() { return true; }
        /// <summary>
        /// Cancel gives ReturnFalse, No gives ReturnTrue, and Yes or no prompt at all gives
        /// Proceed. When _closeClick is set the prompt always appears, even if
        /// AnyModificationsOrDetailDeletions would report nothing changed.
        /// </summary>
        protected ConfirmationChoice GetConfirmationWhileSaving(int formType)
        {
            if (_closeClick)
            {
                // Cancel is the default button, so pressing Enter does not save or discard.
                DialogResult result = MessageBox.Show(this, "There are unsaved changes. Do you wish to Save the Changes?\nIf you select [No] the changes will be lost.", "solleDor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                if (result == DialogResult.Cancel) return ConfirmationChoice.ReturnFalse;
                else if (result == DialogResult.No) return ConfirmationChoice.ReturnTrue;
            }
            else if (AnyModificationsOrDetailDeletions())
            {
                DialogResult result = MessageBox.Show(this, "You have made changes to the Record. Do you wish to Save the Changes?\nIf you select [No] the changes will be lost.", "solleDor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                if (result == DialogResult.Cancel) return ConfirmationChoice.ReturnFalse;
                else if (result == DialogResult.No)
                {
                    // Only formType 1 runs the Close command when the user discards; other form
                    // types just return ReturnTrue.
                    if (formType == 1) this.ExecuteCommand((int)VELTEVIKRecCmd.Close);
                    return ConfirmationChoice.ReturnTrue;
                }
            }
            return ConfirmationChoice.Proceed;
        }
        #endregion

        #region InitialLoad
        /// <summary>
        /// The value lives only in the status label's text, so the getter returns whatever was last
        /// shown there.
        /// </summary>
        protected string mode
        {
            set { statusMode.Text = value; }
            get { return statusMode.Text; }
        }
        //set/get
        protected string callpurpose
        {
            set { statusPurpose.Text = value; }
            get { return statusPurpose.Text; }
        }

        /// <summary>
        /// Method for adding command Hints to the form. ToolStrip button corresponding to each
        /// Hint will be enabled to carry out respective actions.
        /// </summary>
        /// <returns></returns>
        protected virtual string[] InitializeCommandHints()
        {
            return null;
        }

        /// <summary>
        /// intialize status bar acceptable values for Modes - inquiry/add/update/copy/delete
        /// </summary>
        protected virtual void InitializeModes() { }

        /// <summary>
        /// initialize status bar purpose values
        /// </summary>
        protected virtual void InitializePurpose() { }

        /// <param name="purpose">Contains the Purpose of executing the M3Transaction. For Example, If M3Transaction has to be executed for Updating a Vendor, purpose = "Update Vendor"</param>
        /// <param name="args">Contains Key-Value pair of all the table fields + corresponding keys with which user is executing the M3Transaction. 
        /// For Example, Within a Vendor, args = {[VEND, M316171], ..., etc.}</param>
        public virtual void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            // Only the status bar is set here; args is not used at this level, and derived forms
            // override this method to read it.
            if (this.statusPurpose != null)
                this.statusPurpose.Text = purpose;
        }

        #endregion

        #region Commands

        /// <summary>
        /// this method finds out which commands should be enabled for current mode and page
        /// </summary>
        protected virtual List<int> GetApplicableCommands()
        {
            return new List<int>();
        }

        /// <summary>
        /// Each value from GetApplicableCommands is used as a position in commandHints. For
        /// example, {0, 2} with hints {"A", "B", "C"} gives {"A", "C"}. A value at or past the hint
        /// count throws.
        /// </summary>
        private List<string> GetApplicableCommandHints()
        {
            List<int> iApplicableCommands = this.GetApplicableCommands();
            List<string> sApplicableCommands = new List<string>();
            for (int i = 0; i < iApplicableCommands.Count; i++)
            {
                sApplicableCommands.Add(this.commandHints[iApplicableCommands[i]]);
            }
            return sApplicableCommands;
        }

        /// <summary>
        /// Based on command code this procedure executes all commands (toolbar button names are 
        /// based on command codes)
        /// </summary>
        protected virtual bool ExecuteCommand(int commandIndex)
        {
            // The base form runs no command and reports success for every index.
            return true;
        }

        #endregion
    }
}
