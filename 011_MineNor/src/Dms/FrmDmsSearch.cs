/*
 * Drives a folder search dialog. The caller passes a company id and an optional starting folder
 * through InitializeArguments, Load adds a select-all checkbox to the grid header and fills the
 * document-class list from the DMS proxy, and the Search, Actions and Reset buttons all route
 * through ExecuteCommand. A search turns the criteria controls into string flags, calls
 * Fldr_Search and loads the first returned table into the grid through
 * velteVikFolderBindingSource, pointing the visible columns at the result's field names. The last
 * result DataSet is kept in ds, so that with search-within checked it is sent back as the input of
 * the next search. Checked rows are gathered as ids and handed to FrmDmsSearchActions, while
 * CellFormatting turns raw row values into icons, relative paths and readable dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using MineNor.VELTEVIKDmsProxy;

namespace MineNor.Dms
{
    public partial class FrmDmsSearch : FrmBasChild
    {
        /// <summary>
        /// Typed folder table that stays empty. Each path that clears the grid (no result table, a
        /// caught error, a reset) binds the source to it after Clear and AcceptChanges, so the grid
        /// keeps its schema but shows no rows.
        /// </summary>
        private VELTEVIKDmsProxy.nordetraCompany.OIT_FolderDataTable dataTableFldr =
            new VELTEVIKDmsProxy.nordetraCompany.OIT_FolderDataTable();

        /// <summary>
        /// The values are command indexes. ExecuteCommand switches on them, GetApplicableCommands
        /// lists them and InitializeCommandHints uses them as slots in its hints array.
        /// </summary>
        private enum Command : int
        {
            ExecuteSearch = 0,

            SearchActions = 1,

            Reset = 2,
        }
        /// <summary>
        /// Argument keys are the member names as strings, so a caller passes args["CurrentComId"],
        /// args["LookInPath"] and args["LookInFldrId"].
        /// </summary>
        public enum InitialingArgumentNames : int
        {
            CurrentComId = 0,
            LookInPath,
            LookInFldrId,
        }

        /// <summary>
        /// The numeric values index PurposeText in InitializePurpose, so the order here must match
        /// the two slots filled there.
        /// </summary>
        public enum PurposeForCalling
        {
            UnDefined,

            Search,
        }

        public enum Mode
        {
            Search = 0,
        }

        /// <summary>
        /// Keys for resultArgs are the string form of these names.
        /// </summary>
        public enum ReturnArgumentNames
        {
            FldrId = 0,
        }

        /// <summary>
        /// Shown in the keyword column when a row's KWFlag is not above zero, so that image cell
        /// always gets a bitmap and never an empty value.
        /// </summary>
        Bitmap blankBitmap = new Bitmap(16, 16);

        /// <summary>
        /// Company id sent with every proxy call. It stays -1 until InitializeArguments reads it
        /// from the caller.
        /// </summary>
        int currentComId = -1;

        /// <summary>
        /// lookInPath is the look-in path with its bracketed part cut out. lookInFldrId is the
        /// folder id passed to Fldr_Search, and it starts at the tree's root id, which stands for
        /// the whole database.
        /// </summary>
        string lookInPath = "Complete Database";
        int lookInFldrId = FrmDmsTree.ROOT_FLDR_ID;
        /// <summary>
        /// Y/N strings handed to the proxy as they are. searchWithin follows the search-within
        /// checkbox.
        /// </summary>
        string searchWithin = "N";
        string lookInArchive = "N";

        /// <summary>
        /// Public so that a caller can read it after the dialog closes. Its keys are
        /// ReturnArgumentNames names.
        /// </summary>
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        /// <summary>
        /// A docClass of -1 means no document class is chosen. ExecuteSearch resets it to -1 at the
        /// start of each search and sets it only when the document-class checkbox is on.
        /// docClassCriteria is not reset between searches and keeps the last text that was picked
        /// or translated.
        /// </summary>
        private int docClass = -1;
        private string docClassCriteria = "";

        public FrmDmsSearch()
        {
            InitializeComponent();
            // The class list is the combo's own data source: a pick moves its position. Its Text and
            // SelectedValue bindings to that source wrote the pick back into the list (on Mono, into
            // the row left), which refused it and kept the focus in the combo.
            comboBoxDocumentClass.DataBindings.Clear();
        }

        /// <summary>
        /// Reads the company id, which must be present because the cast of a missing key throws,
        /// and an optional starting folder. Nothing is set when args is null.
        /// </summary>
        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);

            if (args == null)
                return;

            currentComId = (int)args[InitialingArgumentNames.CurrentComId.ToString()];

            statusProcess.Text = "";

            // LookInFldrId is read only when LookInPath is present, so a caller that passes one
            // must pass both.
            if (args.ContainsKey(InitialingArgumentNames.LookInPath.ToString()))
            {
                lookInFldrId = (int)args[InitialingArgumentNames.LookInFldrId.ToString()];

                if (lookInFldrId == FrmDmsTree.ROOT_FLDR_ID)
                {
                    lookInPath = args[InitialingArgumentNames.LookInPath.ToString()].ToString();
                    labelLookInText.Text = "Complete Database";
                }
                else
                {
                    string path = args[InitialingArgumentNames.LookInPath.ToString()].ToString();
                    // The folder path carries a bracketed part after two spaces. The text from "
                    // [ " through " ]" is cut out for lookInPath, while the label shows the full
                    // text: "\Site\Cab  [ x ]" gives "\Site\Cab". Both markers must be present,
                    // because IndexOf returns -1 otherwise and Substring then throws.
                    int cti = path.IndexOf("  [ ");
                    int cta = path.IndexOf(" ]");

                    lookInPath = path.Substring(0, cti) + path.Substring(cta + 2);
                    labelLookInText.Text = path;
                }

                // Marks that the form was opened on a given folder. ExecuteSearch recomputes this
                // flag from the label text before each search.
                searchFromHere = 1;
            }

            // The purpose match ignores case, so "search" and "SEARCH" both select the search
            // setup. Any other purpose leaves the grid settings from the designer.
            if (purpose.ToLower() == PurposeForCalling.Search.ToString().ToLower())
            {
                purposeForCalling = PurposeForCalling.Search;
                callpurpose = GetPurpose((int)PurposeForCalling.Search);
                mode = GetMode((int)Mode.Search);

                dataGridViewResults.AllowUserToAddRows = false;
                dataGridViewResults.AllowUserToDeleteRows = false;
                // Columns 1 to 3 are the keyword icon, the folder icon and the description, so
                // column 0 (Select) stays editable.
                dataGridViewResults.Columns[1].ReadOnly = true;
                dataGridViewResults.Columns[2].ReadOnly = true;
                dataGridViewResults.Columns[3].ReadOnly = true;
            }
        }

        /// <summary>
        /// The local mode is fixed at 0, which is Mode.Search, so the list always holds all three
        /// commands 0, 1 and 2.
        /// </summary>
        protected override List<int> GetApplicableCommands()
        {
            List<int> list = new List<int>();

            int mode = 0;

            if ((Mode)mode == Mode.Search)
            {
                list.Add((int)Command.ExecuteSearch);
                list.Add((int)Command.SearchActions);
                list.Add((int)Command.Reset);
            }

            return list;
        }

        protected override void InitializeModes()
        {
            // The array size matches the single Mode member. Adding a mode needs a larger array.
            Modes = new string[1];

            Modes[(int)Mode.Search] = "Search";
        }

        protected override void InitializePurpose()
        {
            // Two slots, one per PurposeForCalling member, indexed by their numeric values.
            PurposeText = new string[2];

            PurposeText[(int)PurposeForCalling.UnDefined] = "UnDefined";
            PurposeText[(int)PurposeForCalling.Search] = "Search";
        }

        /// <summary>
        /// Returns true after a command completes. Returns false when a required choice is missing,
        /// a search target is refused, no row is checked or an exception is caught.
        /// </summary>
        protected override bool ExecuteCommand(int commandIndex)
        {
            try
            {
                switch (commandIndex)
                {
                    case (int)Command.ExecuteSearch:
                        {
                            // These flags go to the proxy as literal strings. Folders are always
                            // searched ("Y"); files are searched only when the document-class
                            // checkbox is on.
                            int chooiceSearch = 1;
                            string searchForFolders = "Y";
                            string searchForFiles  = "N";

                            docClass = -1;
                            string filterBy = "";
                            string filterBySearchType = "";
                            string filterByQueryEqualTest = "";
                            string filterByQuery = "";
                            string filterByQueryName = "";
                            string filterByQueryDate = "";
                            string filterByQueryDate2 = "";
                            string serachInArchive = "N";
                            string isSearchEmpty = "N";
                            DataSet dsIn = null;

                            // The scope follows the label, not lookInFldrId. A label reading
                            // "Complete Database" gives 0, and any folder path gives 1.
                            if (labelLookInText.Text.Trim() == "Complete Database")
                            {
                                searchFromHere = 0;
                            }
                            else
                            {
                                searchFromHere = 1;
                            }

                            // With search-within on, the previous result set is passed as input so
                            // the proxy can narrow it. Otherwise dsIn stays null.
                            if (searchWithin == "Y")
                            {
                                dsIn = ds;
                            }

                            if (checkBoxDocType.Checked)
                            {
                                searchForFiles = "Y";

                                // Message 20015 is flashed with a Field argument that names the
                                // missing choice, and the search stops before any proxy call.
                                if (comboBoxDocumentClassCriteria.SelectedItem == null)
                                {
                                    Dictionary<string, object> arguments = new Dictionary<string, object>();
                                    arguments.Add("Field", "Document Class Criteria");

                                    VELTEVIKMessenger.FlashMessage("20015", arguments);
                                    return false;
                                }

                                if (comboBoxDocumentClass.SelectedItem == null)
                                {
                                    Dictionary<string, object> arguments = new Dictionary<string, object>();
                                    arguments.Add("Field", "Document Class");

                                    VELTEVIKMessenger.FlashMessage("20015", arguments);
                                    return false;
                                }

                                docClassCriteria = comboBoxDocumentClassCriteria.SelectedItem.ToString();

                                // The list entry carries "(mapped)", which is turned into the
                                // plain phrase before it goes to the proxy. The other entry is
                                // passed unchanged.
                                if (docClassCriteria == "is associated(mapped) with document class")
                                {
                                    docClassCriteria = "is associated with document class";
                                }

                                try
                                {
                                    // The combo is bound to the doctype table, so SelectedItem is
                                    // a DataRowView and the id comes from its Doctype_id column.
                                    // If this fails, the error is flashed but the search goes on
                                    // with docClass at -1.
                                    DataRowView drv = (DataRowView)comboBoxDocumentClass.SelectedItem;

                                    docClass = Convert.ToInt32(drv.Row["Doctype_id"]);
                                }
                                catch (Exception ee)
                                {
                                    VELTEVIKMessenger.FlashMessage(ee, this);
                                }
                            }
                            else
                            {
                                searchForFiles = "N";
                            }

                            XmlNode resultNode = null;

                            if (radioButtonFolders.Checked)
                            {
                                filterBy = "FOLDERS";

                                // The empty-folder flag is set only for folder searches.
                                if (checkBoxEmpty.Checked)
                                    isSearchEmpty = "Y";
                                else
                                    isSearchEmpty = "N";

                                if (radioButtonKeyword.Checked)
                                {
                                    if (comboBoxMatchTypeKey.SelectedItem == null)
                                    {
                                        Dictionary<string, object> arguments = new Dictionary<string, object>();
                                        arguments.Add("Field", "Keyword Criteria");

                                        VELTEVIKMessenger.FlashMessage("20015", arguments);
                                        comboBoxMatchTypeKey.Focus();
                                        return false;
                                    }

                                    // Single quotes are stripped from the keyword, and the
                                    // stripped text is written back into the box. "O'Brien"
                                    // becomes "OBrien" both in the search and on screen.
                                    int found = textBoxKeyword.Text.IndexOf("'");

                                    if (found != -1)
                                    {
                                        string[] parts = textBoxKeyword.Text.Split('\'');

                                        string oneP = "";

                                        foreach (string t in parts)
                                        {
                                            oneP += t;
                                        }

                                        textBoxKeyword.Text = oneP;
                                    }

                                    filterBySearchType = "KEYWORD";

                                    // Only the two listed texts set the match test. With no item
                                    // chosen, the method has already returned above.
                                    if (comboBoxMatchTypeKey.SelectedItem.ToString() == "Exactly as")
                                        filterByQueryEqualTest = "EXACTLY AS";
                                    else if (comboBoxMatchTypeKey.SelectedItem.ToString() == "Containing")
                                        filterByQueryEqualTest = "CONTAINING";

                                    if (textBoxKeyword.Text == "")
                                        filterByQuery = "";
                                    else
                                        filterByQuery = textBoxKeyword.Text;
                                }
                                else if (radioButtonName.Checked)
                                {
                                    if (comboBoxMatchTypeName.SelectedItem == null)
                                    {
                                        Dictionary<string, object> arguments = new Dictionary<string, object>();
                                        arguments.Add("Field", "Name criteria");

                                        VELTEVIKMessenger.FlashMessage("20015", arguments);
                                        comboBoxMatchTypeName.Focus();
                                        return false;
                                    }

                                    // Same quote stripping as for the keyword, applied to the name
                                    // box.
                                    int found = textBoxName.Text.IndexOf("'");

                                    if (found != -1)
                                    {
                                        string[] parts = textBoxName.Text.Split('\'');
                                        string oneP = "";

                                        foreach (string t in parts)
                                        {
                                            oneP += t;
                                        }

                                        textBoxName.Text = oneP;
                                    }

                                    filterBySearchType = "NAME";

                                    // Any item other than "Starting With" or "Exactly as" falls
                                    // through to "CONTAINING". That is also the entry the Name
                                    // radio selects by default.
                                    if (comboBoxMatchTypeName.SelectedItem.ToString() == "Starting With")
                                        filterByQueryEqualTest = "STARTING WITH";
                                    else if (comboBoxMatchTypeName.SelectedItem.ToString() == "Exactly as")
                                        filterByQueryEqualTest = "EXACTLY AS";
                                    else
                                        filterByQueryEqualTest = "CONTAINING";

                                    if (textBoxName.Text == "")
                                        filterByQueryName = "";
                                    else
                                        filterByQueryName = textBoxName.Text;
                                }
                                else if (radioButtonDates.Checked)
                                {
                                    // With empty-folder search on, the dates are left blank and
                                    // filterBySearchType stays "", so the proxy gets only the
                                    // empty flag, the scope and the class filter.
                                    if (isSearchEmpty == "N")
                                    {
                                        DateTime queryDate = dateTimePickerFrom.Value;
                                        DateTime queryDate2 = dateTimePickerTo.Value;

                                        filterBySearchType = "CREATION DATE";
                                        filterByQueryEqualTest = "BETWEEN";
                                        // Dates go out as eight digits, year then month then day.
                                        // Only the date part of the picker values is used.
                                        filterByQueryDate = dateTimePickerFrom.Value.ToString("yyyyMMdd");
                                        filterByQueryDate2 = dateTimePickerTo.Value.ToString("yyyyMMdd");
                                    }
                                    else
                                    {
                                        filterByQueryDate = "";
                                        filterByQueryDate2 = "";
                                    }
                                }
                            }
                            else
                                if (radioButtonFiles.Checked)
                                {
                                    checkBoxEmpty.Enabled = false;
                                    System.Windows.Forms.MessageBox.Show("This option has not yet been implemented...");
                                    return false;
                                }
                                else if (radioButtonBoth.Checked)
                                {
                                    checkBoxEmpty.Enabled = false;
                                    System.Windows.Forms.MessageBox.Show("This option has not yet been implemented...");
                                    return false;
                                }

                            // The arguments are positional, so their order must match the proxy's
                            // parameters. lookInFldrId sets the scope and dsIn carries the
                            // previous result for search-within.
                            resultNode = Program.proxyDms.Fldr_Search(Program.AppSessionId, currentComId
                                , chooiceSearch, filterBy, filterBySearchType, filterByQueryEqualTest, filterByQuery, filterByQueryName
                                , filterByQueryDate, filterByQueryDate2
                                , searchForFiles, docClassCriteria, docClass
                                , 0, 0, "", "", "", "", "", 0, isSearchEmpty, lookInFldrId
                                , searchWithin, serachInArchive, searchForFolders, Program.AppSessionId
                                , dsIn);

                            statusProcess.Text = "Processing... Please wait...";
                            statusProcess.Visible = true;

                            // A fresh DataSet is filled from the returned XML node. It replaces
                            // the previous result, so the next search-within uses this one.
                            ds = new DataSet();
                            object obj = ds;
                            VELTEVIKCommunicator.GetResult(this, resultNode, ref obj);

                            if (ds.Tables.Count != 0)
                            {
                                // Only the first table is shown. It must hold File_Name, Fullpath,
                                // File_DateUploaded, KWFlag and Rec_ID, because a missing one
                                // gives a null column below. It must also hold Folder_Type and
                                // Icon_rec_id, which CellFormatting reads.
                                DataTable dt = ds.Tables[0];

                                // Columns 3 to 7 are moved from the designer's folder fields to
                                // the result's field names. Columns 6 and 7 stay hidden and serve
                                // the formatter and the row ids.
                                dataGridViewResults.Columns[3].HeaderText = "Description";
                                dataGridViewResults.Columns[3].DataPropertyName = dt.Columns["File_Name"].ColumnName;
                                dataGridViewResults.Columns[4].DataPropertyName = dt.Columns["Fullpath"].ColumnName;
                                dataGridViewResults.Columns[5].DataPropertyName = dt.Columns["File_DateUploaded"].ColumnName;
                                dataGridViewResults.Columns[6].HeaderText = "Keyworded";
                                dataGridViewResults.Columns[6].DataPropertyName = dt.Columns["KWFlag"].ColumnName;
                                dataGridViewResults.Columns[6].Visible = false;
                                dataGridViewResults.Columns[7].DataPropertyName = dt.Columns["Rec_ID"].ColumnName;
                                dataGridViewResults.Columns[7].Visible = false;

                                // Bound after the columns name their fields, and the grid bound again: Mono's
                                // grid reads the fields only as its own DataSource is set.
                                velteVikFolderBindingSource.DataSource = dt;
                                dataGridViewResults.DataSource = null;
                                dataGridViewResults.DataSource = velteVikFolderBindingSource;
                                
                                // The select-all box is cleared for every new result; if it was
                                // checked, its handler writes False into every row. The box is
                                // enabled only when rows came back, and search-within is offered
                                // only then too.
                                statusProcess.Text = "Records found : " + dt.Rows.Count.ToString();
                                ((CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0]).Checked = false;

                                if (dt.Rows.Count > 0)
                                {
                                    ((CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0]).Enabled = true;
                                    checkBoxSearchWithin.Enabled = true;
                                }
                                else
                                {
                                    checkBoxSearchWithin.Checked = false;
                                    checkBoxSearchWithin.Enabled = false;
                                }

                                // Focus moves to the grid so the user can go straight to checking
                                // rows.
                                dataGridViewResults.Focus();
                            }
                            else
                            {
                                // When no table comes back, the grid is bound to the empty typed
                                // table and search-within is switched off, because there is
                                // nothing to search within.
                                statusProcess.Text = "";
                                velteVikFolderBindingSource.DataSource = null;
                                dataTableFldr.Clear();
                                dataTableFldr.AcceptChanges();
                                velteVikFolderBindingSource.DataSource = dataTableFldr;
                                checkBoxSearchWithin.Checked = false;
                                checkBoxSearchWithin.Enabled = false;
                            }
                            break;
                        }
                    case (int)Command.SearchActions:
                        {
                            // A row counts as checked when its cell text equals the column's
                            // TrueValue, ignoring case. Both the "true" the grid writes and the
                            // "True" the select-all handler writes match.
                            List<int> folderSel = new List<int>();

                            foreach (DataGridViewRow dr in dataGridViewResults.Rows)
                            {
                                DataGridViewCheckBoxCell chkCell = dr.Cells[0] as DataGridViewCheckBoxCell;

                                if (chkCell.Value != null && chkCell.Value.ToString().ToLower() == chkCell.TrueValue.ToString().ToLower())
                                {
                                    DataRowView drv = (DataRowView)dr.DataBoundItem;

                                    // The id is the first field of the bound row, whichever column
                                    // comes first in the result table.
                                    int val = Convert.ToInt32(drv.Row.ItemArray.GetValue(0));

                                    folderSel.Add(val);
                                }
                            }

                            // When nothing is checked, message 20027 is flashed and no dialog
                            // opens.
                            if (folderSel.Count == 0)
                            {
                                VELTEVIKMessenger.FlashMessage("20027", null);
                                return false;
                            }

                            FrmDmsSearchActions frm = new FrmDmsSearchActions();

                            Dictionary<string, object> dictObj = new Dictionary<string, object>();
                            dictObj.Add(FrmDmsSearchActions.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                            dictObj.Add(FrmDmsSearchActions.InitialingArgumentNames.FolderList.ToString(), folderSel);

                            // Opened as a dialog. It receives the company id and the list of
                            // checked ids under FrmDmsSearchActions' own key names.
                            CallForm(frm, CallingType.Dialog, FrmDmsSearchActions.PurposeForCalling.DoSearchActions.ToString(), dictObj);
                            
                            break;
                        }
                    case (int)Command.Reset:
                        {
                            // false keeps the look-in label, which sits directly in this group
                            // box. Nested boxes are reset with true, but none of them holds that
                            // label.
                            ResetControlText(groupBoxSearchCriteria, false);
                            break;
                        }
                }
               
                return true;
            }
            catch (Exception e)
            {
                // VELTEVIKException is not shown again here; any other error is flashed before the
                // grid is cleared.
                if (!(e is VELTEVIKException))
                {
                    VELTEVIKMessenger.FlashMessage(e, null);
                }

                statusProcess.Text = "";
                velteVikFolderBindingSource.DataSource = null;
                dataTableFldr.Clear();
                dataTableFldr.AcceptChanges();
                velteVikFolderBindingSource.DataSource = dataTableFldr;
                checkBoxSearchWithin.Checked = false;
                checkBoxSearchWithin.Enabled = false;
                return false;
            }
        }

        /// <summary>
        /// Walks the controls recursively. Any control with children is descended into, text boxes
        /// and combos have their text reset and check boxes are unchecked; radio buttons and date
        /// pickers are left alone. Afterwards it checks the Name radio, selects the first document
        /// class, clears and disables the select-all box and empties the grid. Load must already
        /// have added the header box, since Find(...)[0] needs it.
        /// </summary>
        private void ResetControlText(Control ctrl, bool resetLookin)
        {
            for (int i = 0; i < ctrl.Controls.Count; i++)
            {
                if (ctrl.Controls[i].HasChildren)
                {
                    ResetControlText(ctrl.Controls[i], true);
                }
                else if (ctrl.Controls[i] is TextBox || ctrl.Controls[i] is ComboBox)
                {
                    ctrl.Controls[i].ResetText();
                }
                else if (ctrl.Controls[i] is CheckBox)
                {
                    ((CheckBox)ctrl.Controls[i]).CheckState = CheckState.Unchecked;
                }
                else if (ctrl.Controls[i] is Label)
                {
                    if (ctrl.Controls[i].Name == "labelLookInText")
                    {
                        if (resetLookin)
                        {
                            labelLookInText.Text = "Complete Database";
                        }
                    }
                }
            }

            // Checking Name fires its handler, which disables the other criteria inputs and
            // re-enables the name pair with "Containing" chosen.
            radioButtonName.Checked = true;
            comboBoxDocumentClass.SelectedIndex = 0;
            ((CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0]).Checked = false;
            ((CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0]).Enabled = false;
            velteVikFolderBindingSource.DataSource = null;
            dataTableFldr.Clear();
            dataTableFldr.AcceptChanges();
            velteVikFolderBindingSource.DataSource = dataTableFldr;
            statusProcess.Visible = false;
        }

        protected override string[] InitializeCommandHints()
        {
            // Twelve slots, of which only the three command indexes are filled. The rest stay
            // null.
            string[] hints = new string[12];

            hints[(int)Command.ExecuteSearch] = "Execute Search";
            hints[(int)Command.SearchActions] = "Search Actions";
            hints[(int)Command.Reset] = "Reset Search";

            return hints;
        }

        /// <summary>
        /// Disables every non-radio control in the Having box. Each radio handler calls this first
        /// and then re-enables only its own pair, so only the chosen criterion's inputs stay
        /// usable.
        /// </summary>
        private void DisableSel()
        {
            for (int i = 0; i < groupBoxHaving.Controls.Count; i++)
            {
                if (!(groupBoxHaving.Controls[i] is RadioButton))
                    groupBoxHaving.Controls[i].Enabled = false;
            }
        }

        /// <summary>
        /// Disables the criteria group boxes except Search For. The look-in button, the look-in
        /// label and the empty-folder checkbox sit directly in the criteria box and are not group
        /// boxes, so they stay enabled.
        /// </summary>
        private void DisableAll()
        {
            for (int i = 0; i < groupBoxSearchCriteria.Controls.Count; i++)
            {
                if (groupBoxSearchCriteria.Controls[i] is GroupBox)
                {
                    if (groupBoxSearchCriteria.Controls[i].Name != "groupBoxSearchFor")
                        groupBoxSearchCriteria.Controls[i].Enabled = false;

                    if (groupBoxHaving.Controls[i] is TextBox)
                        ((TextBox)groupBoxHaving.Controls[i]).Text = "";
                }
            }
        }

        /// <summary>
        /// Enables every direct child of the criteria box. If search-within is on, it then turns
        /// the look-in button back off, matching what the search-within handler set.
        /// </summary>
        private void EnableAll()
        {
            for (int i = 0; i < groupBoxSearchCriteria.Controls.Count; i++)
            {
                groupBoxSearchCriteria.Controls[i].Enabled = true;
            }

            if (checkBoxSearchWithin.Checked)
                buttonLookIn.Enabled = false;
        }

        /// <summary>
        /// The empty-folder option is shown only while Folders is the search target.
        /// </summary>
        private void radioButtonFolders_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonFolders.Checked)
            {
                checkBoxEmpty.Visible = true;
            }
            else
            {
                checkBoxEmpty.Visible = false;
            }
        }

        private void radioButtonKeyword_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck. The inner Checked test lets only the
            // newly checked radio enable its inputs; the keyword pair starts at "Exactly as".
            DisableSel();

            if (radioButtonFolders.Checked)
            {
                if (radioButtonKeyword.Checked)
                {
                    comboBoxMatchTypeKey.Enabled = true;
                    comboBoxMatchTypeKey.SelectedIndex = 0;
                    textBoxKeyword.Enabled = true;
                }
            }
            else if (radioButtonFiles.Checked)
            {
                comboBoxMatchTypeKey.Enabled = true;
                textBoxKeyword.Enabled = true;
            }
            else if (radioButtonBoth.Checked)
            {

            }
        }

        private void radioButtonName_CheckedChanged(object sender, EventArgs e)
        {
            DisableSel();

            if (radioButtonFolders.Checked)
            {
                if (radioButtonName.Checked)
                {
                    comboBoxMatchTypeName.Enabled = true;
                    // Index 1 is "Containing".
                    comboBoxMatchTypeName.SelectedIndex = 1;
                    textBoxName.Enabled = true;
                }
            }
            else if (radioButtonFiles.Checked)
            {

            }
            else if (radioButtonBoth.Checked)
            {

            }
        }

        private void radioButtonDates_CheckedChanged(object sender, EventArgs e)
        {
            DisableSel();

            if (radioButtonFolders.Checked)
            {
                if (radioButtonDates.Checked)
                {
                    // Only the two date pickers come back. The combos and text boxes stay disabled
                    // from DisableSel.
                    dateTimePickerFrom.Enabled = true;
                    dateTimePickerTo.Enabled = true;
                }
            }
            else if (radioButtonFiles.Checked)
            {
            }
            else if (radioButtonBoth.Checked)
            {
            }
        }

        /// <summary>
        /// dataTableDoctype holds the document classes loaded in Load. searchFromHere is 1 when a
        /// folder scope is set and 0 for the whole database. ds is the last search result, reused
        /// as input by search-within.
        /// </summary>
        VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable dataTableDoctype;
        private int searchFromHere = 0;
        DataSet ds;
        PurposeForCalling purposeForCalling;

        
        private void FrmDmsSearch_Load(object sender, EventArgs e)
        {
            try
            {
                // Row -1 is the header row, so this is the Select column's header cell. The box is
                // placed 2 px right of and 3 px below its corner.
                Rectangle rect = dataGridViewResults.GetCellDisplayRectangle(0, -1, true);
                rect.X = rect.Location.X + 2;
                rect.Y = rect.Location.Y + 3;

                System.Windows.Forms.CheckBox chkboxSelect = new CheckBox();
                // The name "checkboxHeader" is the key that every other handler passes to
                // Controls.Find, so it must not change.
                chkboxSelect.Name = "checkboxHeader";
                chkboxSelect.Size = new Size(16, 16);
                chkboxSelect.Location = rect.Location;
                chkboxSelect.Text = "Select All";
                toolTipSearch.SetToolTip(chkboxSelect, "Select All Folders in Search Result for Search Action");
                chkboxSelect.CheckedChanged += new EventHandler(checkboxHeader_CheckedChanged);
                dataGridViewResults.Controls.Add(chkboxSelect);
                // Stays disabled until a search returns rows.
                chkboxSelect.Enabled = false;

                // Start state: Folders and Name are checked, Files and Both are disabled, and
                // search-within stays off until a result exists.
                radioButtonFolders.Checked = true;
                radioButtonName.Enabled = true;
                radioButtonName.Checked = true;
                comboBoxMatchTypeKey.SelectedIndex = 0;
                radioButtonFiles.Enabled = false;
                radioButtonBoth.Enabled = false;
                checkBoxSearchWithin.Enabled = false;

                dateTimePickerFrom.CustomFormat = "MM/dd/yyyy";
                dateTimePickerTo.CustomFormat = "MM/dd/yyyy";

                if (searchFromHere == 1 && lookInFldrId == FrmDmsTree.ROOT_FLDR_ID)
                {
                    labelLookInText.Text = "Complete Database";
                }

                // Document classes load into a typed table through the proxy. The table becomes
                // the source of the class combo through tDmsDoctypeBindingSource.
                dataTableDoctype =
                    new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable();
                object obj = dataTableDoctype;

                XmlNode pjNode = Program.proxyDms.Doctype_GetData(Program.AppSessionId, currentComId);

                VELTEVIKCommunicator.GetResult(this, pjNode, ref obj);

                tDmsDoctypeBindingSource.DataSource = dataTableDoctype;
            }
            catch (Exception exc)
            {
                // Proxy errors are flashed and the form stays open without a class list. Other
                // exceptions are rethrown to the caller.
                if (exc is VELTEVIKException)
                {
                    VELTEVIKMessenger.FlashMessage(exc, this);
                }
                else
                { throw; }
            }
        }

        private void radioButtonBoth_CheckedChanged(object sender, EventArgs e)
        {

        }
       
        private void buttonLookIn_Click(object sender, EventArgs e)
        {
            FrmDmsTree frm = new FrmDmsTree();

            Dictionary<string, object> arguments = new Dictionary<string, object>();
            arguments.Add(FrmDmsTree.InitialingArgumentNames.CurrentComId.ToString(), currentComId);

            CallForm(frm, CallingType.Dialog, FrmDmsTree.PurposeForCalling.SelectFolder.ToString(), arguments);

            // An empty result means the tree dialog closed without a pick, so the scope stays as
            // it was.
            if (frm.resultArgs.Count == 0)
                return;

            lookInFldrId = (int)frm.resultArgs[FrmDmsTree.ReturnArgumentNames.FldrId.ToString()];

            if (lookInFldrId == FrmDmsTree.ROOT_FLDR_ID)
            {
                lookInPath = (string)frm.resultArgs[FrmDmsTree.ReturnArgumentNames.CurrentFldrPath.ToString()];
                labelLookInText.Text = "Complete Database";
            }
            else
            {
                string path = (string)frm.resultArgs[FrmDmsTree.ReturnArgumentNames.CurrentFldrPath.ToString()];
                int cti = path.IndexOf("  [ ");
                int cta = path.IndexOf(" ]");

                // Same cut as in InitializeArguments: the bracketed part is removed for
                // lookInPath, and the label keeps the full text.
                lookInPath = path.Substring(0, cti) + path.Substring(cta + 2);
                labelLookInText.Text = path;
            }
        }

        /// <summary>
        /// The designer also makes this the cancel button, so Esc closes the form as well.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter lands here too, since this is the form's accept button. The bool result is not
        /// used.
        /// </summary>
        private void buttonSearchNow_Click(object sender, EventArgs e)
        {
            ExecuteCommand((int)Command.ExecuteSearch);
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            ExecuteCommand((int)Command.Reset);
        }

        private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
        {
            // EndEdit first commits any cell being edited, so it does not override the values
            // written below. The second call commits the written values.
            dataGridViewResults.EndEdit();

            for (int i = 0; i < dataGridViewResults.RowCount; i++)
            {
                // Writes "True" or "False" (Boolean.ToString) into every row's Select cell.
                // RowCount covers only data rows, because the grid has no new-row line.
                dataGridViewResults[0, i].Value = ((CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0]).Checked.ToString();
            }

            dataGridViewResults.EndEdit();
        }

        private void buttonActions_Click(object sender, EventArgs e)
        {
            ExecuteCommand((int)Command.SearchActions);
        }

        private void dataGridViewResults_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Columns 0, 3, 6 and 7 show their values as they come.
            if (e.ColumnIndex == 0 || e.ColumnIndex == 3 || e.ColumnIndex == 6 || e.ColumnIndex == 7)
                return;

            DataGridViewRow dgvr = (((DataGridView)(sender)).Rows[e.RowIndex]);
            if (dgvr == null) return;
            DataRowView drv = (DataRowView)dgvr.DataBoundItem;
            if (drv == null) return;
            DataRow dataRow = drv.Row;
            if (dataRow == null) return;

            switch (e.ColumnIndex)
            {
                case 1:
                    {
                        // Rows with KWFlag above zero get the key image, and all others get the
                        // blank bitmap.
                        if (Convert.ToInt32(dataRow["KWFlag"]) > 0)
                            e.Value = imageList1.Images[0];
                        else
                            e.Value = blankBitmap;

                        break;
                    }
                case 2:
                    {
                        // ROOT, SITE and CABINET take images 0 to 2. Any other Folder_Type leaves
                        // the value as it was.
                        if (dataRow["Folder_Type"].ToString() == "ROOT")
                            e.Value = imageListFldrs.Images[0];
                        else if (dataRow["Folder_Type"].ToString() == "SITE")
                            e.Value = imageListFldrs.Images[1];
                        else if (dataRow["Folder_Type"].ToString() == "CABINET")
                            e.Value = imageListFldrs.Images[2];
                        else if (dataRow["Folder_Type"].ToString() == "FOLDER")
                        {
                            // Folder icons use index 2n+1 for Icon_rec_id n. n = 1 gives 3 and n =
                            // 2 gives 5, the Close entries of imageListFldrs; ids 1 through 11
                            // reach Close entries 3 through 23.
                            e.Value = imageListFldrs.Images[(2 + ((Convert.ToInt32(dataRow["Icon_rec_id"]) * 2) - 1))];
                        }

                        break;
                    }
                case 4:
                    {
                        int cti = 0;
                        string dd = "";

                        // Paths under the look-in folder are shown relative to it. With lookInPath
                        // "\Site\Cab" the last backslash is at index 5, so "\Site\Cab\Folder"
                        // becomes ".Cab\Folder". For the whole database the first character is
                        // dropped, so "\Site\Cab" shows as "Site\Cab".
                        if (lookInFldrId != FrmDmsTree.ROOT_FLDR_ID)
                        {
                            cti = lookInPath.LastIndexOf(@"\");
                            dd = e.Value.ToString().Trim();
                            e.Value = "." + e.Value.ToString().Substring(cti + 1, dd.Length - (cti + 1));
                        }
                        else
                        {
                            e.Value = e.Value.ToString().Substring(1);
                        }

                        break;
                    }
                case 5:
                    // A file's raw value is expected as YYYYMMDD, one separator character, then HHMMSS
                    // (at least 15 characters). It is shown as MM/DD/YYYY HH:MM:SS, so
                    // "YYYYMMDD-HHMMSS" becomes "MM/DD/YYYY HH:MM:SS". A folder has none: it stays empty.
                    if (Convert.ToString(e.Value) == "")
                        break;
                    e.Value = e.Value.ToString().Substring(4, 2) + "/" + e.Value.ToString().Substring(6, 2) + "/" + e.Value.ToString().Substring(0, 4) + " "
                        + e.Value.ToString().Substring(9, 2) + ":" + e.Value.ToString().Substring(11, 2) + ":" + e.Value.ToString().Substring(13, 2);
                    break;
            }
        }

        /// <summary>
        /// Empty-folder search checks Dates, whose date inputs the search then ignores, and locks
        /// the other criteria. Unchecking the box re-enables them.
        /// </summary>
        private void checkBoxEmpty_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEmpty.Checked)
            {
                radioButtonDates.Checked = true;
                DisableAll();
            }
            else
            {
                EnableAll();
            }
        }

        private void checkBoxSearchWithin_CheckedChanged(object sender, EventArgs e)
        {
            // While this is on, the look-in button and the Search For choice are locked. The
            // narrowed search therefore keeps the scope and target of the result it runs on.
            if (checkBoxSearchWithin.Checked)
            {
                searchWithin = "Y";
                buttonLookIn.Enabled = false;
                groupBoxSearchFor.Enabled = false;
            }
            else
            {
                searchWithin = "N";
                buttonLookIn.Enabled = true;
                groupBoxSearchFor.Enabled = true;
            }
        }

        private void dataGridViewResults_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each time the form is activated, including on return from a dialog it opened, the
        /// select-all box is unchecked. If it was checked, its handler writes False into every row,
        /// which clears the selection.
        /// </summary>
        private void FrmDmsSearch_Activated(object sender, EventArgs e)
        {
            ((CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0]).Checked = false;
            statusProcess.Visible = false;
        }

        private void checkBoxDocType_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the filter on picks the first criteria entry. Turning it off clears the
            // criteria and goes back to the first class.
            if (checkBoxDocType.Checked)
            {
                comboBoxDocumentClassCriteria.SelectedIndex = 0;
            }
            else
            {
                comboBoxDocumentClassCriteria.SelectedIndex = -1;
                comboBoxDocumentClass.SelectedIndex = 0;
            }
        }

        private void dataGridViewResults_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Removing the right border of the two icon columns makes the keyword and folder icons
            // read as one cell.
            if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }

        private void dataGridViewResults_Scroll(object sender, ScrollEventArgs e)
        {
            // Only horizontal scrolls move the select-all box, and only once Load has added it. At
            // offset 0 it goes back to the header cell's left edge plus 4. Otherwise it moves left
            // by the new offset when scrolling right, and right by it when scrolling left.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && dataGridViewResults.Controls.Find("checkboxHeader", true).Length > 0)
            {
                CheckBox chkbox = (CheckBox)dataGridViewResults.Controls.Find("checkboxHeader", true)[0];
                Rectangle rect = dataGridViewResults.GetCellDisplayRectangle(0, -1, true);
                Point p = rect.Location;
                rect.X = p.X + 2;
                rect.Y = rect.Location.Y + 3;

                if (e.NewValue == 0)
                {
                    chkbox.Left = rect.X + 2;
                }
                else
                {
                    if (e.NewValue > e.OldValue)
                    {
                        chkbox.Left = chkbox.Left - e.NewValue;
                    }
                    else
                    {
                        chkbox.Left = chkbox.Left + e.NewValue;
                    }
                }
            }
        }

        /// <summary>
        /// Same id read as in the search. An error is flashed and docClass keeps its previous
        /// value.
        /// </summary>
        private void comboBoxDocumentClass_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                DataRowView drv = (DataRowView)comboBoxDocumentClass.SelectedItem;

                docClass = Convert.ToInt32(drv.Row["Doctype_id"]);
            }
            catch (Exception ee)
            {
                VELTEVIKMessenger.FlashMessage(ee, this);
            }
        }

        private void comboBoxDocumentClassCriteria_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the raw list text. If the filter is on, ExecuteSearch replaces it at search
            // time.
            docClassCriteria = comboBoxDocumentClassCriteria.SelectedItem.ToString();
        }

    }
}
