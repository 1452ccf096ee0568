/*
 * Shows a company's attribute rows in a grid and keeps them in step with a remote service: each
 * call on Program.proxyDms or Program.proxyCmn returns an XmlNode that
 * VELTEVIKCommunicator.GetResult unpacks into a typed table. InitializeArguments picks one of four
 * purposes (Maintenance, Import, AssociatingToDocumentTypes, AddNew), which sets the visible
 * buttons and read-only columns. The Load handler then reads purposeForCalling to fill the
 * datatype and domain lookup tables and the attribute table. After that, grid events do the work.
 * RowValidating either turns a search row into a filter query or validates the row and saves it
 * through ExecuteCommand; CellValidating and the combo handlers keep domain and datatype
 * consistent; UserDeletingRow checks references before a server delete. The flags searchIsOn,
 * deletionOn, viewRefreshed, editCancelled and _closeClick gate these handlers, and export or
 * import runs on backgroundWorker1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MineNor.Bas;
using MineNor.Dms;


namespace MineNor.Cmn
{
    /// <summary>
    /// The form is driven through overrides: InitializeArguments, InitializeModes,
    /// InitializePurpose, GetApplicableCommands, ExecuteCommand and the pending-change checks. Grid
    /// and button event handlers call into these.
    /// </summary>
    public class FrmDmsAttributes : FrmBasChild
    {
        /// <summary>
        /// Each integer value is both a case label in ExecuteCommand and an index into the
        /// InitializeCommandHints array. CancelChanges and ExecuteSearch have hints but no case, so
        /// ExecuteCommand does nothing for them and returns true.
        /// </summary>
        private enum Command { Refetch, SaveChanges, CancelChanges, FetchAll, SearchMaster, ExecuteSearch, Export, Import, NewMaster, RemoveMaster };
        /// <summary>
        /// These names, through ToString, are keys in resultArgs. The caller reads resultArgs after
        /// the dialog closes.
        /// </summary>
        public enum ReturnArgumentNames { AtrId, NewMandatoryAtr };
        /// <summary>
        /// Callers put these names, through ToString, as keys into the args dictionary.
        /// CurrentComId is read with an unconditional cast whenever args is not null, so a missing
        /// key throws KeyNotFoundException.
        /// </summary>
        public enum InitialingArgumentNames { ImportToComId, CurrentComId, DocumentTypeId}
        /// <summary>
        /// InitializeArguments compares the purpose string with these names ignoring case. Their
        /// integer values, 0 to 4, are the indexes used in PurposeText.
        /// </summary>
        public enum PurposeForCalling { UnDefined, Maintenance, Import, AssociatingToDocumentTypes, AddNew}
        /// <summary>
        /// Integer values 0 to 2 match the indexes of the Modes array filled in InitializeModes.
        /// </summary>
        public enum Mode { Search, DataEntry, Selection}
        /// <summary>
        /// All three ids start at -1. currentComId is set by InitializeArguments for every non-null
        /// args; importToComId only on the Import path and documentTypeId only on the
        /// AssociatingToDocumentTypes path.
        /// </summary>
        int currentComId = -1;
        int importToComId = -1;
        int documentTypeId = -1;
        /// <summary>
        /// The KeyPress handler sets this to false when Escape is pressed.
        /// </summary>
        bool doValidate = true;
        /// <summary>
        /// Read by the caller after the dialog closes. buttonAssociate_Click adds a NewMandatoryAtr
        /// entry at most once, because it checks for the key before adding it.
        /// </summary>
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        /// <summary>
        /// Win32 message values: WndProc compares against them to notice a close request before the
        /// base form handles it.
        /// </summary>
        private const int SC_CLOSE = 0xF060;
        private const int WM_SYSCOMMAND = 0x112;
        private const int WM_CLOSE = 0x0010;
        private System.ComponentModel.IContainer components;
        private Label labelAtr;
        private ToolStrip toolStrip;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonRemove;
        private ToolStripButton buttonRefetch;
        private ToolStripButton buttonSearch;
        private ToolStripButton buttonFetchAll;
        private ToolStripButton buttonExport;
        private ToolStripButton buttonImport;
        /// <summary>
        /// Bound to the grid. In InitializeComponent it holds only a type; the Load handler gives
        /// it a table, and later steps swap its DataSource to null and back while dataTableAtr is
        /// refilled.
        /// </summary>
        private BindingSource tDmsAtrBindingSource;
        private BindingSource tCmnDmnBindingSource;
        private BindingSource tCmnDatatypeBindingSource;
        private Panel panelHeader;
        private Label labelDestinationCom;
        private Label labelCurrentCom;
        /// <summary>
        /// ValidateRowAtr requires the whole trimmed name to equal the match. The name needs a
        /// letter first, then one or more letters, digits, commas, spaces, underscores or double
        /// quotes, and a letter or digit last, so it is at least three characters long. "Ab1"
        /// passes and "A1" fails. For "Name_" the match backtracks to "Name", which differs from
        /// the input, so the name is rejected.
        /// </summary>
        private string namePattern = "^[a-zA-Z][a-zA-Z0-9, ,_,\"]+[a-zA-Z0-9]";
        private ToolStripButton buttonHideInactive;
        private TabControl tabControlHeader;
        private TabPage tabPageImportInformation;
        private TabPage tabPageDoctype;
        private Label labelDoctypeValue;
        private Label labelDoctype;
        private ToolTip toolTipAttribute;
        /// <summary>
        /// Runs export or import off the UI thread. DoWork decides from purposeForCalling what
        /// e.Argument holds: a List&lt;int&gt; for Import, a dictionary otherwise.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private FlowLayoutPanel flowLayoutPanelFooter;
        private Button buttonClose;
        private Button buttonStartImporting;
        private Button buttonCancel;

        /// <summary>
        /// dataTableAtr is the grid's row store. The Load handler and RefreshMasterAfterMap replace
        /// the instance, so code must go through this field and not keep an earlier reference.
        /// dataTableDmn and dataTableDatatype feed the Domain and Data Type combo columns and the
        /// name/id lookup helpers.
        /// </summary>
        private MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable dataTableAtr;
        private MineNor.VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable dataTableDmn;
        private MineNor.VELTEVIKCmnProxy.nordetraCompany.TCmnDatatypeDataTable dataTableDatatype;
        private DataGridView dataGridViewAtr;
        private Panel panelAtr;
        /// <summary>
        /// True from SearchMaster until RowValidating runs the search, FetchAll runs, or NewMaster
        /// runs. While it is true, the grid's single row holds search criteria, cells are painted
        /// yellow, and the validation and combo handlers return early.
        /// </summary>
        private bool searchIsOn = false;
        /// <summary>
        /// Set while RemoveMaster runs. CellEndEdit then skips its existence check, and
        /// RefreshMaster does not overwrite the current row with server values.
        /// </summary>
        private bool deletionOn = false;
        /// <summary>
        /// Set when RowValidating discards the new-row placeholder. CellEndEdit then does nothing
        /// and CellBeginEdit allows the edit. RowEnter and a non-search RowValidating clear it
        /// again.
        /// </summary>
        private bool editCancelled = false;
        /// <summary>
        /// Filled from the NewMandatoryAtr entry a child form returns.
        /// </summary>
        int newMandatoryAtr = -1;
        PurposeForCalling purposeForCalling = PurposeForCalling.UnDefined;
        /// <summary>
        /// companyList is assigned only when the export dialog returns a CompanyList entry, and the
        /// export worker starts only when it is not null. attributes holds the Atr_id values ticked
        /// for export.
        /// </summary>
        List<int> companyList;
        List<int> attributes;
        /// <summary>
        /// RefreshIfRequired clears both flags on entry. viewRefreshed becomes true when the server
        /// reports the current row as no longer existing and the row has been reloaded or dropped.
        /// While it stays true, CellBeginEdit cancels edits and CellEndEdit, CellContentClick and
        /// buttonAssociate_Click return early.
        /// </summary>
        private bool existanceChecked = false;
        private bool viewRefreshed = false;
        /// <summary>
        /// The combo editing control captured in EditingControlShowing. The combo handlers,
        /// CellValidating and CellClick use it, and it is null until a Domain or Data Type cell has
        /// first gone into edit.
        /// </summary>
        DataGridViewComboBoxEditingControl gridCombobox;
        private Button buttonAssociate;
        /// <summary>
        /// Column order is 0 Selected, 1 Atr_name, 2 Dmn_id, 3 Datatype_id, 4 Atr_hint, 5 isActive.
        /// Many handlers test ColumnIndex against these numbers, so reordering the columns changes
        /// which handler logic runs for which column.
        /// </summary>
        private DataGridViewCheckBoxColumn Selected;
        private DataGridViewTextBoxColumn Atr_name;
        private DataGridViewComboBoxColumn Dmn_id;
        private DataGridViewComboBoxColumn Datatype_id;
        private DataGridViewTextBoxColumn Atr_hint;
        private DataGridViewCheckBoxColumn isActive;
        private Button buttonCreateAtr;
        private Button buttonCreateDom;

        /// <summary>
        /// Disposes the designer container, which owns the binding sources and the tooltip, then
        /// hands off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every grid, button, worker and form event to the handlers
        /// below. The three binding sources get a type as DataSource here, and the Load handler
        /// replaces these with real tables. Selected has no DataPropertyName, so ticks live only in
        /// grid cells, and its TrueValue and FalseValue are the strings "true" and "false".
        /// buttonHideInactive starts Checked, so the first fetch asks for active rows only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDmsAttributes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonNew = new System.Windows.Forms.ToolStripButton();
            this.buttonRemove = new System.Windows.Forms.ToolStripButton();
            this.buttonRefetch = new System.Windows.Forms.ToolStripButton();
            this.buttonSearch = new System.Windows.Forms.ToolStripButton();
            this.buttonFetchAll = new System.Windows.Forms.ToolStripButton();
            this.buttonExport = new System.Windows.Forms.ToolStripButton();
            this.buttonImport = new System.Windows.Forms.ToolStripButton();
            this.buttonHideInactive = new System.Windows.Forms.ToolStripButton();
            this.tCmnDmnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tCmnDatatypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tDmsAtrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.tabControlHeader = new System.Windows.Forms.TabControl();
            this.tabPageImportInformation = new System.Windows.Forms.TabPage();
            this.labelCurrentCom = new System.Windows.Forms.Label();
            this.labelDestinationCom = new System.Windows.Forms.Label();
            this.tabPageDoctype = new System.Windows.Forms.TabPage();
            this.labelDoctypeValue = new System.Windows.Forms.Label();
            this.labelDoctype = new System.Windows.Forms.Label();
            this.toolTipAttribute = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonStartImporting = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonAssociate = new System.Windows.Forms.Button();
            this.buttonCreateAtr = new System.Windows.Forms.Button();
            this.buttonCreateDom = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.dataGridViewAtr = new VELTEVIKDataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Atr_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dmn_id = new System.Windows.Forms.DataGridViewComboBoxColumn { CellTemplate = new VELTEVIKDataGridViewComboBoxCell() };
            this.Datatype_id = new System.Windows.Forms.DataGridViewComboBoxColumn { CellTemplate = new VELTEVIKDataGridViewComboBoxCell() };
            this.Atr_hint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panelAtr = new System.Windows.Forms.Panel();
            this.labelAtr = new System.Windows.Forms.Label();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDmnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDatatypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsAtrBindingSource)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.tabControlHeader.SuspendLayout();
            this.tabPageImportInformation.SuspendLayout();
            this.tabPageDoctype.SuspendLayout();
            this.flowLayoutPanelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAtr)).BeginInit();
            this.panelAtr.SuspendLayout();
            this.SuspendLayout();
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
            this.buttonImport,
            this.buttonHideInactive});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(777, 56);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip1";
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
            this.buttonNew.ToolTipText = "Add Attribute";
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
            this.buttonRemove.ToolTipText = "Delete Attribute";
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
            this.buttonSearch.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Padding = new System.Windows.Forms.Padding(2);
            this.buttonSearch.Size = new System.Drawing.Size(48, 53);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonSearch.ToolTipText = "Search Attributes";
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
            this.buttonFetchAll.ToolTipText = "Fetch All Attributes";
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
            this.buttonExport.ToolTipText = "Export the selected Attributes to other companies";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonImport.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Padding = new System.Windows.Forms.Padding(2);
            this.buttonImport.Size = new System.Drawing.Size(50, 53);
            this.buttonImport.Text = "Import ";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonImport.ToolTipText = "Import Attributes from other companies ";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonHideInactive
            // 
            this.buttonHideInactive.AutoSize = false;
            this.buttonHideInactive.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHideInactive.Checked = true;
            this.buttonHideInactive.CheckOnClick = true;
            this.buttonHideInactive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.buttonHideInactive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonHideInactive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonHideInactive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonHideInactive.Margin = new System.Windows.Forms.Padding(10, 1, 5, 2);
            this.buttonHideInactive.Name = "buttonHideInactive";
            this.buttonHideInactive.Padding = new System.Windows.Forms.Padding(2);
            this.buttonHideInactive.Size = new System.Drawing.Size(74, 53);
            this.buttonHideInactive.Text = "Show Active";
            this.buttonHideInactive.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.buttonHideInactive.ToolTipText = "Show Active Attributes";
            this.buttonHideInactive.Click += new System.EventHandler(this.buttonHideInactive_Click);
            // 
            // tCmnDmnBindingSource
            // 
            this.tCmnDmnBindingSource.DataMember = "TCmnDmn";
            this.tCmnDmnBindingSource.DataSource = typeof(MineNor.VELTEVIKCmnProxy.nordetraCompany);
            // 
            // tCmnDatatypeBindingSource
            // 
            this.tCmnDatatypeBindingSource.DataMember = "TCmnDatatype";
            this.tCmnDatatypeBindingSource.DataSource = typeof(MineNor.VELTEVIKCmnProxy.nordetraCompany);
            // 
            // tDmsAtrBindingSource
            // 
            this.tDmsAtrBindingSource.DataMember = "TDmsAtr";
            this.tDmsAtrBindingSource.DataSource = typeof(MineNor.VELTEVIKCmnProxy.nordetraCompany);
            this.tDmsAtrBindingSource.CurrentChanged += new System.EventHandler(this.tDmsAtrBindingSource_CurrentChanged);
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
            this.panelHeader.Size = new System.Drawing.Size(777, 63);
            this.panelHeader.TabIndex = 3;
            this.panelHeader.Visible = false;
            // 
            // tabControlHeader
            // 
            this.tabControlHeader.Controls.Add(this.tabPageImportInformation);
            this.tabControlHeader.Controls.Add(this.tabPageDoctype);
            this.tabControlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlHeader.Location = new System.Drawing.Point(0, 0);
            this.tabControlHeader.Name = "tabControlHeader";
            this.tabControlHeader.SelectedIndex = 0;
            this.tabControlHeader.Size = new System.Drawing.Size(775, 63);
            this.tabControlHeader.TabIndex = 2;
            this.tabControlHeader.TabStop = false;
            // 
            // tabPageImportInformation
            // 
            this.tabPageImportInformation.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageImportInformation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageImportInformation.Controls.Add(this.labelCurrentCom);
            this.tabPageImportInformation.Controls.Add(this.labelDestinationCom);
            this.tabPageImportInformation.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportInformation.Name = "tabPageImportInformation";
            this.tabPageImportInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportInformation.Size = new System.Drawing.Size(767, 37);
            this.tabPageImportInformation.TabIndex = 0;
            this.tabPageImportInformation.Text = "Import";
            this.tabPageImportInformation.UseVisualStyleBackColor = true;
            // 
            // labelCurrentCom
            // 
            this.labelCurrentCom.AutoSize = true;
            this.labelCurrentCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentCom.ForeColor = System.Drawing.SystemColors.ControlText;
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
            this.labelDestinationCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDestinationCom.Location = new System.Drawing.Point(332, 10);
            this.labelDestinationCom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelDestinationCom.Name = "labelDestinationCom";
            this.labelDestinationCom.Size = new System.Drawing.Size(35, 16);
            this.labelDestinationCom.TabIndex = 1;
            this.labelDestinationCom.Text = "To :";
            // 
            // tabPageDoctype
            // 
            this.tabPageDoctype.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageDoctype.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageDoctype.Controls.Add(this.labelDoctypeValue);
            this.tabPageDoctype.Controls.Add(this.labelDoctype);
            this.tabPageDoctype.Location = new System.Drawing.Point(4, 22);
            this.tabPageDoctype.Name = "tabPageDoctype";
            this.tabPageDoctype.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDoctype.Size = new System.Drawing.Size(767, 37);
            this.tabPageDoctype.TabIndex = 1;
            this.tabPageDoctype.Text = "Doctype";
            this.tabPageDoctype.UseVisualStyleBackColor = true;
            // 
            // labelDoctypeValue
            // 
            this.labelDoctypeValue.AutoSize = true;
            this.labelDoctypeValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDoctypeValue.Location = new System.Drawing.Point(91, 7);
            this.labelDoctypeValue.Name = "labelDoctypeValue";
            this.labelDoctypeValue.Size = new System.Drawing.Size(113, 13);
            this.labelDoctypeValue.TabIndex = 1;
            this.labelDoctypeValue.Text = "labelDoctypeValue";
            // 
            // labelDoctype
            // 
            this.labelDoctype.AutoSize = true;
            this.labelDoctype.Location = new System.Drawing.Point(8, 7);
            this.labelDoctype.Name = "labelDoctype";
            this.labelDoctype.Size = new System.Drawing.Size(87, 13);
            this.labelDoctype.TabIndex = 0;
            this.labelDoctype.Text = "Document Class:";
            // 
            // toolTipAttribute
            // 
            this.toolTipAttribute.AutoPopDelay = 7000;
            this.toolTipAttribute.InitialDelay = 100;
            this.toolTipAttribute.IsBalloon = true;
            this.toolTipAttribute.ReshowDelay = 75;
            this.toolTipAttribute.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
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
            this.buttonCancel.Location = new System.Drawing.Point(691, 2);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(6, 2, 6, 1);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Size = new System.Drawing.Size(76, 28);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "C&ancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipAttribute.SetToolTip(this.buttonCancel, "Cancel Importing Attributes");
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
            this.buttonStartImporting.Location = new System.Drawing.Point(515, 2);
            this.buttonStartImporting.Margin = new System.Windows.Forms.Padding(6, 2, 6, 1);
            this.buttonStartImporting.Name = "buttonStartImporting";
            this.buttonStartImporting.Padding = new System.Windows.Forms.Padding(2);
            this.buttonStartImporting.Size = new System.Drawing.Size(76, 28);
            this.buttonStartImporting.TabIndex = 6;
            this.buttonStartImporting.Text = "&Start";
            this.buttonStartImporting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipAttribute.SetToolTip(this.buttonStartImporting, "Start Importing Attributes");
            this.buttonStartImporting.UseVisualStyleBackColor = false;
            this.buttonStartImporting.Visible = false;
            this.buttonStartImporting.Click += new System.EventHandler(this.buttonStartImporting_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.Location = new System.Drawing.Point(603, 2);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(6, 2, 6, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonClose.Size = new System.Drawing.Size(76, 28);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "&Ok";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipAttribute.SetToolTip(this.buttonClose, "Save and Close");
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonAssociate
            // 
            this.buttonAssociate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAssociate.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonAssociate.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonAssociate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAssociate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAssociate.Image = ((System.Drawing.Image)(resources.GetObject("buttonAssociate.Image")));
            this.buttonAssociate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAssociate.Location = new System.Drawing.Point(422, 2);
            this.buttonAssociate.Margin = new System.Windows.Forms.Padding(6, 2, 6, 1);
            this.buttonAssociate.Name = "buttonAssociate";
            this.buttonAssociate.Padding = new System.Windows.Forms.Padding(2);
            this.buttonAssociate.Size = new System.Drawing.Size(81, 28);
            this.buttonAssociate.TabIndex = 9;
            this.buttonAssociate.Text = "&Associate";
            this.buttonAssociate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipAttribute.SetToolTip(this.buttonAssociate, "Associate selected Attribute with the Document Class");
            this.buttonAssociate.UseVisualStyleBackColor = false;
            this.buttonAssociate.Visible = false;
            this.buttonAssociate.Click += new System.EventHandler(this.buttonAssociate_Click);
            // 
            // buttonCreateAtr
            // 
            this.buttonCreateAtr.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCreateAtr.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonCreateAtr.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonCreateAtr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateAtr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCreateAtr.Image = ((System.Drawing.Image)(resources.GetObject("buttonCreateAtr.Image")));
            this.buttonCreateAtr.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCreateAtr.Location = new System.Drawing.Point(313, 2);
            this.buttonCreateAtr.Margin = new System.Windows.Forms.Padding(6, 2, 6, 1);
            this.buttonCreateAtr.Name = "buttonCreateAtr";
            this.buttonCreateAtr.Padding = new System.Windows.Forms.Padding(2);
            this.buttonCreateAtr.Size = new System.Drawing.Size(97, 28);
            this.buttonCreateAtr.TabIndex = 10;
            this.buttonCreateAtr.Text = "New A&ttribute";
            this.buttonCreateAtr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipAttribute.SetToolTip(this.buttonCreateAtr, "Add New Attribute");
            this.buttonCreateAtr.UseVisualStyleBackColor = false;
            this.buttonCreateAtr.Visible = false;
            this.buttonCreateAtr.Click += new System.EventHandler(this.buttonCreateAtr_Click);
            // 
            // buttonCreateDom
            // 
            this.buttonCreateDom.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCreateDom.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonCreateDom.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonCreateDom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateDom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCreateDom.Image = ((System.Drawing.Image)(resources.GetObject("buttonCreateDom.Image")));
            this.buttonCreateDom.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCreateDom.Location = new System.Drawing.Point(204, 2);
            this.buttonCreateDom.Margin = new System.Windows.Forms.Padding(6, 2, 6, 1);
            this.buttonCreateDom.Name = "buttonCreateDom";
            this.buttonCreateDom.Padding = new System.Windows.Forms.Padding(2);
            this.buttonCreateDom.Size = new System.Drawing.Size(97, 28);
            this.buttonCreateDom.TabIndex = 11;
            this.buttonCreateDom.Text = "New &Domain";
            this.buttonCreateDom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipAttribute.SetToolTip(this.buttonCreateDom, "Add New Domain");
            this.buttonCreateDom.UseVisualStyleBackColor = false;
            this.buttonCreateDom.Visible = false;
            this.buttonCreateDom.Click += new System.EventHandler(this.buttonCreateDom_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // flowLayoutPanelFooter
            // 
            this.flowLayoutPanelFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanelFooter.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonClose);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonStartImporting);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonAssociate);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonCreateAtr);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonCreateDom);
            this.flowLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelFooter.Location = new System.Drawing.Point(0, 483);
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            this.flowLayoutPanelFooter.Size = new System.Drawing.Size(777, 33);
            this.flowLayoutPanelFooter.TabIndex = 1;
            // 
            // dataGridViewAtr
            // 
            this.dataGridViewAtr.AllowUserToResizeRows = false;
            this.dataGridViewAtr.AutoGenerateColumns = false;
            this.dataGridViewAtr.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewAtr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAtr.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAtr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAtr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.Atr_name,
            this.Dmn_id,
            this.Datatype_id,
            this.Atr_hint,
            this.isActive});
            this.dataGridViewAtr.DataSource = this.tDmsAtrBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAtr.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewAtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAtr.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewAtr.Location = new System.Drawing.Point(0, 21);
            this.dataGridViewAtr.Name = "dataGridViewAtr";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAtr.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewAtr.RowHeadersWidth = 30;
            this.dataGridViewAtr.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridViewAtr.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewAtr.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewAtr.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridViewAtr.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.dataGridViewAtr.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewAtr.RowTemplate.Height = 18;
            this.dataGridViewAtr.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAtr.ShowCellToolTips = false;
            this.dataGridViewAtr.Size = new System.Drawing.Size(777, 343);
            this.dataGridViewAtr.TabIndex = 0;
            this.dataGridViewAtr.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewAtr_CellBeginEdit);
            this.dataGridViewAtr.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAtr_CellClick);
            this.dataGridViewAtr.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAtr_CellContentClick);
            this.dataGridViewAtr.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAtr_CellEndEdit);
            this.dataGridViewAtr.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAtr_CellEnter);
            this.dataGridViewAtr.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewAtr_CellFormatting);
            this.dataGridViewAtr.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewAtr_CellValidating);
            this.dataGridViewAtr.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewAtr_CurrentCellDirtyStateChanged);
            this.dataGridViewAtr.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAtr_DataError);
            this.dataGridViewAtr.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewAtr_EditingControlShowing);
            this.dataGridViewAtr.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAtr_RowEnter);
            this.dataGridViewAtr.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewAtr_RowValidating);
            this.dataGridViewAtr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewAtr_Scroll);
            this.dataGridViewAtr.SelectionChanged += new System.EventHandler(this.dataGridViewAtr_SelectionChanged);
            this.dataGridViewAtr.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewAtr_UserDeletedRow);
            this.dataGridViewAtr.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewAtr_UserDeletingRow);
            this.dataGridViewAtr.DoubleClick += new System.EventHandler(this.dataGridViewAtr_DoubleClick);
            this.dataGridViewAtr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewAtr_KeyDown);
            this.dataGridViewAtr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewAtr_KeyPress);
            this.dataGridViewAtr.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewAtr_MouseClick);
            // 
            // Selected
            // 
            this.Selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.NullValue = false;
            this.Selected.DefaultCellStyle = dataGridViewCellStyle5;
            this.Selected.FalseValue = "false";
            this.Selected.FillWeight = 30F;
            this.Selected.HeaderText = "     Select";
            this.Selected.IndeterminateValue = "";
            this.Selected.MinimumWidth = 58;
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selected.ToolTipText = "Select Attribute for Export";
            this.Selected.TrueValue = "true";
            this.Selected.Width = 58;
            // 
            // Atr_name
            // 
            this.Atr_name.DataPropertyName = "Atr_name";
            this.Atr_name.HeaderText = "Attribute Name";
            this.Atr_name.MaxInputLength = 255;
            this.Atr_name.MinimumWidth = 200;
            this.Atr_name.Name = "Atr_name";
            this.Atr_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Atr_name.ToolTipText = "Attribute Name";
            this.Atr_name.Width = 350;
            // 
            // Dmn_id
            // 
            this.Dmn_id.DataPropertyName = "Dmn_id";
            this.Dmn_id.DataSource = this.tCmnDmnBindingSource;
            this.Dmn_id.DisplayMember = "Dmn_name";
            this.Dmn_id.FillWeight = 75F;
            this.Dmn_id.HeaderText = "Domain";
            this.Dmn_id.MinimumWidth = 100;
            this.Dmn_id.Name = "Dmn_id";
            this.Dmn_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Dmn_id.ToolTipText = "Domain ";
            this.Dmn_id.ValueMember = "Dmn_id";
            this.Dmn_id.Width = 175;
            // 
            // Datatype_id
            // 
            this.Datatype_id.DataPropertyName = "Datatype_id";
            this.Datatype_id.DataSource = this.tCmnDatatypeBindingSource;
            this.Datatype_id.DisplayMember = "Datatype_name";
            this.Datatype_id.FillWeight = 65F;
            this.Datatype_id.HeaderText = "Data Type";
            this.Datatype_id.MinimumWidth = 100;
            this.Datatype_id.Name = "Datatype_id";
            this.Datatype_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Datatype_id.ToolTipText = "Data Type";
            this.Datatype_id.ValueMember = "Datatype_id";
            this.Datatype_id.Width = 125;
            // 
            // Atr_hint
            // 
            this.Atr_hint.DataPropertyName = "Atr_hint";
            this.Atr_hint.HeaderText = "Hint";
            this.Atr_hint.MaxInputLength = 255;
            this.Atr_hint.MinimumWidth = 100;
            this.Atr_hint.Name = "Atr_hint";
            this.Atr_hint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Atr_hint.ToolTipText = "Hint";
            this.Atr_hint.Width = 250;
            // 
            // isActive
            // 
            this.isActive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.isActive.DataPropertyName = "isActive";
            this.isActive.FalseValue = "false";
            this.isActive.FillWeight = 30F;
            this.isActive.HeaderText = "Active";
            this.isActive.MinimumWidth = 50;
            this.isActive.Name = "isActive";
            this.isActive.ToolTipText = "Is Attribute Active";
            this.isActive.TrueValue = "true";
            this.isActive.Width = 50;
            // 
            // panelAtr
            // 
            this.panelAtr.Controls.Add(this.dataGridViewAtr);
            this.panelAtr.Controls.Add(this.labelAtr);
            this.panelAtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAtr.Location = new System.Drawing.Point(0, 119);
            this.panelAtr.Name = "panelAtr";
            this.panelAtr.Size = new System.Drawing.Size(777, 364);
            this.panelAtr.TabIndex = 4;
            // 
            // labelAtr
            // 
            this.labelAtr.AutoSize = true;
            this.labelAtr.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAtr.Location = new System.Drawing.Point(0, 0);
            this.labelAtr.Margin = new System.Windows.Forms.Padding(3);
            this.labelAtr.Name = "labelAtr";
            this.labelAtr.Padding = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.labelAtr.Size = new System.Drawing.Size(55, 21);
            this.labelAtr.TabIndex = 1;
            this.labelAtr.Text = "Attributes";
            // 
            // FrmDmsAttributes
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(777, 541);
            this.Controls.Add(this.panelAtr);
            this.Controls.Add(this.flowLayoutPanelFooter);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "FrmDmsAttributes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Maintain Attributes ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDmsAttributes_FormClosing);
            this.Load += new System.EventHandler(this.FrmCmnAttributes_Load);
            this.Controls.SetChildIndex(this.toolStrip, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanelFooter, 0);
            this.Controls.SetChildIndex(this.panelAtr, 0);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDmnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tCmnDatatypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsAtrBindingSource)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.tabControlHeader.ResumeLayout(false);
            this.tabPageImportInformation.ResumeLayout(false);
            this.tabPageImportInformation.PerformLayout();
            this.tabPageDoctype.ResumeLayout(false);
            this.tabPageDoctype.PerformLayout();
            this.flowLayoutPanelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAtr)).EndInit();
            this.panelAtr.ResumeLayout(false);
            this.panelAtr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Moves focus into the grid so a validation pass goes through the grid's row validation.
        /// That is RowValidating, which both checks and saves the current row.
        /// </summary>
        protected override void PrepareToAutoValidateData()
        {
            dataGridViewAtr.Focus();
        }

        /// <summary>
        /// Only builds the controls. Purpose and ids come later through InitializeArguments, and
        /// the data comes in the Load handler.
        /// </summary>
        public FrmDmsAttributes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the title and labels for one header tab, then shows the header panel with the tab
        /// strip hidden. It moves the page's labels straight into panelHeader, so only that page's
        /// content is shown without tabs.
        /// </summary>
        private void SetHeader(TabPage tabPage)
        {
            // The doctype path makes a server call for documentTypeId. testTab[0] throws if no row
            // comes back.
            if (tabPage == tabPageDoctype)
            {
                this.Text = "Select Attributes for Document Class";
                XmlNode test = Program.proxyDms.Doctype_GetDataByPk(Program.AppSessionId, currentComId, documentTypeId);
                MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable testTab = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable();
                object result = testTab;
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                // Only the first row's Doctype_name is shown.
                labelDoctypeValue.Text = testTab[0].Doctype_name; 
            }
            else if (tabPage == tabPageImportInformation)
            {
                this.Text = "Import Attributes : Final Step";
                labelCurrentCom.Text = "From : " + currentComId;
                labelDestinationCom.Text = "To : " + importToComId;
            }

            // The tab control stays hidden; its page's controls are lifted into the panel by the
            // loop below.
            panelHeader.Visible = true;
            tabControlHeader.Visible = false;

            // Setting Parent removes the control from tabPage.Controls, so index 0 is the next
            // control each time and the loop ends once the page is empty. A second call for the
            // same page finds it already empty.
            while (tabPage.Controls.Count > 0)
            {
                tabPage.Controls[0].Parent = panelHeader;
            }
        }
        
        /// <summary>
        /// Must run before the Load handler, because Load reads purposeForCalling and the ids set
        /// here. Each branch sets mode and callpurpose from the enum integers and shapes the grid
        /// and buttons for its purpose. A purpose string matching none of the names falls to
        /// Maintenance.
        /// </summary>
        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            // With null args the form keeps purposeForCalling UnDefined and currentComId -1. Load
            // then takes its last branch, which loads no attribute rows.
            if (args == null)
            {
                return;
            }
            // An unboxing cast: the value must be a boxed int, or the cast throws.
            currentComId = (int)args[InitialingArgumentNames.CurrentComId.ToString()];
            statusProcess.Text = "";
            // Case-insensitive, so "import" and "Import" both select this branch.
            if (purpose.ToLower() == FrmDmsAttributes.PurposeForCalling.Import.ToString().ToLower())
            {
                purposeForCalling = PurposeForCalling.Import;
                mode = GetMode((int)FrmDmsAttributes.Mode.Selection);
                callpurpose = GetPurpose((int)PurposeForCalling.Import);
                importToComId = (int)args[InitialingArgumentNames.ImportToComId.ToString()];
                // SetHeader below replaces this title with the import title and replaces the
                // labels with ids. The two lookups after it then replace the ids with company
                // names.
                this.Text = "Import Domains : Final Step";
                toolStrip.Visible = false;
                panelHeader.Visible = true;
                SetHeader(tabPageImportInformation);
                // Fetches the source company by id and shows its Com_nm. testTab[0] throws if no
                // row returns, and the same happens for the target company below.
                XmlNode test = Program.proxyAdm.Com_GetDataByPk(currentComId);
                MineNor.VELTEVIKAdmProxy.nordetraMaster.Com_CompanyDataTable testTab = new MineNor.VELTEVIKAdmProxy.nordetraMaster.Com_CompanyDataTable();
                object result = testTab;
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                labelCurrentCom.Text = "From : " + testTab[0].Com_nm;
                labelCurrentCom.Visible = true;
                test = Program.proxyAdm.Com_GetDataByPk(importToComId);
                testTab = new MineNor.VELTEVIKAdmProxy.nordetraMaster.Com_CompanyDataTable();
                result = testTab;
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                labelDestinationCom.Text = "To : " + testTab[0].Com_nm;
                labelDestinationCom.Visible = true;
                toolStrip.Visible = false;
                panelHeader.Visible = true;
                buttonClose.Visible = false;
                buttonStartImporting.Visible = true;
                buttonStartImporting.Enabled = true;
                buttonCancel.Visible = true;
                // On import the grid becomes pick-only: no adding or deleting, and every column
                // but Selected (index 0) read-only.
                dataGridViewAtr.MultiSelect = false;
                dataGridViewAtr.AllowUserToAddRows = false;
                dataGridViewAtr.AllowUserToDeleteRows = false;
                dataGridViewAtr.Columns[1].ReadOnly = true;
                dataGridViewAtr.Columns[2].ReadOnly = true;
                dataGridViewAtr.Columns[3].ReadOnly = true;
                dataGridViewAtr.Columns[4].ReadOnly = true;
                dataGridViewAtr.Columns[5].ReadOnly = true;
                // Enter in the grid is also routed to buttonStartImporting_Click by the KeyDown
                // handler.
                this.AcceptButton = buttonStartImporting;
                this.CancelButton = this.buttonCancel;
                this.toolTipAttribute.SetToolTip(this.buttonCancel, "Cancel Importing Attributes");
                buttonAssociate.Visible = false;
            }
            else if (purpose.ToLower() == PurposeForCalling.AssociatingToDocumentTypes.ToString().ToLower())
            {
                // Association works on the current row through the Associate button or a double
                // click, so the Selected column is hidden and all other columns are read-only.
                purposeForCalling = PurposeForCalling.AssociatingToDocumentTypes;
                mode = GetMode((int)FrmDmsAttributes.Mode.Selection);
                callpurpose = GetPurpose((int)PurposeForCalling.AssociatingToDocumentTypes);
                documentTypeId = (int)args[InitialingArgumentNames.DocumentTypeId.ToString()];
                dataGridViewAtr.MultiSelect = false;
                dataGridViewAtr.AllowUserToAddRows = false;
                dataGridViewAtr.AllowUserToDeleteRows = false;
                // Hiding column 0 also leaves the header checkbox without a header cell; the Load
                // handler hides that checkbox for this purpose.
                dataGridViewAtr.Columns[0].Visible = false;
                dataGridViewAtr.Columns[1].ReadOnly = true;
                dataGridViewAtr.Columns[2].ReadOnly = true;
                dataGridViewAtr.Columns[3].ReadOnly = true;
                dataGridViewAtr.Columns[4].ReadOnly = true;
                dataGridViewAtr.Columns[5].ReadOnly = true;
                toolStrip.Visible = false;
                buttonAssociate.Visible = true;
                AcceptButton = buttonClose;
                SetHeader(tabPageDoctype);
            }
            else if (purpose.ToLower() == PurposeForCalling.AddNew.ToString().ToLower())
            {
                // AddNew keeps the grid editable and leaves row adding at its default. It hides
                // delete, search, export and import, and shows the New Domain and Cancel buttons.
                // The Load handler then puts one blank row in the grid.
                purposeForCalling = PurposeForCalling.AddNew;
                mode = GetMode((int)FrmDmsAttributes.Mode.DataEntry);
                callpurpose = GetPurpose((int)PurposeForCalling.AddNew);
                dataGridViewAtr.MultiSelect = false;
                dataGridViewAtr.AllowUserToDeleteRows = false;
                dataGridViewAtr.Columns[0].Visible = false;
                buttonAssociate.Visible = false;
                buttonExport.Visible = false;
                buttonRemove.Visible = false;
                buttonImport.Visible = false;
                buttonSearch.Visible = false;
                buttonCreateDom.Visible = true;
                buttonCancel.Visible = true;
                buttonHideInactive.Visible = false;
                this.toolTipAttribute.SetToolTip(this.buttonCancel, "Close without saving");
                this.AcceptButton = buttonClose;
                this.CancelButton = this.buttonCancel;
            }
            else
            {
                // The default branch: any purpose string other than the three above opens the form
                // for Maintenance in search mode.
                purposeForCalling = PurposeForCalling.Maintenance;
                mode = GetMode((int)FrmDmsAttributes.Mode.Search);
                callpurpose = GetPurpose((int)PurposeForCalling.Maintenance);
                buttonAssociate.Visible = false;
            }
        }

        /// <summary>
        /// selectedMode is set to 0, which equals Mode.Search, so the list returned holds
        /// CancelChanges and ExecuteSearch.
        /// </summary>
        protected override List<int> GetApplicableCommands()
        {
            List<int> applicableCommands = new List<int>();
            int selectedMode = 0;
            if (selectedMode == (int)FrmDmsAttributes.Mode.Search)
            {
                applicableCommands.Add((int)Command.CancelChanges);
                applicableCommands.Add((int)Command.ExecuteSearch);
            }
            return applicableCommands;
        }

        /// <summary>
        /// The indexes match the Mode enum values: Search 0, DataEntry 1, Selection 2.
        /// </summary>
        protected override void InitializeModes()
        {
            Modes = new string[3];
            Modes[1] = "Data Entry";
            Modes[0] = "Search";
            Modes[2] = "Selection";
        }

        /// <summary>
        /// The indexes match the PurposeForCalling enum values, from UnDefined 0 to AddNew 4.
        /// </summary>
        protected override void InitializePurpose()
        {
            PurposeText = new string[5];
            PurposeText[3] = "Associating With Document Class";
            PurposeText[2] = "Import";
            PurposeText[1] = "Maintenance";
            PurposeText[4] = "Create Attribute";
            PurposeText[0] = "UnDefined";
        }

        /// <summary>
        /// Builds the header checkbox, loads the two lookup tables, then fills the attribute table
        /// according to purposeForCalling. Any VELTEVIKException is shown and stops the load, and
        /// on import it also disables Start. Other exceptions propagate.
        /// </summary>
        private void FrmCmnAttributes_Load(object sender, EventArgs e)
        {
            try
            {
                panelHeader.Height = 31;
                // Row index -1 gives the header cell of column 0. The checkbox is placed 2 and 3
                // pixels inside it so it sits over the Select header.
                Rectangle rect = dataGridViewAtr.GetCellDisplayRectangle(0, -1, true);
                rect.X = rect.Location.X + 2;
                rect.Y = rect.Location.Y + 3;
                System.Windows.Forms.CheckBox chkBox = new System.Windows.Forms.CheckBox();
                chkBox.Name = "checkboxHeader";
                chkBox.Size = new System.Drawing.Size(16, 16);
                chkBox.Location = rect.Location;
                chkBox.Text = "Select All";
                this.toolTipAttribute.SetToolTip(chkBox, "Select All Attributes for Export");
                chkBox.CheckedChanged += new EventHandler(checkboxHeader_CheckedChanged);
                // The checkbox is found later by the name "checkboxHeader" through
                // Controls.Find(...)[0]. Every such call depends on it being added here.
                dataGridViewAtr.Controls.Add(chkBox);
                buttonCreateAtr.Visible = false;
                if (purposeForCalling == PurposeForCalling.AssociatingToDocumentTypes)
                {
                    chkBox.Visible = false;
                    buttonCreateAtr.Visible = true;
                }
                dataTableDatatype = new MineNor.VELTEVIKCmnProxy.nordetraCompany.TCmnDatatypeDataTable();
                // The eligible datatypes for the company fill dataTableDatatype.
                XmlNode test = Program.proxyCmn.Datatype_GetDataEligibleForAtr(Program.AppSessionId, currentComId);
                object result = dataTableDatatype;
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                // The filter is on the table's DefaultView, which is what the binding source shows
                // in the combo. GetDatatypeName builds its own DataView and so sees every row,
                // including ids 5 and 7.
                this.dataTableDatatype.DefaultView.RowFilter = "Datatype_Id NOT IN (5,7)";
                tCmnDatatypeBindingSource.DataSource = dataTableDatatype;
                // Domains are loaded once here. CellEnter, CellClick, RefreshDomains and the
                // save-error branches reload them into the same table instance.
                dataTableDmn = new MineNor.VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable();
                test = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
                result = dataTableDmn;
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                tCmnDmnBindingSource.DataSource = dataTableDmn;
                tCmnDmnBindingSource.Sort = "Dmn_id";
                // Mono binds a grid's columns only when the grid's DataSource is set, and the
                // designer's binding source holds a type then: bind again once it holds a table.
                tDmsAtrBindingSource.DataSource = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                dataGridViewAtr.DataSource = null;
                dataGridViewAtr.DataSource = tDmsAtrBindingSource;
                // Maintenance opens straight into search mode: SearchMaster clears the table and
                // adds one criteria row.
                if (purposeForCalling == PurposeForCalling.Maintenance)
                {
                    toolTipAttribute.SetToolTip(chkBox, "Select All Attributes for Export");
                    dataTableAtr = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                    tDmsAtrBindingSource.DataSource = dataTableAtr;
                    // The return value is ignored. If Validate fails, the form stays without a
                    // criteria row.
                    ExecuteCommand((int)Command.SearchMaster);
                }
                else if (purposeForCalling == PurposeForCalling.AddNew)
                {
                    toolTipAttribute.SetToolTip(chkBox, "");
                    chkBox.Visible = false;
                    dataTableAtr = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                    tDmsAtrBindingSource.DataSource = dataTableAtr;
                    // With searchIsOn false, NewMaster first validates the current row, then moves
                    // to the last grid row if there is one.
                    ExecuteCommand((int)Command.NewMaster);
                    // Mono's grid makes no row of the new-row line of an empty bound table: add it.
                    dataGridViewAtr.AllowUserToAddRows = false;
                    dataTableAtr.AddTDmsAtrRow(dataTableAtr.NewTDmsAtrRow());
                    dataGridViewAtr.AllowUserToAddRows = true;
                    // Column 1 is Atr_name and row 0 is the blank row added just above, so typing
                    // starts in the name.
                    dataGridViewAtr.CurrentCell = dataGridViewAtr[1, 0];
                }
                else
                {
                    dataTableAtr = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                    test = null;
                    if (purposeForCalling == PurposeForCalling.AssociatingToDocumentTypes)
                    {
                        toolTipAttribute.SetToolTip(chkBox, "Select All Attributes for Association");
                        // Loads the attribute rows that this call returns for documentTypeId.
                        // buttonAssociate_Click and buttonCreateAtr_Click reload the same set
                        // through RefreshMasterAfterMap.
                        test = Program.proxyDms.Doctype_GetDoctypeProspect(Program.AppSessionId, currentComId, documentTypeId);
                        this.AcceptButton = buttonAssociate;
                        result = dataTableAtr;
                        VELTEVIKCommunicator.GetResult(this, test, ref result);
                        tDmsAtrBindingSource.DataSource = dataTableAtr;
                    }
                    else if (purposeForCalling == PurposeForCalling.Import)
                    {
                        toolTipAttribute.SetToolTip(chkBox, "Select All Attributes for Import");
                        string filter;
                        // The same two filter strings are built in FetchAll, RowValidating and
                        // RunWorkerCompleted. Checked means active rows only; unchecked accepts
                        // both isActive values.
                        if (buttonHideInactive.Checked)
                        {
                            filter = "(isActive = 1)";
                        }
                        else
                        {
                            filter = "((isActive = 1) or (isActive = 0))";
                        }
                        test = Program.proxyDms.Atr_GetDataByWhere(Program.AppSessionId, currentComId, filter);
                        this.AcceptButton = buttonStartImporting;
                        dataGridViewAtr.Columns["isActive"].ReadOnly = true;
                        result = dataTableAtr;
                        VELTEVIKCommunicator.GetResult(this, test, ref result);
                        // With nothing to import, the form shows message 20022, disables Start and
                        // asks to close. Execution still continues to bind the empty table below.
                        if (dataTableAtr.Count == 0)
                        {
                            Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                            uiMessageArgs.Add("Entity", "Attributes");
                            VELTEVIKMessenger.FlashMessage("20022", uiMessageArgs);
                            buttonStartImporting.Enabled = false;
                            // Close is requested from inside Load; the bind on the next statement
                            // still runs before the handler returns.
                            this.Close();
                        }
                        tDmsAtrBindingSource.DataSource = dataTableAtr;                        
                    }
                }
            }
            catch (Exception excp)
            {
                // Only VELTEVIKException is handled here; any other exception is rethrown to the
                // caller of Load.
                if (excp is VELTEVIKException)
                {
                    VELTEVIKMessenger.FlashMessage(excp);
                    if (purposeForCalling == PurposeForCalling.Import)
                    {
                        buttonStartImporting.Enabled = false;
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Re-reads the binding source's current row from the server by Atr_id. If the server has
        /// no such row, it unticks Selected, removes the row and accepts changes so no delete is
        /// left pending. Otherwise, unless deletionOn is set, it copies the server values over the
        /// row and accepts them. SaveChanges calls it on error code 90002, and RefreshIfRequired
        /// calls it when the row no longer exists.
        /// </summary>
        private void RefreshMaster()
        {
            if (tDmsAtrBindingSource.Count == 0)
            {
                return;
            }
            DataRowView rowView = (DataRowView)this.tDmsAtrBindingSource.Current;
            if (rowView == null)
            {
                return;
            }
            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow rowCurrent = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)rowView.Row;
            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable getData = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
            XmlNode test = Program.proxyDms.Atr_GetDataByPk(Program.AppSessionId, currentComId, rowCurrent.Atr_id); 
            object result = getData;
            VELTEVIKCommunicator.GetResult(this, test, ref result);
            // Zero rows back means the record is gone. Cells[0] is read on the grid's current row,
            // which is taken to be the binding source's current row.
            if (getData.Rows.Count == 0)
            {
                dataGridViewAtr.CurrentRow.Cells[0].Value = false;
                dataTableAtr.Rows.Remove(rowCurrent);
                dataTableAtr.AcceptChanges();
                return;
            }
            // During RemoveMaster, the row is left as it is so the deletion loop can still remove
            // it.
            if (!deletionOn)
            {
                rowCurrent.ItemArray = getData.Rows[0].ItemArray;
                dataTableAtr.AcceptChanges();
            }
        }

        /// <summary>
        /// Counts rows that are Deleted or ModifiedCurrent; rows that are only Added do not make
        /// this return true.
        /// </summary>
        protected override bool AnyModificationsOrDetailDeletions()
        {
            try
            {
                DataView dv = new DataView(dataTableAtr);
                // RowStateFilter can combine states with bitwise or; the view then holds rows in
                // any of them.
                dv.RowStateFilter = DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
                if (dv.Count > 0)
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
        /// Returns false when the table has no Added, Deleted or Modified rows. Otherwise the
        /// grid's current row decides the answer.
        /// </summary>
        protected override bool UpdatesPending()
        {
            DataView dv = new DataView(dataTableAtr);
            dv.RowStateFilter = DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
            if (dv.Count > 0)
            {
                // No current row while the table has changes counts as pending.
                DataGridViewRow dataGridViewRow = dataGridViewAtr.CurrentRow;
                if (dataGridViewRow == null)
                {
                    return true;
                }
                DataRowView dataGridViewDataRowView = (DataRowView)dataGridViewRow.DataBoundItem;
                // An unbound row, such as the new-row placeholder, counts as nothing pending.
                if (dataGridViewDataRowView == null)
                {
                    return false;
                }
                // A row counts as unchanged only if it has an Original version and all six columns
                // match it, so an Added row is always pending. Atr_name is compared with Equals on
                // the objects, the other columns through ToString. Because DBNull.ToString() is
                // "", an empty hint and a null hint compare equal. Typing a hint and restoring the
                // old text leaves the row Modified, but this returns false.
                if (dataGridViewDataRowView.Row.HasVersion(DataRowVersion.Original) == true &&
                    Equals(dataGridViewDataRowView.Row["Atr_name", DataRowVersion.Current], dataGridViewDataRowView.Row["Atr_name", DataRowVersion.Original]) &&
                    dataGridViewDataRowView.Row["Atr_hint", DataRowVersion.Current].ToString() == dataGridViewDataRowView.Row["Atr_hint", DataRowVersion.Original].ToString() &&
                    dataGridViewDataRowView.Row["Datatype_id", DataRowVersion.Current].ToString() == dataGridViewDataRowView.Row["Datatype_id", DataRowVersion.Original].ToString() &&
                    dataGridViewDataRowView.Row["Dmn_id", DataRowVersion.Current].ToString() == dataGridViewDataRowView.Row["Dmn_id", DataRowVersion.Original].ToString() &&
                    dataGridViewDataRowView.Row["isActive", DataRowVersion.Current].ToString() == dataGridViewDataRowView.Row["isActive", DataRowVersion.Original].ToString() &&
                    dataGridViewDataRowView.Row["ts", DataRowVersion.Current].ToString() == dataGridViewDataRowView.Row["ts", DataRowVersion.Original].ToString())
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one Command. It returns false when the step fails, is refused or needs the user to
        /// stay on the row; RowValidating turns that into e.Cancel. All exceptions are caught here.
        /// Only those that are not VELTEVIKException are flashed, and every caught exception
        /// returns false.
        /// </summary>
        protected override bool ExecuteCommand(int commandIndex)
        {
            try
            {
                switch (commandIndex)
                {
                    // Refetch discards local edits to the current row. A row with no Original
                    // version is removed or cancelled. A saved row is reloaded from the server and
                    // dropped if it no longer exists.
                    case (int)Command.Refetch:
                        DataGridViewRow gridViewRowForRefetch = dataGridViewAtr.CurrentRow;
                        if (gridViewRowForRefetch == null)
                        {
                            return true;
                        }
                        DataRowView dataRowViewForRefetch = (DataRowView)gridViewRowForRefetch.DataBoundItem;
                        if (dataRowViewForRefetch == null || dataRowViewForRefetch.Row.HasVersion(DataRowVersion.Original) == false)
                        {
                            // A never-saved row that is not the placeholder is removed from the
                            // grid. The current cell then moves to the last real row's name.
                            if (dataGridViewAtr.CurrentRow.IsNewRow == false)
                            {
                                dataGridViewAtr.Rows.Remove(dataGridViewAtr.CurrentRow);
                                // With row adding on, the last grid row is the placeholder. With 4
                                // rows left after the removal, RowCount-2 selects row 2, the last
                                // real row. With 1 row left, row 0 is used.
                                if (dataGridViewAtr.RowCount >= 2)
                                {
                                    dataGridViewAtr.CurrentCell = dataGridViewAtr[1, dataGridViewAtr.RowCount - 2];
                                }
                                else
                                {
                                    dataGridViewAtr.CurrentCell = dataGridViewAtr[1, dataGridViewAtr.RowCount - 1];
                                }
                                dataGridViewAtr.CurrentCell.Selected = true;
                            }
                            else
                            {
                                // On the placeholder the pending edit is cancelled, except during
                                // search, where that row holds the criteria.
                                if (searchIsOn == false)
                                {
                                    dataGridViewAtr.CancelEdit();
                                }
                            }
                            return true;
                        }
                        else
                        {
                            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow currentTDmsAtrRow = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataRowViewForRefetch.Row;
                            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable getData = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                            // Reloads the row by Atr_id. Its values replace the local ones, and
                            // AcceptChanges marks the row unchanged.
                            XmlNode test = Program.proxyDms.Atr_GetDataByPk(Program.AppSessionId, currentComId, currentTDmsAtrRow.Atr_id);
                            object result = getData;
                            VELTEVIKCommunicator.GetResult(this, test, ref result);
                            // Zero rows means the record is gone, so it is dropped locally and
                            // AcceptChanges leaves no delete pending.
                            if (getData.Rows.Count == 0)
                            {
                                dataTableAtr.Rows.Remove(currentTDmsAtrRow);
                                dataTableAtr.AcceptChanges();
                                return true;
                            }
                            currentTDmsAtrRow.ItemArray = getData.Rows[0].ItemArray;
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                            dataTableAtr.AcceptChanges();
                        }
                        break;
                    // Saves the binding source's current row. Steps: commit grid and row edits,
                    // validate changed rows, check UpdatesPending, ask for confirmation, send a
                    // one-row copy to the server, then copy the server's row back and accept
                    // changes.
                    case (int)Command.SaveChanges:
                        DataGridViewRow gridViewRowForUpdation = dataGridViewAtr.CurrentRow;
                        if (gridViewRowForUpdation == null)
                        {
                            return true;
                        }
                        DataRowView dataRowViewForUpdation = (DataRowView)gridViewRowForUpdation.DataBoundItem;
                        if (dataRowViewForUpdation == null)
                        {
                            return true;
                        }
                        // Both EndEdit calls are needed so the value in the editing control
                        // reaches the DataRow before RowState and ValidateRowAtr look at it.
                        dataGridViewAtr.EndEdit();
                        dataRowViewForUpdation.EndEdit();
                        // Unchanged and Detached rows skip validation; every other state must pass
                        // ValidateRowAtr.
                        if (dataRowViewForUpdation.Row.RowState != DataRowState.Unchanged && dataRowViewForUpdation.Row.RowState != DataRowState.Detached)
                        {
                            bool isValid = ValidateRowAtr(gridViewRowForUpdation.Index);
                            if (!isValid)
                            {
                                return false;
                            }
                        }
                        // When nothing is pending the save is skipped and the command returns
                        // true.
                        if (UpdatesPending() == true)
                        {
                            // Three outcomes: ReturnFalse stops with failure, ReturnTrue stops
                            // with success and no save, and any other choice goes on to save.
                            ConfirmationChoice confirmInsertUpdate = GetConfirmationWhileSaving(commandIndex);
                            if (confirmInsertUpdate == ConfirmationChoice.ReturnFalse)
                            {
                                return false;
                            }
                            if (confirmInsertUpdate == ConfirmationChoice.ReturnTrue)
                            {
                                return true;
                            }
                            // Uses the binding source's current row, not the grid row checked
                            // above; the two are taken to be the same row.
                            DataRowView rowView = (DataRowView)this.tDmsAtrBindingSource.Current;
                            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow masterRow = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)rowView.Row;
                            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable updateData = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow updateRow = updateData.NewTDmsAtrRow();
                            // A one-row table is sent, not dataTableAtr, so only this record goes
                            // to the server.
                            updateRow.ItemArray = masterRow.ItemArray;
                            updateData.Rows.Add(updateRow);
                            try
                            {
                                bool newMandatory = false;
                                // updateData is passed by ref, and the returned table's first row
                                // is copied back into masterRow after the call.
                                XmlNode test = Program.proxyDms.Atr_InsertUpdateRecord(Program.AppSessionId, currentComId, ref updateData, newMandatory);
                                object result = newMandatory;
                                VELTEVIKCommunicator.GetResult(this, test, ref result);
                                // After a save, isActive becomes editable for this row, where
                                // RowEnter and CellBeginEdit had made it read-only.
                                this.dataGridViewAtr.CurrentRow.Cells["isActive"].ReadOnly = false;
                            }
                            catch (Exception ex)
                            {
                                if (ex is VELTEVIKException)
                                {
                                    VELTEVIKException test = (VELTEVIKException)ex;
                                    // Each known application error code gets its own recovery, and
                                    // every branch ends in return false, so the row stays in edit.
                                    // Code 90002 reloads or drops the row through RefreshMaster.
                                    if (test.AppErrorCode == "90002")
                                    {
                                        RefreshMaster();
                                    }
                                    else if (test.AppErrorCode == "90008")
                                    {
                                        XmlNode testNode;
                                        // For code 90008 the row's Dmn_id is reset to 1 and the
                                        // domain list is reloaded.
                                        masterRow.Dmn_id = 1;
                                        // The domain binding source is detached, with Sort and
                                        // DataSource cleared, while dataTableDmn is refilled, then
                                        // reattached sorted by Dmn_id. RefreshDomains follows the
                                        // same sequence.
                                        tCmnDmnBindingSource.Sort = null;
                                        tCmnDmnBindingSource.DataSource = null;
                                        testNode = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
                                        object result = dataTableDmn;
                                        VELTEVIKCommunicator.GetResult(this, testNode, ref result);
                                        tCmnDmnBindingSource.DataSource = dataTableDmn;
                                        tCmnDmnBindingSource.Sort = "Dmn_id";
                                    }
                                    else if (test.AppErrorCode == "90006")
                                    {
                                        XmlNode testNode;
                                        tCmnDmnBindingSource.Sort = null;
                                        tCmnDmnBindingSource.DataSource = null;
                                        testNode = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
                                        object result = dataTableDmn;
                                        VELTEVIKCommunicator.GetResult(this, testNode, ref result);
                                        tCmnDmnBindingSource.DataSource = dataTableDmn;
                                        tCmnDmnBindingSource.Sort = "Dmn_id";

                                        // For code 90006 the domains are reloaded and the row's
                                        // datatype is reset to the one its domain carries. The row
                                        // is repainted so the combo shows it.
                                        masterRow.Datatype_id = GetDatatypeOfDomain(masterRow.Dmn_id);
                                        dataGridViewAtr.InvalidateRow(dataGridViewAtr.CurrentRow.Index);
                                    }
                                }
                                else
                                {
                                    VELTEVIKMessenger.FlashMessage(ex);
                                }
                                // Any failed save, known code or not, returns false, so
                                // RowValidating cancels and keeps the user on the row.
                                return false;
                            }
                            // The server may change the row it sends back, and those values become
                            // the row's new Current values.
                            masterRow.ItemArray = updateData.Rows[0].ItemArray;
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                            // After AcceptChanges the row is Unchanged, so UpdatesPending becomes
                            // false for it.
                            dataTableAtr.AcceptChanges();
                        }
                        break;
                    // Enters search mode, and does nothing if already searching. Validate runs
                    // first, so a pending edit is validated and saved through RowValidating. If
                    // that fails, search does not start.
                    case (int)Command.SearchMaster:
                        if (searchIsOn == false)
                        {
                            dataGridViewAtr.Focus();
                            // Validate returns false when the grid's row validation cancels.
                            if (this.Validate() == false)
                            {
                                return false;
                            }
                            searchIsOn = true;
                            mode = GetMode((int)FrmDmsAttributes.Mode.Search);
                            // Clearing the table drops every fetched row; the grid then holds only
                            // the criteria row added below.
                            dataTableAtr.Clear();
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                            // Selecting rows and the header checkbox are disabled while the grid
                            // holds criteria, not records.
                            dataGridViewAtr.Columns["Selected"].ReadOnly = true;
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Enabled = false;
                            dataGridViewAtr.Focus();
                            // The criteria go into a row of the table: Mono's grid breaks when the
                            // current cell is put on its new-row placeholder of an empty bound list.
                            dataTableAtr.AddTDmsAtrRow(dataTableAtr.NewTDmsAtrRow());
                            dataGridViewAtr.CurrentCell = dataGridViewAtr.Rows[0].Cells[1];
                            // Puts 0 in the isActive cell of the criteria row. RowValidating reads
                            // every non-null column of that row to build the filter.
                            dataGridViewAtr.CurrentRow.Cells[5].Value = 0;
                        }
                        break;
                    // Reloads every row that matches the active-only filter. It leaves search mode
                    // first if needed; otherwise it validates and saves any pending edit.
                    case (int)Command.FetchAll:
                        {
                            // Leaving search needs no validation, because the criteria row is
                            // discarded with the Clear below.
                            if (searchIsOn)
                            {
                                searchIsOn = false;
                                mode = GetMode((int)FrmDmsAttributes.Mode.DataEntry);
                                dataGridViewAtr.Columns["Selected"].ReadOnly = false;
                                ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Enabled = true;
                            }
                            else
                            {
                                dataGridViewAtr.Focus();
                                if (this.Validate() == false)
                                {
                                    return false;
                                }
                            }

                            string filter;
                            if (buttonHideInactive.Checked)
                            {
                                filter = "(isActive = 1)";
                            }
                            else
                            {
                                filter = "((isActive = 1) or (isActive = 0))";
                            }
                            // The table is cleared and the binding source detached while GetResult
                            // refills dataTableAtr, then the binding source is reattached.
                            dataTableAtr.Clear();
                            // The header checkbox is unticked so it matches the freshly loaded
                            // rows, none of which carry a Selected value.
                            tDmsAtrBindingSource.DataSource = null;
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                            XmlNode test = Program.proxyDms.Atr_GetDataByWhere(Program.AppSessionId, currentComId, filter);
                            object result = this.dataTableAtr;
                            VELTEVIKCommunicator.GetResult(this, test, ref result);
                            tDmsAtrBindingSource.DataSource = dataTableAtr;
                            dataGridViewAtr.Focus();
                            // Mono's grid breaks when the current cell is put on the new-row placeholder of an empty bound list.
                            if (dataTableAtr.Count > 0)
                                dataGridViewAtr.CurrentCell = dataGridViewAtr.Rows[0].Cells[1];
                        }
                        break;
                    // Collects the Atr_id of every ticked row and opens the export dialog. If that
                    // yields a company list, it starts backgroundWorker1 with a dictionary holding
                    // both lists. Export is refused with message 20006 during search, and with
                    // message 20007 when nothing is ticked.
                    case (int)Command.Export:
                        if (searchIsOn == true)
                        {
                            Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                            uiMessageArgs.Add("Entity", "Attributes");
                            VELTEVIKMessenger.FlashMessage("20006", uiMessageArgs);
                            return false;
                        }
                        dataGridViewAtr.Focus();
                        if (this.Validate() == false)
                        {
                            return false;
                        }
                        FrmCmnImportExport frmExport = new FrmCmnImportExport();
                        attributes = new List<int>();
                        // Only rows whose Selected cell equals TrueValue are taken; the
                        // placeholder has a null value and is skipped.
                        foreach (DataGridViewRow row in dataGridViewAtr.Rows)
                        {
                            DataGridViewCheckBoxCell chk = row.Cells[0] as DataGridViewCheckBoxCell;
                            // The comparison ignores case because the header checkbox writes
                            // bool.ToString(), "True", while TrueValue is "true".
                            if (chk.Value != null && chk.Value.ToString().ToLower() == chk.TrueValue.ToString().ToLower())
                            {
                                DataRowView dataRowViewForExport = (DataRowView)row.DataBoundItem;
                                MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow currentTDmsAtrRowForExport = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataRowViewForExport.Row;
                                attributes.Add(currentTDmsAtrRowForExport.Atr_id);
                            }
                        }
                        if (attributes.Count == 0)
                        {
                            Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                            uiMessageArgs.Add("Entity", "Attributes");
                            uiMessageArgs.Add("Purpose", "Export");
                            VELTEVIKMessenger.FlashMessage("20007", uiMessageArgs);
                            uiMessageArgs.Clear();
                            return false;
                        }
                        {
                            Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                            uiArgs.Add(FrmCmnImportExport.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                            uiArgs.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectType.ToString(), FrmCmnImportExport.ObjectType.Attributes);
                            uiArgs.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectList.ToString(), attributes);
                            CallForm(frmExport, CallingType.Dialog, FrmCmnImportExport.PurposeForCalling.Export.ToString(), uiArgs);

                            // companyList is replaced only when the dialog returns a CompanyList
                            // entry.
                            if (frmExport.resultArgs.ContainsKey(FrmCmnImportExport.InitialingArgumentNames.CompanyList.ToString()))
                            {
                                companyList = (List<int>)frmExport.resultArgs[FrmCmnImportExport.InitialingArgumentNames.CompanyList.ToString()];
                            }
                            uiArgs.Clear();
                        }
                        // The marquee bar only shows that work is running; ProgressChanged still
                        // sets Value.
                        if (companyList != null)
                        {
                            statusProcess.Text = "Exporting Attributes... Please wait...";
                            statusProcess.Visible = true;
                            progressBar1.Visible = true;
                            progressBar1.Style = ProgressBarStyle.Marquee;
                            progressBar1.MarqueeAnimationSpeed = 75;
                            Dictionary<string, object> argument = new Dictionary<string, object>();
                            argument.Add("Company List", companyList);
                            argument.Add("Attribute List", attributes);
                            // No background work starts once a close has begun; _closeClick is set
                            // by WndProc, buttonClose_Click and FormClosing.
                            if (!_closeClick)
                            {
                                backgroundWorker1.RunWorkerAsync(argument);
                            }
                        }
                        break;
                    // Opens the import dialog, then reloads the domains and the attribute list.
                    case (int)Command.Import:
                        {
                            Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                            FrmCmnImportExport frmImport = new FrmCmnImportExport();
                            uiArgs.Add(FrmCmnImportExport.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                            uiArgs.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectType.ToString(), FrmCmnImportExport.ObjectType.Attributes);
                            CallForm(frmImport, CallingType.Dialog, FrmCmnImportExport.PurposeForCalling.Import.ToString(), uiArgs);
                            // The domain list is cleared and reloaded before FetchAll so the
                            // Domain combo can map every Dmn_id the refetched rows carry.
                            tCmnDmnBindingSource.Sort = null;
                            tCmnDmnBindingSource.DataSource = null;
                            dataTableDmn.Clear();
                            XmlNode testNode = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
                            object result = dataTableDmn;
                            VELTEVIKCommunicator.GetResult(this, testNode, ref result);
                            tCmnDmnBindingSource.DataSource = dataTableDmn;
                            tCmnDmnBindingSource.Sort = "Dmn_id";
                            // FetchAll also validates or leaves search mode as described there,
                            // and it repopulates the grid with the filter.
                            ExecuteCommand((int)Command.FetchAll);
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                        }
                        break;
                    // Prepares for a new row. Search mode is dropped together with its criteria
                    // row; otherwise the current row is validated and saved first. The current
                    // cell then moves to the last grid row.
                    case (int)Command.NewMaster:
                        // AcceptChanges after Clear leaves no pending state from the criteria row.
                        if (searchIsOn)
                        {
                            dataTableAtr.Clear();
                            tDmsAtrBindingSource.DataSource = null;
                            dataTableAtr.AcceptChanges();
                            searchIsOn = false;
                            mode = GetMode((int)FrmDmsAttributes.Mode.DataEntry);
                            tDmsAtrBindingSource.DataSource = dataTableAtr;
                            dataGridViewAtr.Columns["Selected"].ReadOnly = false;
                            ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Enabled = true;
                        }
                        else
                        {
                            dataGridViewAtr.Focus();
                            if (this.Validate() == false)
                            {
                                return false;
                            }
                        }
                        // With row adding on, the last grid row is the placeholder, so column 1
                        // there is where a new name is typed.
                        if (dataGridViewAtr.CurrentRow != null)
                        {
                            dataGridViewAtr.CurrentRow.Cells["isActive"].ReadOnly = true;
                            dataGridViewAtr.CurrentCell = dataGridViewAtr[1, dataGridViewAtr.RowCount - 1];
                        }
                        break;
                    // Deletes every row ticked in Selected, not only the current row. Each ticked
                    // row goes through the same checks, confirmation and server delete as a user
                    // deletion. Nothing happens during search or when there is no current row.
                    case (int)Command.RemoveMaster:
                        if (searchIsOn)
                        {
                            return false;
                        }
                        if (dataGridViewAtr.CurrentRow == null)
                        {
                            return false;
                        }
                        DataRowView currentRow = null;
                        // Set before touching the current row, so CellEndEdit and RefreshMaster
                        // stay out of the way while rows are cancelled or removed.
                        deletionOn = true;
                        // The placeholder's pending input is simply cancelled.
                        if (dataGridViewAtr.CurrentRow.IsNewRow)
                        {
                            dataGridViewAtr.CancelEdit();
                        }
                        else
                        {
                            bool takeCurrentRow = true;
                            try
                            {
                                currentRow = (DataRowView)dataGridViewAtr.CurrentRow.DataBoundItem;
                            }
                            catch (IndexOutOfRangeException)
                            {
                                takeCurrentRow = false;
                                dataGridViewAtr.CurrentCell = dataGridViewAtr[0, 1];
                            }
                            if (currentRow == null)
                            {
                                takeCurrentRow = false;
                                dataGridViewAtr.CancelEdit();
                            }
                            if (takeCurrentRow)
                            {
                                MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow currentTcmnuserDmnAtrRow = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)currentRow.Row;
                                if (currentTcmnuserDmnAtrRow == null)
                                {
                                    dataGridViewAtr.CancelEdit();
                                }
                                // A row with null ts has not been saved; its edit is cancelled,
                                // and an Added row is taken out of the grid.
                                if (currentTcmnuserDmnAtrRow.IstsNull())
                                {
                                    dataGridViewAtr.CancelEdit();
                                    if (currentTcmnuserDmnAtrRow.RowState == DataRowState.Added)
                                    {
                                        dataGridViewAtr.Rows.Remove(dataGridViewAtr.CurrentRow);
                                    }
                                }
                            }
                        }
                        this.ActiveControl = null;
                        dataGridViewAtr.Focus();
                        dataGridViewAtr.CurrentCell = dataGridViewAtr.CurrentRow.Cells[1];
                        // Ticked rows are gathered first, then deleted in a second loop, so
                        // removing rows does not disturb this enumeration of dataGridViewAtr.Rows.
                        List<DataGridViewRow> rows = new List<DataGridViewRow>();
                        foreach (DataGridViewRow row in dataGridViewAtr.Rows)
                        {
                            if (row != null && !row.IsNewRow)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells[0] as DataGridViewCheckBoxCell;
                                if (chk.Value != null && chk.Value.ToString().ToLower() == chk.TrueValue.ToString().ToLower())
                                {
                                    currentRow = (DataRowView)row.DataBoundItem;
                                    // A Proposed version means the row is in edit; the edit is
                                    // cancelled so it is not committed during deletion.
                                    if (currentRow.Row.HasVersion(DataRowVersion.Proposed))
                                    {
                                        dataGridViewAtr.CancelEdit();
                                    }
                                    rows.Add(row);
                                }
                            }
                        }
                        // Rows are handled in grid order. A row whose check is refused keeps its
                        // data and only loses its tick.
                        if (rows.Count > 0)
                        {
                            deletionOn = true;
                            for (int i = 0; i < rows.Count; i++)
                            {
                                DataGridViewRow row = rows[i]; 
                                if (row != null && !row.IsNewRow)
                                {
                                    // Passing null as sender runs the same handler as a user
                                    // deletion. It returns Cancel on refusal or on a No answer,
                                    // after the server delete has already happened otherwise.
                                    DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(row);
                                    dataGridViewAtr_UserDeletingRow(null, e);
                                    if (!e.Cancel)
                                    {
                                        DataRowView dataGridViewDataRow = (DataRowView) row.DataBoundItem;
                                        if (dataGridViewDataRow != null)
                                        {
                                            // Detached rows are not in the table, so they are
                                            // removed from the grid instead.
                                            if (dataGridViewDataRow.Row.RowState == DataRowState.Detached)
                                            {
                                                dataGridViewAtr.Rows.Remove(row);
                                            }
                                            else
                                            {
                                                dataTableAtr.Rows.Remove(dataGridViewDataRow.Row);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // IndexOf finds the row's present index; a row no longer
                                        // in the grid gives -1 and is skipped.
                                        int index = dataGridViewAtr.Rows.IndexOf(row);
                                        if (index != -1)
                                        {
                                            dataGridViewAtr.Rows[index].Cells[0].Value = false;
                                        }
                                    }
                                }
                            }
                            // AcceptChanges makes the removed rows final locally, because the
                            // server delete has already been done in UserDeletingRow.
                            dataTableAtr.AcceptChanges();
                        }
                        deletionOn = false;
                        ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                        dataGridViewAtr.Focus();
                        break;
                }
            }
            catch (Exception exception)
            {
                if (!(exception is VELTEVIKException))
                {
                    VELTEVIKMessenger.FlashMessage(exception);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The array has 12 slots, indexed by the Command values. Refetch and FetchAll get no hint,
        /// and slots 10 and 11 stay null.
        /// </summary>
        protected override string[] InitializeCommandHints()
        {
            string[] baseCommands = new string[12];
            baseCommands[(int)Command.CancelChanges] = "Cancel Changes";
            baseCommands[(int)Command.ExecuteSearch] = "Execute Search";
            baseCommands[(int)Command.NewMaster] = "Add New Attribute";
            baseCommands[(int)Command.RemoveMaster] = "Remove Attribute";
            baseCommands[(int)Command.SaveChanges] = "Save Changes";
            baseCommands[(int)Command.SearchMaster] = "Search Attribute";
            baseCommands[(int)Command.Export] = "Export Attributes";
            baseCommands[(int)Command.Import] = "Import Attributes";
            return baseCommands;
        }

        /// <summary>
        /// Checks one grid row in a fixed order: name present, name pattern, domain, datatype and
        /// isActive present, and new rows must be active. The first failure shows a message,
        /// usually moves to the bad cell and opens its editor, and returns false. During search it
        /// returns false at once, so SaveChanges fails while searching.
        /// </summary>
        private bool ValidateRowAtr(int rowIndex)
        {
            // Rejects any validation during search: the row holds criteria, not a record.
            if (searchIsOn)
            {
                return false;
            }
            DataGridViewRow dataGridViewRow = dataGridViewAtr.Rows[rowIndex]; 

            DataRowView dataGridViewDataRowView = (DataRowView)dataGridViewRow.DataBoundItem;
            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow dataGridViewRowAtr = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataGridViewDataRowView.Row;

            // A name of only spaces counts as empty, because Trim makes it "".
            if (dataGridViewRowAtr.IsNull("Atr_name") || dataGridViewRowAtr.Atr_name.Trim() == "")
            { 
                Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                uiMessageArgs.Add("Entity", "Attribute");
                uiMessageArgs.Add("Field", "Attribute Name");
                VELTEVIKMessenger.FlashMessage("20002", uiMessageArgs);
                dataGridViewAtr.CurrentCell = dataGridViewRow.Cells["Atr_name"];
                dataGridViewAtr.BeginEdit(false);
                return false;
            }
            string attributeName = dataGridViewRowAtr.Atr_name;
            attributeName = attributeName.Trim();
            // Regex.Match returns the first, leftmost match, so comparing its Value with the whole
            // trimmed name turns the pattern into a full-string test. "Name_" matches only "Name"
            // and fails.
            Match ruleMatch = Regex.Match(attributeName, namePattern);
            if (!ruleMatch.Success || ruleMatch.Value != attributeName)
            {
                Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                uiArgs.Add("Field", "Attribute Name");
                uiArgs.Add("Format", "[alphabet], followed by [alphanumerics, blanks, underscores, double quotes] and end with [alphanumeric]");
                VELTEVIKMessenger.FlashMessage("20003", uiArgs);
                return false;
            }
            if (dataGridViewRowAtr.IsNull("Dmn_id"))
            {
                Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                uiMessageArgs.Add("Entity", "Attribute");
                uiMessageArgs.Add("Field", "Domain");
                VELTEVIKMessenger.FlashMessage("20002", uiMessageArgs);
                // The focus moves to the Domain cell unless the user is on the name cell.
                if (dataGridViewAtr.CurrentCell != dataGridViewRow.Cells["Atr_name"])
                {
                    dataGridViewAtr.CurrentCell = dataGridViewRow.Cells["Dmn_id"];
                    dataGridViewAtr.BeginEdit(false);
                }
                return false;
            }
            if (dataGridViewRowAtr.IsNull("Datatype_id"))
            {
                Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                uiMessageArgs.Add("Entity", "Attribute");
                uiMessageArgs.Add("Field", "Datatype");
                VELTEVIKMessenger.FlashMessage("20002", uiMessageArgs);
                dataGridViewAtr.CurrentCell = dataGridViewRow.Cells["Datatype_id"];
                dataGridViewAtr.BeginEdit(false);
                return false;
            }
            if (dataGridViewRowAtr.IsNull("isActive"))
            {
                Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                uiMessageArgs.Add("Entity", "Attribute");
                uiMessageArgs.Add("Field", "Status");
                VELTEVIKMessenger.FlashMessage("20002", uiMessageArgs);
                dataGridViewAtr.CurrentCell = dataGridViewRow.Cells["isActive"];
                dataGridViewAtr.BeginEdit(false);
                return false;
            }
            
            // Rows whose Atr_id is -1 must be active. isActive's ToString gives "False" for false,
            // which lowers to "false" and fails the check.
            if (dataGridViewRowAtr.Atr_id == -1)
            {
               if (dataGridViewRowAtr.isActive.ToString().ToLower() == "false".ToLower() || dataGridViewRowAtr.IsNull("isActive"))
               {                  
                    Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                    uiArgs.Add("Entity", "Attribute");
                    VELTEVIKMessenger.FlashMessage("20032", uiArgs);
                    dataGridViewAtr.CurrentCell = dataGridViewRow.Cells["isActive"];
                    dataGridViewAtr.BeginEdit(false);
                    return false;
                }
            }           
            return true;
        }

        /// <summary>
        /// Decides whether a row may be deleted and, if so, deletes it on the server before the
        /// grid or RemoveMaster removes it locally. Unbound, Detached and Added rows return at once
        /// with Cancel untouched, so they go without a server call. A saved row is refused when a
        /// document class or a document refers to it, or when the user answers No to message 20012.
        /// </summary>
        private void dataGridViewAtr_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DataRowView dataGridViewDataRowView = (DataRowView)e.Row.DataBoundItem;
                if (dataGridViewDataRowView == null)
                {
                    return;
                }
              
                // A Detached row exists only in the grid and has nothing on the server to delete.
                if (dataGridViewDataRowView.Row.RowState == DataRowState.Detached)
                {
                    return;
                }
                if (dataGridViewDataRowView == null)
                {
                    return;
                }
                MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow dataGridViewRowAtr = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataGridViewDataRowView.Row;               
                if (dataGridViewRowAtr.RowState == DataRowState.Detached)
                {
                    return;
                }
                // An Added row has not been saved, so local removal is enough.
                if (dataGridViewRowAtr.RowState == DataRowState.Added)
                {
                    return;
                }
                // The two reference checks run in order, document classes first; either one being
                // true cancels with message 20009.
                XmlNode test = Program.proxyDms.Atr_IsReferredByAnyDoctype(Program.AppSessionId, currentComId, Convert.ToInt32(dataGridViewRowAtr.Atr_id));

                bool result = false;
                object result1 = result; 
                VELTEVIKCommunicator.GetResult(this, test, ref result1);
                result = Convert.ToBoolean(result1);
                Dictionary<string, object> uiArgs = new Dictionary<string, object>(); 
                if (result)
                {
                    uiArgs.Add("Entity", "Attribute : " + dataGridViewRowAtr.Atr_name.Trim());
                    uiArgs.Add("Association", "Document Classes");
                    VELTEVIKMessenger.FlashMessage("20009", uiArgs);
                    uiArgs.Clear();
                    e.Cancel = true;
                    return;
                }
                test = Program.proxyDms.Atr_IsReferredByAnyDoc(Program.AppSessionId, currentComId, Convert.ToInt32(dataGridViewRowAtr.Atr_id));

                result = false;
                result1 = result;
                VELTEVIKCommunicator.GetResult(this, test, ref result1);
                result = Convert.ToBoolean(result1);
                if (result)
                {
                    uiArgs.Add("Entity", "Attribute : " + dataGridViewRowAtr.Atr_name.Trim());
                    uiArgs.Add("Association", "Documents");
                    VELTEVIKMessenger.FlashMessage("20009", uiArgs);
                    uiArgs.Clear();
                    e.Cancel = true;
                    return;
                }
                
                uiArgs.Add("Entity", "Attribute : " + dataGridViewRowAtr.Atr_name.Trim());
                // Asks for confirmation only after both reference checks have passed.
                DialogResult confirm = VELTEVIKMessenger.FlashMessage("20012", uiArgs);
                uiArgs.Clear();
                if (confirm == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                // ts is sent with the id, and the delete runs only after the confirmation.
                test = Program.proxyDms.Atr_DeleteRecord(Program.AppSessionId, currentComId,
                dataGridViewRowAtr.Atr_id, dataGridViewRowAtr.ts);
                result = false;
                result1 = result;
                VELTEVIKCommunicator.GetResult(this, test, ref result1);
            }
            catch (Exception ex)
            {
                // Error codes 90002 and 90007 let the local removal go ahead, and 90007 is shown
                // first. Any other VELTEVIKException cancels without a message here, while
                // non-VELTEVIK exceptions are shown and cancel.
                if (ex is VELTEVIKException)
                {
                    VELTEVIKException test = (VELTEVIKException)ex;
                    // For these two codes Cancel is set to false, so the grid or RemoveMaster
                    // still removes the row.
                    if (test.AppErrorCode == "90002" || test.AppErrorCode == "90007")
                    {
                        if (test.AppErrorCode == "90007")
                        {
                            VELTEVIKMessenger.FlashMessage(ex);
                        }
                        DataRowView drv = (DataRowView)this.tDmsAtrBindingSource.Current;
                        if (drv == null)
                        {                            
                            return;
                        }
                        e.Cancel = false; 
                        return;
                    }
                }
                else
                {
                    VELTEVIKMessenger.FlashMessage(ex);
                }
                // Reached for every exception not handled above, so the row stays.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Asks the server whether the binding source's current row still exists with its ts. If
        /// not, it shows message 20010, reloads or drops the row through RefreshMaster and sets
        /// viewRefreshed. Rows with null ts, or an unbound form, skip the server call. CellEndEdit,
        /// MouseClick on a cell, DoubleClick in Maintenance and buttonAssociate_Click call it.
        /// </summary>
        private void RefreshIfRequired()
        {
            viewRefreshed = false;
            existanceChecked = false;
            // With no data source there is nothing to check.
            if (tDmsAtrBindingSource.DataSource == null)
            {
                existanceChecked = true;
                return;
            }
            // A position past the end is pulled back to the last row. With Count 3 and Position 3,
            // Position becomes 2, and the check waits for the next call.
            if (tDmsAtrBindingSource.Position >= tDmsAtrBindingSource.Count)
            {
                tDmsAtrBindingSource.Position = tDmsAtrBindingSource.Count - 1;
                return;
            }
            DataRowView tcmnuserDmnAtrView = (DataRowView)this.tDmsAtrBindingSource.Current;
            if (tcmnuserDmnAtrView == null)
            {
                return;
            }
            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow tCmnuserDmnAtrRow = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)tcmnuserDmnAtrView.Row;
            if (tCmnuserDmnAtrRow == null)
            {
                return;
            }
            if (!searchIsOn && !existanceChecked)
            {
                // A row without ts has never been saved, so there is nothing on the server to
                // compare.
                if (tCmnuserDmnAtrRow.IstsNull() == true)
                {
                    existanceChecked = true;
                    return;
                }
                // Both Atr_id and ts are sent; a false result means the record is gone or its ts
                // differs.
                XmlNode test = Program.proxyDms.Atr_IsExisting(Program.AppSessionId, currentComId,
                tCmnuserDmnAtrRow.Atr_id, tCmnuserDmnAtrRow.ts);
                bool result = false;
                object result1 = result;
                try
                {
                    VELTEVIKCommunicator.GetResult(this, test, ref result1);
                    result = Convert.ToBoolean(result1);
                    if (!result)
                    {
                        VELTEVIKMessenger.FlashMessage("20010");
                        viewRefreshed = true;
                        // RefreshMaster either copies the server's row in or removes the row when
                        // the server has none.
                        RefreshMaster();
                        if (dataGridViewAtr.CurrentCell != null && dataGridViewAtr.CurrentCell.ColumnIndex >= 0)
                        {
                            tcmnuserDmnAtrView = null;
                            try
                            {
                                tcmnuserDmnAtrView = (DataRowView)dataGridViewAtr.CurrentRow.DataBoundItem;
                            }
                            catch (IndexOutOfRangeException)
                            {
                            }
                            if (tcmnuserDmnAtrView != null)
                            {
                                // A current row left Detached after the reload is taken out of the
                                // grid.
                                if (tcmnuserDmnAtrView.Row.RowState == DataRowState.Detached)
                                {
                                    dataGridViewAtr.Rows.Remove(dataGridViewAtr.CurrentRow);
                                }
                            }
                        }
                        ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                        viewRefreshed = true;
                    }
                    existanceChecked = true;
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
        }

        /// <summary>
        /// Any move of the current row means the new row has not been checked yet.
        /// </summary>
        private void tDmsAtrBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            existanceChecked = false;
        }

        /// <summary>
        /// Fires when leaving a row, and through Validate when saving, searching or closing. The
        /// new-row placeholder is discarded. During search the criteria row becomes a server filter
        /// and the results replace the table. Otherwise the row is validated and, if the grid has
        /// focus, saved through ExecuteCommand(SaveChanges); any failure sets e.Cancel and
        /// Program.exitApp false. The finally block clears _closeClick on every pass.
        /// </summary>
        private void dataGridViewAtr_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (tDmsAtrBindingSource.DataSource == null)
                {
                    return;
                }
                DataGridViewRow currentRow = dataGridViewAtr.Rows[e.RowIndex]; 
                // Leaving the placeholder cancels its edit and sets editCancelled, so CellEndEdit
                // ignores that row.
                if (dataGridViewAtr.Rows[e.RowIndex].IsNewRow == true)
                {
                    this.editCancelled = true;
                    dataGridViewAtr.CancelEdit();
                    return;
                }
                DataRowView drvNextEdit = null;
                try
                {
                    drvNextEdit = (DataRowView)currentRow.DataBoundItem;
                }
                catch (IndexOutOfRangeException)
                {
                }
                if (drvNextEdit == null)
                {
                    return;
                }
                // Builds the search from every non-null column of the criteria row. String columns
                // give a prefix match and Int32 columns an equality; columns of other types are
                // ignored.
                if (searchIsOn == true)
                {
                    if (drvNextEdit == null)
                    {
                        return;
                    }
                    string searchCriteria = "";
                    // Terms are joined by "and" with no spaces, which the parentheses keep valid:
                    // "(Atr_name like 'ab%')and(c = 3)".
                    for (int i = 0; i < drvNextEdit.Row.Table.Columns.Count; i++)
                    {
                        if (!drvNextEdit.Row.IsNull(i))
                        {
                            if (drvNextEdit.Row.Table.Columns[i].DataType.ToString().ToLower() == "System.String".ToLower())
                            {
                                if (searchCriteria != "")
                                {
                                    searchCriteria = searchCriteria + "and";
                                }
                                // Single quotes are doubled so the value stays inside the literal:
                                // O'Hare becomes (Atr_name like 'O''Hare%').
                                if (drvNextEdit.Row[i].ToString().Contains("'") == true)
                                {
                                    searchCriteria = searchCriteria + "(" + drvNextEdit.Row.Table.Columns[i].ColumnName + " like '" + drvNextEdit.Row[i].ToString().Replace("'", "''") + "%')";
                                }
                                else
                                {
                                    searchCriteria = searchCriteria + "(" + drvNextEdit.Row.Table.Columns[i].ColumnName + " like '" + drvNextEdit.Row[i] + "%')";
                                }
                            }
                            else if (drvNextEdit.Row.Table.Columns[i].DataType.ToString().ToLower() == "System.Int32".ToLower())
                            {
                                // An auto-increment column adds a term only when its value is
                                // above 0; other Int32 columns add one for any non-null value.
                                if (drvNextEdit.Row.Table.Columns[i].AutoIncrement)
                                {
                                    if (Convert.ToInt32(drvNextEdit.Row[i]) > 0)
                                    {
                                        if (searchCriteria != "")
                                        {
                                            searchCriteria = searchCriteria + "and";
                                        }
                                        searchCriteria = searchCriteria + "(" + drvNextEdit.Row.Table.Columns[i].ColumnName + " = " + drvNextEdit.Row[i] + ")";
                                    }
                                }
                                else
                                {
                                    if (searchCriteria != "")
                                    {
                                        searchCriteria = searchCriteria + "and";
                                    }
                                    searchCriteria = searchCriteria + "(" + drvNextEdit.Row.Table.Columns[i].ColumnName + " = " + drvNextEdit.Row[i] + ")";
                                }
                            }
                        }
                    }
                    // Empty criteria leave search mode on and the row unchanged.
                    if (searchCriteria == "")
                    {
                        return;
                    }
                    string filter;
                    if (buttonHideInactive.Checked)
                    {
                        filter = "(isActive = 1)";
                    }
                    else
                    {
                        filter = "((isActive = 1) or (isActive = 0))";
                    }
                    // The active filter comes first, giving for example "(isActive =
                    // 1)and(Atr_name like 'ab%')".
                    XmlNode test = Program.proxyDms.Atr_GetDataByWhere(Program.AppSessionId, currentComId, filter + "and" + searchCriteria);
                    searchIsOn = false;
                    mode = GetMode((int)FrmDmsAttributes.Mode.DataEntry);
                    dataGridViewAtr.Columns["Selected"].ReadOnly = false;
                    ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Enabled = true;
                    object result = this.dataTableAtr;
                    VELTEVIKCommunicator.GetResult(this, test, ref result);
                    // No matches shows message 20001; the grid is rebound either way and search
                    // mode has already ended.
                    if (dataTableAtr.Count == 0)
                    {
                        VELTEVIKMessenger.FlashMessage("20001");
                    }
                    tDmsAtrBindingSource.DataSource = dataTableAtr;
                    return;
                }
                // From here on the row is a real record being left or validated.
                this.editCancelled = false;
                {
                    // Program.exitApp false together with e.Cancel keeps the user on an invalid
                    // row.
                    bool validData = ValidateRowAtr(e.RowIndex);
                    if (!validData)
                    {
                        Program.exitApp = false;
                        e.Cancel = true;
                        return;
                    }
                }
                // Commits the row view's edit so SaveChanges sees the final values.
                drvNextEdit.EndEdit();
                // The row is saved only when focus is inside this grid, and
                // PrepareToAutoValidateData and FormClosing focus the grid before validating.
                // Program.exitApp reflects whether the save worked.
                if (IsGridFocused(dataGridViewAtr))
                {
                    {
                        bool executeResult = ExecuteCommand((int)Command.SaveChanges); 
                        if (!executeResult)
                        {
                            Program.exitApp = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            Program.exitApp = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
                Program.exitApp = false;
                e.Cancel = true;
             
            }
            finally
            {
                // Every row validation clears _closeClick. FormClosing sets it again after its own
                // Validate call.
                _closeClick = false;
            }
           
        }

        /// <summary>
        /// Walks up from the form's ActiveControl through its parents. The first DataGridView met
        /// decides the result, so focus inside a cell's editing control counts as focus on the
        /// grid.
        /// </summary>
        private bool IsGridFocused(DataGridView dataGridView)
        { 
             
            Control c = this.ActiveControl;
            while (c != null)
            {
                if (c is DataGridView)
                {
                    if (c == dataGridView)
                    { 
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                c = c.Parent;
            }
            return false;
        }
        
        /// <summary>
        /// Each lookup filters a fresh DataView on one value and reads row 0. With no match, dv[0]
        /// throws, so the name or id must exist in the loaded table.
        /// </summary>
        private int GetDatatypeId(string datatypeName)
        {
            DataView dv = new DataView(dataTableDatatype);
            dv.RowFilter = string.Format("Datatype_name='{0}'", datatypeName);
            return Convert.ToInt32(dv[0]["Datatype_id"]);
        }

        private string GetDatatypeName(int datatypeId)
        {
            DataView dv = new DataView(dataTableDatatype);
            dv.RowFilter = string.Format("Datatype_id={0}", datatypeId);
            return dv[0]["Datatype_name"].ToString();
        }

        private string GetDomainName(int dmnId)
        {
            DataView dv = new DataView(dataTableDmn);
            dv.RowFilter = string.Format("Dmn_id={0}", dmnId);
            return dv[0]["Dmn_name"].ToString();
        }
         
        private int GetDomainId(string dmnName)
        {
            DataView dv = new DataView(dataTableDmn);
            dv.RowFilter = string.Format("Dmn_name='{0}'", dmnName);
            return Convert.ToInt32(dv[0]["Dmn_id"]);   
        }

        /// <summary>
        /// Returns the Datatype_id the domain row carries. SaveChanges, error 90006 and
        /// CellValidating use it to keep a row's datatype equal to its domain's.
        /// </summary>
        private int GetDatatypeOfDomain(int dmnId)
        {
            DataView dv = new DataView(dataTableDmn);
            dv.RowFilter = string.Format("Dmn_id={0}", dmnId);
            int datatypeId=Convert.ToInt32(dv[0]["Datatype_id"]);
            dv.RowFilter = string.Empty;
            return datatypeId;
        }
        
        /// <summary>
        /// Runs when the user commits a Data Type combo choice, unless searching. For a saved row
        /// whose datatype changes, it refuses (message 20021, combo reset) when an archiving
        /// expression or a document refers to the attribute. Otherwise, if the row has a domain
        /// other than 1, it asks (message 20020): No resets the combo; Yes writes the new datatype
        /// and sets Dmn_id to 1.
        /// </summary>
        private void datatypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (searchIsOn)
            {
                return;
            }
            int datatypeId;
            // The combo's value is the Datatype_id, because the column's ValueMember is
            // Datatype_id.
            int newDatatypeId = Convert.ToInt32(gridCombobox.SelectedValue);
            DataRowView rowView = (DataRowView)this.tDmsAtrBindingSource.Current;
            // With no current row view, only an empty Dmn_id cell is filled with 1.
            if (rowView == null)
            {
                if (dataGridViewAtr.CurrentRow.Cells["Dmn_id"].Value.ToString() == "")
                {
                    dataGridViewAtr.CurrentRow.Cells["Dmn_id"].Value = 1;
                }
                return;
            }
            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow rowCurrent = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)rowView.Row;
            // The old datatype comes from the Proposed version if the row is in edit, else from
            // Current. If neither holds a value, the row gets domain 1 and the handler returns.
            if (rowView.Row.HasVersion(DataRowVersion.Proposed) && !rowView.Row.IsNull(rowView.Row.Table.Columns["Datatype_id"], DataRowVersion.Proposed))
            {
                datatypeId = Convert.ToInt32(rowView.Row["Datatype_id", DataRowVersion.Proposed]);
            }
            else if (rowView.Row.HasVersion(DataRowVersion.Current) && !rowView.Row.IsNull(rowView.Row.Table.Columns["Datatype_id"], DataRowVersion.Current))
            {
                datatypeId = Convert.ToInt32(rowView.Row["Datatype_id", DataRowVersion.Current]);
            }
            else
            {
                if (dataGridViewAtr.CurrentRow.Cells["Dmn_id"].Value.ToString() == "")
                {
                    dataGridViewAtr.CurrentRow.Cells["Dmn_id"].Value = 1;
                    dataGridViewAtr.InvalidateRow(dataGridViewAtr.CurrentRow.Index);                   
                }
                return;
            }
            // Rows with null ts have never been saved and skip the server reference checks.
            if (!rowCurrent.IstsNull() && (datatypeId != newDatatypeId))
            {
                XmlNode test = Program.proxyDms.Atr_IsReferredByAnyArchExpr(Program.AppSessionId, currentComId,
                Convert.ToInt32(rowView.Row["Atr_id"]));
                bool result = false;
                object result1 = result;
                VELTEVIKCommunicator.GetResult(this, test, ref result1);
                result = Convert.ToBoolean(result1);
                Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                if (result)
                {
                    uiArgs.Add("Entity", "Attribute");
                    uiArgs.Add("EntityVal", rowView.Row["Atr_name"].ToString());
                    uiArgs.Add("ValueFrom", GetDatatypeName(datatypeId));
                    uiArgs.Add("ValueTo", gridCombobox.Text);
                    uiArgs.Add("Associate", "Document Archiving Expression");
                    VELTEVIKMessenger.FlashMessage("20021", uiArgs);
                    // Resetting SelectedValue puts the combo back on the old datatype.
                    gridCombobox.SelectedValue = datatypeId;
                    return;
                }
                test = Program.proxyDms.Atr_IsReferredByAnyDoc(Program.AppSessionId, currentComId,
                   Convert.ToInt32(rowView.Row["Atr_id"]));
                result = false;
                result1 = result;
                VELTEVIKCommunicator.GetResult(this, test, ref result1);
                result = Convert.ToBoolean(result1);
                if (result)
                {
                    uiArgs.Add("Entity", "Attribute");
                    uiArgs.Add("EntityVal", rowView.Row["Atr_name"].ToString());
                    uiArgs.Add("ValueFrom", GetDatatypeName(datatypeId));
                    uiArgs.Add("ValueTo", gridCombobox.Text);
                    uiArgs.Add("Associate", "Documents");
                    VELTEVIKMessenger.FlashMessage("20021", uiArgs);
                    gridCombobox.SelectedValue = datatypeId;
                    return;
                }
                
            }
            // A row on domain 1, or with no domain, keeps the new datatype through the normal cell
            // commit, with no question asked. Example: a row on domain 4 switching datatype gets,
            // on Yes, Datatype_id set to the new value and Dmn_id 1.
            if (!rowCurrent.IsNull("Dmn_id") && rowCurrent.Dmn_id != 1)
            {
                Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                uiArgs.Add("Entity", "Attribute");
                uiArgs.Add("EntityVal", rowView.Row["Atr_name"].ToString());
                uiArgs.Add("ValueFrom", GetDatatypeName(datatypeId));
                uiArgs.Add("ValueTo", gridCombobox.Text);
                uiArgs.Add("Associate", "Domain");
                DialogResult confirm = VELTEVIKMessenger.FlashMessage("20020", uiArgs);
                if (confirm == DialogResult.No)
                {
                    gridCombobox.SelectedValue = datatypeId;
                    return;
                }
                // Datatype and domain are written to the DataRow directly, then the row is
                // repainted so the cells show them.
                rowCurrent.Datatype_id = newDatatypeId;
                rowCurrent.Dmn_id = 1;
                dataGridViewAtr.InvalidateRow(dataGridViewAtr.CurrentRow.Index); 
            }
        }

        /// <summary>
        /// Starts an edit on the current row view when a domain is picked, unless searching.
        /// </summary>
        private void domainComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (searchIsOn)
            {
                return;
            }
            DataRowView rowView = (DataRowView)this.tDmsAtrBindingSource.Current;
            if (rowView == null)
            {
                return;
            }
            // CellValidating on the Domain column acts only when the row view IsEdit or IsNew, and
            // this BeginEdit sets IsEdit.
            rowView.BeginEdit();
        }
        
        /// <summary>
        /// Hooks the shared combo editing control when a Data Type or Domain cell opens. The grid
        /// reuses one editing control, so both SelectionChangeCommitted handlers are removed before
        /// the one for this column is added, and the handler never runs twice or for the wrong
        /// column.
        /// </summary>
        private void dataGridViewAtr_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewRow row = dataGridViewAtr.CurrentRow;
            if (row.Cells[dataGridViewAtr.CurrentCell.ColumnIndex].OwningColumn == dataGridViewAtr.Columns["Datatype_id"])
            {
                {
                    if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
                    {
                        gridCombobox = e.Control as DataGridViewComboBoxEditingControl;
                        // In the Data Type branch the Validating handler is removed as well.
                        gridCombobox.Validating -= new CancelEventHandler(gridCombobox_Validating);
                        gridCombobox.SelectionChangeCommitted -= new EventHandler(domainComboBox_SelectionChangeCommitted);
                        gridCombobox.SelectionChangeCommitted -= new EventHandler(datatypeComboBox_SelectionChangeCommitted);
                        gridCombobox.SelectionChangeCommitted += new EventHandler(datatypeComboBox_SelectionChangeCommitted);

                    }
                }
            }
            else if (row.Cells[dataGridViewAtr.CurrentCell.ColumnIndex].OwningColumn == dataGridViewAtr.Columns["Dmn_id"])
            {
                if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
                {
                    gridCombobox = e.Control as DataGridViewComboBoxEditingControl;
                    // The Domain drop-down shows at most 8 items and starts closed.
                    gridCombobox.MaxDropDownItems = 8;
                    gridCombobox.DroppedDown = false;
                    gridCombobox.SelectionChangeCommitted -= new EventHandler(datatypeComboBox_SelectionChangeCommitted);                          
                    gridCombobox.SelectionChangeCommitted -= new EventHandler(domainComboBox_SelectionChangeCommitted);
                    gridCombobox.SelectionChangeCommitted += new EventHandler(domainComboBox_SelectionChangeCommitted);
                    gridCombobox.Validating += new CancelEventHandler(gridCombobox_Validating);
                }
            }
        }

        private void gridCombobox_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Collects the Atr_id of every ticked row and starts the worker with that List&lt;int&gt;,
        /// the argument type DoWork expects on the Import path. With nothing ticked it shows
        /// message 20007. A second click while the worker runs makes RunWorkerAsync throw
        /// InvalidOperationException, which is caught below and shown.
        /// </summary>
        private void buttonStartImporting_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> attributes = new List<int>();
                foreach (DataGridViewRow row in dataGridViewAtr.Rows)
                {
                    // The cell is looked up by column name here, so this does not depend on column
                    // order.
                    DataGridViewCheckBoxCell chk = row.Cells["Selected"] as DataGridViewCheckBoxCell;
                    if (chk.Value != null && chk.Value.ToString().ToLower() == chk.TrueValue.ToString().ToLower())
                    {
                        DataRowView dataRowViewForExport = (DataRowView)row.DataBoundItem;
                        MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow currentTDmsAtrRowForExport = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataRowViewForExport.Row;
                        attributes.Add(currentTDmsAtrRowForExport.Atr_id);
                    }
                }
                if (attributes.Count == 0)
                {
                    Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                    uiMessageArgs.Add("Entity", "Attributes");
                    uiMessageArgs.Add("Purpose", "Import");
                    VELTEVIKMessenger.FlashMessage("20007", uiMessageArgs);
                    uiMessageArgs.Clear();
                    return;
                }
                statusProcess.Text = "Importing Attributes... Please wait...";
                statusProcess.Visible = true;
                progressBar1.Visible = true;
                progressBar1.Style = ProgressBarStyle.Marquee;
                progressBar1.MarqueeAnimationSpeed = 75;
                // No work starts once a close has begun.
                if (!_closeClick)
                {
                    // Progress, completion and closing are handled in ProgressChanged and
                    // RunWorkerCompleted.
                    backgroundWorker1.RunWorkerAsync(attributes);
                }
            }
            catch (Exception exception)
            {
                if (!(exception is VELTEVIKException))
                {
                    VELTEVIKMessenger.FlashMessage(exception);
                }
            }
        }

        /// <summary>
        /// Sends one export call for the given Atr_ids from comIdFrom to comIdTo. A
        /// VELTEVIKException is shown and swallowed, so the export loop in DoWork goes on to the
        /// next company; other exceptions propagate into the worker's e.Error.
        /// </summary>
        public static void ExportAttribute(int comIdTo, int comIdFrom, List<int> attributes)
        {
            try
            {
                Program.proxyDms.Atr_Export(Program.AppSessionId, comIdTo, comIdFrom, attributes.ToArray());
            }
            catch (Exception exception)
            {
                if (exception is VELTEVIKException)
                {
                    VELTEVIKMessenger.FlashMessage(exception);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// In Maintenance and AddNew, handles a click on the isActive box of a saved row that is
        /// currently active. If a document class refers to the attribute, the user must confirm
        /// (message 20017) or the edit is cancelled. Otherwise the change is committed at once.
        /// </summary>
        private void dataGridViewAtr_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (purposeForCalling == PurposeForCalling.AssociatingToDocumentTypes || purposeForCalling == PurposeForCalling.Import)
                return;
            if (e.RowIndex == -1)
                return;
            if (viewRefreshed)
                return;
            // Column 5 is isActive.
            if (e.ColumnIndex == 5)
            {
                if (dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value == null)
                    return;
                // Value still holds the committed value when the content click arrives, so "true"
                // means the user is unticking an active attribute.
                if (dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value.ToString().ToLower() == "true".ToLower())
                {
                    DataRowView dataGridViewArchiveDataRowView = null;
                    try
                    {
                        dataGridViewArchiveDataRowView = (DataRowView)dataGridViewAtr.Rows[e.RowIndex].DataBoundItem;
                    }
                    catch (IndexOutOfRangeException) { }
                    if (dataGridViewArchiveDataRowView == null)
                        return;
                    MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow dataGridViewRowAtr;
                    dataGridViewRowAtr = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataGridViewArchiveDataRowView.Row;
                    // Rows with Atr_id below 1 are skipped.
                    if (Convert.ToInt32(dataGridViewRowAtr.Atr_id) < 1)
                        return;
                    XmlNode test = Program.proxyDms.Atr_IsReferredByAnyDoctype(Program.AppSessionId, currentComId, Convert.ToInt32(dataGridViewRowAtr.Atr_id));

                    bool result = false;
                    object result1 = result; 
                    VELTEVIKCommunicator.GetResult(this, test,
                        ref result1);
                    result = Convert.ToBoolean(result1);

                    if (result)
                    {
                        Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                        uiArgs.Add("Entity", "Attribute");
                        uiArgs.Add("Associate", "Document Classes");
                        DialogResult confirm = VELTEVIKMessenger.FlashMessage("20017", uiArgs);
                        uiArgs.Clear();
                        if (confirm == DialogResult.No)
                        {
                            dataGridViewAtr.CancelEdit();
                            return;
                        }
                    }

                    // Commits the checkbox right away so the new value reaches the DataRow without
                    // waiting for the cell to lose focus.
                    dataGridViewAtr.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Replaces dataTableAtr with a new table filled from the prospect call for documentTypeId
        /// and rebinds it. Anything held in the old table, ticks or edits, is dropped.
        /// </summary>
        private void RefreshMasterAfterMap()
        {
            dataTableAtr = new MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
            XmlNode test = null;       
            test = Program.proxyDms.Doctype_GetDoctypeProspect(Program.AppSessionId, currentComId, documentTypeId);
            
            object result = this.dataTableAtr;
            VELTEVIKCommunicator.GetResult(this, test, ref result);
            // The position is reset before the new table is bound.
            tDmsAtrBindingSource.Position = 0;
            tDmsAtrBindingSource.DataSource = dataTableAtr;
        }
        
        /// <summary>
        /// Reloads dataTableDmn with the binding source detached, then reattaches it sorted by
        /// Dmn_id.
        /// </summary>
        private void RefreshDomains()
        {            
            tCmnDmnBindingSource.Sort = null; 
            tCmnDmnBindingSource.DataSource = null;
            XmlNode testNode = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
            object result = dataTableDmn;
            VELTEVIKCommunicator.GetResult(this, testNode, ref result);
            tCmnDmnBindingSource.DataSource = dataTableDmn;
            tCmnDmnBindingSource.Sort = "Dmn_id";
        }

        /// <summary>
        /// Yellow cells show that the grid holds search criteria.
        /// </summary>
        private void dataGridViewAtr_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (searchIsOn)
            {
                e.CellStyle.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// The toolbar handlers each run one Command. ExecuteCommand catches its own exceptions, so
        /// the catch here only sees exceptions thrown outside it.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.NewMaster);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        private void buttonRefetch_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.Refetch);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.SearchMaster);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            } 
        }

        /// <summary>
        /// Closing goes through FrmDmsAttributes_FormClosing, which validates the grid.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.RemoveMaster);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        private void buttonFetchAll_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.FetchAll);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.Export);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteCommand((int)Command.Import);
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        /// <summary>
        /// Marks the close first, so no background work starts, then focuses the grid so closing
        /// validates and saves the current row.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                _closeClick = true;
                dataGridViewAtr.Focus();
                this.Close();
            }
            catch (Exception exception)
            {
                VELTEVIKMessenger.FlashMessage(exception);
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before this runs. This only shows message 20011
        /// and swaps the text; the new filter is used at the next fetch, such as Fetch All. The
        /// text stays in step with Checked: "Show Active" goes with Checked, which fetches active
        /// rows only.
        /// </summary>
        private void buttonHideInactive_Click(object sender, EventArgs e)
        {
            VELTEVIKMessenger.FlashMessage("20011");
            if (this.buttonHideInactive.Text == "Show Active")
            {
                this.buttonHideInactive.Text = "Show All";
                this.buttonHideInactive.ToolTipText = "Show All Attributes";
            }
            else
            {
                this.buttonHideInactive.Text = "Show Active";
                this.buttonHideInactive.ToolTipText = "Show Active Attributes";
            }
        }

        /// <summary>
        /// After a cell edit on a bound row, checks that the record still exists on the server.
        /// This is skipped during deletion, after a refresh, or after the placeholder was
        /// discarded.
        /// </summary>
        private void dataGridViewAtr_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (deletionOn)
                return;
            if (viewRefreshed)
                return;
            if (editCancelled)
                return;
            {
                // The placeholder has nothing on the server to check.
                if (dataGridViewAtr.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }
                try
                {
                    DataRowView dataGridViewArchiveDataRowView = (DataRowView)dataGridViewAtr.Rows[e.RowIndex].DataBoundItem; 
                    if (dataGridViewArchiveDataRowView.Row.RowState != DataRowState.Detached)
                    {
                        RefreshIfRequired();
                    }
                }
                catch (IndexOutOfRangeException) { }
            }
        }

        /// <summary>
        /// In Maintenance a double click checks the row against the server; in association it acts
        /// like the Associate button.
        /// </summary>
        private void dataGridViewAtr_DoubleClick(object sender, EventArgs e)
        {
            if (purposeForCalling == PurposeForCalling.Maintenance)
            {
                RefreshIfRequired();
            }
            else if (purposeForCalling == PurposeForCalling.AssociatingToDocumentTypes)
            {
                buttonAssociate_Click(null, null);
            }
        }

        /// <summary>
        /// Copies the header checkbox state into the Selected cell of every bound row. The current
        /// edit is committed first, or cancelled for unbound and Detached rows, so the loop's
        /// writes are not overwritten. Nothing happens with no rows or no current row.
        /// </summary>
        private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
        {
            if (dataGridViewAtr.RowCount == 0)
            {
                return;
            }
            if (dataGridViewAtr.CurrentRow == null)
                return;
            try
            {
                DataRowView dataGridViewDataRowView = null;
                try
                {
                    dataGridViewDataRowView = (DataRowView)dataGridViewAtr.CurrentRow.DataBoundItem;
                }
                catch (IndexOutOfRangeException) { }
                // A null bound item is the placeholder, whose input is cancelled.
                if (dataGridViewDataRowView == null)
                {
                    dataGridViewAtr.CancelEdit();
                }
                else
                {
                    if (dataGridViewDataRowView.Row.RowState == DataRowState.Detached)
                        dataGridViewAtr.CancelEdit();
                    else
                        dataGridViewAtr.EndEdit();
                } 
            }
            catch (IndexOutOfRangeException) 
            {
                dataGridViewAtr.CancelEdit();
            }
            // Each value is bool.ToString(), "True" or "False", which the Selected checks match
            // against TrueValue ignoring case.
            for (int i = 0; i < dataGridViewAtr.RowCount; i++)
            {
                if (dataGridViewAtr.Rows[i].IsNewRow)
                {
                    continue;
                }
                {
                    DataRowView dataGridViewDataRowView = null;
                    try
                    {
                        dataGridViewDataRowView = (DataRowView)dataGridViewAtr.Rows[i].DataBoundItem;
                    }
                    catch (IndexOutOfRangeException) { continue; }
                    // Rows whose bound item cannot be read are skipped by the continue above.
                    dataGridViewAtr[0, i].Value = ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked.ToString();
                }
            }

            dataGridViewAtr.EndEdit();
        }

        /// <summary>
        /// Outside search, fills an empty isActive with true on bound rows. isActive is made
        /// read-only on the placeholder and editable on other rows.
        /// </summary>
        private void dataGridViewAtr_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            editCancelled = false;
            if (searchIsOn)
            {
                return;
            }
            // Defaulting to true here means ValidateRowAtr's check that new rows are active passes
            // unless the user unticks the box.
            if (dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value == null && dataGridViewAtr.Rows[e.RowIndex].DataBoundItem != null)
            {
                dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value = true;
            }
            // The placeholder's isActive stays read-only until the row becomes a real row.
            if (dataGridViewAtr.Rows[e.RowIndex].IsNewRow)
            {
                dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].ReadOnly = true;
                return;
            }
            dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].ReadOnly = false;
        }

        /// <summary>
        /// Checks a Domain (column 2) change before it is accepted. For a saved row whose domain
        /// changes, it refuses (message 20013, combo reset) when an archiving expression or
        /// document refers to the attribute. Otherwise it writes Dmn_id and sets Datatype_id to
        /// match the domain. Column 0, unbound rows and search mode are skipped.
        /// </summary>
        private void dataGridViewAtr_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                return;
            }
            DataRowView dataGridViewDataRowView = (DataRowView)dataGridViewAtr.Rows[e.RowIndex].DataBoundItem;
            if (dataGridViewDataRowView == null)
            {
               e.Cancel = false;
               return;
            }
            if (searchIsOn == true)
            {
                return;
            }
            // Only the Domain column has checks here.
            if (e.ColumnIndex == 2)
            {
                int datatypeId;
                DataRowView rowView = (DataRowView)this.tDmsAtrBindingSource.Current;
                if (rowView == null)
                {
                    return;
                }
                // Acts only for rows in edit or new rows; domainComboBox_SelectionChangeCommitted
                // starts that edit.
                if (rowView.IsEdit == false && rowView.IsNew == false)
                {
                    return;
                }
                MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow rowCurrent = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)rowView.Row;
                // The shown name: Mono hands CellValidating the parsed value (the domain's id).
                string dmnName = Convert.ToString(dataGridViewAtr[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                int dmnId;
                // An empty domain name maps to domain id 1; a name is mapped to its id through
                // GetDomainId.
                if (dmnName == "")
                {
                    dmnId = 1;
                }
                else
                {
                    dmnId = GetDomainId(dmnName);
                }
                // For saved rows the variable datatypeId holds the row's old Dmn_id, taken from
                // Proposed or else Current. For unsaved rows it takes the new id, so the reference
                // checks are skipped.
                if (!rowCurrent.IstsNull())
                {
                    if (rowView.Row.HasVersion(DataRowVersion.Proposed) && !rowView.Row.IsNull(rowView.Row.Table.Columns["Dmn_id"], DataRowVersion.Proposed))
                    {
                        datatypeId = Convert.ToInt32(rowView.Row["Dmn_id", DataRowVersion.Proposed]);
                    }
                    else if (rowView.Row.HasVersion(DataRowVersion.Current) && !rowView.Row.IsNull(rowView.Row.Table.Columns["Dmn_id"], DataRowVersion.Current))
                    {
                        datatypeId = Convert.ToInt32(rowView.Row["Dmn_id", DataRowVersion.Current]);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    datatypeId = dmnId;
                }
                // The server checks run only when the domain really changes.
                if (datatypeId != dmnId)
                {
                    XmlNode test = Program.proxyDms.Atr_IsReferredByAnyArchExpr(Program.AppSessionId, currentComId,
                        Convert.ToInt32(rowView.Row["Atr_id"]));
                    bool result = false;
                    object result1 = result;
                    VELTEVIKCommunicator.GetResult(this, test, ref result1);
                    result = Convert.ToBoolean(result1);
                    if (result)
                    {
                        Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                        uiArgs.Add("Attribute", "Domain");
                        uiArgs.Add("Entity", "Attribute");
                        uiArgs.Add("EntityVal", rowView.Row["Atr_name"].ToString());
                        uiArgs.Add("ValueFrom", GetDomainName(datatypeId));
                        uiArgs.Add("ValueTo", gridCombobox.Text);
                        uiArgs.Add("Associate", "Document Archiving Expression");
                        VELTEVIKMessenger.FlashMessage("20013", uiArgs);
                        // The combo is set back to the old domain id.
                        gridCombobox.SelectedValue = datatypeId;
                        return;
                    }
                    test = Program.proxyDms.Atr_IsReferredByAnyDoc(Program.AppSessionId, currentComId,
                      Convert.ToInt32(rowView.Row["Atr_id"]));
                    result = false;
                    result1 = result;
                    VELTEVIKCommunicator.GetResult(this, test, ref result1);
                    result = Convert.ToBoolean(result1);
                    if (result)
                    {
                        Dictionary<string, object> uiArgs = new Dictionary<string, object>();
                        uiArgs.Add("Attribute", "Domain");
                        uiArgs.Add("Entity", "Attribute");
                        uiArgs.Add("EntityVal", rowView.Row["Atr_name"].ToString());
                        uiArgs.Add("ValueFrom", GetDomainName(datatypeId));
                        uiArgs.Add("ValueTo", gridCombobox.Text);
                        uiArgs.Add("Associate", "Documents");
                        VELTEVIKMessenger.FlashMessage("20013", uiArgs);
                        gridCombobox.SelectedValue = datatypeId;
                        return;
                    }
                   
                }
                // Dmn_id is written only when it differs or is null.
                if (!(rowCurrent.IsNull("Dmn_id")))
                {
                    if (rowCurrent.Dmn_id != dmnId)
                    {
                        rowCurrent.Dmn_id = dmnId;
                    }
                }
                else
                {
                    rowCurrent.Dmn_id = dmnId;
                }
                // Domain 1 only fills a missing datatype, with 2; an existing datatype is kept.
                if (dmnId == 1)
                {
                    if (rowCurrent.IsNull("Datatype_id"))
                    {
                        rowCurrent.Datatype_id = 2;
                        return;
                    }
                }
                else if (!rowCurrent.IsNull("Datatype_id"))
                {
                    // Any other domain forces its own datatype. Example: picking a domain whose
                    // row has Datatype_id 3 sets the row's Datatype_id to 3 and repaints the row.
                    if (rowCurrent.Datatype_id != GetDatatypeOfDomain(dmnId))
                    {
                        rowCurrent.Datatype_id = GetDatatypeOfDomain(dmnId);
                        dataGridViewAtr.InvalidateRow(dataGridViewAtr.CurrentRow.Index);                        
                    }
                }
                else
                {
                    rowCurrent.Datatype_id = GetDatatypeOfDomain(dmnId);
                    dataGridViewAtr.InvalidateRow(dataGridViewAtr.CurrentRow.Index);
                    return;
                }
            }
        }        

        /// <summary>
        /// Runs on the worker thread. On import, one Atr_Export call copies the chosen attributes
        /// from currentComId to importToComId. On export, it loops over the target companies,
        /// checking for cancellation before each one. The 1-second pauses and progress reports are
        /// skipped for reporting once _closeClick is set, and e.Result carries the status text.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument is a List<int> here, as buttonStartImporting_Click passes.
            if (purposeForCalling == PurposeForCalling.Import)
            {
                List<int> attributes = (List<int>)e.Argument;
                try
                {
                    Program.proxyDms.Atr_Export(Program.AppSessionId, importToComId, currentComId, attributes.ToArray());
                }
                catch (Exception) { throw; }
                // Progress is reported as progressBar1.Maximum after the single import call.
                Thread.Sleep(1000);
                if (!_closeClick)
                {
                    backgroundWorker1.ReportProgress(progressBar1.Maximum);
                }
                e.Result = "Import Complete...";
                return;
            }
            Dictionary<string, object> argument = (Dictionary<string, object>)e.Argument;
            List<int> companyList = (List<int>)argument["Company List"];
            List<int> attributes1 = (List<int>)argument["Attribute List"];
            // Cancellation is checked only between companies; a call already sent runs to its end.
            for (int i = 0; i < companyList.Count; i++)
            {
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // ExportAttribute shows VELTEVIKException failures itself and returns, so one
                // failing company does not stop the rest.
                ExportAttribute(companyList[i], currentComId, attributes1);
                Thread.Sleep(1000);
                if (!_closeClick)
                {
                    // Reports the loop index, not a percentage: with 3 companies the values are 0,
                    // 1 and 2.
                    backgroundWorker1.ReportProgress(i);
                }
            }
            e.Result = "Export Complete...";
        }

        /// <summary>
        /// Back on the UI thread: shows cancellation or error, or else the result text. An import
        /// then closes the form after a second. An export reloads the list with the current filter,
        /// unless a close has begun.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled or failed run leaves the progress bar as it was.
            if (e.Cancelled)
            {
                statusProcess.Text = "Process cancelled!";
                return;
            }
            if (e.Error != null)
            {
                VELTEVIKMessenger.FlashMessage(e.Error);
                return;
            }
            statusProcess.Text = e.Result.ToString();
            // After an import the form closes itself, and FormClosing runs.
            if (purposeForCalling == PurposeForCalling.Import)
            {
                Thread.Sleep(1000);
                this.Close();
                return;
            }
            // The reload is skipped while the form is closing.
            if (!_closeClick)
            {
                string filter;
                if (buttonHideInactive.Checked)
                {
                    filter = "(isActive = 1)";
                }
                else
                {
                    filter = "((isActive = 1) or (isActive = 0))";
                }
                object result = this.dataTableAtr;
                XmlNode test = Program.proxyDms.Atr_GetDataByWhere(Program.AppSessionId, currentComId, filter);
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                tDmsAtrBindingSource.DataSource = dataTableAtr;
                ((CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0])).Checked = false;
                progressBar1.Visible = false;
                statusProcess.Visible = false;
            }
        }

        /// <summary>
        /// Updates the bar only when no close has begun.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!_closeClick)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Marks _closeClick before the base handles a WM_CLOSE or a system close command, so
        /// worker callbacks and new work stop touching the UI of a closing form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE)
            {
                _closeClick = true;
            }

            // WM_SYSCOMMAND with SC_CLOSE is the window menu or title-bar close.
            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == SC_CLOSE)
                {
                    _closeClick = true;
                   
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Opens the attribute-map dialog for the current row and this document class, then reloads
        /// the prospect list. If the row turns out to be stale, the existence check drops it and
        /// the dialog does not open. The first NewMandatoryAtr returned is kept in resultArgs for
        /// this form's caller.
        /// </summary>
        private void buttonAssociate_Click(object sender, EventArgs e)
        {
            if (dataGridViewAtr.CurrentRow == null)
                return;
            // viewRefreshed is true when the current row had to be reloaded or dropped.
            RefreshIfRequired();
            if (viewRefreshed)
                return;
            DataRowView dataGridViewArchiveDataRowView = (DataRowView)dataGridViewAtr.CurrentRow.DataBoundItem;
            if (dataGridViewAtr == null)
            {
                return;
            }
            MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow veltevikDmsAtrRow = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataGridViewArchiveDataRowView.Row;            
            FrmDmsAttributeMap frmAttributeMap = new FrmDmsAttributeMap(); 
            Dictionary<string, object> uiArgs = new Dictionary<string, object>();
            uiArgs.Add(FrmDmsAttributeMap.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
            uiArgs.Add(FrmDmsAttributeMap.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
            uiArgs.Add(FrmDmsAttributeMap.InitialingArgumentNames.AtrId.ToString(), veltevikDmsAtrRow.Atr_id);
            CallForm(frmAttributeMap, CallingType.Dialog, FrmDmsAttributeMap.PurposeForCalling.Maintenance.ToString(), uiArgs);
            // resultArgs is written only once; later returns update nothing here.
            if (frmAttributeMap.resultArgs.ContainsKey(FrmDmsAttributeMap.ReturnArgumentNames.NewMandatoryAtr.ToString()))
            {
                if (!resultArgs.ContainsKey(ReturnArgumentNames.NewMandatoryAtr.ToString()))
                {
                    newMandatoryAtr = (int)frmAttributeMap.resultArgs[FrmDmsAttributeMap.ReturnArgumentNames.NewMandatoryAtr.ToString()];
                    resultArgs.Add(ReturnArgumentNames.NewMandatoryAtr.ToString(), newMandatoryAtr);
                }
            }
            // The list is reloaded whether or not the map dialog changed anything.
            RefreshMasterAfterMap();
        }

        /// <summary>
        /// Sets the grid's edit mode per column: Domain, Data Type and Hint open their editor on
        /// entry, while Selected, name and isActive wait for a keystroke or F2. Entering the Domain
        /// cell reloads the domain list and keeps its position.
        /// </summary>
        private void dataGridViewAtr_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Columns 0, 1 and 5 are Selected, Atr_name and isActive.
            if (e.ColumnIndex != 0 && e.ColumnIndex != 1 && e.ColumnIndex != 5)
                ((DataGridView) sender).EditMode = DataGridViewEditMode.EditOnEnter;
            else
                ((DataGridView) sender).EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2; 
            // Each entry into a Domain cell makes a server call for the domain list.
            if (e.ColumnIndex == 2)
            {
                int currentDmnPos=-1;
                if (tCmnDmnBindingSource.Position >= 0)
                {
                    currentDmnPos = tCmnDmnBindingSource.Position;
                }
                XmlNode test = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
                object result = dataTableDmn;
                VELTEVIKCommunicator.GetResult(this, test, ref result);
                tCmnDmnBindingSource.DataSource = dataTableDmn;
                tCmnDmnBindingSource.Position = currentDmnPos;
            }
        }

        /// <summary>
        /// A row-header click ends any edit; a cell click checks the current row against the
        /// server.
        /// </summary>
        private void dataGridViewAtr_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = dataGridViewAtr.HitTest(e.X, e.Y);
            // EndEdit after switching to keystroke mode leaves the row selected without an open
            // editor.
            if (hitTestInfo.Type == DataGridViewHitTestType.RowHeader)
            {
                ((DataGridView)sender).EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                ((DataGridView)sender).EndEdit();
            }
            else if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
            {
                RefreshIfRequired();
            }
        }

        /// <summary>
        /// When the user closes the form, it validates, and through RowValidating saves, the
        /// current row. It cancels the close if that fails, and asks the worker to stop.
        /// </summary>
        private void FrmDmsAttributes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                _closeClick = true;
                // A handler that already cancelled the close skips the validation.
                if (!e.Cancel)
                {
                    dataGridViewAtr.Focus();
                    if (!this.Validate())
                    {
                        e.Cancel = true;
                    }
                }
                // Set again because the Validate call above can run RowValidating, whose finally
                // clears _closeClick.
                _closeClick = true;
                // CancelAsync only raises CancellationPending; DoWork checks it between companies,
                // and the single import call cannot be interrupted.
                if (backgroundWorker1.IsBusy && backgroundWorker1.WorkerSupportsCancellation)
                {
                    backgroundWorker1.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Decides whether a cell may enter edit. Edits pass after the placeholder was discarded
        /// and are blocked after a stale-row refresh. Outside search, an empty isActive becomes
        /// true and read-only. The Selected box cannot be ticked on unbound rows. The name of a
        /// saved row cannot be edited while a document class refers to it.
        /// </summary>
        private void dataGridViewAtr_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (editCancelled)
                return;
            // viewRefreshed stays set until the next RefreshIfRequired call clears it, such as a
            // cell click.
            if (viewRefreshed)
            {
                e.Cancel = true;
                return;
            }
            // New rows get isActive true and read-only, so they start active.
            if (!(searchIsOn))
            {
                if ((dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value == null || dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value.ToString() == string.Empty) && dataGridViewAtr.Rows[e.RowIndex].DataBoundItem != null)
                {
                    dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value = true;
                    dataGridViewAtr.CurrentRow.Cells["isActive"].ReadOnly = true;
                }
            }
            DataGridViewRow currentRow = dataGridViewAtr.Rows[e.RowIndex];
            if (currentRow == null)
            {
                return;
            }
            DataRowView dataGridViewArchiveDataRowView = null;
            try
            {
                dataGridViewArchiveDataRowView = (DataRowView)currentRow.DataBoundItem;
            }
            catch (IndexOutOfRangeException) { }
            // The placeholder has no bound item, and ticking Selected there is refused.
            if (dataGridViewArchiveDataRowView == null)
            {
                if (e.ColumnIndex == 0)
                    e.Cancel = true;
                return;
            }
            if (e.ColumnIndex == 1)
            {
                MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow rowCurrent = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataGridViewArchiveDataRowView.Row;
                if (rowCurrent == null)
                {
                    return;
                }
                // Unsaved rows may rename freely and get isActive true and read-only.
                if (rowCurrent.RowState == DataRowState.Detached || rowCurrent.RowState == DataRowState.Added)
                {
                    dataGridViewAtr.Rows[e.RowIndex].Cells["isActive"].Value = true;
                    dataGridViewAtr.CurrentRow.Cells["isActive"].ReadOnly = true;
                    return;
                }

                // Each time a saved row's name cell opens, the server is asked whether a document
                // class refers to it.
                XmlNode test = Program.proxyDms.Atr_IsReferredByAnyDoctype(Program.AppSessionId, currentComId, Convert.ToInt32(rowCurrent.Atr_id));
                bool result = false;
                object result1 = result;
                VELTEVIKCommunicator.GetResult(this, test, ref result1);
                result = Convert.ToBoolean(result1);
                if (result)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Enter starts the import on the Import path and is swallowed elsewhere, so the grid does
        /// not move to the next row. Delete runs RemoveMaster, which deletes the ticked rows, only
        /// when the grid allows deleting.
        /// </summary>
        private void dataGridViewAtr_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is handled before the grid acts on it.
            if (e.KeyCode == Keys.Return)
            {
                if (purposeForCalling == PurposeForCalling.Import)
                {
                    EventArgs arguments = new EventArgs();
                    buttonStartImporting_Click(this, arguments);
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // The Import, Associate and AddNew paths turn off deleting, so Delete does nothing
                // there.
                if (!dataGridViewAtr.AllowUserToDeleteRows)
                {
                    e.Handled = true;
                    return;
                }
                try
                {
                    // RemoveMaster catches its own exceptions and returns false; e.Handled is set
                    // either way.
                    ExecuteCommand((int)Command.RemoveMaster);
                    e.Handled = true;
                }
                catch (Exception exception)
                {
                    VELTEVIKMessenger.FlashMessage(exception);
                }
            }
        }

        /// <summary>
        /// Sets Cancel on every grid data error; no message is shown here.
        /// </summary>
        private void dataGridViewAtr_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Keeps the header checkbox over the Select header while the grid scrolls sideways;
        /// scrolling back to 0 resets it from the header cell's display rectangle.
        /// </summary>
        private void dataGridViewAtr_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && dataGridViewAtr.Controls.Find("checkboxHeader", true).Length > 0)
            {
                System.Windows.Forms.CheckBox chk = ((System.Windows.Forms.CheckBox)(dataGridViewAtr.Controls.Find("checkboxHeader", true)[0]));
                Rectangle rect = dataGridViewAtr.GetCellDisplayRectangle(0, -1, true);
                Point location = rect.Location;
                rect.X = location.X + 2;
                rect.Y = rect.Location.Y + 3;
                // At offset 0 the checkbox returns to 2 pixels inside the header rectangle.
                if (e.NewValue == 0)
                {
                    chk.Left = rect.X + 2;
                }
                else
                {
                    if (e.NewValue > e.OldValue)
                    {
                        chk.Left = chk.Left - e.NewValue;
                    }
                    else
                    {
                        chk.Left = chk.Left + e.NewValue;
                    }
                }
            }
        }

        /// <summary>
        /// Character 27 is the Escape key.
        /// </summary>
        private void dataGridViewAtr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((int)e.KeyChar == 27)
            {
                doValidate = false;
            }
        }

        /// <summary>
        /// On the Import and Associate paths, any start of an isActive checkbox edit (column 5) is
        /// cancelled immediately, on top of the column being read-only there.
        /// </summary>
        private void dataGridViewAtr_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (purposeForCalling != PurposeForCalling.Import && purposeForCalling != PurposeForCalling.AssociatingToDocumentTypes)
            {
                return;
            }
            // Only column 5, isActive, is affected.
            if (dataGridViewAtr.CurrentCell.ColumnIndex != 5)
            {
                return;
            }
            if (dataGridViewAtr.CurrentCell is DataGridViewCheckBoxCell)
            {
                dataGridViewAtr.CancelEdit();
            }
        }

        /// <summary>
        /// In Maintenance and AddNew, a click on isActive of a saved row that a document class
        /// refers to shows message 20038 and cancels the edit. A click on Domain reloads the domain
        /// list and opens the drop-down.
        /// </summary>
        private void dataGridViewAtr_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;
            // Unsaved rows skip the server reference check.
            if (e.ColumnIndex == 5)
            {
                if (purposeForCalling == PurposeForCalling.Maintenance || purposeForCalling == PurposeForCalling.AddNew)
                {
                    DataRowView dataGridViewArchiveDataRowView = null;
                    try
                    {
                        dataGridViewArchiveDataRowView = (DataRowView)dataGridViewAtr.Rows[e.RowIndex].DataBoundItem;
                    }
                    catch (IndexOutOfRangeException) { }
                    if (dataGridViewArchiveDataRowView == null)
                        return;
                    MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow rowCurrent = (MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsAtrRow)dataGridViewArchiveDataRowView.Row;
                    if (rowCurrent == null)
                    {
                        return;
                    }
                    if (rowCurrent.RowState == DataRowState.Detached || rowCurrent.RowState == DataRowState.Added)
                    {
                        return;
                    }
                    XmlNode test = Program.proxyDms.Atr_IsReferredByAnyDoctype(Program.AppSessionId, currentComId, Convert.ToInt32(rowCurrent.Atr_id));

                    bool result = false;
                    object result1 = result;
                    VELTEVIKCommunicator.GetResult(this, test, ref result1);
                    result = Convert.ToBoolean(result1);
                    if (result)
                    {
                        Dictionary<string, object> uiMessageArgs = new Dictionary<string, object>();
                        uiMessageArgs.Add("Entity", "Attribute");
                        uiMessageArgs.Add("Associate", "Document Classes");
                        VELTEVIKMessenger.FlashMessage("20038", uiMessageArgs);
                        uiMessageArgs.Clear();
                        dataGridViewAtr.CancelEdit();
                        return;
                    }
                }
            }
            // Reloads domains on every Domain click, keeping the list position, then opens the
            // drop-down.
            if (e.ColumnIndex == 2)
            {
                if (purposeForCalling == PurposeForCalling.Maintenance || purposeForCalling == PurposeForCalling.AddNew)
                {
                    // gridCombobox must already be set by EditingControlShowing. CellEnter sets
                    // EditOnEnter for this column, so the editor opens on entry.
                    if (gridCombobox.DroppedDown)
                    {
                        gridCombobox.DroppedDown = false;
                    }
                    gridCombobox.MaxDropDownItems = 8;
                    int currentDmnPos = -1;
                    if (tCmnDmnBindingSource.Position >= 0)
                    {
                        currentDmnPos = tCmnDmnBindingSource.Position;
                    }
                    tCmnDmnBindingSource.Sort = null;
                    tCmnDmnBindingSource.DataSource = null;
                    XmlNode test = Program.proxyCmn.Dmn_GetData(Program.AppSessionId, currentComId);
                    object result = dataTableDmn;
                    VELTEVIKCommunicator.GetResult(this, test, ref result);
                    tCmnDmnBindingSource.DataSource = dataTableDmn;
                    tCmnDmnBindingSource.Sort = "Dmn_id";
                    tCmnDmnBindingSource.Position = currentDmnPos;
                    gridCombobox.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// Makes the grid's removal final locally; UserDeletingRow has already done the server
        /// delete.
        /// </summary>
        private void dataGridViewAtr_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            dataTableAtr.AcceptChanges();
        }

        private void dataGridViewAtr_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a second instance of this form in AddNew mode as a dialog for the same company and
        /// document class. It keeps any NewMandatoryAtr it returns, then reloads domains and the
        /// prospect list so new domains and attributes appear.
        /// </summary>
        private void buttonCreateAtr_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> uiArgs = new Dictionary<string, object>();
            FrmDmsAttributes frmDmsAtr = new FrmDmsAttributes();
            uiArgs.Add(InitialingArgumentNames.CurrentComId.ToString(), currentComId);
            uiArgs.Add(InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
            // The dialog is modal, so the reloads below run after it has closed.
            CallForm(frmDmsAtr, CallingType.Dialog, PurposeForCalling.AddNew.ToString(), uiArgs);
            if (frmDmsAtr.resultArgs.ContainsKey(ReturnArgumentNames.NewMandatoryAtr.ToString()))
            {
                newMandatoryAtr = (int)frmDmsAtr.resultArgs[ReturnArgumentNames.NewMandatoryAtr.ToString()];
            }
            // Domains are reloaded first, so the Domain combo can map every Dmn_id the reloaded
            // rows carry.
            RefreshDomains();                 
            RefreshMasterAfterMap();
        }

        /// <summary>
        /// Opens the domain form in AddNew mode as a dialog, passing Program.loginComId as
        /// CurrentComId.
        /// </summary>
        private void buttonCreateDom_Click(object sender, EventArgs e)
        {
            FrmDmsDomains frmDomains = new FrmDmsDomains();
            Dictionary<string, object> uiArgs = new Dictionary<string, object>();
            uiArgs.Add(FrmDmsDomains.InitialingArgumentNames.CurrentComId.ToString(), Program.loginComId);
            CallForm(frmDomains, CallingType.Dialog, FrmDmsDomains.PurposeForCalling.AddNew.ToString(), uiArgs);
        }
    }
}
