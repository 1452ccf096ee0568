using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MineNor.Bas
{
    /// <summary>
    /// FrmBasChild class represents Basic definition of M3Transactions of SolleDor.
    /// It includes basic commands (execution and visibility) that are common to all M3Transactions,
    /// along with common code used for capturing toolbar click and status bar data. 
    /// </summary>
    public partial class FrmBasChild : FrmBasCore
    {
        #region initialize form
        /// <summary>
        /// Filled once in Load from InitializeCommandHints, in the order returned; the values from
        /// GetApplicableCommands are positions in this list.
        /// </summary>
        protected List<string> commandHints = new List<string>();

        //Constructor
        public FrmBasChild()
        {
            InitializeComponent();
            // Modes and PurposeText stay null unless a derived form fills them in these overrides,
            // and GetMode/GetPurpose then fail.
            InitializeModes();
            InitializePurpose();
        }

        /// <summary>
        /// The index must lie within Modes; no range check is made here.
        /// </summary>
        protected string GetMode(int modeIndex)
        {
            return Modes[modeIndex];
        }

        protected string GetPurpose(int purposeIndex)
        {
            return PurposeText[purposeIndex];
        }

        #endregion

        /// <summary>
        /// Validates the focused control, as Windows' ContainerControl.Validate does: a grid its current
        /// row (Mono's Validate validates nothing and answers true).
        /// </summary>
        public new bool Validate()
        {
            return ValidateGrid() && base.Validate();
        }

        /// <summary>Validates the focused grid's current row; true when no grid has the focus.</summary>
        bool ValidateGrid()
        {
            Control grid = ActiveControl;
            while (grid != null && !(grid is VELTEVIKDataGridView))
            {
                grid = grid.Parent;
            }
            return grid == null || ((VELTEVIKDataGridView)grid).ValidateCurrentRow();
        }

        /// <summary>
        /// Windows validates the focused control as the user closes its form, before FormClosing, and
        /// a refusal cancels the close (Mono validates nothing): a grid leaves its row.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !e.Cancel && !ValidateGrid())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        //Common component Keydown procedure
        private void FrmBasChild_KeyDown(object sender, KeyEventArgs e)
        {

        }

        // load the command hints supplied by the form.
        private void FrmBasChild_Load(object sender, EventArgs e)
        {
            // Null means the form supplies no hints and the list stays empty. Each Load appends,
            // so hints already present are kept and repeats are added again.
            string[] nextHint = InitializeCommandHints();
            if (nextHint != null)
            {
                for (int i = 0; i < nextHint.Length; i++)
                {
                    commandHints.Add(nextHint[i]);
                }
            }
        }
    }
}
