/*
 * Lets the user build or edit an archiving expression for a document class. The caller passes
 * values through InitializeArguments before the form loads. On load, the form fetches the class's
 * attributes from the Dms proxy and offers them to the expression builder, together with functions
 * chosen by the target datatype name. Validation limits the expression to 255 characters, and Ok
 * puts the trimmed text in resultArgs for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using MineNor.VELTEVIKDmsProxy;

namespace MineNor.Dms
{
    public partial class FrmDmsDocTypeArchExpr : FrmBasChild
    {
        /// <summary>
        /// Keys read from the args dictionary; each key is matched as the enum member's name, for
        /// example "CurrentComId".
        /// </summary>
        public enum InitialingArgumentNames
        {
            ExprVal,
            CurrentComId,
            DocumentTypeId,
            DataTypeName
        }

        public enum Mode
        {
            DataEntry
        }

        /// <summary>
        /// The integer values index PurposeText: UnDefined 0, AddExpr 1, ModifyExpr 2.
        /// </summary>
        public enum PurposeForCalling
        {
            UnDefined,
            AddExpr,
            ModifyExpr
        }

        public enum ReturnArgumentNames
        {
            ExprVal
        }

        /// <summary>
        /// -1 stays in place when the caller passes no id, and is then sent as is to the attribute
        /// query on load.
        /// </summary>
        private int currentComId = -1;
        private int documentTypeId = -1;
        private string exprVal;
        private VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr;
        private string datatypeName;
        private PurposeForCalling purposeForCalling = PurposeForCalling.UnDefined;
        /// <summary>
        /// Read by the caller after the dialog closes; only the Ok handler fills it.
        /// </summary>
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        #region FrmDmsDocTypeArchExpr Constructor

        public FrmDmsDocTypeArchExpr()
        {
            this.InitializeComponent();
        }

        #endregion

        #region InitializeArguments Method

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);

            // Each argument is optional, and a missing key keeps the field's default. CurrentComId
            // is cast directly, so it must arrive as a boxed int. DocumentTypeId goes through
            // Convert, so it also accepts other numeric types or numeric strings.
            if (args.ContainsKey(InitialingArgumentNames.CurrentComId.ToString()))
            {
                this.currentComId = (int)args[InitialingArgumentNames.CurrentComId.ToString()];
            }
            if (args.ContainsKey(InitialingArgumentNames.ExprVal.ToString()))
            {
                this.exprVal = args[InitialingArgumentNames.ExprVal.ToString()].ToString();
            }
            if (args.ContainsKey(InitialingArgumentNames.DocumentTypeId.ToString()))
            {
                this.documentTypeId = Convert.ToInt32(args[InitialingArgumentNames.DocumentTypeId.ToString()]);
            }
            if (args.ContainsKey(InitialingArgumentNames.DataTypeName.ToString()))
            {
                this.datatypeName = args[InitialingArgumentNames.DataTypeName.ToString()].ToString();
            }
            // Purpose matching ignores case, so "modifyexpr" selects ModifyExpr; an unmatched
            // purpose leaves purposeForCalling as UnDefined.
            if (purpose.ToLower() == PurposeForCalling.AddExpr.ToString().ToLower())
            {
                this.purposeForCalling = PurposeForCalling.AddExpr;
                this.callpurpose = this.GetPurpose((int)PurposeForCalling.AddExpr);
            }
            else if (purpose.ToLower() == PurposeForCalling.ModifyExpr.ToString().ToLower())
            {
                this.purposeForCalling = PurposeForCalling.ModifyExpr;
                this.callpurpose = this.GetPurpose((int)PurposeForCalling.ModifyExpr);
                // Only modification preloads the builder with the passed expression; adding starts
                // from the designer's empty Expr.
                this.textBoxArchExpr.Expr = this.exprVal;
            }

        }

        #endregion

        #region InitializeModes Methods

        protected override void InitializeModes()
        {
            this.Modes = new string[1];
            this.Modes[(int)Mode.DataEntry] = "Data Entry";

        }

        #endregion // InitializeModes Methods

        #region Initialize Purpose

        protected override void InitializePurpose()
        {
            // Length 3 covers every PurposeForCalling value, since each value is used as an index.
            this.PurposeText = new string[3];
            this.PurposeText[(int)PurposeForCalling.AddExpr] = "Add Archiving Expression";
            this.PurposeText[(int)PurposeForCalling.ModifyExpr] = "Modify Archive Expression";
            this.PurposeText[(int)PurposeForCalling.UnDefined] = "UnDefined";
        }

        #endregion

        #region FrmDmsDocTypeArchExprEvents

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes after this handler; the caller
        /// finds the trimmed text under the key "ExprVal".
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.exprVal = this.textBoxArchExpr.Expr.Trim();
            this.resultArgs.Add(ReturnArgumentNames.ExprVal.ToString(), exprVal);
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MineNor.Bas.VELTEVIKMessenger.FlashMessage(ex, null);
            }
        }

        private void FrmDmsDocTypeArchExpr_Load(object sender, EventArgs e)
        {
            this.mode = this.GetMode((int)Mode.DataEntry);
            nordetraCompany.TDmsDoctypeAtrDataTable tableDoctypeAtr = new nordetraCompany.TDmsDoctypeAtrDataTable();
            XmlNode xmlNodeDoctypeAtr = Program.proxyDms.Doctype_GetDoctypeAtr(Program.AppSessionId, this.currentComId, this.documentTypeId);
            object resultDoctypeAtr = tableDoctypeAtr;
            VELTEVIKCommunicator.GetResult(this, xmlNodeDoctypeAtr, ref resultDoctypeAtr);
            tableDoctypeAtr = new nordetraCompany.TDmsDoctypeAtrDataTable();
            xmlNodeDoctypeAtr = Program.proxyDms.Doctype_GetDoctypeAtr(Program.AppSessionId, this.currentComId, this.documentTypeId);
            resultDoctypeAtr = tableDoctypeAtr;
            VELTEVIKCommunicator.GetResult(this, xmlNodeDoctypeAtr, ref resultDoctypeAtr);
            // The binding source takes the table filled by the last GetResult call.
            tDmsDoctypeAtrBindingSource.DataSource = tableDoctypeAtr;
            // A rule's dates are the class's attributes, telteRo's $ variables (6 Date, 3 Numeric).
            List<string> lstAttributes = new List<string>();
            // Each attribute becomes a typed variable name: a row with Datatype_id 6 and Atr_name
            // "Due" yields "DateTime Due", 3 yields a "Numeric " prefix, and any other id yields
            // "String ".
            foreach (DataRow row in tableDoctypeAtr.Rows)
                lstAttributes.Add((Convert.ToInt32(row["Datatype_id"]) == 6 ? "DateTime " : Convert.ToInt32(row["Datatype_id"]) == 3 ? "Numeric " : "String ") + row["Atr_name"]);
            this.textBoxArchExpr.VarType2List = lstAttributes.ToArray();

            List<string> lstFunctions = new List<string>();
            // This list replaces the designer's full function list and depends on the target
            // datatype; a name matching none of these cases leaves the builder with no functions.
            if (datatypeName.Trim() == "String (Multi Character)")
            {
                lstFunctions.Add("String SubString(String String1, Numeric Position, Numeric Length)");
            }
            else if (datatypeName.Trim() == "DateTime"
                || datatypeName.Trim() == "Date")
            {
                lstFunctions.Add("DateTime GetDate()");
                lstFunctions.Add("DateTime AddDays(DateTime Date, Numeric Days)");
                lstFunctions.Add("DateTime AddMonths(DateTime Date, Numeric Months)");
                lstFunctions.Add("DateTime AddYears(DateTime Date, Numeric Years)");
                lstFunctions.Add("DateTime SubtractDays(DateTime Date, Numeric Days)");
                lstFunctions.Add("DateTime SubtractMonths(DateTime Date, Numeric Months)");
                lstFunctions.Add("DateTime SubtractYears(DateTime Date, Numeric Years)");
            }
            else if (datatypeName.Trim() == "Numeric")
            {
                lstFunctions.Add("Numeric GetDD(DateTime Date)");
                lstFunctions.Add("Numeric GetMM(DateTime Date)");
                lstFunctions.Add("Numeric GetYYYY(DateTime Date)");
            }
            this.textBoxArchExpr.FunctionList = lstFunctions.ToArray();
        }

        private void textBoxArchExpr_Validating(object sender, CancelEventArgs e)
        {
            // The limit is checked on the untrimmed text. Cancelling keeps focus in the builder,
            // so the dialog cannot move on until the expression is 255 characters or fewer.
            if (this.textBoxArchExpr.Expr.Length > 255)
            {
                VELTEVIKMessenger.FlashMessage("20043", null);
                this.textBoxArchExpr.Focus();
                e.Cancel = true;
            }
        }


        #endregion // FrmDmsDocTypeArchExprEvents

    }
}
