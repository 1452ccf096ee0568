using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using nordetraMaster = MineNor.VELTEVIKAdmProxy.nordetraMaster;
using nordetraCompany = MineNor.VELTEVIKCmnProxy.nordetraCompany;
using MineNor.Bas;
using MineNor.Cmn;

namespace MineNor.Cmn
{
    /// <summary>
    /// This class builds the form for Domain maintenance. It also contains logic for import
    /// and export of Domains as well.
    /// </summary>
    public class FrmDmsDomains : FrmBasChild
    {
        #region Enumerations

        /// <summary>
        /// Command enumeration
        /// </summary>
        private enum Command
        {
            /// <summary>
            /// Each value is both the index into the hint array built by InitializeCommandHints and
            /// the argument ExecuteCommand switches on; button, key and load handlers pass these
            /// values cast to int.
            /// </summary>
            Refetch = 0,
            SaveChanges = 1,
            CancelChanges = 2,
            FetchAll = 3,
            SearchMaster = 4,
            ExecuteSearch = 5,
            Export = 6,
            Import = 7,
            NewMaster = 8,
            NewDetail = 9,
            RemoveMaster = 10,
            RemoveDetail = 11
        }

        /// <summary>
        /// Mode enumeration
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// Values index the Modes array filled by InitializeModes; GetMode is called with them
            /// whenever the form switches between searching, editing and picking rows for import.
            /// </summary>
            Search = 0,
            DataEntry = 1,
            Selection = 2
        }

        /// <summary>
        /// Purpose enumeration
        /// </summary>
        public enum PurposeForCalling
        {
            /// <summary>
            /// InitializeArguments compares the caller's purpose string with these names ignoring
            /// case, and any string that is neither Import nor AddNew ends up as Maintenance. The
            /// values also index PurposeText.
            /// </summary>
            UnDefined = 0,
            Maintenance = 1,
            Import = 2,
            AddNew = 3
        }

        /// <summary>
        /// InitialingArgumentNames enumeration
        /// </summary>
        public enum InitialingArgumentNames
        {
            /// <summary>
            /// Their ToString names are the keys read from the args dictionary: CurrentComId is
            /// read for every purpose, ImportToComId only when the purpose is Import.
            /// </summary>
            CurrentComId = 0,
            ImportToComId = 1
        }

        /// <summary>
        /// ReturnArgumentNames enumeration
        /// </summary>
        public enum ReturnArgumentNames
        {
            DomainId = 0,
        }

        #endregion

        #region Constants

        /// <summary>
        /// Window message numbers tested in WndProc: WM_SYSCOMMAND carrying SC_CLOSE in wParam
        /// comes from the caption close box or the system menu, WM_CLOSE from a close request;
        /// either one sets _closeClick before the form starts closing.
        /// </summary>
        private const Int32 SC_CLOSE = 0xF060;
        private const Int32 WM_SYSCOMMAND = 0x0112;
        private const int WM_CLOSE = 16;

        #endregion        

        #region Decalaration Section

        #region Class Level variables

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Master grid of domains and detail grid of the current domain's values; the three binding
        /// sources below connect them to the TCmnDmn, TCmnDmnval and TCmnDatatype tables once Load
        /// has replaced the design-time types with real tables.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewDmnval;
        private System.Windows.Forms.BindingSource tCmnDmnBindingSource;
        private System.Windows.Forms.BindingSource tCmnDmnvalBindingSource;
        private System.Windows.Forms.BindingSource tCmnDatatypeBindingSource;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton buttonNew;
        private System.Windows.Forms.ToolStripButton buttonRemove;
        private System.Windows.Forms.ToolStripButton buttonRefetch;
        private System.Windows.Forms.ToolStripButton buttonSearch;
        private System.Windows.Forms.ToolStripButton buttonExport;
        private System.Windows.Forms.ToolStripButton buttonImport;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.ToolStripButton buttonFetchAll;
        private System.Windows.Forms.TabControl tabControlHeader;
        private System.Windows.Forms.TabPage tabPageImportInformation;
        private System.Windows.Forms.Label labelCurrentCom;
        private System.Windows.Forms.Label labelDestinationCom;
        private System.Windows.Forms.ToolTip toolTipDomain;
        /// <summary>
        /// Carries the export and import service calls off the UI thread; InitializeComponent
        /// enables progress reporting and cancellation and wires DoWork, ProgressChanged and
        /// RunWorkerCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridView dataGridViewDmn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonStartImporting;
        private Label labelDomains;
        private Label labelDomainValues;
        /// <summary>
        /// Selectval and Selected have no DataPropertyName, so the marks live only in the grid
        /// cells. TrueValue and FalseValue are the strings "true" and "false", which is why every
        /// check lower-cases the cell text and compares it with TrueValue.
        /// </summary>
        private DataGridViewCheckBoxColumn Selectval;
        private DataGridViewTextBoxColumn valGeneric;
        private DataGridViewCheckBoxColumn Selected;
        private DataGridViewTextBoxColumn Dmn_name;
        /// <summary>
        /// Combo column bound to the row's Datatype_id, listing Datatype_name from
        /// dataTableDatatype; Dmn_id beside it is hidden and only carries the key.
        /// </summary>
        private DataGridViewComboBoxColumn Datatype_id;
        private DataGridViewTextBoxColumn Dmn_id;

        /// <summary>
        /// Both stay -1 until InitializeArguments runs. currentComId goes with every service call
        /// of the form; importToComId is the target company and is used only on the import path.
        /// </summary>
        private int importToComId = -1;
        private int currentComId = -1;
        /// <summary>
        /// Public so a calling form can read results after this form closes, in the same way this
        /// form reads dialogForm.resultArgs after FrmCmnImportExport returns.
        /// </summary>
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();
        /// <summary>
        /// Master table shown in dataGridViewDmn. Load creates it; FetchAll, the search in master
        /// RowValidating and the worker completion refill the same instance and then bind it to
        /// tCmnDmnBindingSource again.
        /// </summary>
        private nordetraCompany.TCmnDmnDataTable dataTableDmn;
        /// <summary>
        /// Values of the current domain only. tCmnDmnBindingSource_CurrentChanged puts a new
        /// instance here each time the current master row changes, so a reference kept from an
        /// earlier domain no longer matches what the detail grid shows.
        /// </summary>
        private nordetraCompany.TCmnDmnvalDataTable dataTableDmnval;
        /// <summary>
        /// Datatypes a domain may have, loaded once in Load; it feeds the combo column and the
        /// DataView lookups in GetDatatypeName and GetDatatypeId.
        /// </summary>
        private nordetraCompany.TCmnDatatypeDataTable dataTableDatatype;
        /// <summary>
        /// A letter, then one or more letters, digits, commas, blanks or underscores, then a letter
        /// or digit, so at least three characters. The pattern is not anchored at the end, which is
        /// why ValidateRowDmn also requires the match to equal the whole name: "Colour_1" passes,
        /// "Ab" fails with too few characters, and "Colour_" only matches "Colour" and is therefore
        /// rejected.
        /// </summary>
        private string namePattern = @"^[a-zA-Z][a-zA-Z0-9, ,_]+[a-zA-Z0-9]";
        /// <summary>
        /// Set by InitializeArguments; Load, the grid Leave handlers, the key handlers and the
        /// worker all branch on it.
        /// </summary>
        private PurposeForCalling purposeForCalling;
        /// <summary>
        /// True while dataGridViewDmn holds one criteria row instead of data. SearchMaster sets it;
        /// master RowValidating clears it after the query, and FetchAll, NewMaster and NewDetail
        /// clear it when they leave search.
        /// </summary>
        private bool searchIsOn = false;
        /// <summary>
        /// Raised while RemoveMaster runs so RefreshMaster leaves row values alone and
        /// dataGridViewDmn_CellEndEdit skips its server check.
        /// </summary>
        private bool deletionOn = false;
        /// <summary>
        /// Set when master RowValidating cancels the edit of the new-row placeholder; CellBeginEdit
        /// and CellEndEdit of the master grid then skip their checks until a real row validates and
        /// clears it.
        /// </summary>
        private bool editCancelled = false;
        /// <summary>
        /// The combo editor of the Datatype_id column, captured in EditingControlShowing and read
        /// by datatypeComboBox_SelectionChangeCommitted for the newly picked value and for
        /// restoring the old one.
        /// </summary>
        private DataGridViewComboBoxEditingControl datatypeCombobox;
        /// <summary>
        /// existanceChecked records that RefreshIfRequired has looked at the current row;
        /// viewRefreshed tells master CellEndEdit that a reload just happened.
        /// </summary>
        private bool existanceChecked;
        private bool viewRefreshed;
        /// <summary>
        /// True after a grid was left in AddNew mode; master RowValidating then saves even though
        /// focus has moved, and closes the form when _closeClick is also set.
        /// </summary>
        private bool grdLeave;

        #endregion

        # endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the binding sources and the tooltip created with it, so disposing
            // it releases them together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDmsDomains));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tCmnDatatypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tCmnDmnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewDmnval = new VELTEVIKDataGridView();
            this.Selectval = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.valGeneric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tCmnDmnvalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonNew = new System.Windows.Forms.ToolStripButton();
            this.buttonRemove = new System.Windows.Forms.ToolStripButton();
            this.buttonRefetch = new System.Windows.Forms.ToolStripButton();
            this.buttonSearch = new System.Windows.Forms.ToolStripButton();
            this.buttonFetchAll = new System.Windows.Forms.ToolStripButton();
            this.buttonExport = new System.Windows.Forms.ToolStripButton();
            this.buttonImport = new System.Windows.Forms.ToolStripButton();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.tabControlHeader = new System.Windows.Forms.TabControl();
            this.tabPageImportInformation = new System.Windows.Forms.TabPage();
            this.labelCurrentCom = new System.Windows.Forms.Label();
            this.labelDestinationCom = new System.Windows.Forms.Label();
            this.toolTipDomain = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStartImporting = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewDmn = new VELTEVIKDataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Dmn_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Datatype_id = new System.Windows.Forms.DataGridViewComboBoxColumn { CellTemplate = new VELTEVIKDataGridViewComboBoxCell() };
            this.Dmn_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.labelDomains = new System.Windows.Forms.Label();
            this.labelDomainValues = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDatatypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDmnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDmnval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDmnvalBindingSource)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.tabControlHeader.SuspendLayout();
            this.tabPageImportInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDmn)).BeginInit();
            this.flowLayoutPanelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tCmnDatatypeBindingSource
            // 
            this.tCmnDatatypeBindingSource.DataMember = "TCmnDatatype";
            this.tCmnDatatypeBindingSource.DataSource = typeof(MineNor.VELTEVIKCmnProxy.nordetraCompany);
            this.tCmnDatatypeBindingSource.Sort = "";
            // 
            // tCmnDmnBindingSource
            // 
            this.tCmnDmnBindingSource.DataMember = "TCmnDmn";
            this.tCmnDmnBindingSource.DataSource = typeof(MineNor.VELTEVIKCmnProxy.nordetraCompany);
            this.tCmnDmnBindingSource.Sort = "";
            this.tCmnDmnBindingSource.CurrentChanged += new System.EventHandler(this.tCmnDmnBindingSource_CurrentChanged);
            // 
            // dataGridViewDmnval
            // 
            this.dataGridViewDmnval.AllowUserToResizeRows = false;
            this.dataGridViewDmnval.AutoGenerateColumns = false;
            this.dataGridViewDmnval.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDmnval.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDmnval.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDmnval.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewDmnval.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDmnval.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selectval,
            this.valGeneric});
            this.dataGridViewDmnval.DataSource = this.tCmnDmnvalBindingSource;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDmnval.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewDmnval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDmnval.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewDmnval.Location = new System.Drawing.Point(0, 377);
            this.dataGridViewDmnval.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dataGridViewDmnval.Name = "dataGridViewDmnval";
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDmnval.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewDmnval.RowHeadersWidth = 30;
            this.dataGridViewDmnval.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewDmnval.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewDmnval.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewDmnval.RowTemplate.Height = 18;
            this.dataGridViewDmnval.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDmnval.ShowCellToolTips = false;
            this.dataGridViewDmnval.Size = new System.Drawing.Size(706, 138);
            this.dataGridViewDmnval.TabIndex = 1;
            this.dataGridViewDmnval.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDmnval_CellBeginEdit);
            this.dataGridViewDmnval.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDmnval_CellEndEdit);
            this.dataGridViewDmnval.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDmnval_RowValidating);
            this.dataGridViewDmnval.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewDmnval_Scroll);
            this.dataGridViewDmnval.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewDmnval_UserDeletingRow);
            this.dataGridViewDmnval.Enter += new System.EventHandler(this.dataGridViewDmnval_Enter);
            this.dataGridViewDmnval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewDmnval_KeyDown);
            this.dataGridViewDmnval.Leave += new System.EventHandler(this.dataGridViewDmnval_Leave);
            // 
            // Selectval
            // 
            this.Selectval.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.NullValue = false;
            this.Selectval.DefaultCellStyle = dataGridViewCellStyle11;
            this.Selectval.FalseValue = "false";
            this.Selectval.HeaderText = "     Select";
            this.Selectval.MinimumWidth = 58;
            this.Selectval.Name = "Selectval";
            this.Selectval.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selectval.TrueValue = "true";
            this.Selectval.Width = 58;
            // 
            // valGeneric
            // 
            this.valGeneric.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.valGeneric.DataPropertyName = "valGeneric";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.valGeneric.DefaultCellStyle = dataGridViewCellStyle12;
            this.valGeneric.HeaderText = "Domain Value";
            this.valGeneric.MaxInputLength = 255;
            this.valGeneric.MinimumWidth = 600;
            this.valGeneric.Name = "valGeneric";
            this.valGeneric.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valGeneric.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.valGeneric.ToolTipText = "Specify Values for selected Domain";
            // 
            // tCmnDmnvalBindingSource
            // 
            this.tCmnDmnvalBindingSource.DataMember = "TCmnDmnval";
            this.tCmnDmnvalBindingSource.DataSource = typeof(MineNor.VELTEVIKCmnProxy.nordetraCompany);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNew,
            this.buttonRemove,
            this.buttonRefetch,
            this.buttonSearch,
            this.buttonFetchAll,
            this.buttonExport,
            this.buttonImport});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(706, 56);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.MouseEnter += new System.EventHandler(this.toolStrip_MouseEnter);
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNew.Margin = new System.Windows.Forms.Padding(5, 1, 10, 2);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Padding = new System.Windows.Forms.Padding(2);
            this.buttonNew.Size = new System.Drawing.Size(40, 53);
            this.buttonNew.Text = "Add";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonNew.ToolTipText = "Add Domain";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove.Image")));
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRemove.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Padding = new System.Windows.Forms.Padding(2);
            this.buttonRemove.Size = new System.Drawing.Size(46, 53);
            this.buttonRemove.Text = "Delete";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonRemove.ToolTipText = "Delete Domain";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonRefetch
            // 
            this.buttonRefetch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRefetch.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefetch.Image")));
            this.buttonRefetch.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonRefetch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonRefetch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefetch.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonRefetch.Name = "buttonRefetch";
            this.buttonRefetch.Padding = new System.Windows.Forms.Padding(2);
            this.buttonRefetch.Size = new System.Drawing.Size(43, 53);
            this.buttonRefetch.Text = "Reset";
            this.buttonRefetch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonRefetch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonRefetch.ToolTipText = "Reset Record";
            this.buttonRefetch.Click += new System.EventHandler(this.buttonRefetch_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Padding = new System.Windows.Forms.Padding(2);
            this.buttonSearch.Size = new System.Drawing.Size(48, 53);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonSearch.ToolTipText = "Search Domains";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonFetchAll
            // 
            this.buttonFetchAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonFetchAll.Image")));
            this.buttonFetchAll.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonFetchAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonFetchAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonFetchAll.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonFetchAll.Name = "buttonFetchAll";
            this.buttonFetchAll.Padding = new System.Windows.Forms.Padding(2);
            this.buttonFetchAll.Size = new System.Drawing.Size(56, 53);
            this.buttonFetchAll.Text = "Fetch All";
            this.buttonFetchAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonFetchAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonFetchAll.ToolTipText = "Fetch All Domains";
            this.buttonFetchAll.Click += new System.EventHandler(this.buttonFetchAll_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExport.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Padding = new System.Windows.Forms.Padding(2);
            this.buttonExport.Size = new System.Drawing.Size(47, 53);
            this.buttonExport.Text = "Export";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonExport.ToolTipText = "Export selected Domains to other companies";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonImport.Margin = new System.Windows.Forms.Padding(10, 1, 5, 2);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Padding = new System.Windows.Forms.Padding(2);
            this.buttonImport.Size = new System.Drawing.Size(47, 53);
            this.buttonImport.Text = "Import";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonImport.ToolTipText = "Import Domains into current company  ";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.Control;
            this.panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelHeader.Controls.Add(this.tabControlHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 56);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(706, 63);
            this.panelHeader.TabIndex = 3;
            this.panelHeader.Visible = false;
            // 
            // tabControlHeader
            // 
            this.tabControlHeader.Controls.Add(this.tabPageImportInformation);
            this.tabControlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlHeader.Location = new System.Drawing.Point(0, 0);
            this.tabControlHeader.Name = "tabControlHeader";
            this.tabControlHeader.SelectedIndex = 0;
            this.tabControlHeader.Size = new System.Drawing.Size(704, 63);
            this.tabControlHeader.TabIndex = 3;
            this.tabControlHeader.TabStop = false;
            // 
            // tabPageImportInformation
            // 
            this.tabPageImportInformation.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageImportInformation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageImportInformation.Controls.Add(this.labelCurrentCom);
            this.tabPageImportInformation.Controls.Add(this.labelDestinationCom);
            this.tabPageImportInformation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPageImportInformation.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportInformation.Name = "tabPageImportInformation";
            this.tabPageImportInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportInformation.Size = new System.Drawing.Size(696, 37);
            this.tabPageImportInformation.TabIndex = 0;
            this.tabPageImportInformation.Text = "Import";
            this.tabPageImportInformation.UseVisualStyleBackColor = true;
            // 
            // labelCurrentCom
            // 
            this.labelCurrentCom.AutoSize = true;
            this.labelCurrentCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentCom.ForeColor = System.Drawing.Color.Black;
            this.labelCurrentCom.Location = new System.Drawing.Point(8, 10);
            this.labelCurrentCom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCurrentCom.Name = "labelCurrentCom";
            this.labelCurrentCom.Size = new System.Drawing.Size(51, 16);
            this.labelCurrentCom.TabIndex = 0;
            this.labelCurrentCom.Text = "From :";
            // 
            // labelDestinationCom
            // 
            this.labelDestinationCom.AutoSize = true;
            this.labelDestinationCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDestinationCom.ForeColor = System.Drawing.Color.Black;
            this.labelDestinationCom.Location = new System.Drawing.Point(309, 10);
            this.labelDestinationCom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelDestinationCom.Name = "labelDestinationCom";
            this.labelDestinationCom.Size = new System.Drawing.Size(35, 16);
            this.labelDestinationCom.TabIndex = 1;
            this.labelDestinationCom.Text = "To :";
            // 
            // toolTipDomain
            // 
            this.toolTipDomain.AutoPopDelay = 7000;
            this.toolTipDomain.BackColor = System.Drawing.SystemColors.Control;
            this.toolTipDomain.InitialDelay = 100;
            this.toolTipDomain.IsBalloon = true;
            this.toolTipDomain.ReshowDelay = 75;
            this.toolTipDomain.ShowAlways = true;
            this.toolTipDomain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.Location = new System.Drawing.Point(620, 2);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonCancel.Size = new System.Drawing.Size(76, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "C&ancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDomain.SetToolTip(this.buttonCancel, "Close without importing Domains");
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.Location = new System.Drawing.Point(532, 2);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonClose.Size = new System.Drawing.Size(76, 28);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "&Ok";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDomain.SetToolTip(this.buttonClose, "Save and Close");
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStartImporting
            // 
            this.buttonStartImporting.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStartImporting.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonStartImporting.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonStartImporting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStartImporting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonStartImporting.Image = ((System.Drawing.Image)(resources.GetObject("buttonStartImporting.Image")));
            this.buttonStartImporting.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonStartImporting.Location = new System.Drawing.Point(444, 2);
            this.buttonStartImporting.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonStartImporting.Name = "buttonStartImporting";
            this.buttonStartImporting.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStartImporting.Size = new System.Drawing.Size(76, 28);
            this.buttonStartImporting.TabIndex = 1;
            this.buttonStartImporting.Text = "&Start";
            this.buttonStartImporting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDomain.SetToolTip(this.buttonStartImporting, "Start Importing Domains");
            this.buttonStartImporting.UseVisualStyleBackColor = false;
            this.buttonStartImporting.Visible = false;
            this.buttonStartImporting.Click += new System.EventHandler(this.buttonStartImporting_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted_1);
            // 
            // dataGridViewDmn
            // 
            this.dataGridViewDmn.AllowUserToResizeRows = false;
            this.dataGridViewDmn.AutoGenerateColumns = false;
            this.dataGridViewDmn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDmn.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDmn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDmn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewDmn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDmn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.Dmn_name,
            this.Datatype_id,
            this.Dmn_id});
            this.dataGridViewDmn.DataSource = this.tCmnDmnBindingSource;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDmn.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewDmn.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewDmn.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewDmn.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataGridViewDmn.Location = new System.Drawing.Point(0, 140);
            this.dataGridViewDmn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dataGridViewDmn.Name = "dataGridViewDmn";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDmn.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewDmn.RowHeadersWidth = 30;
            this.dataGridViewDmn.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewDmn.RowsDefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewDmn.RowTemplate.Height = 18;
            this.dataGridViewDmn.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDmn.ShowCellToolTips = false;
            this.dataGridViewDmn.Size = new System.Drawing.Size(706, 216);
            this.dataGridViewDmn.TabIndex = 0;
            this.dataGridViewDmn.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDmn_CellBeginEdit);
            this.dataGridViewDmn.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDmn_CellEndEdit);
            this.dataGridViewDmn.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDmn_CellEnter);
            this.dataGridViewDmn.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewDmn_CellFormatting);
            this.dataGridViewDmn.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewDmn_CellValidating);
            this.dataGridViewDmn.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewDmn_DataError);
            this.dataGridViewDmn.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewDmn_EditingControlShowing);
            this.dataGridViewDmn.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDmn_RowEnter);
            this.dataGridViewDmn.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewDmn_RowsRemoved);
            this.dataGridViewDmn.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDmn_RowValidating);
            this.dataGridViewDmn.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewDmn_Scroll);
            this.dataGridViewDmn.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewDmn_UserDeletedRow);
            this.dataGridViewDmn.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewDmn_UserDeletingRow);
            this.dataGridViewDmn.DoubleClick += new System.EventHandler(this.dataGridViewDmn_DoubleClick);
            this.dataGridViewDmn.Enter += new System.EventHandler(this.dataGridViewDmn_Enter);
            this.dataGridViewDmn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewDmn_KeyDown);
            this.dataGridViewDmn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewDmn_KeyPress);
            this.dataGridViewDmn.Leave += new System.EventHandler(this.dataGridViewDmn_Leave);
            this.dataGridViewDmn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewDmn_MouseClick);
            // 
            // Selected
            // 
            this.Selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.NullValue = false;
            this.Selected.DefaultCellStyle = dataGridViewCellStyle17;
            this.Selected.FalseValue = "false";
            this.Selected.FillWeight = 55F;
            this.Selected.HeaderText = "     Select";
            this.Selected.MinimumWidth = 58;
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selected.ToolTipText = "Select Domain for Export";
            this.Selected.TrueValue = "true";
            this.Selected.Width = 58;
            // 
            // Dmn_name
            // 
            this.Dmn_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Dmn_name.DataPropertyName = "Dmn_name";
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Dmn_name.DefaultCellStyle = dataGridViewCellStyle18;
            this.Dmn_name.FillWeight = 70F;
            this.Dmn_name.HeaderText = "Domain Name";
            this.Dmn_name.MaxInputLength = 255;
            this.Dmn_name.MinimumWidth = 460;
            this.Dmn_name.Name = "Dmn_name";
            this.Dmn_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Dmn_name.ToolTipText = "Domain Name";
            // 
            // Datatype_id
            // 
            this.Datatype_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Datatype_id.DataPropertyName = "Datatype_id";
            this.Datatype_id.DataSource = this.tCmnDatatypeBindingSource;
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Datatype_id.DefaultCellStyle = dataGridViewCellStyle19;
            this.Datatype_id.DisplayMember = "Datatype_name";
            this.Datatype_id.FillWeight = 30F;
            this.Datatype_id.HeaderText = "Data Type";
            this.Datatype_id.MinimumWidth = 175;
            this.Datatype_id.Name = "Datatype_id";
            this.Datatype_id.ToolTipText = "Data Type of Domain";
            this.Datatype_id.ValueMember = "Datatype_id";
            // 
            // Dmn_id
            // 
            this.Dmn_id.DataPropertyName = "Dmn_id";
            this.Dmn_id.HeaderText = "Dmn_id";
            this.Dmn_id.Name = "Dmn_id";
            this.Dmn_id.Visible = false;
            // 
            // flowLayoutPanelFooter
            // 
            this.flowLayoutPanelFooter.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanelFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanelFooter.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonClose);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonStartImporting);
            this.flowLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelFooter.Location = new System.Drawing.Point(0, 515);
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            this.flowLayoutPanelFooter.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.flowLayoutPanelFooter.Size = new System.Drawing.Size(706, 33);
            this.flowLayoutPanelFooter.TabIndex = 4;
            // 
            // labelDomains
            // 
            this.labelDomains.AutoSize = true;
            this.labelDomains.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDomains.Location = new System.Drawing.Point(0, 119);
            this.labelDomains.Margin = new System.Windows.Forms.Padding(3);
            this.labelDomains.Name = "labelDomains";
            this.labelDomains.Padding = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.labelDomains.Size = new System.Drawing.Size(52, 21);
            this.labelDomains.TabIndex = 5;
            this.labelDomains.Text = "Domains";
            // 
            // labelDomainValues
            // 
            this.labelDomainValues.AutoSize = true;
            this.labelDomainValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDomainValues.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelDomainValues.Location = new System.Drawing.Point(0, 356);
            this.labelDomainValues.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.labelDomainValues.Name = "labelDomainValues";
            this.labelDomainValues.Padding = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.labelDomainValues.Size = new System.Drawing.Size(155, 21);
            this.labelDomainValues.TabIndex = 6;
            this.labelDomainValues.Text = "Values of the selected Domain";
            // 
            // FrmDmsDomains
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(706, 573);
            this.Controls.Add(this.dataGridViewDmnval);
            this.Controls.Add(this.labelDomainValues);
            this.Controls.Add(this.dataGridViewDmn);
            this.Controls.Add(this.labelDomains);
            this.Controls.Add(this.flowLayoutPanelFooter);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.toolStrip);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MinimumSize = new System.Drawing.Size(700, 575);
            this.Name = "FrmDmsDomains";
            this.Text = "Maintain Domains";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDmsDomains_FormClosing);
            this.Load += new System.EventHandler(this.FrmDmsDomains_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDmsDomains_KeyDown);
            this.Controls.SetChildIndex(this.toolStrip, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanelFooter, 0);
            this.Controls.SetChildIndex(this.labelDomains, 0);
            this.Controls.SetChildIndex(this.dataGridViewDmn, 0);
            this.Controls.SetChildIndex(this.labelDomainValues, 0);
            this.Controls.SetChildIndex(this.dataGridViewDmnval, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDatatypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDmnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDmnval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDmnvalBindingSource)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.tabControlHeader.ResumeLayout(false);
            this.tabPageImportInformation.ResumeLayout(false);
            this.tabPageImportInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDmn)).EndInit();
            this.flowLayoutPanelFooter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        

        #endregion

        #region Constructors

        /// <summary>
        /// constructor to initialize the Domain Maintenance Form.
        /// </summary>
        public FrmDmsDomains()
        {
            // Only builds the controls; the company id and purpose arrive through
            // InitializeArguments, and Load reads both, so that call is expected before the form
            // is shown.
            InitializeComponent();
        }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Moves the focus to the master grid before data is validated automatically.
        /// </summary>
        protected override void PrepareToAutoValidateData()
        {
            // Taking focus away from the detail grid makes a pending value row pass through its
            // row validation before automatic validation starts.
            dataGridViewDmn.Focus();
        }

        /// <summary>
        /// This method performs header control related setup.
        /// </summary>
        private void SetHeader(TabPage tabPage)
        {            
            // Tab Page : Import Domains
            if (tabPage == this.tabPageImportInformation)
            {
                // Raw company ids are shown first; InitializeArguments replaces both labels with
                // company names right after calling this method.
                this.Text = "Import Domains : Final Step";
                labelCurrentCom.Text = "From : " + currentComId;
                labelDestinationCom.Text = "To : " + importToComId;
            }

            // First, set panelHeader visible and hide tabControl
            panelHeader.Visible = true;
            // The tab control only holds the import labels at design time; it is hidden and the
            // page's controls are moved onto the panel.
            tabControlHeader.Visible = false;

            // Now move passed tabPage's controls from tabPage to panelHeader
            while (tabPage.Controls.Count > 0)
            {
                // Setting Parent removes the control from tabPage.Controls, so index 0 is always
                // the next control still on the page and the loop ends when the page is empty.
                tabPage.Controls[0].Parent = panelHeader;
            }
        }

        /// <summary>
        /// This method performs an additional initialization tasks by accepting collection
        /// arguments.
        /// </summary>
        /// <param name="purpose">Purpose for which this form is called</param>
        /// <param name="args"> The Generic Arguments passed to this form, keyed by the names of
        /// InitialingArgumentNames, e.g. CurrentComId and, for import, ImportToComId.
        /// </param>
        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            // The base class keeps its own copy of purpose and arguments before this form reads
            // them.
            base.InitializeArguments(purpose, args);
            // CurrentComId is required for every purpose; Convert.ToInt32 accepts a boxed int or a
            // numeric string, whereas ImportToComId below is unboxed with a direct cast and so
            // must be passed as an int.
            currentComId = Convert.ToInt32(args[InitialingArgumentNames.CurrentComId.ToString()]);
            statusProcess.Text = "";
            
            // Compared by enum name ignoring case, so "import" and "IMPORT" both select the import
            // path.
            if (purpose.ToLower() == PurposeForCalling.Import.ToString().ToLower())
            {
                purposeForCalling = PurposeForCalling.Import;
                callpurpose = GetPurpose((int)PurposeForCalling.Import);
                
                // Get call arguments passed from caller form
                importToComId = (int)args[InitialingArgumentNames.ImportToComId.ToString()];

                //code to use header panel 
                this.Text = "Import Domains : Final Step";
                // The import step offers no toolbar at all, so no add, delete, search or fetch
                // command can be started from it.
                this.toolStrip.Visible = false;
                panelHeader.Visible = true;
                SetHeader(tabPageImportInformation);

                // Get names of both 
                //prepair Process controls for displaying Import Info
                XmlNode nodeRet;
                // The source company row is fetched by key through the admin proxy; tableData[0]
                // assumes the reply has a row and throws on an empty one.
                nordetraMaster.Com_CompanyDataTable tableData = new nordetraMaster.Com_CompanyDataTable();
                object oTableData = tableData;
                nodeRet = Program.proxyAdm.Com_GetDataByPk(currentComId);
                VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);
                // Overwrites the id written by SetHeader with the company name.
                labelCurrentCom.Text = "From : " + tableData[0].Com_nm;
                labelCurrentCom.Visible = true;

                // get Destination company name
                dataGridViewDmn.Columns[0].ToolTipText = "Select Domains for Import";
                // A fresh table is created for the destination company so the row read for the
                // source company is not reused.
                nodeRet = Program.proxyAdm.Com_GetDataByPk(importToComId);
                tableData = new nordetraMaster.Com_CompanyDataTable();
                oTableData = tableData;
                VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);
                labelDestinationCom.Text = "To : " + tableData[0].Com_nm;
                labelDestinationCom.Visible = true;
                
                // Ok is replaced by Start and Cancel; Start runs buttonStartImporting_Click, which
                // queues the import on backgroundWorker1.
                buttonClose.Visible = false;
                buttonStartImporting.Visible = true;
                buttonStartImporting.Enabled = true;
                buttonCancel.Visible = true;

                // disable grid's multiselect
                dataGridViewDmn.MultiSelect = false;
                // During import the master grid is a pick list: rows can't be added or deleted,
                // and columns 1 and 2 (name and datatype) are read-only, leaving only the Select
                // column editable.
                dataGridViewDmn.AllowUserToAddRows = false;
                dataGridViewDmn.AllowUserToDeleteRows = false;
                dataGridViewDmn.Columns[1].ReadOnly = true;
                dataGridViewDmn.Columns[2].ReadOnly = true;
                dataGridViewDmnval.MultiSelect = false;
                dataGridViewDmnval.AllowUserToAddRows = false;
                dataGridViewDmnval.AllowUserToDeleteRows = false;
                // The value grid only shows the highlighted domain's values; Load also hides its
                // Select column on this path.
                dataGridViewDmnval.ReadOnly = true;
                toolTipDomain.SetToolTip(this.buttonCancel, "Cancel Importing Domains");

                // Enter starts the import and Esc cancels it.
                this.AcceptButton = this.buttonStartImporting;
                this.CancelButton = this.buttonCancel;                
            }
            else if (purpose.ToLower() == PurposeForCalling.AddNew.ToString().ToLower())
            {
                // AddNew opens in data entry straight away; Load then adds the first empty domain
                // row through NewMaster.
                purposeForCalling = PurposeForCalling.AddNew;
                mode = GetMode((int)FrmDmsDomains.Mode.DataEntry);
                callpurpose = GetPurpose((int)PurposeForCalling.AddNew);
                // Actions that work on marked rows or across companies are hidden, leaving Add,
                // Reset and Fetch All on the toolbar and no Select column in the master grid.
                this.dataGridViewDmn.AllowUserToDeleteRows = false;
                this.dataGridViewDmn.Columns[0].Visible = false;
                this.buttonExport.Visible = false;
                this.buttonRemove.Visible = false;
                this.buttonImport.Visible = false;
                this.buttonSearch.Visible = false;
                this.buttonCancel.Visible = true;
                toolTipDomain.SetToolTip(this.buttonCancel, "Close without saving");

                // Enter saves and closes through Ok; Esc closes through Cancel without saving.
                this.AcceptButton = this.buttonClose;
                this.CancelButton = this.buttonCancel;
            }
            else
            {
                // Maintenance allows several rows to be selected in both grids.
                dataGridViewDmn.MultiSelect = true;
                dataGridViewDmnval.MultiSelect = true;
                this.purposeForCalling = PurposeForCalling.Maintenance;
                callpurpose = GetPurpose((int)PurposeForCalling.Maintenance);
            }
        }

        /// <summary>
        /// Returns the applicable commands which are to be enabled
        /// </summary>     
        protected override List<Int32> GetApplicableCommands()
        {
            // Built fresh on each call; the base class uses the list to decide which commands are
            // enabled.
            List<Int32> applicableCommands = new List<Int32>();
            Int32 commandElement = 0;

            // commandElement is fixed at 0, so the result is CancelChanges (2) and ExecuteSearch
            // (5) whatever state the form is in.
            if (commandElement == 0)
            {
                applicableCommands.Add((int)Command.CancelChanges);
                applicableCommands.Add((int)Command.ExecuteSearch);
            }
            return applicableCommands;
        }

        /// <summary>
        /// Form Load handler to initialize.
        /// </summary>
        private void FrmDmsDomains_Load(object sender, EventArgs e)
        {
            try
            {
                // The header panel is only made visible on the import path; this height fits its
                // single line of From and To labels.
                panelHeader.Height = 31;
                // Row index -1 gives the header cell of column 0. The select-all box is placed 2
                // px right and 3 px down inside it, e.g. a header cell at (30,0) puts the box at
                // (32,3).
                Rectangle rect = dataGridViewDmn.GetCellDisplayRectangle(0, -1, true);
                rect.X = rect.Location.X + 2;
                rect.Y = rect.Location.Y + 3;

                // The box is created at runtime and found later only through
                // Controls.Find("checkboxHeader"), so this name has to match every lookup.
                CheckBox headerbox = new CheckBox();
                headerbox.Name = "checkboxHeader";
                headerbox.Size = new Size(16, 16);
                headerbox.Location = rect.Location;
                headerbox.Text = "Select All";
                headerbox.CheckedChanged += new EventHandler(checkboxHeader_CheckedChanged);
                dataGridViewDmn.Controls.Add(headerbox);

                // Same kind of box for the value grid, looked up later by the name
                // "checkboxDetail".
                CheckBox detailbox = new CheckBox();

                Rectangle rectDtl = dataGridViewDmnval.GetCellDisplayRectangle(0, -1, true);
                detailbox.Name = "checkboxDetail";
                detailbox.Size = new Size(16, 16);
                rectDtl.X = rectDtl.Location.X + 2;
                rectDtl.Y = rectDtl.Location.Y + 3;

                // The detail check box takes the detail grid's header position only when adding new domains
                if (this.purposeForCalling == PurposeForCalling.AddNew)
                {
                    // Outside AddNew the detail box takes the location computed from the master
                    // grid's header cell.
                    detailbox.Location = rectDtl.Location;
                }
                else
                {
                    detailbox.Location = rect.Location;
                }
                detailbox.Text = "Select All";
                detailbox.CheckedChanged += new EventHandler(checkboxDetail_CheckedChanged);
                dataGridViewDmnval.Controls.Add(detailbox);

                // get the datatype list which are eligible for being domain datatype
                dataTableDatatype = new nordetraCompany.TCmnDatatypeDataTable();
                // Loaded before any domain rows are bound, so the combo column can turn each
                // stored Datatype_id into its Datatype_name.
                XmlNode nodeRet = Program.proxyCmn.Datatype_GetDataEligibleForDmn(Program.AppSessionId, currentComId);
                object oTableData = dataTableDatatype;
                VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);

                // The combo column's DataSource is this binding source, so the list appears as
                // soon as the table is attached.
                tCmnDatatypeBindingSource.DataSource = dataTableDatatype;

                // Mono binds a grid's columns only when the grid's DataSource is set, and the
                // designer's binding sources hold types then: bind again once they hold tables.
                tCmnDmnBindingSource.DataSource = new nordetraCompany.TCmnDmnDataTable();
                tCmnDmnvalBindingSource.DataSource = new nordetraCompany.TCmnDmnvalDataTable();
                dataGridViewDmn.DataSource = dataGridViewDmnval.DataSource = null;
                dataGridViewDmn.DataSource = tCmnDmnBindingSource;
                dataGridViewDmnval.DataSource = tCmnDmnvalBindingSource;

                // populate data
                if (this.purposeForCalling == PurposeForCalling.Maintenance)
                {
                    // Maintenance opens in search mode: SearchMaster clears the table and opens an
                    // empty criteria row instead of listing every domain.
                    toolTipDomain.SetToolTip(headerbox, "Select All Domains for Export/Deletion");
                    toolTipDomain.SetToolTip(detailbox, "Select All Domain Values for Deletion");
                    //create a data table
                    dataTableDmn = new nordetraCompany.TCmnDmnDataTable();
                    //attach it to a binding source
                    tCmnDmnBindingSource.DataSource = dataTableDmn;
                    //call for code== 4
                    this.ExecuteCommand((Int32)Command.SearchMaster);
                }
                else if (this.purposeForCalling == PurposeForCalling.AddNew)
                {
                    //hide check box for master which is not used for AddNew
                    headerbox.Visible = false;
                    // The master check box is hidden here, so its tooltip is emptied.
                    toolTipDomain.SetToolTip(headerbox, "");
                    toolTipDomain.SetToolTip(detailbox, "Select All Domain Values for Deletion");
                    dataTableDmn = new nordetraCompany.TCmnDmnDataTable();
                    tCmnDmnBindingSource.DataSource = dataTableDmn;
                    // NewMaster adds an empty domain row and puts the cursor on its name cell.
                    ExecuteCommand((int)Command.NewMaster);
                }
                else
                {
                    // code for preparing domain list for import
                    toolTipDomain.SetToolTip(headerbox, "Select All Domains for Import");

                    // hide detailbox check box which is not used for Import
                    dataGridViewDmnval.Columns[0].Visible = false;
                    // During import the value grid only displays values of the highlighted domain,
                    // so its select-all box is hidden too.
                    detailbox.Visible = false;
                    // create a data table
                    dataTableDmn = new nordetraCompany.TCmnDmnDataTable();
                    // attach it to a binding source
                    nodeRet = Program.proxyCmn.Dmn_GetUsrData(Program.AppSessionId, currentComId);
                    // Lists the domains of the source company; the ids picked from this list are
                    // later sent from currentComId to importToComId.
                    oTableData = dataTableDmn;
                    VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);

                    // If there is no source record
                    if (dataTableDmn.Count == 0)
                    {
                        // show message and close
                        Dictionary<string, object> args = new Dictionary<string, object>();
                        args.Add("Entity", "Domains");
                        //"20022: [Entity] does not exist to import"
                        VELTEVIKMessenger.FlashMessage("20022", args);
                        this.buttonStartImporting.Enabled = false;
                        // Close is requested from inside Load; execution still continues past it
                        // and binds the empty table below.
                        this.Close();
                    }
                    // Binding the table makes the first domain current, which loads its values
                    // through tCmnDmnBindingSource_CurrentChanged.
                    tCmnDmnBindingSource.DataSource = dataTableDmn;
                    // Selection mode marks that rows are being picked rather than edited.
                    mode = GetMode((int)FrmDmsDomains.Mode.Selection);
                    this.AcceptButton = this.buttonStartImporting;
                }
            }
            catch (Exception ex)
            {
                // Service errors are shown and leave the form open; on the import path Start is
                // disabled so nothing can be sent after a failed load. Every other exception
                // leaves Load unchanged.
                if (ex is VELTEVIKException)
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                    if (this.purposeForCalling == PurposeForCalling.Import)
                    {
                        this.buttonStartImporting.Enabled = false;
                    }
                }
                else
                {
                    throw;
                }
            }
        }           

        /// <summary>
        /// This method set the scrolbar at the first record when the existing record 
        /// is refreshed.  This method makes clear about the current record which is 
        /// edited by the User
        /// </summary>
        private void RefreshMaster()
        {
            // Works on the binding source's current row, which is the one the user was editing;
            // with no current row there is nothing to reload.
            DataRowView dr = (DataRowView)tCmnDmnBindingSource.Current;
            if (dr == null)
            {
                return;
            }
            nordetraCompany.TCmnDmnRow currentRow = (nordetraCompany.TCmnDmnRow)dr.Row;

            // Now refill its Mvals
            nordetraCompany.TCmnDmnDataTable tableData = new nordetraCompany.TCmnDmnDataTable();
            // Re-reads the domain by key. Callers are SaveChanges when the save reports error
            // 90002 and RefreshIfRequired when the server no longer has the row as read.
            XmlNode nodeRet = Program.proxyCmn.Dmn_GetDataByPk(Program.AppSessionId, currentComId, currentRow.Dmn_id);
            object otableData = tableData;
            VELTEVIKCommunicator.GetResult(this, nodeRet, ref otableData);

            // detach the details from bindingsource so that current row does not point any longer to deleted row 
            // ... to avoid "cannot currency management" exception otherwise!
            tCmnDmnvalBindingSource.DataSource = null;

            // case of row being deleted by another user between the two statements
            if (tableData.Rows.Count == 0)
            {
                // The row is gone on the server: its mark is cleared and Rows.Remove detaches it
                // outright; AcceptChanges then marks the remaining rows unchanged so
                // UpdatesPending finds nothing left to save.
                this.dataGridViewDmn.CurrentRow.Cells[0].Value = false;
                dataTableDmn.Rows.Remove(currentRow);
                dataTableDmn.AcceptChanges();
                return;
            }
            // Copy the current row or insert point as in order
            if (!deletionOn)
            {
                // Outside a deletion run the server's values, ts included, overwrite the row in
                // place, and AcceptChanges makes them the row's new original version.
                currentRow.ItemArray = tableData.Rows[0].ItemArray;
                dataTableDmn.AcceptChanges();
            }
        }

        /// <summary>
        /// This method checks whether modifications or detail deletions are detected.
        /// Quite obviously this method is for Parent-Child relationship
        /// </summary>
        /// <returns>A Boolean to signifying if Modifications are detected</returns>
        protected override bool AnyModificationsOrDetailDeletions()
        {
            // Used by the base class to learn whether edits would be lost.
            try
            {
                //Check T_CMN_DMN for changes
                DataView dv = new DataView(dataTableDmn);
                // Only deleted and modified rows count; Added is not in the filter, so a brand-new
                // unsaved domain or value on its own does not make this return true.
                dv.RowStateFilter = DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
                if (dv.Count > 0)
                {
                    return true;
                }
                //Check T_CMN_DMNVAL for changes
                DataView dv1 = new DataView(dataTableDmnval);
                // Same test on the value table of the current domain.
                dv1.RowStateFilter = DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
                if (dv1.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method checks whether updates are pending for save. This method is called
        /// before perfroming a final saving action on Master. Any changes in detail(s)
        /// should also cause auto call to save of Master, therefore this method need not
        /// check for detail(s) changes or deletions pending for save.
        /// </summary>
        /// <returns>A Boolean to signifying if modifications or detail deletions are detected</returns>
        protected override bool UpdatesPending()
        {
            // Asked by SaveChanges whether anything has to go to the server.
            try
            {
                // Check for changes in master-> Ignore Unchanged and Detached
                DataView dv = new DataView(dataTableDmn);
                // Unlike AnyModificationsOrDetailDeletions, added rows count here as well.
                dv.RowStateFilter = DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
                if (dv.Count > 0)
                {
                    //if current row is null in this case, cancel edit
                    DataGridViewRow dr = this.dataGridViewDmn.CurrentRow;
                    // Changes exist but no grid row is current: reported as pending.
                    if (dr == null)
                    {
                        return true;
                    }
                    //check if selected row value is blank
                    DataRowView rv = (DataRowView)dr.DataBoundItem;
                    // The current grid row is the new-row placeholder, which has no bound row to
                    // save.
                    if (rv == null)
                    {
                        return false;
                    }
                    // Once any master change exists, the current row alone decides. A row whose
                    // name and datatype equal their original versions counts as unchanged even
                    // while marked Modified: a name changed from "Size" to "Sizes" and back
                    // returns false. Datatype_id is compared as text, so DBNull on both sides also
                    // compares equal.
                    if (rv.Row.HasVersion(DataRowVersion.Original) &&
                        Equals(rv.Row["Dmn_name", DataRowVersion.Current], rv.Row["Dmn_name", DataRowVersion.Original]) &&
                        rv.Row["Datatype_id", DataRowVersion.Current].ToString() == rv.Row["Datatype_id", DataRowVersion.Original].ToString())
                    {
                        return false;
                    }                   
                   
                    // Any difference, or a row with no original version (never saved), is pending.
                    return true;
                }
                //Check T_CMN_DMNVAL for changes
                DataView dv_det = new DataView(dataTableDmnval);
                // Reached only when no master row is added, deleted or modified; then any change
                // in the value table is pending.
                dv_det.RowStateFilter = DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
                if (dv_det.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Execution of commands
        /// </summary>
        /// <param name="commandIndex">index of command given</param>
        protected override bool ExecuteCommand(int commandIndex)
        {
            // Single entry point for every command, called by buttons, key handlers, Load and
            // master RowValidating. False means the command was refused or failed, which lets
            // RowValidating keep the user on the row.
            try
            {
                switch (commandIndex)
                {
                    // REFETCH CURRENT RECORD BUTTON
                    case ((int)Command.Refetch):
                        // Reset works on the master grid's current row only.
                        DataGridViewRow dataGridViewMaster = dataGridViewDmn.CurrentRow;

                        if (dataGridViewMaster == null)
                        {
                            return true;
                        }

                        DataRowView drv = (DataRowView)dataGridViewMaster.DataBoundItem;
                        // A row with no Original version was never saved or accepted, so it is
                        // thrown away instead of being re-read.
                        if (drv == null || !(drv.Row.HasVersion(DataRowVersion.Original)))
                        {
                            //a row that was never saved is removed
                            if (!dataGridViewDmn.CurrentRow.IsNewRow)
                            {
                                // A data row that was never saved is dropped from the grid.
                                this.dataGridViewDmn.Rows.Remove(this.dataGridViewDmn.CurrentRow);

                                //also set the focus on current row
                                if (dataGridViewDmn.RowCount >= 2)
                                {
                                    // The cursor goes to the name column of the last data row.
                                    // With the placeholder present that is RowCount - 2: 4 data
                                    // rows plus the placeholder make 5 rows and select index 3.
                                    // With fewer than two rows RowCount - 1 is used.
                                    dataGridViewDmn.CurrentCell = dataGridViewDmn[1, dataGridViewDmn.RowCount - 2];
                                }
                                else
                                {
                                    dataGridViewDmn.CurrentCell = dataGridViewDmn[1, dataGridViewDmn.RowCount - 1];
                                }
                                dataGridViewDmn.CurrentCell.Selected = true;
                            }
                            else
                            {
                                // On the placeholder the pending edit is cancelled, except in
                                // search mode where the criteria row is left as it is.
                                if (!searchIsOn)
                                {
                                    this.dataGridViewDmn.CancelEdit();
                                }
                            }
                            return true;
                        }
                        // Clear first, otherwise modified row will cause exception - cannot currency management
                        tCmnDmnvalBindingSource.DataSource = null;

                        // Refresh current row
                        nordetraCompany.TCmnDmnRow currentRow = (nordetraCompany.TCmnDmnRow)drv.Row;
                        nordetraCompany.TCmnDmnDataTable tableData = new nordetraCompany.TCmnDmnDataTable();
                        // Reads the stored version of the domain by key.
                        XmlNode nodeRet = Program.proxyCmn.Dmn_GetDataByPk(Program.AppSessionId, currentComId, currentRow.Dmn_id);
                        object oTableData = tableData;
                        VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);

                        // Case showing "row not found" such as deln by someother before refetch           
                        if (tableData.Count == 0)
                        {
                            dataTableDmn.Rows.Remove(currentRow);
                            dataTableDmn.AcceptChanges();
                            return true;
                        }
                        // Copy the current row or insert point as in order
                        currentRow.ItemArray = tableData[0].ItemArray;

                        //uncheck selection box    
                        CheckBox headerBoxResult = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                        // Unchecking the header box fires checkboxHeader_CheckedChanged, which
                        // writes "False" into every Select cell; if it was already unchecked no
                        // event fires.
                        headerBoxResult.Checked = false;

                        dataTableDmn.AcceptChanges();
                        // The detail grid is attached again to the value table after the master
                        // row has been reset.
                        tCmnDmnvalBindingSource.Position = 0;
                        tCmnDmnvalBindingSource.DataSource = dataTableDmnval;
                        break;

                    // SAVE CHANGES BUTTON
                    case ((int)Command.SaveChanges):
                        /* Logic as per the documentation
                         * 1. Get current row, it should not be null
                         * 2. Application verify if there are no pending updates then it return from function
                         * 3. Application verify if there are any data entry error in tags
                         * 4. Application verify if the current command is in the allowed mode
                         * 5. Application'll ask user to update all pending changes 
                         * */
                        //step 1
                        DataGridViewRow currentDatagridRow = this.dataGridViewDmn.CurrentRow;
                        // Nothing is current, so there is nothing to save; the command still
                        // counts as done.
                        if (currentDatagridRow == null)
                        {
                            return true;
                        }
                        DataRowView rowView = (DataRowView)currentDatagridRow.DataBoundItem;
                        if (rowView == null)
                        {
                            return true;
                        }
                        // Ending the edit on the grid and then on the DataRowView commits the cell
                        // editor and the row's proposed values, so RowState and ValidateRowDmn see
                        // what was typed.
                        dataGridViewDmn.EndEdit();
                        rowView.EndEdit();
                        // step 3
                        if (rowView.Row.RowState != DataRowState.Unchanged && rowView.Row.RowState != DataRowState.Detached)
                        {
                            bool validRow = this.ValidateRowDmn(currentDatagridRow.Index);
                            if (!(validRow))
                            {
                                return false;
                            }
                        }

                        // step 5
                        if (this.UpdatesPending())
                        {
                            // ReturnFalse makes the command fail, ReturnTrue ends it as a success
                            // without saving, and any other choice goes on to the save.
                            ConfirmationChoice updateResponse = GetConfirmationWhileSaving((int)MineNor.Bas.ConfirmationMessage.Save);

                            if (updateResponse == ConfirmationChoice.ReturnFalse)
                            {
                                return false;
                            }
                            else if (updateResponse == ConfirmationChoice.ReturnTrue)
                            {
                                return true;
                            }
                            else
                            {
                                // Only the current domain is sent, copied into a one-row table;
                                // the service receives that table by ref and whatever it returns
                                // in the row is copied back into drSave after the call.
                                DataRowView drvSave = (DataRowView)tCmnDmnBindingSource.Current;
                                nordetraCompany.TCmnDmnRow drSave = (nordetraCompany.TCmnDmnRow)drvSave.Row;
                                nordetraCompany.TCmnDmnDataTable tableToSave = new nordetraCompany.TCmnDmnDataTable();
                                nordetraCompany.TCmnDmnRow rowToSave = tableToSave.NewTCmnDmnRow();
                                rowToSave.ItemArray = drSave.ItemArray;
                                tableToSave.Rows.Add(rowToSave);

                                try
                                {
                                    bool RetRecordstatus = false;
                                    // The whole value table of this domain goes along with its row
                                    // states, so added, changed and deleted values are saved in
                                    // the same call.
                                    XmlNode XmlNodeRet = Program.proxyCmn.Dmn_InsertUpdateRecordWithDetails(Program.AppSessionId, currentComId, ref tableToSave, dataTableDmnval);
                                    object oRetRecordstatus = RetRecordstatus;
                                    VELTEVIKCommunicator.GetResult(this, XmlNodeRet, ref oRetRecordstatus);
                                }
                                catch (Exception ex)
                                {
                                    // Service errors other than 90002 are not shown by this block;
                                    // 90002 reloads the row through RefreshMaster. Other
                                    // exceptions are shown. Every failure returns false, so master
                                    // RowValidating keeps the user on the row.
                                    if (ex is VELTEVIKException)
                                    {
                                        VELTEVIKException errex = (VELTEVIKException)ex;
                                        // code for master table deleted by some one else
                                        if (errex.AppErrorCode == "90002")
                                        {
                                            RefreshMaster();
                                        }
                                    }
                                    else
                                    {
                                        VELTEVIKMessenger.FlashMessage(ex);
                                    }
                                    return false;
                                }
                                //merge copy saved record back into current record
                                drSave.ItemArray = tableToSave.Rows[0].ItemArray;

                                //uncheck selection box
                                CheckBox headerBox = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                                headerBox.Checked = false;
                                // Only the master table is accepted here; the value table keeps
                                // its row states.
                                dataTableDmn.AcceptChanges();
                                return true;
                            }
                        }
                        break;

                    // FETCH ALL BUTTON
                    case ((int)Command.FetchAll):
                        // Outside search, focus is put into each grid in turn and Validate is
                        // called, which runs row validation and may save; a refused row stops the
                        // fetch.
                        if (!searchIsOn)
                        {
                            dataGridViewDmn.Focus();

                            if (!this.Validate())
                            {
                                return false;
                            }

                            dataGridViewDmnval.Focus();
                            if (!this.Validate())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Leaving search mode here unlocks the Select columns and both
                            // select-all boxes that SearchMaster locked.
                            searchIsOn = false;
                            mode = GetMode((int)Mode.DataEntry);
                            dataGridViewDmn.Columns["Selected"].ReadOnly = false;
                            ((CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0]).Enabled = true;
                            dataGridViewDmnval.Columns["Selectval"].ReadOnly = false;
                            ((CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0]).Enabled = true;
                        }

                        // Both tables are emptied and the master binding detached before the
                        // reload; with DataSource null, tCmnDmnBindingSource_CurrentChanged only
                        // detaches the value grid.
                        dataTableDmnval.Clear();
                        dataTableDmn.Clear();
                        tCmnDmnBindingSource.DataSource = null;

                        CheckBox headerboxFetch = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                        headerboxFetch.Checked = false;
                        CheckBox detailboxFetch = (CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];
                        detailboxFetch.Checked = false;

                        // get master table values
                        object oTableDataMaster = dataTableDmn;
                        // Reloads every domain of the current company into the same table
                        // instance, which is then bound again.
                        XmlNode nodeMasterData = Program.proxyCmn.Dmn_GetUsrData(Program.AppSessionId, currentComId);
                        VELTEVIKCommunicator.GetResult(this, nodeMasterData, ref oTableDataMaster);

                        this.tCmnDmnBindingSource.DataSource = dataTableDmn;
                        dataGridViewDmn.Focus();
                        // Mono's grid breaks when the current cell is put on the new-row placeholder of an empty bound list.
                        if (dataTableDmn.Count > 0)
                            dataGridViewDmn.CurrentCell = this.dataGridViewDmn.Rows[0].Cells[1];
                        break;

                    // SEARCH BUTTON
                    case ((int)Command.SearchMaster):
                        // A second Search while already searching does nothing; the query itself
                        // runs when the criteria row is left, in master RowValidating.
                        if (!searchIsOn)
                        {
                            //Focus on master table and end edit and validate rows
                            dataGridViewDmn.Focus();
                            // Pending edits are validated, and possibly saved, before the table is
                            // cleared.
                            if (!this.Validate())
                            {
                                return false;
                            }
                            //approach for search mode
                            searchIsOn = true;
                            mode = GetMode((int)Mode.Search);

                            //Remove data from table
                            dataTableDmn.Clear();

                            //reset and disable selection check boxes
                            //for master table
                            CheckBox headerBoxSearch = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                            headerBoxSearch.Checked = false;
                            // Marks make no sense on a criteria row, so the Select columns and the
                            // select-all boxes stay locked until search ends.
                            dataGridViewDmn.Columns["Selected"].ReadOnly = true;
                            headerBoxSearch.Enabled = false;
                            //for detail table
                            CheckBox detailBoxSearch = (CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];
                            detailBoxSearch.Checked = false;
                            dataGridViewDmnval.Columns["Selectval"].ReadOnly = true;
                            detailBoxSearch.Enabled = false;

                            dataGridViewDmn.Focus();
                            // The criteria go into a row of the table: Mono's grid breaks when the
                            // current cell is put on its new-row placeholder of an empty bound list.
                            dataTableDmn.AddTCmnDmnRow(dataTableDmn.NewTCmnDmnRow());
                            dataGridViewDmn.CurrentCell = this.dataGridViewDmn.Rows[0].Cells[1];
                            // Editing starts in the name cell; each filled column later becomes
                            // part of the filter built in master RowValidating.
                            dataGridViewDmn.BeginEdit(false);
                        }
                        break;

                    // EXPORT BUTTON
                    case ((int)Command.Export):
                        // Export is refused while the grid holds search criteria.
                        if (searchIsOn)
                        {
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("Entity", "Domains");
                            VELTEVIKMessenger.FlashMessage("20006", args);
                            return false;
                        }

                        // Both grids are validated before the marked rows are read, so unsaved
                        // edits are either saved or stop the export.
                        dataGridViewDmn.Focus();

                        if (!this.Validate())
                        {
                            return false;
                        }

                        dataGridViewDmnval.Focus();

                        if (!this.Validate())
                        {
                            return false;
                        }

                        dataGridViewDmn.Focus();

                        // get list of domains marked for export
                        List<Int32> domainList = new List<Int32>();
                        // Collects Dmn_id of every master row whose Select cell reads "true" in
                        // any letter case; cells holding "true", "false" and nothing give one id.
                        foreach (DataGridViewRow row in dataGridViewDmn.Rows)
                        {
                            DataGridViewCheckBoxCell cellCheckBox = row.Cells[0] as DataGridViewCheckBoxCell;
                            if (cellCheckBox.Value != null && cellCheckBox.Value.ToString().ToLower() == cellCheckBox.TrueValue.ToString().ToLower())
                            {
                                DataRowView rw = (DataRowView)row.DataBoundItem;
                                nordetraCompany.TCmnDmnRow masterRow = (nordetraCompany.TCmnDmnRow)rw.Row;
                                domainList.Add(masterRow.Dmn_id);
                            }
                        }
                        if (domainList.Count == 0)
                        {
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("Entity", "Domains");
                            args.Add("Purpose", "Export");
                            VELTEVIKMessenger.FlashMessage("20007", args);
                            args.Clear();
                            return false;
                        }

                        //show a dialog to select companies to whom domain data is to be exported
                        FrmCmnImportExport dialogForm = new FrmCmnImportExport();

                        // The dialog receives the current company, the object type and the chosen
                        // ids, and returns the target companies in its resultArgs under
                        // CompanyList.
                        Dictionary<string, object> argDialog = new Dictionary<string, object>();
                        argDialog.Add(FrmCmnImportExport.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                        argDialog.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectType.ToString(), FrmCmnImportExport.ObjectType.Domains);
                        argDialog.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectList.ToString(), domainList);

                        CallForm(dialogForm, CallingType.Dialog, FrmCmnImportExport.PurposeForCalling.Export.ToString(), argDialog);

                        // Without a CompanyList key the dialog was left without a choice;
                        // companyList stays null and nothing is exported.
                        List<Int32> companyList = null;
                        if (dialogForm.resultArgs.ContainsKey(FrmCmnImportExport.InitialingArgumentNames.CompanyList.ToString()))
                        {
                            companyList = (List<Int32>)dialogForm.resultArgs[FrmCmnImportExport.InitialingArgumentNames.CompanyList.ToString()];
                        }

                        argDialog.Clear();
                        // start exporting 
                        if (companyList != null)
                        {
                            // Custom formed status message
                            this.statusProcess.Text = "Exporting Domains... Please wait...";
                            this.statusProcess.Visible = true;

                            //Becasue here is no way to track the progress towards accomplishment, use
                            //Marquee Style progressbar which just shows back and forth animation.
                            this.progressBar1.Visible = true;
                            // The marquee animates without a known amount of work.
                            this.progressBar1.Style = ProgressBarStyle.Marquee;
                            this.progressBar1.MarqueeAnimationSpeed = 75;

                            // These two keys are the ones backgroundWorker1_DoWork reads back, so
                            // the names must match there.
                            Dictionary<string, object> dataForExport = new Dictionary<string, object>();
                            dataForExport.Add("Company List", companyList);
                            dataForExport.Add("Domain List", domainList);
                            // Exporting uses BackgroundWorker
                            if (!_closeClick)
                            {
                                // The worker is not started when a close has been requested;
                                // RunWorkerAsync throws InvalidOperationException if the worker is
                                // still busy with an earlier run.
                                backgroundWorker1.RunWorkerAsync(dataForExport);
                            }
                        }
                        break;

                    // IMPORT BUTTON
                    case ((int)Command.Import):
                        // Both grids are validated before the import dialog opens.
                        dataGridViewDmn.Focus();

                        if (!this.Validate())
                        {
                            return false;
                        }

                        dataGridViewDmnval.Focus();

                        if (!this.Validate())
                        {
                            return false;
                        }

                        dataGridViewDmn.Focus();

                        Dictionary<string, object> argImport = new Dictionary<string, object>();

                        // In import mode the dialog receives only the current company and the
                        // object type; no id list is passed.
                        FrmCmnImportExport dialogImportForm = new FrmCmnImportExport();

                        //construct input arguments for pass to deliver for import
                        argImport.Add(FrmCmnImportExport.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                        argImport.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectType.ToString(), FrmCmnImportExport.ObjectType.Domains);
                        //no need of list                        

                        CallForm(dialogImportForm, CallingType.Dialog, FrmCmnImportExport.PurposeForCalling.Import.ToString(), argImport);

                        // FetchAll reloads the current company's domains after the dialog closes
                        // so anything imported becomes visible; its return value is not used.
                        ExecuteCommand((Int32)Command.FetchAll);

                        CheckBox headerboxImport = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                        headerboxImport.Checked = false;

                        break;

                    // ADD DOMAIN BUTTON
                    case ((int)Command.NewMaster):
                        // In search mode the criteria row is thrown away and the grid returns to
                        // data entry; otherwise pending master edits must validate first.
                        if (searchIsOn)
                        {
                            //remove search table rows
                            dataTableDmn.Clear();
                            dataTableDmn.AcceptChanges();
                            // The binding is detached and attached again so the grid drops the
                            // criteria row display.
                            tCmnDmnBindingSource.DataSource = null;
                            searchIsOn = false;
                            mode = GetMode((int)Mode.DataEntry);
                            tCmnDmnBindingSource.DataSource = dataTableDmn;


                            //allow check boxes
                            dataGridViewDmn.Columns["Selected"].ReadOnly = false;
                            dataGridViewDmnval.Columns["Selectval"].ReadOnly = false;
                            
                            CheckBox headerbox1 = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                            headerbox1.Enabled = true;
                            CheckBox detailbox1 = (CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];
                            detailbox1.Enabled = true;
                        }
                        else
                        {
                            dataGridViewDmn.Focus();
                            if (!this.Validate())
                            {
                                return false;
                            }
                        }
                        // Mono's grid misses a row added to an empty bound table while it shows the new-row line.
                        dataGridViewDmn.AllowUserToAddRows = false;
                        dataTableDmn.AddTCmnDmnRow(dataTableDmn.NewTCmnDmnRow());
                        dataGridViewDmn.AllowUserToAddRows = true;
                        // With the placeholder back, the new row is the next-to-last grid row: 3
                        // domains, the new one and the placeholder make 5 rows, so the cursor goes
                        // to row 3, column 1 (name).
                        dataGridViewDmn.CurrentCell = this.dataGridViewDmn[1, this.dataGridViewDmn.RowCount - 2];
                        break;

                    // ADD DOMAIN VALUE BUTTON
                    case ((int)Command.NewDetail):
                        // In search mode the criteria row is cleared and the form goes back to
                        // data entry before a value can be added.
                        if (searchIsOn)
                        {
                            dataTableDmn.Clear();
                            dataTableDmn.AcceptChanges();
                            searchIsOn = false;
                            mode = GetMode((int)Mode.DataEntry);
                            //allow check boxes
                            dataGridViewDmnval.Columns["Selectval"].ReadOnly = false;

                            CheckBox detailbox1 = (CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];
                            detailbox1.Enabled = true;
                        }
                        else
                        {
                            dataGridViewDmnval.Focus();
                            if (!this.Validate())
                            {
                                return false;
                            }
                        }
                        // A value needs a current master row bound to a domain; each missing link
                        // shows message 20004 naming Domain as master and Domain Value as detail.
                        DataGridViewRow currentDgrvRow = dataGridViewDmn.CurrentRow;
                        if (currentDgrvRow == null)
                        {
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("Master", "Domain");
                            args.Add("Detail", "Domain Value");
                            //Show a message box asking for Item Selection
                            VELTEVIKMessenger.FlashMessage("20004", args);
                            return false;
                        }
                        DataRowView drvMaster = (DataRowView)currentDgrvRow.DataBoundItem;
                        if (drvMaster == null)
                        {
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("Master", "Domain");
                            args.Add("Detail", "Domain Value");
                            //Show a message box asking for Item Selection
                            VELTEVIKMessenger.FlashMessage("20004", args);
                            return false;
                        }
                        if (drvMaster.Row == null)
                        {
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("Master", "Domain");
                            args.Add("Detail", "Domain Value");
                            //Show a message box asking for Item Selection
                            VELTEVIKMessenger.FlashMessage("20004", args);
                            return false;
                        }
                        // The cursor moves to column 0 of the value grid's last row, the
                        // placeholder; typing there starts a value row, which detail RowValidating
                        // links to the current domain.
                        dataGridViewDmnval.CurrentCell = this.dataGridViewDmnval[0, this.dataGridViewDmnval.RowCount - 1];
                        break;

                    // DELETE DOMAIN BUTTON
                    case ((int)Command.RemoveMaster):
                        // Deleting is refused while the grid holds search criteria.
                        if (this.searchIsOn)
                        {
                            return false;
                        }
                        if (dataGridViewDmn.CurrentRow == null)
                        {
                            return false;
                        }
                        DataRowView currentRowView = null;
                        // Raised for the whole run so RefreshMaster and master CellEndEdit keep
                        // out of the way while rows disappear.
                        deletionOn = true;
                        // An edit on the placeholder is simply cancelled.
                        if (dataGridViewDmn.CurrentRow.IsNewRow)
                        {
                            dataGridViewDmn.CancelEdit();
                        }
                        else
                        {
                            bool currentRowViewVerified = true;
                            // When reading DataBoundItem throws IndexOutOfRangeException the catch
                            // moves the cursor to row 1 and the current row is not treated as a
                            // bound row.
                            try
                            {
                                currentRowView = (DataRowView)dataGridViewDmn.CurrentRow.DataBoundItem;
                            }
                            catch (IndexOutOfRangeException)
                            {
                                currentRowViewVerified = false;
                                dataGridViewDmn.CurrentCell = this.dataGridViewDmn[0, 1];
                            }
                            if (currentRowView == null)
                            {
                                currentRowViewVerified = false;
                                if (dataGridViewDmn.CurrentCell != null && dataGridViewDmn.CurrentCell.ColumnIndex != 1)
                                {
                                    dataGridViewDmn.CurrentCell = dataGridViewDmn.CurrentRow.Cells[1];
                                }
                                dataGridViewDmn.CancelEdit();
                            }
                            if (currentRowViewVerified)
                            {
                                nordetraCompany.TCmnDmnRow masterRow = (nordetraCompany.TCmnDmnRow)currentRowView.Row;
                                if (masterRow == null)
                                {
                                    dataGridViewDmn.CancelEdit();
                                }

                                // A row with null ts is treated as unsaved: its edit is cancelled
                                // and, if Added, its grid row is removed instead of calling the
                                // server.
                                if (masterRow.IstsNull())
                                {
                                    if (dataGridViewDmn.CurrentCell != null && dataGridViewDmn.CurrentCell.ColumnIndex != 1)
                                    {
                                        dataGridViewDmn.CurrentCell = dataGridViewDmn.CurrentRow.Cells[1];
                                    }
                                    dataGridViewDmn.CancelEdit();
                                    if (masterRow.RowState == DataRowState.Added)
                                    {
                                        dataGridViewDmn.Rows.Remove(dataGridViewDmn.CurrentRow);
                                    }
                                }
                            }
                        }

                        // Clearing ActiveControl and focusing the grid again makes focus re-enter
                        // the master grid before the marked rows are collected.
                        this.ActiveControl = null;
                        // Now validate selection flags
                        dataGridViewDmn.Focus();
                        if (dataGridViewDmn.Rows.Count > 0)
                        {
                            if (dataGridViewDmn.CurrentRow != null)
                            {
                                dataGridViewDmn.CurrentCell = dataGridViewDmn.CurrentRow.Cells[1];
                            }
                            //Begin delete check and update
                            List<DataGridViewRow> records = new List<DataGridViewRow>();
                            // Only rows marked in the Select column are deleted; the current row
                            // is touched above only when it is new or unsaved.
                            foreach (DataGridViewRow row in dataGridViewDmn.Rows)
                            {
                                if (row != null)
                                {
                                    if (!row.IsNewRow)
                                    {
                                        DataGridViewCheckBoxCell cellCheckBox = row.Cells[0] as DataGridViewCheckBoxCell;
                                        if (cellCheckBox.Value != null && cellCheckBox.Value.ToString().ToLower() == cellCheckBox.TrueValue.ToString().ToLower() && row != null)
                                        {
                                            try
                                            {
                                                currentRowView = (DataRowView)row.DataBoundItem;
                                            }
                                            catch (IndexOutOfRangeException)
                                            {
                                                //ignore missing rows
                                                row.Cells[0].Value = false;
                                                continue;
                                            }
                                            // A marked row still holding proposed values is being
                                            // edited; the edit is cancelled so it is deleted with
                                            // its stored values.
                                            if (currentRowView.Row.HasVersion(DataRowVersion.Proposed))
                                            {
                                                dataGridViewDmn.CancelEdit();
                                            }
                                            records.Add(row);
                                        }
                                    }
                                }
                            }
                            if (records.Count > 0)
                            {
                                deletionOn = true;
                                // Each marked row goes through dataGridViewDmn_UserDeletingRow,
                                // which checks attribute references, asks for confirmation and
                                // deletes on the server; a cancel from it leaves the row and
                                // clears its mark.
                                for (int i = 0; i < records.Count; i++)
                                {
                                    DataGridViewRow row = records[i];
                                    if (row != null)
                                    {
                                        if (!row.IsNewRow)
                                        {
                                            DataGridViewRowCancelEventArgs evnt = new DataGridViewRowCancelEventArgs(row);
                                            this.dataGridViewDmn_UserDeletingRow(null, evnt);
                                            if (!(evnt.Cancel))
                                            {
                                                //Process the table rows
                                                DataRowView removedRowView = (DataRowView)row.DataBoundItem;
                                                if (removedRowView != null)
                                                {
                                                    // Detached rows only leave the grid; attached ones
                                                    // are removed from the table with Rows.Remove, which
                                                    // leaves no Deleted state behind, as the server
                                                    // delete has already happened.
                                                    if (removedRowView.Row.RowState == DataRowState.Detached)
                                                    {
                                                        dataGridViewDmn.Rows.Remove(row);
                                                    }
                                                    else
                                                    {
                                                        dataTableDmn.Rows.Remove(removedRowView.Row);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                int index = dataGridViewDmn.Rows.IndexOf(row);
                                                if (index != -1)
                                                {
                                                    dataGridViewDmn.Rows[index].Cells[0].Value = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Commits the table so the removed rows never show up as pending
                                // changes.
                                dataTableDmn.AcceptChanges();
                            }
                        }
                        // The flag is dropped once the run ends, whether rows were deleted or not.
                        deletionOn = false;

                        CheckBox headerbox = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                        headerbox.Checked = false;

                        dataGridViewDmn.Focus();

                        break;

                    // DELETE DOMAIN VALUE BUTTON
                    case ((int)Command.RemoveDetail):
                        // Deleting values is refused while the grid holds search criteria.
                        if (this.searchIsOn)
                        {
                            return false;
                        }
                        dataGridViewDmnval.Focus();
                        if (dataGridViewDmnval.CurrentRow == null)
                        {
                            return false;
                        }
                        // The cursor moves to the value column of the current value row before
                        // deletion starts.
                        dataGridViewDmnval.CurrentCell = dataGridViewDmnval.CurrentRow.Cells[1];
                        // The placeholder has nothing to delete.
                        if (dataGridViewDmnval.CurrentRow.IsNewRow)
                        {
                            dataGridViewDmnval.CancelEdit();
                            return false;
                        }
                        DataRowView dtlRowView = (DataRowView)dataGridViewDmnval.CurrentRow.DataBoundItem;
                        if (dtlRowView == null)
                        {
                            dataGridViewDmnval.CancelEdit();
                        }
                        nordetraCompany.TCmnDmnvalRow detailRow = (nordetraCompany.TCmnDmnvalRow)dtlRowView.Row;

                        if (detailRow == null)
                        {
                            dataGridViewDmnval.CancelEdit();
                        }

                        if (detailRow.IstsNull())
                        {
                            dataGridViewDmnval.CancelEdit();
                        }
                        // Collects every value row marked in the Select column, leaving out the
                        // placeholder.
                        List<DataGridViewRow> rowsDmnval = new List<DataGridViewRow>();
                        foreach (DataGridViewRow row in dataGridViewDmnval.Rows)
                        {
                            if (row != null)
                            {
                                if (!row.IsNewRow)
                                {
                                    DataGridViewCheckBoxCell cellCheckBox = row.Cells[0] as DataGridViewCheckBoxCell;
                                    if (cellCheckBox.Value != null && cellCheckBox.Value.ToString().ToLower() == cellCheckBox.TrueValue.ToString().ToLower())
                                    {
                                        rowsDmnval.Add(row);
                                    }
                                }
                            }
                        }

                        if (rowsDmnval.Count > 0)
                        {
                            // add attribute and entity checking here
                            DataRowView rw = (DataRowView)dataGridViewDmn.CurrentRow.DataBoundItem;
                            // The domain whose values are shown must still be bound to a row.
                            if (rw == null)
                            {
                                return false;
                            }

                            nordetraCompany.TCmnDmnRow masterRow = (nordetraCompany.TCmnDmnRow)rw.Row;

                            // Asks the server whether a mandatory attribute uses this domain.
                            XmlNode xRet = Program.proxyCmn.Dmn_IsReferredByAnyMandAtr(Program.AppSessionId, currentComId, Convert.ToInt32(masterRow.Dmn_id));
                            bool isMandatory = false;
                            object oisMandatory = isMandatory;
                            VELTEVIKCommunicator.GetResult(this, xRet, ref oisMandatory);

                            isMandatory = Convert.ToBoolean(oisMandatory);
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            // If so, deleting every value is refused: marked rows must then be
                            // fewer than RowCount - 1, the data rows without the placeholder. With
                            // 4 values all 4 marked is refused; 3 marked goes ahead.
                            if (isMandatory == true && rowsDmnval.Count == (dataGridViewDmnval.Rows.Count - 1))
                            {
                                args.Add("Entity", "Domain : " + masterRow.Dmn_name.Trim());
                                args.Add("Association", "Mandatory Attributes");
                                VELTEVIKMessenger.FlashMessage("20047", args);
                                args.Clear();
                                // uncheck the checkbox header
                                if (((CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0]).Checked)
                                {
                                    ((CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0]).Checked = false;
                                }
                                else
                                {
                                    // Called directly because an already unchecked header box
                                    // raises no CheckedChanged, yet the marks still have to be
                                    // cleared.
                                    EventArgs e1 = new EventArgs();
                                    checkboxDetail_CheckedChanged(null, e1); // In this app, e param not used, so can safely pass null 
                                }

                                return false;
                            }
                            else
                            {
                                for (int i = 0; i < rowsDmnval.Count; i++)
                                {
                                    DataGridViewRow row = rowsDmnval[i];
                                    if (row != null)
                                    {
                                        if (!row.IsNewRow)
                                        {
                                            // Each marked value gets a confirmation; removing its
                                            // grid row deletes it in dataTableDmnval, and the
                                            // deletion reaches the server with the next save of
                                            // the domain.
                                            DataGridViewRowCancelEventArgs evnt = new DataGridViewRowCancelEventArgs(row);
                                            this.dataGridViewDmnval_UserDeletingRow(null, evnt);
                                            if (!(evnt.Cancel))
                                            {
                                                dataGridViewDmnval.Rows.Remove(row);
                                            }
                                            else
                                            {
                                                int index = dataGridViewDmnval.Rows.IndexOf(row);
                                                dataGridViewDmnval.Rows[index].Cells[0].Value = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Clears all value marks through checkboxDetail_CheckedChanged if the box
                        // was checked.
                        CheckBox detailbox = (CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];
                        detailbox.Checked = false;

                        dataGridViewDmnval.Focus();
                        //End Delete logic
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                if (!(ex is VELTEVIKException))
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Tool Tip initialization for commands
        /// </summary>
        /// <returns>returns tool tip for a specified index</returns>
        protected override string[] InitializeCommandHints()
        {
            // Sized 12 to give every Command value 0 to 11 a slot; Refetch and FetchAll get no
            // hint and stay null.
            string[] commandHints = new string[12];
            commandHints[(int)Command.CancelChanges] = "Cancel Changes";
            commandHints[(int)Command.ExecuteSearch] = "Execute Search";
            commandHints[(int)Command.NewMaster] = "Add New Domain";
            commandHints[(int)Command.NewDetail] = "Add New Domain Value";
            commandHints[(int)Command.RemoveMaster] = "Delete Domain";
            commandHints[(int)Command.RemoveDetail] = "Delete Domain Value";
            commandHints[(int)Command.SaveChanges] = "Save Changes";
            commandHints[(int)Command.SearchMaster] = "Search Domain";
            commandHints[(int)Command.Export] = "Export Domains";
            commandHints[(int)Command.Import] = "Import Domains";
            return commandHints;
        }

        /// <summary>
        /// Modes initialization
        /// </summary>
        protected override void InitializeModes()
        {
            // One display name per Mode value, indexed by the enum.
            Modes = new string[3];
            Modes[(int)Mode.Search] = "Search";
            Modes[(int)Mode.DataEntry] = "Data Entry";
            Modes[(int)Mode.Selection] = "Selection";
        }

        /// <summary>
        /// Purpose Text decalaration
        /// </summary>    
        protected override void InitializePurpose()
        {
            // One display text per PurposeForCalling value; AddNew shows as "Add Domain".
            PurposeText = new string[4];
            PurposeText[(int)PurposeForCalling.UnDefined] = "UnDefined";
            PurposeText[(int)PurposeForCalling.Maintenance] = "Maintenance";
            PurposeText[(int)PurposeForCalling.Import] = "Import";
            PurposeText[(int)PurposeForCalling.AddNew] = "Add Domain";
        }

        #endregion

        #region Event Handlers and Helper Methods

        /// <summary>
        /// The method validate the row containing Dmn_name and Datatype_Id
        /// </summary>
        /// <param name="rowindex">pass on index which is validated</param>
        /// <returns>returns a boolean value whether name and Datatype Id
        /// is validated or not</returns>
        private bool ValidateRowDmn(int rowIndex)
        {
            // -1 arrives when the grid has no current row; such a row is reported invalid without
            // a message.
            if (rowIndex == -1)
            {
                return false;
            }

            // The row's bound item is cast without a null check, so the index must point at a
            // bound data row.
            DataGridViewRow gridViewRow = dataGridViewDmn.Rows[rowIndex];

            DataRowView drv = (DataRowView)gridViewRow.DataBoundItem;

            nordetraCompany.TCmnDmnRow currentRow = (nordetraCompany.TCmnDmnRow)drv.Row;

            const string nameAttribute = "Dmn_name";
            const string dataTypeAttribute = "Datatype_id";

            //for name
            if (currentRow.IsNull(nameAttribute) || currentRow.Dmn_name.Trim() == "")
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Domain");
                args.Add("Field", "Domain Name");
                VELTEVIKMessenger.FlashMessage("20002", args);
                dataGridViewDmn.CurrentCell = gridViewRow.Cells[nameAttribute];
                dataGridViewDmn.BeginEdit(false);
                return false;
            }

            // validate domain name only if not null
            string valueToValidate = currentRow.Dmn_name;
            // Blanks around the name are ignored for the format test; the stored value keeps them.
            valueToValidate = valueToValidate.Trim();

            // Match finds the first matching substring, so the equality test below is what forces
            // the whole name to fit: "A b_c" passes, "1abc" fails because the first character is a
            // digit.
            Match matchResult = Regex.Match(valueToValidate, namePattern);
            if (!(matchResult.Success) || matchResult.Value != valueToValidate)
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Field", "Domain Name");
                args.Add("Format", "[alphabet], followed by [alphanumerics, blanks, underscores] and end with [alphanumeric]");
                VELTEVIKMessenger.FlashMessage("20003", args);
                dataGridViewDmn.CurrentCell = gridViewRow.Cells["Dmn_name"];
                dataGridViewDmn.BeginEdit(false);
                return false;
            }


            //for Datatype
            if (currentRow.IsNull(dataTypeAttribute))
            {
                // A domain must have a datatype; the cursor is put into that cell for the user.
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Domain");
                args.Add("Field", "Datatype");
                VELTEVIKMessenger.FlashMessage("20002", args);
                dataGridViewDmn.CurrentCell = gridViewRow.Cells[dataTypeAttribute];
                dataGridViewDmn.BeginEdit(false);
                return false;
            }

            return true;
        }


        /// <summary>
        /// dataGridView1_RowValidating is and RowValidating helper Method to validate
        /// only Mval details
        /// </summary>
        /// <param name="rowIndex"> Index of the currently validated row</param>
        /// <returns>value returned for correct masterTable data to be Validated
        /// <c>true</c> if data is validated 
        /// <c>false</c> if data is not validated</returns>
        private bool ValidateRowDmnval(int rowIndex)
        {
            // Called from detail RowValidating for the row being left.
            DataGridViewRow gridViewRow = dataGridViewDmnval.Rows[rowIndex];

            DataRowView drv = (DataRowView)gridViewRow.DataBoundItem;
            if (drv == null)
            {
                //Case of NewRow while leave current row
                return false;
            }
            nordetraCompany.TCmnDmnvalRow currentRow = (nordetraCompany.TCmnDmnvalRow)drv.Row;
            const string valGenericAttribute = "valGeneric";

            //for valGeneric
            if (currentRow.IsNull(valGenericAttribute) || currentRow.valGeneric.Trim() == "")
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Domain Value");
                args.Add("Field", "Value");
                VELTEVIKMessenger.FlashMessage("20002", args);
                dataGridViewDmnval.CurrentCell = gridViewRow.Cells[valGenericAttribute];
                dataGridViewDmnval.BeginEdit(false);
                return false;
            }

            // The type rule comes from the current master row, the domain whose values the detail
            // grid shows.
            DataRowView currentRowMaster = (DataRowView)tCmnDmnBindingSource.Current;
            nordetraCompany.TCmnDmnRow currentRowDmnMaster = (nordetraCompany.TCmnDmnRow)currentRowMaster.Row;

            //Validate Description for Numeric datatype
            if (currentRowDmnMaster.Datatype_id == 3)
            {
                // For Datatype_id 3 the value must parse as an Int32: "42" and "-7" pass, "4.5"
                // fails, and "12345678901" fails because it exceeds 2147483647.
                int valInt;
                if (!int.TryParse(currentRow.valGeneric, out valInt))
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Field", "Domain Value");
                    args.Add("Format", "Numeric Integer");
                    VELTEVIKMessenger.FlashMessage("20003", args);
                    dataGridViewDmnval.CurrentCell = gridViewRow.Cells[valGenericAttribute];
                    dataGridViewDmnval.BeginEdit(false);
                    return false;
                }
            }
            else if (currentRowDmnMaster.Datatype_id == 4)
            {
                // For Datatype_id 4 char.TryParse accepts exactly one character: "Y" passes, "YN"
                // fails. Any other datatype only needs a non-blank value.
                char valChar;
                if (!char.TryParse(currentRow.valGeneric, out valChar))
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Field", "Domain Value");
                    args.Add("Format", "Character");
                    VELTEVIKMessenger.FlashMessage("20003", args);
                    dataGridViewDmnval.CurrentCell = gridViewRow.Cells[valGenericAttribute];
                    dataGridViewDmnval.BeginEdit(false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// master table binding source Current Change event handler
        /// </summary>
        private void tCmnDmnBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Runs whenever the current master row changes, rebinding included, and loads the
            // values of the new current domain.
            try
            {
                if (tCmnDmnBindingSource.DataSource == null) //if there are no records in tables
                {
                    tCmnDmnvalBindingSource.DataSource = null;
                    return;
                }
                // Cleared so the next RefreshIfRequired checks the new row.
                existanceChecked = false;

                // Starts the value grid at its first row.
                tCmnDmnvalBindingSource.Position = 0;

                if (tCmnDmnBindingSource.Current == null)
                {
                    return;
                }

                DataRowView curRow = (DataRowView)tCmnDmnBindingSource.Current;
                nordetraCompany.TCmnDmnRow curRowM = (nordetraCompany.TCmnDmnRow)curRow.Row;
                // A domain with ts has been saved, so its values are fetched; a new domain gets an
                // empty table that collects values for its first save.
                if (!curRowM.IstsNull())
                {
                    dataTableDmnval = new nordetraCompany.TCmnDmnvalDataTable();
                    XmlNode nodeRet = Program.proxyCmn.Dmn_GetDmnval(Program.AppSessionId, currentComId, curRowM.Dmn_id);
                    object oTableData = dataTableDmnval;
                    VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);
                    tCmnDmnvalBindingSource.DataSource = dataTableDmnval;

                }
                else
                {
                    dataTableDmnval = new nordetraCompany.TCmnDmnvalDataTable();
                    tCmnDmnvalBindingSource.DataSource = dataTableDmnval;
                }

                // set the size of valGeneric attribute
                if (!curRowM.IsNull("datatype_id"))
                {
                    // Limits typing in the value cell by datatype, in the same way as
                    // SetDmnValSize: id 2 allows 255 characters, 4 allows 1, any other id 11.
                    // Values already stored are not shortened.
                    if (curRowM.Datatype_id == 2)
                    {
                        (dataGridViewDmnval.Columns["valGeneric"] as DataGridViewTextBoxColumn).MaxInputLength = 255;
                    }
                    else if (curRowM.Datatype_id == 4)
                    {
                        (dataGridViewDmnval.Columns["valGeneric"] as DataGridViewTextBoxColumn).MaxInputLength = 1;
                    }
                    else
                    {
                        (dataGridViewDmnval.Columns["valGeneric"] as DataGridViewTextBoxColumn).MaxInputLength = 11;
                    }
                }
            }
            catch (Exception ex)
            {
                // Non-service exceptions leave the handler; service errors are handled here
                // without a message.
                if (ex is VELTEVIKException)
                {
                    VELTEVIKException newEx = (VELTEVIKException)ex;
                    // in case retrieval of nordetra data returns zero .. add a blank table 
                    // otherwise application crashes on newly added records.
                    if (newEx.AppErrorCode == "90007")
                    {
                        dataTableDmnval = new nordetraCompany.TCmnDmnvalDataTable();
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// RowValidating event handler for dataGridView1
        /// </summary>
        private void dataGridViewDmn_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {            
            // Leaving a master row is where searches run and edits are saved.
            try
            {
                try
                {
                    // With no table bound there is nothing to validate.
                    if (tCmnDmnBindingSource.DataSource == null)//if there are no records in tables
                    {
                        return;
                    }
                    DataGridViewRow dgvrow = dataGridViewDmn.Rows[e.RowIndex];
                    // The placeholder is never validated: its edit is cancelled and editCancelled
                    // makes the next CellBeginEdit and CellEndEdit skip their checks.
                    if (dataGridViewDmn.Rows[e.RowIndex].IsNewRow)
                    {
                        editCancelled = true;
                        dataGridViewDmn.CancelEdit();
                        return;
                    }

                    DataRowView drv = null;
                    // Reading DataBoundItem can throw IndexOutOfRangeException; the row is then
                    // treated as unbound and let go.
                    try
                    {
                        drv = (DataRowView)dgvrow.DataBoundItem;
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                    if (drv == null)
                    {
                        return;
                    }
                    // In search mode the row holds criteria, not a domain to save.
                    if (searchIsOn)
                    {
                        #region Search Mode Code
                        if (drv == null)
                        {
                            return;
                        }
                        // Each non-null string column adds (Column like 'value%') and each Int32
                        // column (Column = value); parts are joined by "and" with no spaces. A row
                        // with only Dmn_name "Col" gives (Dmn_name like 'Col%').
                        string selectionCriterion = "";
                        int counter;
                        for (counter = 0; counter < drv.Row.Table.Columns.Count; counter++)
                        {
                            if (!(drv.Row.IsNull(counter)))
                            {
                                if (drv.Row.Table.Columns[counter].DataType.ToString().ToLower() == "System.String".ToLower())
                                {
                                    if (selectionCriterion != "") { selectionCriterion = selectionCriterion + "and"; }
                                    // A quote in the value is doubled, so "O'Hara" becomes
                                    // 'O''Hara%' in the filter.
                                    if (drv.Row[counter].ToString().Contains("'"))
                                    {
                                        selectionCriterion = selectionCriterion + "(" + drv.Row.Table.Columns[counter].ColumnName + " like '" + drv.Row[counter].ToString().Replace("'", "''") + "%')";
                                    }
                                    else
                                    {
                                        selectionCriterion = selectionCriterion + "(" + drv.Row.Table.Columns[counter].ColumnName + " like '" + drv.Row[counter] + "%')";
                                    }
                                }
                                else if (drv.Row.Table.Columns[counter].DataType.ToString().ToLower() == "System.Int32".ToLower())
                                {
                                    // An AutoIncrement key is used as a filter only when greater
                                    // than 0.
                                    if (drv.Row.Table.Columns[counter].AutoIncrement)
                                    {
                                        //only positive keys are used as a filter
                                        if (Convert.ToInt32(drv.Row[counter]) > 0)
                                        {
                                            if (selectionCriterion != "") { selectionCriterion = selectionCriterion + "and"; }
                                            selectionCriterion = selectionCriterion + "(" + drv.Row.Table.Columns[counter].ColumnName + " = " + drv.Row[counter] + ")";
                                        }
                                    }
                                    else
                                    {
                                        if (selectionCriterion != "") { selectionCriterion = selectionCriterion + "and"; }
                                        selectionCriterion = selectionCriterion + "(" + drv.Row.Table.Columns[counter].ColumnName + " = " + drv.Row[counter] + ")";
                                    }
                                }
                            }
                        }
                        if (selectionCriterion == "") { return; } //i.e. user has not made any entry at all
                        // The filter text goes to the server together with the session and
                        // company.
                        XmlNode nodeRet = Program.proxyCmn.Dmn_GetDataByWhere(Program.AppSessionId, currentComId, selectionCriterion);
                        // Search mode ends here whether or not rows come back; the mode returns to
                        // data entry, or to selection on the import path.
                        searchIsOn = false;
                        if (this.purposeForCalling == PurposeForCalling.Maintenance ||
                            this.purposeForCalling == PurposeForCalling.AddNew)
                        {
                            mode = GetMode((int)Mode.DataEntry);
                        }
                        else
                        {
                            mode = GetMode((int)Mode.Selection);
                        }
                        dataGridViewDmn.Columns["Selected"].ReadOnly = false;
                        CheckBox headerbox = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                        headerbox.Enabled = true;
                        
                        dataGridViewDmnval.Columns["Selectval"].ReadOnly = false;
                        CheckBox detailbox = (CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];
                        detailbox.Enabled = true;

                        // The query reply is read into dataTableDmn, which is then bound again.
                        object oTableData = dataTableDmn;
                        VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);

                        // Empty table after retrieval of information, show message
                        if (dataTableDmn.Count == 0)
                        {
                            VELTEVIKMessenger.FlashMessage("20001");
                        }
                        tCmnDmnBindingSource.DataSource = dataTableDmn;

                        return;
                        #endregion
                    }
                    // A real row is being validated, so edits that follow are checked again.
                    editCancelled = false;
                    nordetraCompany.TCmnDmnRow curRow = (nordetraCompany.TCmnDmnRow)drv.Row;

                    //Validate master table
                    bool isValid = this.ValidateRowDmn(e.RowIndex);
                    // An invalid row keeps the user on it and sets Program.exitApp to false.
                    if (!isValid)
                    {
                        Program.exitApp = false;
                        e.Cancel = true;
                        return;
                    }

                    drv.EndEdit();

                    // Saves when the master grid holds the active control, or in AddNew after a
                    // grid was left; a refused save keeps the user on the row.
                    if (IsGridFocused(dataGridViewDmn) || this.grdLeave)
                    {
                        bool isExecuted = this.ExecuteCommand((int)Command.SaveChanges);
                        if (!(isExecuted))
                        {
                            Program.exitApp = false;
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            Program.exitApp = true;

                            //close the form after a successful save when closing was requested
                            if (this.grdLeave && _closeClick)
                            {
                                this.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception keeps the user on the row after it is shown.
                    VELTEVIKMessenger.FlashMessage(ex);
                    Program.exitApp = false;
                    e.Cancel = true;
                }
            }
            finally
            {
                // _closeClick is reset after every master row validation, so a close request only
                // lasts one validation pass.
                _closeClick = false;
            }                   
        }

        /// <summary>
        /// RowValidating event handler for dataGridView2
        /// </summary>
        private void dataGridViewDmnval_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {            
            try
            {
                // With no value table bound there is nothing to validate.
                if (tCmnDmnvalBindingSource.DataSource == null)//if there are no records in tbles
                {
                    return;
                }

                DataGridViewRow dgvrow = dataGridViewDmnval.Rows[e.RowIndex];
                //DetailRow
                DataRowView drv = null;
                try
                {
                    drv = (DataRowView)dgvrow.DataBoundItem;
                }
                catch (IndexOutOfRangeException)
                {
                }
                // The placeholder has no bound row; its edit is cancelled and it passes.
                if (drv == null)
                {
                    dataGridViewDmnval.CancelEdit();
                    return;
                }
                nordetraCompany.TCmnDmnvalRow detailRow = (nordetraCompany.TCmnDmnvalRow)drv.Row;

                //the following block will be omitted if the tables are passed through the
                //search 
                if (detailRow.IstsNull())
                {
                    // A value needs a current domain to belong to; without one message 20004 is
                    // shown and the user stays on the row.
                    DataRowView dmnrow = (DataRowView)tCmnDmnBindingSource.Current;
                    if (dmnrow == null)
                    {
                        Dictionary<string, object> args = new Dictionary<string, object>();
                        args.Add("Master", "Domain");
                        args.Add("Detail", "Domain Values");
                        //Show a message box asking for Item Selection
                        VELTEVIKMessenger.FlashMessage("20004", args);
                        e.Cancel = true;
                        return;
                    }
                    nordetraCompany.TCmnDmnRow dmnRow = (nordetraCompany.TCmnDmnRow)dmnrow.Row;

                    detailRow.Datatype_id = dmnRow.Datatype_id;

                    detailRow.Dmn_id = dmnRow.Dmn_id;
                }

                // Commits the cell editor and then the row, so RowState shows whether anything
                // really changed.
                dataGridViewDmnval.EndEdit();
                drv.EndEdit();
                // Unchanged rows pass without checks, so values loaded from the server are not
                // validated again when the user only moves through them.
                if (drv.Row.RowState == DataRowState.Unchanged)
                {
                    return;
                }

                // Only added or edited values reach the type checks in ValidateRowDmnval.
                bool isValid = ValidateRowDmnval(e.RowIndex);
                if (!isValid)
                {
                    e.Cancel = true;
                    return;
                }
                // Value rows are not saved here; they are sent with the whole value table in the
                // master's SaveChanges.
                drv.EndEdit();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
                e.Cancel = true;
            }
           
        }

        /// <summary>
        /// Boolean method that determines if the cotrol has focus or not. It'll be useful to determine
        /// the currently focused item, so that appropriate button click will identified. We get knowledge of
        /// focused item, by testing it is a valid child item of passed control reference.
        /// </summary>
        private bool IsGridFocused(DataGridView dataGridView)
        {
            // Walks from ActiveControl up the parent chain; a cell editor lives inside its grid,
            // so focus in an editor still counts.
            Control cParent;
            for (cParent = this.ActiveControl;
                cParent != null; cParent = cParent.Parent)
            {
                // The first grid met decides: true only when it is the grid passed in, so a grid
                // nested in another never counts for the outer one.
                if (cParent is DataGridView)
                {
                    if (cParent == dataGridView)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// NEW button click, starts the number of events particulary RowValidating event
        /// is of prime importance, because our code is contained there    
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Add acts on the grid that holds focus: the value grid adds a value, anything
                // else adds a domain.
                if (IsGridFocused(this.dataGridViewDmnval))
                {
                    ExecuteCommand((Int32)Command.NewDetail);
                }
                else
                {
                    ExecuteCommand((Int32)Command.NewMaster);
                }
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// REFETCH BUTTON click handler
        /// </summary>
        private void buttonRefetch_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from ExecuteCommand are shown rather than passed on.
                ExecuteCommand((Int32)Command.Refetch);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// This method gets the id of the input datatype name.
        /// </summary>
        /// <param name="datatypeName">Data type name e.g. String</param>
        /// <returns>return the Id of the given type e.g. 2</returns>
        private int GetDatatypeId(string datatypeName)
        {
            try
            {
                // Row-filter lookup by name; with no matching name datatypeView[0] throws and the
                // catch passes the exception on.
                DataView datatypeView = new DataView(dataTableDatatype);
                datatypeView.RowFilter = string.Format("Datatype_name='{0}'", datatypeName);
                return Convert.ToInt32(datatypeView[0]["Datatype_id"]);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method gets the datatype value based on queried datatype id.
        /// </summary>
        /// <param name="datatypeId">Datatype id</param>
        /// <returns>return the name of Datatype by datatype id input</returns>
        private string GetDatatypeName(int datatypeId)
        {
            try
            {
                // Row-filter lookup by id, e.g. id 2 gives the filter Datatype_id='2' and returns
                // that row's Datatype_name; with no match datatypeView[0] throws.
                DataView datatypeView = new DataView(dataTableDatatype);
                datatypeView.RowFilter = string.Format("Datatype_id='{0}'", datatypeId);
                return datatypeView[0]["Datatype_name"].ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// this method set the Domain Value size.
        /// </summary>
        /// <param name="Datatype_id"> Datatype_id value that set Domain value size</param>        
        private void SetDmnValSize(int Datatype_id)
        {
            // Same mapping as in tCmnDmnBindingSource_CurrentChanged: id 2 allows 255 characters,
            // 4 allows 1, any other id 11. MaxInputLength only limits typing in the cell editor.
            if (Datatype_id == 2)
            {
                (dataGridViewDmnval.Columns["valGeneric"] as DataGridViewTextBoxColumn).MaxInputLength = 255;
            }
            else if (Datatype_id == 4)
            {
                (dataGridViewDmnval.Columns["valGeneric"] as DataGridViewTextBoxColumn).MaxInputLength = 1;
            }
            else
            {
                (dataGridViewDmnval.Columns["valGeneric"] as DataGridViewTextBoxColumn).MaxInputLength = 11;
            }
        }

        /// <summary>
        /// data bind combobox selection changed event handler
        /// </summary>
        private void datatypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Runs when a datatype is committed in the combo; the picked id is compared with the
            // row's proposed or current id and the change is guarded.
            try
            {
                //Collect current pasted values to calculate change            
                DataGridViewRow dataGridViewRow = dataGridViewDmn.CurrentRow;
                int previouDatatypeId; int currentDatatypeId = Convert.ToInt32(datatypeCombobox.SelectedValue);
                string currentDatatypeName = (sender as DataGridViewComboBoxEditingControl).Text;
                DataRowView drv = (DataRowView)tCmnDmnBindingSource.Current;
                if (drv == null) { return; }
                // A row with no datatype yet only gets the length limit for the picked type.
                if (drv.Row.IsNull("Datatype_id"))
                {
                    SetDmnValSize(currentDatatypeId);
                    return;
                }
                // The proposed version wins over the current one, so a pick made earlier in the
                // same edit counts as the previous value.
                if (drv.Row.HasVersion(DataRowVersion.Proposed) && !drv.Row.IsNull(drv.Row.Table.Columns["Datatype_id"], DataRowVersion.Proposed))
                {
                    previouDatatypeId = Convert.ToInt32(drv.Row["Datatype_id", DataRowVersion.Proposed]);
                }
                else if (drv.Row.HasVersion(DataRowVersion.Current) && !drv.Row.IsNull(drv.Row.Table.Columns["Datatype_id"], DataRowVersion.Current))
                {
                    previouDatatypeId = Convert.ToInt32(drv.Row["Datatype_id", DataRowVersion.Current]);
                }
                else
                {
                    return;
                }
                // Nothing happens when the same type is picked again.
                if (previouDatatypeId != currentDatatypeId)
                {
                    //if this domain is not new which means it has some attributes associated
                    if (drv.Row.RowState != DataRowState.Added)
                    {
                        // First get the status
                        XmlNode nodeRetAtr = Program.proxyCmn.Dmn_IsReferredByAnyAtr(Program.AppSessionId, currentComId, Convert.ToInt32(drv.Row["Dmn_id"]));
                        // A saved domain that any attribute uses may not change type: message
                        // 20013 is shown and the combo goes back to the previous id.
                        bool domainActiveForAtr = false;
                        object odomainActiveForAtr = domainActiveForAtr;
                        VELTEVIKCommunicator.GetResult(this, nodeRetAtr, ref odomainActiveForAtr);
                        domainActiveForAtr = Convert.ToBoolean(odomainActiveForAtr);

                        // Do if needed
                        if (domainActiveForAtr)
                        {
                            Dictionary<string, object> args = new Dictionary<string, object>();
                            args.Add("Attribute", "Datatype");
                            args.Add("Entity", "Domain");

                            args.Add("EntityVal", drv.Row["Dmn_name"].ToString());

                            //get the above from data view's FindRow method
                            args.Add("ValueFrom", GetDatatypeName(previouDatatypeId) );
                            args.Add("ValueTo", datatypeCombobox.Text);
                            args.Add("Associate", "Attributes");
                            VELTEVIKMessenger.FlashMessage("20013", args);
                            datatypeCombobox.SelectedValue = previouDatatypeId;
                            return;
                        }
                    }
                    // Code for verification...For properly refelcting a change:
                    if (dataTableDmnval.Count > 0)
                    {
                        // Existing values may not suit the new type; the user chooses between
                        // keeping the old type and deleting every value of the domain.
                        Dictionary<string, object> args = new Dictionary<string, object>();
                        args.Add("Entity", drv.Row["Dmn_name"].ToString());
                        args.Add("ValueFrom", GetDatatypeName(previouDatatypeId));
                        args.Add("ValueTo", datatypeCombobox.Text);
                        DialogResult dlg = VELTEVIKMessenger.FlashMessage("20014", args);
                        if (dlg == DialogResult.No)
                        {
                            datatypeCombobox.SelectedValue = previouDatatypeId;
                        }
                        else
                        {
                            // Delete removes an Added row from the table, so Count shrinks and
                            // index stays; a stored row is only marked Deleted, Count stays and
                            // index moves on. Values [new A, stored B, new C]: A removed (3→2), B
                            // marked at index 0, index 1 is C, removed (2→1), loop ends.
                            int index = 0;
                            while (index < dataTableDmnval.Count)
                            {
                                int rowCount = dataTableDmnval.Count;
                                nordetraCompany.TCmnDmnvalRow targetDetailRow = dataTableDmnval[index];
                                targetDetailRow.Delete();
                                //if row is really deleted from table then rowcount will be decreased
                                if (rowCount == dataTableDmnval.Count)
                                { index++; }
                            }
                        }
                    }
                    // The length limit follows the accepted type.
                    SetDmnValSize(currentDatatypeId);
                }
            }
            catch (Exception ex)
            {
                // Error 90007 replaces the value table; other service errors are dropped here,
                // non-service exceptions are shown.
                if (ex is VELTEVIKException)
                {
                    VELTEVIKException newEx = (VELTEVIKException)ex;
                    // in case retrieval of nordetra data returns zero .. add a blank table 
                    // otherwise application crashes on newly added records.
                    if (newEx.AppErrorCode == "90007")
                    {
                        dataTableDmnval = new nordetraCompany.TCmnDmnvalDataTable();
                    }
                }
                else
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
            }
        }
                
        /// <summary>
        /// This is an Editing event handler for the table.  This is required to call
        /// the subscription of combobox change event.       
        /// </summary>
        /// <param name="sender">reference object for the dataGridView control</param>
        /// <param name="e">current editing event passed as a parameter</param>
        private void dataGridViewDmn_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only the Datatype_id column's combo editor is hooked.
                DataGridViewRow row = dataGridViewDmn.CurrentRow;
                if (row.Cells[dataGridViewDmn.CurrentCell.ColumnIndex].OwningColumn == dataGridViewDmn.Columns["Datatype_id"] &&
                    e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
                {
                    //Unsubscribe before subscribing
                    datatypeCombobox = e.Control as DataGridViewComboBoxEditingControl;
                    // The grid reuses its editing control between cells, so the handler is removed
                    // before it is added, keeping a single subscription; removing one that was
                    // never added does nothing.
                    datatypeCombobox.SelectionChangeCommitted -= new EventHandler(datatypeComboBox_SelectionChangeCommitted);
                    datatypeCombobox.SelectionChangeCommitted += new EventHandler(datatypeComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// SEARCH button click, starts the number of events particulary RowValidating event
        /// is of prime importance, because our code is contained there        
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((Int32)Command.SearchMaster);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// dataGridView2 UserDeletingRow event handler for Detail level
        /// </summary>
        private void dataGridViewDmnval_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Also called directly by RemoveDetail with a null sender. Only asks for
                // confirmation; the value is deleted on the server when the domain is next saved.
                if (e.Row == null)
                {
                    e.Cancel = true;
                    return;
                }
                // Get the DataRow correspondoing to current row
                DataRowView drv = (DataRowView)e.Row.DataBoundItem;
                // A row with no bound item is let through without a question.
                if (drv == null)
                {
                    //The example would be on search mode where warning might delete row                    
                    return;
                }
                nordetraCompany.TCmnDmnvalRow detailRow = (nordetraCompany.TCmnDmnvalRow)drv.Row;
                // Only rows that already hold a value ask for confirmation; No cancels the
                // deletion.
                if (!e.Row.IsNewRow)
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Entity", "Domain Value : " + detailRow.valGeneric);
                    DialogResult result = VELTEVIKMessenger.FlashMessage("20012", args);
                    if (result == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex) 
            {
                VELTEVIKMessenger.FlashMessage(ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// REMOVE button click, starts the number of events particulary RowValidating event
        /// is of prime importance, because our code is contained there        
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonRemove_Click(object sender, EventArgs e)
        {            
            try
            {
                // Delete acts on the focused grid, as buttonNew_Click does; service errors are not
                // shown again here.
                if (IsGridFocused(this.dataGridViewDmnval))
                {
                    ExecuteCommand((Int32)Command.RemoveDetail);
                }
                else
                {
                    ExecuteCommand((Int32)Command.RemoveMaster);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is VELTEVIKException))
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
            }
        }

        /// <summary>
        /// dataGridView1 UserDeletingRow event handler for Master level
        /// Issues a warning message to user if he attempts to delete record, which has child rows.
        /// </summary>
        private void dataGridViewDmn_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {            
            try
            {
                // Called by the grid when the user deletes a row and directly by RemoveMaster;
                // unlike the value handler, it deletes the domain on the server at once.
                if (e.Row.DataBoundItem == null)
                {
                    return;
                }

                DataRowView drv = null;
                try
                {
                    drv = (DataRowView)e.Row.DataBoundItem;
                }
                catch (IndexOutOfRangeException)
                {
                }
                if (drv == null)
                {
                    return;
                }
                // Rows not stored yet, detached or added, need no server call and are let through.
                if (drv.Row.RowState == DataRowState.Detached)
                {
                    return;
                }
                nordetraCompany.TCmnDmnRow curRow = (nordetraCompany.TCmnDmnRow)drv.Row;
                if (curRow.RowState == DataRowState.Detached)
                {
                    return;
                }
                if (curRow.RowState == DataRowState.Added)
                {
                    return;
                }
                // First get the status
                XmlNode xRet = Program.proxyCmn.Dmn_IsReferredByAnyAtr(Program.AppSessionId, currentComId, Convert.ToInt32(curRow.Dmn_id));
                // A domain used by any attribute cannot be deleted: message 20009 and the deletion
                // is cancelled.
                bool isReferrredByAnyOwner = false;
                object oisReferrredByAnyOwner = isReferrredByAnyOwner;
                VELTEVIKCommunicator.GetResult(this, xRet, ref oisReferrredByAnyOwner);
                isReferrredByAnyOwner = Convert.ToBoolean(oisReferrredByAnyOwner);
                Dictionary<string, object> args = new Dictionary<string, object>();
                if (isReferrredByAnyOwner)
                {
                    args.Add("Entity", "Domain : "  + curRow.Dmn_name.Trim() );
                    args.Add("Association", "Attributes");
                    VELTEVIKMessenger.FlashMessage("20009", args);
                    args.Clear();
                    e.Cancel = true;
                    return;
                }

                //ask for confirmation whether user wants to delete the domain
                args.Add("Entity", "Domain : " + curRow.Dmn_name.Trim()  );
                // The user must confirm before the server delete; No cancels it.
                DialogResult result = VELTEVIKMessenger.FlashMessage("20012", args);
                args.Clear();
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                // The server delete is done before the grid or RemoveMaster removes the local row.
                XmlNode nodeRet = Program.proxyCmn.Dmn_DeleteRecord(Program.AppSessionId, currentComId, curRow.Dmn_id, curRow.ts);
                bool retValue = false;
                object oretValue = retValue;
                VELTEVIKCommunicator.GetResult(this, nodeRet, ref oretValue);
            }
            catch (Exception ex)
            {                
                // Errors 90002 and 90007 let the local deletion go ahead with Cancel false, 90007
                // also being shown; other service errors and all other exceptions cancel it.
                if (ex is VELTEVIKException)
                {
                    VELTEVIKException errEx = (VELTEVIKException)ex;
                    if (errEx.AppErrorCode == "90002" || errEx.AppErrorCode == "90007") // This is the relevant recordnot found exception code
                    {
                        if (errEx.AppErrorCode == "90007")
                        {
                            VELTEVIKMessenger.FlashMessage(ex);
                        }

                        // Get current record selectd by the user
                        DataRowView currentRowView = (DataRowView)tCmnDmnBindingSource.Current;
                        if (currentRowView == null)
                        {
                            return;
                        }
                        nordetraCompany.TCmnDmnRow currentRow = (nordetraCompany.TCmnDmnRow)currentRowView.Row;
                        nordetraCompany.TCmnDmnDataTable tableData = new nordetraCompany.TCmnDmnDataTable();

                        e.Cancel = false;
                        return;
                    }
                }
                else
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
                e.Cancel = true;
            }        
        }

        /// <summary>
        /// EXPORT button click, starts the number of events particulary RowValidating event
        /// is of prime importance, because our code is contained there        
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.Export);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }
        
        /// <summary>
        /// This function exports selected (marked) domains to designated company.                
        /// </summary>
        /// <param name="comIdFrom">Company ID from where domains are to be exported/copied</param>
        /// <param name="comIdTo">Company ID to which domains are to be exported/copied</param>
        /// <param name="domains">A list of domains to be copied</param>
        public static void ExportDomain(int comIdFrom, int comIdTo, List<int> domains)
        {
            // Static, so the worker thread calls it without touching the form; Dmn_Export receives
            // the target company before the source, as in the import call in DoWork.
            try
            {
                Program.proxyCmn.Dmn_Export(Program.AppSessionId, comIdTo, comIdFrom, domains.ToArray());
            }
            catch (Exception ex)
            {
                if (ex is VELTEVIKException)
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
                else
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// START button click, this is a last and final step of import when user starts verifying the items visually
        /// for import.        
        /// </summary>
        private void buttonStartImporting_Click(object sender, EventArgs e)
        {            
            try
            {                
                //get list of domains marked for import                
                List<Int32> domainList = new List<Int32>();
                // Same collection of marked ids as in Export, over the source company's domains.
                foreach (DataGridViewRow row in dataGridViewDmn.Rows)
                {                    
                    DataGridViewCheckBoxCell cellCheckBox = row.Cells[0] as DataGridViewCheckBoxCell;                    
                    if (cellCheckBox.Value != null && cellCheckBox.Value.ToString().ToLower() == cellCheckBox.TrueValue.ToString().ToLower())
                    {
                        DataRowView rw = (DataRowView)row.DataBoundItem;
                        nordetraCompany.TCmnDmnRow masterRow = (nordetraCompany.TCmnDmnRow)rw.Row;
                        domainList.Add(masterRow.Dmn_id);
                    }
                }
                if (domainList.Count == 0)
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Entity", "Domains");
                    args.Add("Purpose", "Import");
                    VELTEVIKMessenger.FlashMessage("20007", args);
                    args.Clear();
                    return;
                }                
                
                // Status text and marquee show while the worker runs; the id list is passed to
                // RunWorkerAsync and DoWork picks the import branch from purposeForCalling.
                statusProcess.Text = "Importing Domains... Please wait...";
                statusProcess.Visible = true;

                //Becasue here is no way to track the progress towards accomplishment, use
                //Marquee Style progressbar which just shows back and forth animation.
                progressBar1.Visible = true;
                // Nothing tracks the amount of work done, so a marquee bar is used.
                progressBar1.Style = ProgressBarStyle.Marquee;
                progressBar1.MarqueeAnimationSpeed = 75;

                //Importing uses backgroundworker
                backgroundWorker1.RunWorkerAsync(domainList);                
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// CANCEL button click, closes the form
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FrmDmsDomains_FormClosing like any user close.
            try
            {
                //Close the dialog which cancels import
                this.Close();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// IMPORT button click, starts the number of events particulary RowValidating event
        /// is of prime importance, because our code is contained there        
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions are shown rather than passed on.
                ExecuteCommand((int)Command.Import);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// Exit button click
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The close is marked as user-requested before focus moves, so in AddNew the
                // master RowValidating that the focus change raises can close the form after a
                // successful save.
                _closeClick = true;
                dataGridViewDmn.Focus();
                //when adding new domains the detail grid is focused too, so that its rows get validated
                if (this.purposeForCalling == PurposeForCalling.AddNew)
                {
                    _closeClick = true;
                    dataGridViewDmnval.Focus();
                }
                // FrmDmsDomains_FormClosing can still cancel this when the value grid fails
                // validation.
                Close();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        /// <summary>
        /// Fetch All click starts the number of events particulary RowValidating event
        /// is of prime importance, because our code is contained there        
        /// </summary>
        /// <param name="sender">Control reference object who originated the command</param>
        /// <param name="e">Click event arguments</param>
        private void buttonFetchAll_Click(object sender, EventArgs e)
        {
            try
            {                
                // Exceptions are shown rather than passed on.
                ExecuteCommand((int)Command.FetchAll);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }


        /// <summary>
        /// dataGridView1 Cell Formatting event hander to colour cells in Search Mode
        /// </summary>
        private void dataGridViewDmn_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // In search mode every master cell is painted yellow to show that the row holds
            // criteria.
            if (this.searchIsOn)
            {
                e.CellStyle.BackColor = Color.Yellow;
            }
        }


        /// <summary>
        /// dataGridView1 Cell BeginEdit event hander to check master table Edit restriction for protected rows
        /// </summary>
        private void dataGridViewDmn_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Skipped right after the placeholder's edit was cancelled in master RowValidating.
            if (editCancelled)
            {
                return;
            }
            DataGridViewRow dr = dataGridViewDmn.Rows[e.RowIndex];
            DataRowView drv = null;
            if (dr == null) { return; }
            try
            {
                drv = (DataRowView)dr.DataBoundItem;
            }
            catch (IndexOutOfRangeException)
            {
            }
            // On a row with no bound item the Select column can't be edited; other columns may
            // start a new row.
            if (drv == null)
            {
                if (e.ColumnIndex == 0)
                {
                    e.Cancel = true;
                }
                return;
            }
            nordetraCompany.TCmnDmnRow detailRow = (nordetraCompany.TCmnDmnRow)drv.Row;
            if (detailRow == null) { return; }

            //case of system generated domain, can not edit system generated domains
            if (detailRow.Dmn_id == 1)
            {
                // The row with Dmn_id 1 can't be edited in any column, Select included.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// dataGridView2 Cell BeginEdit event hander to check detail table Edit restriction for protected rows
        /// </summary>
        private void dataGridViewDmnval_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Value cells may only be edited under a current, bound domain.
            DataGridViewRow dr = dataGridViewDmn.CurrentRow;
            if (dr == null) { return; }
            DataRowView drv = (DataRowView)dr.DataBoundItem;
            if (drv == null)
            {
                if (e.ColumnIndex == 0)
                {
                    e.Cancel = true;
                }
                return;
            }
            nordetraCompany.TCmnDmnRow masterRow = (nordetraCompany.TCmnDmnRow)drv.Row;
            if (masterRow == null) { return; }

            //values of the system generated domain are not editable
            if (masterRow.Dmn_id == 1)
            {
                // Values of the domain with Dmn_id 1 are locked in every column.
                e.Cancel = true;
                return;
            }

            dr = dataGridViewDmnval.CurrentRow;
            if (dr == null) { return; }
            drv = (DataRowView)dr.DataBoundItem;
            // The value placeholder can't be marked.
            if (drv == null && e.ColumnIndex == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This method's refreshing logic is executed based on requirements of either Master or Detail
        /// </summary>
        private void RefreshIfRequired()
        {
            // Checks that the current domain still exists on the server with the same ts, and
            // reloads or drops it when it doesn't.
            existanceChecked = false;
            viewRefreshed = false;
            if (tCmnDmnBindingSource.DataSource == null)
            {
                existanceChecked = true;
                return;
            }

            // A position past the end is pulled back to the last row and the check is left to the
            // next call; e.g. Count 3 and Position 3 becomes 2.
            if (tCmnDmnBindingSource.Position >= tCmnDmnBindingSource.Count)
            {
                tCmnDmnBindingSource.Position = tCmnDmnBindingSource.Count - 1;
                return;
            }

            DataRowView drvCurrent = (DataRowView)tCmnDmnBindingSource.Current;
            if (drvCurrent == null)
            {
                return;
            }
            nordetraCompany.TCmnDmnRow dmnRow = (nordetraCompany.TCmnDmnRow)drvCurrent.Row;
            if (dmnRow == null)
            {
                return;
            }
            if (!searchIsOn)
            {
                // Unsaved rows, those with null ts, have nothing to check on the server.
                if (!existanceChecked)
                {
                    //Show message if the record no longer exists in database
                    if (dmnRow.IstsNull())
                    {
                        existanceChecked = true;
                        return;
                    }

                    //Check for existance
                    XmlNode xnRet = Program.proxyCmn.Dmn_IsExisting(Program.AppSessionId, currentComId, dmnRow.Dmn_id, dmnRow.ts);
                    // Dmn_IsExisting receives key and ts of the row.
                    bool recordExists = false;
                    object orecordExists = recordExists;
                    try
                    {

                        VELTEVIKCommunicator.GetResult(this, xnRet, ref orecordExists);
                        recordExists = Convert.ToBoolean(orecordExists);
                        // The row changed or vanished: message 20010, viewRefreshed tells master
                        // CellEndEdit to skip, and RefreshMaster reloads or drops the row.
                        if (!recordExists)
                        {
                            VELTEVIKMessenger.FlashMessage("20010");
                            viewRefreshed = true;
                            RefreshMaster();
                            // A detached row left behind in the grid after the reload is removed.
                            if (dataGridViewDmn.CurrentCell != null && dataGridViewDmn.CurrentCell.ColumnIndex != 1)
                            {
                                drvCurrent = null;
                                try
                                {
                                    drvCurrent = (DataRowView)dataGridViewDmn.CurrentRow.DataBoundItem;
                                }
                                catch (IndexOutOfRangeException)
                                {
                                }
                                if (drvCurrent != null)
                                {
                                    if (drvCurrent.Row.RowState == DataRowState.Detached)
                                    {
                                        dataGridViewDmn.Rows.Remove(dataGridViewDmn.CurrentRow);
                                    }
                                }
                            }

                            // Marks are cleared, since the list may have changed.
                            CheckBox headerbox = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                            headerbox.Checked = false;
                        }
                        existanceChecked = true;
                    }
                    catch (Exception ex)
                    {
                        // Service errors are shown and the check counts as not done; other
                        // exceptions are passed on.
                        if (ex is VELTEVIKException)
                        {
                            VELTEVIKMessenger.FlashMessage(ex);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// dataGridView2 Cell EndEdit event hander used by Datagridview detail to show deletion message
        /// that the master has been deleted by another user
        /// </summary>
        private void dataGridViewDmnval_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Each finished value edit re-checks the domain on the server.
            RefreshIfRequired();
        }

        /// <summary>
        /// dataGridView1 Cell EndEdit event hander to show deletion message that the record has
        /// been deleted by another user
        /// </summary>
        private void dataGridViewDmn_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped during deletion runs, right after a reload, after a cancelled placeholder
            // edit and on the placeholder itself.
            if (deletionOn)
            {
                return;
            }
            if (viewRefreshed)
            {
                return;
            }
            if (editCancelled)
            {
                return;
            }
            if (dataGridViewDmn.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            try
            {
                // Rows still attached to the table are re-checked on the server;
                // IndexOutOfRangeException from DataBoundItem is ignored.
                DataRowView drv = (DataRowView)dataGridViewDmn.Rows[e.RowIndex].DataBoundItem;
                if (drv.Row.RowState != DataRowState.Detached)
                {
                    RefreshIfRequired();
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// DataGridView1 CellValidating, u can validate cells using cell validating
        /// that can help us to exactly locate cell with problem
        /// </summary>
        private void dataGridViewDmn_CellValidating(object sender,
            DataGridViewCellValidatingEventArgs e)
        {
            // The Select column is left alone; the handler never sets Cancel to true, so no cell
            // is refused here.
            if (e.ColumnIndex == 0)
            {
                return;
            }

            if ((DataRowView)dataGridViewDmn.Rows[e.RowIndex].DataBoundItem == null)
            {
                e.Cancel = false;
                return;
            }
        }

        /// <summary>
        /// CheckBoxHeader for DataGridview 1 Master
        /// </summary>
        private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing to mark in an empty grid or with no current row.
            if (dataGridViewDmn.RowCount == 0) //added new rule 100505
            {
                return;
            }
            if (dataGridViewDmn.CurrentRow == null) //added new rule, casue of if statement above.
            {
                return;
            }
            try
            {
                DataRowView cRow = null;
                try
                {
                    cRow = (DataRowView)dataGridViewDmn.CurrentRow.DataBoundItem;
                }
                catch (IndexOutOfRangeException)
                {
                }
                // An unbound or detached current row has its edit cancelled so the placeholder is
                // not turned into a row; otherwise the edit is committed so the loop writes into
                // cells that are not being edited.
                if (cRow == null)
                {
                    dataGridViewDmn.CancelEdit();
                }
                else
                {
                    if (cRow.Row.RowState == DataRowState.Detached)
                    {
                        dataGridViewDmn.CancelEdit();
                    }
                    else
                    {
                        dataGridViewDmn.EndEdit();
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                dataGridViewDmn.CancelEdit();
            }
            // Writes bool.ToString(), "True" or "False", into each data row's Select cell; the
            // checks elsewhere lower-case both sides, so "True" matches TrueValue "true". Rows
            // whose DataBoundItem throws are skipped.
            for (int x = 0; x < dataGridViewDmn.RowCount; x++)
            {
                if (!dataGridViewDmn.Rows[x].IsNewRow)
                {
                    try
                    {
                        DataRowView rv = (DataRowView)dataGridViewDmn.Rows[x].DataBoundItem;
                    }
                    catch (IndexOutOfRangeException)
                    {
                        continue;
                    }
                    dataGridViewDmn[0, x].Value = ((CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0]).Checked.ToString();
                }
            }
            // Commits the last written cell.
            dataGridViewDmn.EndEdit();
        }

        /// <summary>
        /// CheckBoxHeader for DataGridview 2 Detail
        /// </summary>
        private void checkboxDetail_CheckedChanged(object sender, EventArgs e)
        {
            // Same select-all for values, without the bound-row checks.
            dataGridViewDmnval.EndEdit();
            for (int x = 0; x < dataGridViewDmnval.RowCount; x++)
            {
                if (!dataGridViewDmnval.Rows[x].IsNewRow)
                {
                    dataGridViewDmnval[0, x].Value = ((CheckBox)dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0]).Checked.ToString();
                }
            }
            dataGridViewDmnval.EndEdit();
        }

        /// <summary>
        /// dataGridView1 UserDeletedRow event handler for Master level
        /// </summary>
        private void dataGridViewDmn_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // After a grid delete the row is marked Deleted; the server delete already happened in
            // UserDeletingRow, so AcceptChanges drops the row instead of leaving it for the next
            // save.
            dataTableDmn.AcceptChanges();
        }

        /// <summary>
        /// This method suppresses data errors raised by the master grid.
        /// </summary>
        private void dataGridViewDmn_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors, such as a Datatype_id missing from the combo list, are swallowed
            // instead of raising the grid's default error dialog.
            e.Cancel = true;
        }

        /// <summary>
        /// KeyDown event handler for Master
        /// </summary>
        private void dataGridViewDmn_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter never moves to the next row; on the import path it starts the import.
            if (e.KeyCode == Keys.Enter)
            {
                if (this.purposeForCalling == PurposeForCalling.Import)
                {
                    EventArgs eventArgs = new EventArgs();
                    buttonStartImporting_Click(this, eventArgs);
                    e.Handled = true;
                    return;
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete && this.dataGridViewDmn.AllowUserToDeleteRows == false)
            {
                // Delete is ignored when deleting rows is switched off, otherwise it goes through
                // RemoveMaster and the marked rows rather than the grid's own delete.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Exceptions are shown rather than passed on.
                try
                {
                    ExecuteCommand((int)Command.RemoveMaster);
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
            }
        }

        /// <summary>
        /// Enter event handler for Master
        /// </summary>
        private void dataGridViewDmn_Enter(object sender, EventArgs e)
        {
            // The label of the grid with focus is shown dark and the other one dimmed.
            labelDomains.ForeColor = SystemColors.ControlText;
            labelDomainValues.ForeColor = SystemColors.ControlDarkDark;
        }

        /// <summary>
        /// Enter event handler for Detail
        /// </summary>
        private void dataGridViewDmnval_Enter(object sender, EventArgs e)
        {
            // Same highlighting, for the value grid.
            labelDomainValues.ForeColor = SystemColors.ControlText;
            labelDomains.ForeColor = SystemColors.ControlDarkDark;
        }

        /// <summary>
        /// Leave event handler for Master
        /// </summary>
        private void dataGridViewDmn_Leave(object sender, EventArgs e)
        {
            // In AddNew leaving the grid sets grdLeave so master RowValidating saves; when focus
            // went to Ok, _closeClick is set so a successful save also closes.
            if (this.purposeForCalling == PurposeForCalling.AddNew)
            {
                grdLeave = true;
                //Handle aafter grid validation.
                //if grid is valid then close the form. Otherwise
                //keep in the form and fill the fields.
                if (this.ActiveControl == buttonClose)
                {
                    _closeClick = true;                
                }
            }
            else
            {
                grdLeave = false;
            }
            
            // Outside AddNew the label colours follow where focus ended up.
            if (this.purposeForCalling != PurposeForCalling.AddNew)
            {
                if (IsGridFocused(this.dataGridViewDmnval))
                {
                    dataGridViewDmnval_Enter(null, null);
                }
                else
                {
                    dataGridViewDmn_Enter(null, null);
                }
            }
        }
        /// <summary>
        /// Leave event handler for Detail
        /// </summary>
        private void dataGridViewDmnval_Leave(object sender, EventArgs e)
        {
            // Same rules as the master grid's Leave handler, for the value grid.
            if (this.purposeForCalling == PurposeForCalling.AddNew)
            {
                grdLeave = true;
                if (this.ActiveControl == buttonClose)
                {
                    _closeClick = true;
                }
            }
            else
            {
                grdLeave = false;
            }

            // Outside AddNew the label colours follow where focus ended up.
            if (this.purposeForCalling != PurposeForCalling.AddNew)
            {
                if (IsGridFocused(this.dataGridViewDmnval))
                {
                    dataGridViewDmnval_Enter(null, null);
                }
                else
                {
                    dataGridViewDmn_Enter(null, null);
                }
            }
        }

        /// <summary>
        /// MouseEnter event handler for the Toolstrip
        /// </summary>
        private void toolStrip_MouseEnter(object sender, EventArgs e)
        {
            // The tooltips describe the domain actions only while the master grid holds focus;
            // with focus anywhere else they describe value actions.
            if (IsGridFocused(this.dataGridViewDmn))
            {
                this.buttonNew.ToolTipText = "Add Domain";
                this.buttonRemove.ToolTipText = "Delete Domain";
            }
            else
            {
                this.buttonNew.ToolTipText = "Add Domain Value";
                this.buttonRemove.ToolTipText = "Delete Domain Value";
            }
        }


        /// <summary>
        /// DoWork event handler for BackgroundWorker1
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Import sends all picked ids from currentComId to
            // importToComId in one call; export calls ExportDomain once per target company.
            if (this.purposeForCalling == PurposeForCalling.Import)
            {                
                List<Int32> domainList = e.Argument as List<Int32>;
                try
                {
                    Program.proxyCmn.Dmn_Export(Program.AppSessionId, importToComId, currentComId, domainList.ToArray());
                }
                catch (Exception)
                {
                    throw;
                }
                //pause so that the progress can be seen
                System.Threading.Thread.Sleep(1000);
                // Following prevents the crash : Program was previously Closed and cancelled
                if (!this._closeClick)
                {
                    // Reports the bar's maximum to show completion, unless a close has been
                    // requested.
                    backgroundWorker1.ReportProgress(this.progressBar1.Maximum);
                }
                e.Result = "Import Complete...";
            }
            else
            {
                Dictionary<string, object> exportArg = e.Argument as Dictionary<string, object>;
                List<Int32> companyList = (List<Int32>)exportArg["Company List"];
                List<Int32> domainList = (List<Int32>)exportArg["Domain List"];
                // Cancellation is checked before each company, so CancelAsync from FormClosing
                // stops the loop after the company in progress.
                for (int counter = 0; counter < companyList.Count; counter++)
                {
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    ExportDomain(currentComId, companyList[counter], domainList);
                    //pause so that the progress can be seen
                    System.Threading.Thread.Sleep(1000);
                    // Following prevents the crash : Program was previously Closed and cancelled
                    if (!this._closeClick)
                    {
                        // The progress value is the company index: 3 companies report 0, 1 and 2.
                        // A marquee bar does not show the value.
                        backgroundWorker1.ReportProgress(counter);
                    }
                }
                // The result text becomes the status message in RunWorkerCompleted.
                e.Result = "Export Complete...";
            }
        }

        /// <summary>
        /// RunWorkerCompleted event handler for BackgroundWorker1
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted_1(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; a cancelled run only updates the status text.
            if (e.Cancelled)
            {
                statusProcess.Text = "Process cancelled...";
                return;
            }

            // An exception thrown in DoWork arrives here as e.Error and is shown.
            if (e.Error != null)
            {
                VELTEVIKMessenger.FlashMessage(e.Error);
                return;
            }

            // After an import the form waits a second and closes; after an export it stays open.
            statusProcess.Text = e.Result.ToString();

            //after import the dialog is closed
            if (this.purposeForCalling == PurposeForCalling.Import)
            {
                //pause for 1 second, so user can see message
                System.Threading.Thread.Sleep(1000);

                //Cancel the import dialog : Code for export is seperate which continues 
                Close();
                return;
            }
            else
            // Following prevents the crash : Program was previously Closed and cancelled
            if (!this._closeClick)
            {
                // After an export the master list is reloaded and the marks cleared, unless a
                // close was requested meanwhile.
                object oTableData = dataTableDmn;
                XmlNode nodeRet = Program.proxyCmn.Dmn_GetUsrData(Program.AppSessionId, currentComId);
                VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);
                tCmnDmnBindingSource.DataSource = dataTableDmn;

                //uncheck selection box
                CheckBox headerbox = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                headerbox.Checked = false;
                progressBar1.Visible = false;
                statusProcess.Visible = false;
            }
        }

        /// <summary>
        /// Raised when backgroundWorker1.ReportProgress is used and report is generated
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Ignored once a close was requested, so the bar of a closing form is left alone.
            if (!_closeClick)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// WndProc method overriden to catch Form closing event. X button click is being monitored for
        /// process cancellation. Further handling continues when the form is closing
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            #region Close request detection
            // Any close request sets _closeClick before the base class handles the message.
            if (m.Msg == WM_CLOSE)
            {
                _closeClick = true;
            }
            // The close box or system menu Close arrives as WM_SYSCOMMAND with SC_CLOSE in wParam.
            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == SC_CLOSE)
                {
                    _closeClick = true;
                }
            }
            #endregion
            // Every message, close or not, goes on to the base handling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// FormClosing event handler for Form1
        /// </summary>
        private void FrmDmsDomains_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only UserClosing is checked; other close reasons skip validation and worker
            // cancellation.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                _closeClick = true;

                //validate if focused is in detail data section
                if (!(e.Cancel))
                {
                    // With focus in the value grid, moving it to the master grid and calling
                    // Validate runs the value row's validation; a refused row keeps the form open.
                    if (IsGridFocused(this.dataGridViewDmnval))
                    {
                        // leaves the detail grid
                        dataGridViewDmn.Focus();
                        if (!this.Validate())
                        {
                            e.Cancel = true;
                        }
                    }
                }

                //When form is closed the background worker process should be cancelled.
                if (backgroundWorker1.IsBusy && backgroundWorker1.WorkerSupportsCancellation)
                {
                    // Only asks the worker to stop; the export loop sees it between companies,
                    // while the single import call runs to its end.
                    backgroundWorker1.CancelAsync();
                }
            }
        }

        /// <summary>
        /// CellEnter event to handle checkbox triggering of cellvalidation on singleclick.
        /// </summary>
        private void dataGridViewDmn_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //to make checkbox check on single click
            if (e.ColumnIndex != 0)
            {
                (sender as System.Windows.Forms.DataGridView).EditMode = DataGridViewEditMode.EditOnEnter;
            }
            else
            {
                (sender as System.Windows.Forms.DataGridView).EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            }
        }

        /// <summary>
        /// MouseClick event is needed to make DataGridView cell_Validating kick when mouse issuing row
        /// switch command.  Otherwise comventional programmatic PerformClick on Command Buttons do not
        /// fire the event.  Only comes in use to generate this event, with very rare
        /// situation of selecting rows in data grid and proceeding to Export without a validation for
        /// those selected rows.
        /// </summary>
        private void dataGridViewDmn_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on a row header commits the current edit; a click on a cell re-checks the
            // current domain on the server.
            DataGridView.HitTestInfo hitTestInfo = dataGridViewDmn.HitTest(e.X, e.Y);
            if (hitTestInfo.Type == DataGridViewHitTestType.RowHeader)
            {
                (sender as System.Windows.Forms.DataGridView).EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                (sender as System.Windows.Forms.DataGridView).EndEdit();
            }
            else if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
            {
                RefreshIfRequired();
            }
        }

        /// <summary>
        /// Scroll event handles Horizontal scrolling position and aligns
        /// horizontal location of header check box.
        /// </summary>
        private void dataGridViewDmn_Scroll(object sender, ScrollEventArgs e)
        {
            //make sure it is horizontal scrolling
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && dataGridViewDmn.Controls.Find("checkboxHeader", true).Length > 0)
            {
                // Keeps the header box over column 0 during horizontal scrolling.
                CheckBox headerbox = (CheckBox)dataGridViewDmn.Controls.Find("checkboxHeader", true)[0];
                Rectangle rect = dataGridViewDmn.GetCellDisplayRectangle(0, -1, true);
                Point p = rect.Location;
                rect.X = p.X + 2;
                rect.Y = rect.Location.Y + 3;
                // At offset 0 the box goes back to the header cell's x plus 4, since 2 is added
                // both to rect.X and here.
                if (e.NewValue == 0)
                {
                    headerbox.Left = rect.X + 2;
                }
                else
                {
                    // Otherwise it moves by the new offset: scrolling right from 0 to 20 moves it
                    // 20 px left, scrolling back from 20 to 10 moves it 10 px right.
                    if (e.NewValue > e.OldValue)
                    {
                        headerbox.Left = headerbox.Left - e.NewValue;
                    }
                    else
                    {
                        headerbox.Left = headerbox.Left + e.NewValue;
                    }
                }
            }
        }
        /// <summary>
        /// Scroll event handles Horizontal scrolling position and aligns
        /// horizontal location of header check box.
        /// </summary>
        private void dataGridViewDmnval_Scroll(object sender, ScrollEventArgs e)
        {
            //make sure it is horizontal scrolling

            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && dataGridViewDmnval.Controls.Find("checkboxDetail", true).Length > 0)
            {
                // Same alignment for the value grid's header box.
                CheckBox headerbox =(CheckBox) dataGridViewDmnval.Controls.Find("checkboxDetail", true)[0];

                // false asks for the whole header rectangle even when part of it is scrolled out
                // of view.
                Rectangle rect = dataGridViewDmnval.GetCellDisplayRectangle(0, -1, false);
                Point p = rect.Location;
                rect.X = p.X + 2;
                rect.Y = rect.Location.Y + 3;
                if (e.NewValue == 0)
                {
                    headerbox.Left = rect.X + 2;
                }
                else
                {
                    if (e.NewValue > e.OldValue)
                    {
                        headerbox.Left = headerbox.Left - e.NewValue;
                    }
                    else
                    {
                        headerbox.Left = headerbox.Left + e.NewValue;
                    }
                }
            }
        }
        /// <summary>
        /// KeyDown event handler for Detail
        /// </summary>
        private void dataGridViewDmnval_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key rules as the master grid: Enter starts an import on the import path, Delete
            // goes through RemoveDetail unless deleting is off.
            if (e.KeyCode == Keys.Enter)
            {
                if (this.purposeForCalling == PurposeForCalling.Import)
                {
                    EventArgs eventArgs = new EventArgs();
                    buttonStartImporting_Click(this, eventArgs);
                    e.Handled = true;
                    return;
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete && this.dataGridViewDmnval.AllowUserToDeleteRows == false)
            {
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    // Exceptions are shown rather than passed on.
                    ExecuteCommand((int)Command.RemoveDetail);
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
            }
        }

        /// <summary>
        /// KeyDown event handler for the form
        /// </summary>
        private void FrmDmsDomains_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// RowEnter event for master data grid
        /// </summary>
        private void dataGridViewDmn_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// KeyPress event for master data grid
        /// </summary>
        private void dataGridViewDmn_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// A double click re-checks the current domain on the server, like a click on a cell.
        /// </summary>
        private void dataGridViewDmn_DoubleClick(object sender, EventArgs e)
        {
            RefreshIfRequired();
        }

        private void dataGridViewDmn_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }
        #endregion
    }
}
