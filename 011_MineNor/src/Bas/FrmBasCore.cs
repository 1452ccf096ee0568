using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MineNor.Bas
{
    /// <summary>
    /// How CallForm shows a form: inside the MDI parent or as a modal dialog.
    /// </summary>
    public enum CallingType { MdiChild, Dialog }

    /// <summary>
    /// Answers of FrmBasChild.GetConfirmationWhileSaving.
    /// </summary>
    public enum ConfirmationChoice { ReturnFalse, ReturnTrue, Proceed, ReturnTrueWithoutSaving }

    /// <summary>
    /// Form types passed to GetConfirmationWhileSaving; Save (1) runs the Close command on [No].
    /// </summary>
    public enum ConfirmationMessage { None = 0, Save = 1 }

    /// <summary>
    /// Record commands every child form understands, by their index among its commands (each form's
    /// command 0 refetches the current record): Close drops the record's edits.
    /// </summary>
    public enum VELTEVIKRecCmd { Refetch = 0, Close = Refetch }

    /// <summary>
    /// Base of every MineNor form: opens another form with its purpose and initial arguments.
    /// </summary>
    public class FrmBasCore : Form
    {
        /// <summary>
        /// Hands purpose and args to a FrmBasChild, then shows the form as an MDI child of the main
        /// window or as a dialog owned by this form.
        /// </summary>
        public DialogResult CallForm(Form frm, CallingType callingType, string purpose, Dictionary<string, object> args)
        {
            if (frm is FrmBasChild)
                ((FrmBasChild)frm).InitializeArguments(purpose, args);
            if (callingType == CallingType.MdiChild)
            {
                Form frmMdi = this.IsMdiContainer ? this : (this.MdiParent ?? (Form)Program.frmMain);
                frm.MdiParent = frmMdi;
                frm.Show();
                return DialogResult.None;
            }
            return frm.ShowDialog(this.Visible ? this : null);
        }
    }

    /// <summary>
    /// The MDI container the child forms open in.
    /// </summary>
    public class FrmBasMdiParent : FrmBasCore
    {
        public FrmBasMdiParent()
        {
            this.IsMdiContainer = true;
        }
    }
}
