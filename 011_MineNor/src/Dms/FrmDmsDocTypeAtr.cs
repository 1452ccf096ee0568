/*
 * Presents document classes in an upper grid and the attributes of the current class in a lower
 * one. It reads and writes them through Program.proxyDms calls, whose XmlNode replies go to
 * VELTEVIKCommunicator.GetResult together with the typed table or boxed flag the code then reads.
 * InitializeArguments records purposeForCalling from the purpose string and the Load handler
 * branches on it, so the arguments must be set before the form loads; without them the field stays
 * UnDefined and Load takes its import-style branch. Buttons, keys and double-clicks funnel into
 * ExecuteCommand, moving to another class reloads dataTableDoctypeAtr, and leaving a class row can
 * save it through RowValidating and SaveChanges. Export, import and folder association run on
 * backgroundWorker1, whose handlers branch on the same purpose; _closeClick, set by the close
 * paths and WndProc, stops progress reports and the post-export reload once closing starts.
 */
#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using MineNor.Cmn;
using TDmsDoctypeDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable;
using TDmsDoctypeRow = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeRow;
using TDmsDoctypeAtrDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable;
using TDmsDoctypeAtrRow = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrRow;
using TDmsDoctypeArchDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeArchDataTable;
using Com_CompanyDataTable = MineNor.VELTEVIKAdmProxy.nordetraMaster.Com_CompanyDataTable;

namespace MineNor.Dms
{
   /// <summary>
   /// Builds on FrmBasChild: members used here without a declaration, such as statusProcess,
   /// progressBar1, _closeClick, mode, callpurpose, CallForm, GetMode and GetPurpose, come from
   /// that base class. One instance serves a single purpose for its lifetime. The purpose chosen in
   /// InitializeArguments decides which buttons show and which columns can be edited. It also picks
   /// the branch that the Load handler, the Enter key, the OK button and the background worker
   /// take.
   /// </summary>
   public class FrmDmsDocTypeAtr : FrmBasChild
   {
      #region Common Dialog Command Enumeration

      /// <summary>
      /// Numbered from 0 in declaration order, from Refetch 0 and SaveChanges 1 through
      /// RemoveDetail 13. These values are the cases ExecuteCommand switches on and the slots
      /// InitializeCommandHints fills, so inserting or reordering a member shifts every hint and
      /// every (int)Command cast. GetApplicableCommands also hands these numbers out as plain
      /// integers.
      /// </summary>
      private enum Command : int
            {
                Refetch,
                SaveChanges,
                CancelChanges,
                FetchAll,
                SearchMaster,
                ExecuteSearch,
                Export,
         Import,
         NewMaster,
         NewDetail,
         ModifyMaster,
         ModifyDetail,
         RemoveMaster,
                RemoveDetail
            }

      #endregion

      #region Enumerations

      /// <summary>
      /// Its names, turned into strings with ToString, are the keys meant for resultArgs; a caller
      /// would look up the chosen class id under the string DocumentTypeId.
      /// </summary>
      public enum ReturnArgumentNames : int
      {
         DocumentTypeId
      }

      /// <summary>
      /// Callers build the argument dictionary with these names as string keys. InitializeArguments
      /// always unboxes CurrentComId as an Int32, reads ImportToComId only for Import, FldrId and
      /// FldrDesc only for AssociateWithFolder, and FolderList only for the two FromSearch
      /// purposes. A missing key throws from the dictionary lookup, and a value of another type
      /// throws from the cast.
      /// </summary>
      public enum InitialingArgumentNames : int
      {
         CurrentComId,
         ImportToComId,
         FldrId,
         FolderList,
         FldrDesc
      }

      /// <summary>
      /// The explicit values are the slots InitializeModes fills, and the literals 0, 1 and 2
      /// passed to GetMode in this form line up with Search, DataEntry and Selection.
      /// </summary>
      public enum Mode : int
      {
         Search = 0,
         DataEntry = 1,
         Selection = 2
      }

      /// <summary>
      /// InitializeArguments matches the purpose string against these names without regard to case,
      /// so import and IMPORT both select Import; any other string, unknown ones included, falls to
      /// Maintenance. The integer values index PurposeText, and the literals 1 to 5 given to
      /// GetPurpose line up with Maintenance through DisassociateWithFolderFromSearch. UnDefined is
      /// the field's default until InitializeArguments runs.
      /// </summary>
      public enum PurposeForCalling : int
      {
         UnDefined,
         Maintenance,
         Import,
         AssociateWithFolder,
         AssociateWithFolderFromSearch,
         DisassociateWithFolderFromSearch
      }

      #endregion Enumerations

      #region Constants
      /// <summary>
      /// Standard Win32 values: WM_CLOSE asks a window to close, WM_SYSCOMMAND carries system-menu
      /// commands, and SC_CLOSE is the close command among them, as sent by the title-bar close box
      /// or Alt+F4. WndProc checks them to set _closeClick before the base class acts on the
      /// message.
      /// </summary>
      private const int SC_CLOSE = 0xF060;
      private const int WM_SYSCOMMAND = 0x112;
      private const int WM_CLOSE = 0x10;
      #endregion

      // Backing of Host Component
      private System.ComponentModel.IContainer components;

      // Controls

      // Miscellaneuos Controls Currenty
      private System.Windows.Forms.BindingSource tDmsDoctypeBindingSource;
      /// <summary>
      /// Hidden for every purpose except Maintenance, so Add, Modify, Delete, Reset, Search, Fetch
      /// All, Export, Import and the active filter button are reachable only in maintenance use.
      /// </summary>
      private System.Windows.Forms.ToolStrip toolStrip;
      private System.Windows.Forms.ToolStripButton buttonNew;
      private System.Windows.Forms.ToolStripButton buttonRemove;
      private System.Windows.Forms.ToolStripButton buttonRefetch;
      private System.Windows.Forms.ToolStripButton buttonSearch;
      private System.Windows.Forms.ToolStripButton buttonFetchAll;
      private System.Windows.Forms.ToolStripButton buttonExport;
      private System.Windows.Forms.ToolStripButton buttonImport;

      /// <summary>
      /// Starts hidden; InitializeArguments and SetHeader make it visible and fill it with the
      /// labels of the chosen tab page.
      /// </summary>
      private System.Windows.Forms.Panel panelHeader;
      private System.Windows.Forms.Label labelDestinationCom;
      private System.Windows.Forms.Label labelCurrentCom;
      private System.Windows.Forms.BindingSource tDmsDoctypeAtrBindingSource;
      private System.Windows.Forms.ToolStripButton buttonHideInactive;
      /// <summary>
      /// Never shown to the user: SetHeader hides it and lifts the labels off one of its pages onto
      /// panelHeader, so the tabs only hold the label sets for Import and Folder use.
      /// </summary>
      private System.Windows.Forms.TabControl tabControlHeader;
      private System.Windows.Forms.TabPage tabPageImportInformation;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TabPage tabPageFolder;
      private System.Windows.Forms.Label labelFolderValue;
      private System.Windows.Forms.Label labelFolder;
      private System.Windows.Forms.ToolTip toolTipDocTypeAtr;
      private System.Windows.Forms.ToolStripButton buttonEdit;

      /// <summary>
      /// Runs export, import and folder association off the UI thread and supports cancellation,
      /// which FormClosing requests. Its DoWork handler picks its job from purposeForCalling. It
      /// expects the argument shape that the starting code of that purpose passes: a bare
      /// List&lt;int&gt; for Import, a dictionary for the others.
      /// </summary>
      private System.ComponentModel.BackgroundWorker backgroundWorker1;


      /// <summary>
      /// Master grid of document classes, reached by column index throughout. Index 0 is the
      /// unbound Select tick, 1 the name, 2 the naming expression type, 3 the expression, 4
      /// name-modifiable, 5 Active and 6 the hidden Doctype_id, in the order InitializeComponent
      /// adds them. Moving a column there shifts every Columns[n] below.
      /// </summary>
      private System.Windows.Forms.DataGridView dataGridViewDocType;

      /// <summary>
      /// Labelled Ok and set as AcceptButton for maintenance; every other purpose hides it and
      /// shows buttonOk or buttonStartImporting instead.
      /// </summary>
      private System.Windows.Forms.Button buttonClose;
      /// <summary>
      /// Shown only for Import, where it also becomes the AcceptButton so Enter starts the copy.
      /// </summary>
      private System.Windows.Forms.Button buttonStartImporting;
      /// <summary>
      /// Shown for the three folder purposes, where its click handler associates or disassociates
      /// the ticked classes.
      /// </summary>
      private System.Windows.Forms.Button buttonOk;
      /// <summary>
      /// Its DialogResult of Cancel and its role as CancelButton let Esc close the form; its click
      /// handler also calls Close.
      /// </summary>
      private System.Windows.Forms.Button buttonCancel;

      private System.Windows.Forms.Panel panelButtons;
      private System.Windows.Forms.ToolStrip toolStrip2;
      /// <summary>
      /// Together with buttonMoveUp it swaps orderNumber values between neighbouring attribute
      /// rows; panelButtons, which holds both, is hidden for every purpose but Maintenance.
      /// </summary>
      private System.Windows.Forms.ToolStripButton buttonMoveDown;
      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ToolStripButton buttonMoveUp;
      /// <summary>
      /// Detail grid of the attributes of the current class. Column 0 is the unbound SelectedAtr
      /// tick, and the bound columns shown are read-only. The hidden orderNumber column changes
      /// only through the move buttons.
      /// </summary>
      private System.Windows.Forms.DataGridView dataGridViewDocTypeAtr;
      private System.Windows.Forms.Panel panelAtr;
      private System.Windows.Forms.Label labelDocClass;
      private System.Windows.Forms.Label labelDocAtr;
      private DataGridViewCheckBoxColumn SelectedAtr;
      private DataGridViewTextBoxColumn atridDataGridViewTextBoxColumn;
      private DataGridViewTextBoxColumn orderNumberDataGridViewTextBoxColumn;
      private DataGridViewTextBoxColumn valInputTypeDataGridViewTextBoxColumn;
      private DataGridViewTextBoxColumn valExprDataGridViewTextBoxColumn;
      private DataGridViewTextBoxColumn doctypeAtrhintDataGridViewTextBoxColumn;
      private BindingSource tDmsDocTypeArchBindingSource;
      /// <summary>
      /// Unbound tick column whose TrueValue and FalseValue are the strings true and false. Code
      /// tests a tick by lower-casing Value.ToString() and comparing it with TrueValue. So the bool
      /// true, the string True written by the header checkbox and true all count as ticked, while
      /// null or an untouched cell does not.
      /// </summary>
      private DataGridViewCheckBoxColumn Selected;
      private DataGridViewTextBoxColumn doctypename;
      private DataGridViewTextBoxColumn exprAttachType;
      private DataGridViewTextBoxColumn namingExpr;
      private DataGridViewCheckBoxColumn isNameModifiableDataGridViewCheckBoxColumn;
      /// <summary>
      /// Column index 5. CellContentClick guards switching it off, and the modes set its ReadOnly
      /// flag separately from columns 1 to 4.
      /// </summary>
      private DataGridViewCheckBoxColumn isActive;
      /// <summary>
      /// Hidden, but read by name in CellContentClick to spot class id 1.
      /// </summary>
      private DataGridViewTextBoxColumn Doctype_id;

      /// <summary>
      /// Target company for Import; stays -1 for every other purpose.
      /// </summary>
      private int importToComId = -1;
      /// <summary>
      /// Company whose classes are shown. It is set from the arguments before anything else and
      /// passed to every proxy call.
      /// </summary>
      private int currentComId = -1;
      /// <summary>
      /// Folder for AssociateWithFolder, used by Load to fetch candidate classes and by
      /// buttonOk_Click to associate them.
      /// </summary>
      private int fldrId = -1;
      /// <summary>
      /// Folder description that SetHeader shows in labelFolderValue; InitializeArguments sets it
      /// before calling SetHeader.
      /// </summary>
      private string fldrDesc = "";
      /// <summary>
      /// Cleared by RemoveMaster while it removes rows, so the row validation those removals raise
      /// returns early instead of trying to save the row being deleted.
      /// </summary>
      private bool doValidate = true;
      /// <summary>
      /// Folder ids for the two FromSearch purposes, handed to the background worker, which makes
      /// one proxy call per folder.
      /// </summary>
      private List<int> folderList = new List<int>();

      // Data Record Selected
      private TDmsDoctypeDataTable dataTableDocType;
      /// <summary>
      /// Replaced by a new table each time the current class changes, so a reference taken before a
      /// class switch points at a table no longer bound to the grid.
      /// </summary>
      private TDmsDoctypeAtrDataTable dataTableDoctypeAtr;
      /// <summary>
      /// Filled only inside AddModifyDocType, where it decides whether the archive dialog opens to
      /// modify existing records or to add new ones.
      /// </summary>
      private TDmsDoctypeArchDataTable dataTableDocTypeArch;
      /// <summary>
      /// True while the class grid holds a single criteria row instead of data. While it is set,
      /// CellFormatting paints cells yellow and RowValidating turns the row into a query instead of
      /// saving. Most commands either refuse or drop the criteria row first.
      /// </summary>
      private bool searchIsOn = false;
      /// <summary>
      /// Class id most recently handled by AddModifyDocType, taken from the child dialog's results
      /// and used to re-read that class when the dialog chain ends.
      /// </summary>
      private int documentTypeId = -1;

      // Return Arguements
      public Dictionary<string, object> resultArgs = new Dictionary<string, object>();
      /// <summary>
      /// Last value the attribute dialog returned under NewMandatoryAtr. It is set after NewDetail
      /// and after the attach step of AddModifyDocType.
      /// </summary>
      private int newMandatoryAtr = 0;

      // Control Behaviour
      private PurposeForCalling purposeForCalling;
      /// <summary>
      /// Cleared on every class switch and by RefreshIfRequired, then set once RefreshIfRequired
      /// has asked the server about the current row.
      /// </summary>
      private bool existanceChecked;
      /// <summary>
      /// Set when RefreshIfRequired finds the current class no longer exists as shown and re-reads
      /// it; ModifyMaster then stops instead of opening the dialog on stale data.
      /// </summary>
      private bool viewRefreshed;


      #region Host Component Backing
      /// <summary>
      /// Disposes the components container, which owns the binding sources and tooltip created with
      /// it, then lets the base form dispose its controls.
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
        /// Builds the controls, columns and event wiring. The binding sources start out holding the
        /// proxy's dataset type plus a DataMember, which gives the grids their schema; Load swaps
        /// in real tables. The column order set here defines the numeric indexes the rest of the
        /// form relies on. Each handler below is reached only through the subscriptions made here
        /// or by direct calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDmsDocTypeAtr));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStartImporting = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.tDmsDoctypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonNew = new System.Windows.Forms.ToolStripButton();
            this.buttonEdit = new System.Windows.Forms.ToolStripButton();
            this.buttonRemove = new System.Windows.Forms.ToolStripButton();
            this.buttonRefetch = new System.Windows.Forms.ToolStripButton();
            this.buttonSearch = new System.Windows.Forms.ToolStripButton();
            this.buttonFetchAll = new System.Windows.Forms.ToolStripButton();
            this.buttonExport = new System.Windows.Forms.ToolStripButton();
            this.buttonImport = new System.Windows.Forms.ToolStripButton();
            this.buttonHideInactive = new System.Windows.Forms.ToolStripButton();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.tabControlHeader = new System.Windows.Forms.TabControl();
            this.tabPageImportInformation = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageFolder = new System.Windows.Forms.TabPage();
            this.labelFolderValue = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.labelDestinationCom = new System.Windows.Forms.Label();
            this.labelCurrentCom = new System.Windows.Forms.Label();
            this.tDmsDoctypeAtrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTipDocTypeAtr = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewDocType = new VELTEVIKDataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.doctypename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exprAttachType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.namingExpr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isNameModifiableDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Doctype_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDocTypeAtr = new VELTEVIKDataGridView();
            this.SelectedAtr = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.atridDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valInputTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valExprDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doctypeAtrhintDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.buttonMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonMoveUp = new System.Windows.Forms.ToolStripButton();
            this.panelAtr = new System.Windows.Forms.Panel();
            this.labelDocClass = new System.Windows.Forms.Label();
            this.labelDocAtr = new System.Windows.Forms.Label();
            this.tDmsDocTypeArchBindingSource = new System.Windows.Forms.BindingSource(this.components);
            flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            flowLayoutPanelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeBindingSource)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.tabControlHeader.SuspendLayout();
            this.tabPageImportInformation.SuspendLayout();
            this.tabPageFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeAtrBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDocType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDocTypeAtr)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelAtr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDocTypeArchBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanelFooter
            // 
            flowLayoutPanelFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            flowLayoutPanelFooter.Controls.Add(this.buttonCancel);
            flowLayoutPanelFooter.Controls.Add(this.buttonClose);
            flowLayoutPanelFooter.Controls.Add(this.buttonStartImporting);
            flowLayoutPanelFooter.Controls.Add(this.buttonOk);
            flowLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            flowLayoutPanelFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            flowLayoutPanelFooter.Location = new System.Drawing.Point(0, 516);
            flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            flowLayoutPanelFooter.Size = new System.Drawing.Size(817, 33);
            flowLayoutPanelFooter.TabIndex = 10;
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
            this.buttonCancel.Location = new System.Drawing.Point(731, 1);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Size = new System.Drawing.Size(76, 28);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "C&ancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDocTypeAtr.SetToolTip(this.buttonCancel, "Cancel");
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonClose.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.Location = new System.Drawing.Point(643, 1);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonClose.Size = new System.Drawing.Size(76, 28);
            this.buttonClose.TabIndex = 14;
            this.buttonClose.Text = "&Ok";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDocTypeAtr.SetToolTip(this.buttonClose, "Save and Close");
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
            this.buttonStartImporting.Location = new System.Drawing.Point(555, 1);
            this.buttonStartImporting.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonStartImporting.Name = "buttonStartImporting";
            this.buttonStartImporting.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStartImporting.Size = new System.Drawing.Size(76, 28);
            this.buttonStartImporting.TabIndex = 16;
            this.buttonStartImporting.Text = "&Start";
            this.buttonStartImporting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDocTypeAtr.SetToolTip(this.buttonStartImporting, "Start Importing");
            this.buttonStartImporting.UseVisualStyleBackColor = false;
            this.buttonStartImporting.Visible = false;
            this.buttonStartImporting.Click += new System.EventHandler(this.buttonStartImporting_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOk.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonOk.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOk.Location = new System.Drawing.Point(467, 1);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonOk.Size = new System.Drawing.Size(76, 28);
            this.buttonOk.TabIndex = 18;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDocTypeAtr.SetToolTip(this.buttonOk, "Attach selected Document Classes");
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Visible = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // tDmsDoctypeBindingSource
            // 
            this.tDmsDoctypeBindingSource.DataMember = "TDmsDoctype";
            this.tDmsDoctypeBindingSource.DataSource = typeof(MineNor.VELTEVIKDmsProxy.nordetraCompany);
            this.tDmsDoctypeBindingSource.CurrentChanged += new System.EventHandler(this.tDmsDoctypeBindingSource_CurrentChanged);
            this.tDmsDoctypeBindingSource.PositionChanged += new System.EventHandler(this.tDmsDoctypeBindingSource_PositionChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNew,
            this.buttonEdit,
            this.buttonRemove,
            this.buttonRefetch,
            this.buttonSearch,
            this.buttonFetchAll,
            this.buttonExport,
            this.buttonImport,
            this.buttonHideInactive});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(817, 56);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.MouseEnter += new System.EventHandler(this.toolStrip_MouseEnter);
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNew.Margin = new System.Windows.Forms.Padding(5, 1, 10, 2);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Padding = new System.Windows.Forms.Padding(2);
            this.buttonNew.Size = new System.Drawing.Size(40, 53);
            this.buttonNew.Text = "Add ";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonNew.ToolTipText = "Add Document Class";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Padding = new System.Windows.Forms.Padding(2);
            this.buttonEdit.Size = new System.Drawing.Size(47, 53);
            this.buttonEdit.Text = "Modify";
            this.buttonEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonEdit.ToolTipText = "Modify Document Class";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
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
            this.buttonRemove.ToolTipText = "Delete Document Class";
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
            this.buttonSearch.ToolTipText = "Search Document Classes";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonFetchAll
            // 
            this.buttonFetchAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonFetchAll.Image")));
            this.buttonFetchAll.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonFetchAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonFetchAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonFetchAll.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.buttonFetchAll.Name = "buttonFetchAll";
            this.buttonFetchAll.Size = new System.Drawing.Size(52, 53);
            this.buttonFetchAll.Text = "Fetch All";
            this.buttonFetchAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonFetchAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonFetchAll.ToolTipText = "Fetch All Document Classes";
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
            this.buttonExport.ToolTipText = "Export selected Document Classes to other companies";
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
            this.buttonImport.Size = new System.Drawing.Size(47, 53);
            this.buttonImport.Text = "Import";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonImport.ToolTipText = "Import Document Classes into current company  ";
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
            this.buttonHideInactive.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonHideInactive.Image = ((System.Drawing.Image)(resources.GetObject("buttonHideInactive.Image")));
            this.buttonHideInactive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonHideInactive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonHideInactive.Margin = new System.Windows.Forms.Padding(10, 1, 5, 2);
            this.buttonHideInactive.Name = "buttonHideInactive";
            this.buttonHideInactive.Padding = new System.Windows.Forms.Padding(2);
            this.buttonHideInactive.Size = new System.Drawing.Size(74, 53);
            this.buttonHideInactive.Text = "Show Active";
            this.buttonHideInactive.ToolTipText = "Show Active Document Classes";
            this.buttonHideInactive.Click += new System.EventHandler(this.buttonHideInactive_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.Control;
            this.panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelHeader.Controls.Add(this.tabControlHeader);
            this.panelHeader.Controls.Add(this.labelDestinationCom);
            this.panelHeader.Controls.Add(this.labelCurrentCom);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 56);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(817, 64);
            this.panelHeader.TabIndex = 9;
            this.panelHeader.Visible = false;
            // 
            // tabControlHeader
            // 
            this.tabControlHeader.Controls.Add(this.tabPageImportInformation);
            this.tabControlHeader.Controls.Add(this.tabPageFolder);
            this.tabControlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlHeader.Location = new System.Drawing.Point(0, 0);
            this.tabControlHeader.Name = "tabControlHeader";
            this.tabControlHeader.SelectedIndex = 0;
            this.tabControlHeader.Size = new System.Drawing.Size(815, 62);
            this.tabControlHeader.TabIndex = 4;
            this.tabControlHeader.TabStop = false;
            // 
            // tabPageImportInformation
            // 
            this.tabPageImportInformation.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageImportInformation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageImportInformation.Controls.Add(this.label1);
            this.tabPageImportInformation.Controls.Add(this.label2);
            this.tabPageImportInformation.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportInformation.Name = "tabPageImportInformation";
            this.tabPageImportInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportInformation.Size = new System.Drawing.Size(807, 36);
            this.tabPageImportInformation.TabIndex = 0;
            this.tabPageImportInformation.Text = "Import";
            this.tabPageImportInformation.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(305, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 15);
            this.label2.TabIndex = 1;
            // 
            // tabPageFolder
            // 
            this.tabPageFolder.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageFolder.Controls.Add(this.labelFolderValue);
            this.tabPageFolder.Controls.Add(this.labelFolder);
            this.tabPageFolder.Location = new System.Drawing.Point(4, 22);
            this.tabPageFolder.Name = "tabPageFolder";
            this.tabPageFolder.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFolder.Size = new System.Drawing.Size(807, 36);
            this.tabPageFolder.TabIndex = 1;
            this.tabPageFolder.Text = "Folder";
            this.tabPageFolder.UseVisualStyleBackColor = true;
            // 
            // labelFolderValue
            // 
            this.labelFolderValue.AutoSize = true;
            this.labelFolderValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolderValue.Location = new System.Drawing.Point(50, 9);
            this.labelFolderValue.Name = "labelFolderValue";
            this.labelFolderValue.Size = new System.Drawing.Size(85, 13);
            this.labelFolderValue.TabIndex = 1;
            this.labelFolderValue.Text = "labelFolderValue";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolder.Location = new System.Drawing.Point(8, 9);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(39, 13);
            this.labelFolder.TabIndex = 0;
            this.labelFolder.Text = "Folder:";
            // 
            // labelDestinationCom
            // 
            this.labelDestinationCom.AutoSize = true;
            this.labelDestinationCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDestinationCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDestinationCom.Location = new System.Drawing.Point(309, 7);
            this.labelDestinationCom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelDestinationCom.Name = "labelDestinationCom";
            this.labelDestinationCom.Size = new System.Drawing.Size(35, 16);
            this.labelDestinationCom.TabIndex = 1;
            this.labelDestinationCom.Text = "To :";
            this.labelDestinationCom.Visible = false;
            // 
            // labelCurrentCom
            // 
            this.labelCurrentCom.AutoSize = true;
            this.labelCurrentCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCurrentCom.Location = new System.Drawing.Point(8, 7);
            this.labelCurrentCom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCurrentCom.Name = "labelCurrentCom";
            this.labelCurrentCom.Size = new System.Drawing.Size(51, 16);
            this.labelCurrentCom.TabIndex = 0;
            this.labelCurrentCom.Text = "From :";
            this.labelCurrentCom.Visible = false;
            // 
            // tDmsDoctypeAtrBindingSource
            // 
            this.tDmsDoctypeAtrBindingSource.DataMember = "TDmsDoctypeAtr";
            this.tDmsDoctypeAtrBindingSource.DataSource = typeof(MineNor.VELTEVIKDmsProxy.nordetraCompany);
            // 
            // toolTipDocTypeAtr
            // 
            this.toolTipDocTypeAtr.AutoPopDelay = 7000;
            this.toolTipDocTypeAtr.InitialDelay = 100;
            this.toolTipDocTypeAtr.IsBalloon = true;
            this.toolTipDocTypeAtr.ReshowDelay = 75;
            this.toolTipDocTypeAtr.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // dataGridViewDocType
            // 
            this.dataGridViewDocType.AllowUserToAddRows = false;
            this.dataGridViewDocType.AllowUserToResizeRows = false;
            this.dataGridViewDocType.AutoGenerateColumns = false;
            this.dataGridViewDocType.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDocType.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDocType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDocType.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDocType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDocType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.doctypename,
            this.exprAttachType,
            this.namingExpr,
            this.isNameModifiableDataGridViewCheckBoxColumn,
            this.isActive,
            this.Doctype_id});
            this.dataGridViewDocType.DataSource = this.tDmsDoctypeBindingSource;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDocType.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDocType.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewDocType.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewDocType.Location = new System.Drawing.Point(0, 141);
            this.dataGridViewDocType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.dataGridViewDocType.MultiSelect = false;
            this.dataGridViewDocType.Name = "dataGridViewDocType";
            this.dataGridViewDocType.RowHeadersWidth = 30;
            this.dataGridViewDocType.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewDocType.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewDocType.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewDocType.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridViewDocType.RowTemplate.Height = 18;
            this.dataGridViewDocType.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDocType.ShowCellToolTips = false;
            this.dataGridViewDocType.Size = new System.Drawing.Size(817, 204);
            this.dataGridViewDocType.TabIndex = 0;
            this.dataGridViewDocType.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_CellClick);
            this.dataGridViewDocType.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_CellContentClick);
            this.dataGridViewDocType.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_CellDoubleClick);
            this.dataGridViewDocType.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_CellEndEdit);
            this.dataGridViewDocType.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_CellEnter);
            this.dataGridViewDocType.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewDocType_CellFormatting);
            this.dataGridViewDocType.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDocType_CellMouseClick);
            this.dataGridViewDocType.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewDocType_DataError);
            this.dataGridViewDocType.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_RowEnter);
            this.dataGridViewDocType.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocType_RowValidated);
            this.dataGridViewDocType.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDocType_RowValidating);
            this.dataGridViewDocType.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewDocType_Scroll);
            this.dataGridViewDocType.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewDocType_UserDeletedRow);
            this.dataGridViewDocType.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewDocType_UserDeletingRow);
            this.dataGridViewDocType.DoubleClick += new System.EventHandler(this.dataGridViewDocType_DoubleClick);
            this.dataGridViewDocType.Enter += new System.EventHandler(this.dataGridViewDocType_Enter);
            this.dataGridViewDocType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewDocType_KeyDown);
            this.dataGridViewDocType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewDocType_MouseClick);
            this.dataGridViewDocType.Resize += new System.EventHandler(this.dataGridViewDocType_Resize);
            // 
            // Selected
            // 
            this.Selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.NullValue = false;
            this.Selected.DefaultCellStyle = dataGridViewCellStyle5;
            this.Selected.FalseValue = "false";
            this.Selected.HeaderText = "     Select";
            this.Selected.MinimumWidth = 52;
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selected.ToolTipText = "Select Document Class for Export";
            this.Selected.TrueValue = "true";
            this.Selected.Width = 52;
            // 
            // doctypename
            // 
            this.doctypename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.doctypename.DataPropertyName = "Doctype_name";
            this.doctypename.FillWeight = 45F;
            this.doctypename.HeaderText = "Document Class Name";
            this.doctypename.MaxInputLength = 255;
            this.doctypename.MinimumWidth = 400;
            this.doctypename.Name = "doctypename";
            this.doctypename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.doctypename.ToolTipText = "Document Class Name";
            // 
            // exprAttachType
            // 
            this.exprAttachType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.exprAttachType.DataPropertyName = "exprAttachType";
            this.exprAttachType.FillWeight = 20F;
            this.exprAttachType.HeaderText = "Naming Expression Type";
            this.exprAttachType.MaxInputLength = 50;
            this.exprAttachType.MinimumWidth = 130;
            this.exprAttachType.Name = "exprAttachType";
            this.exprAttachType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.exprAttachType.ToolTipText = "Naming Expression Type";
            // 
            // namingExpr
            // 
            this.namingExpr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.namingExpr.DataPropertyName = "namingExpr";
            this.namingExpr.FillWeight = 30F;
            this.namingExpr.HeaderText = "Expression";
            this.namingExpr.MaxInputLength = 2000;
            this.namingExpr.MinimumWidth = 300;
            this.namingExpr.Name = "namingExpr";
            this.namingExpr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.namingExpr.ToolTipText = "Expression to be used for Documents of this Document Class";
            // 
            // isNameModifiableDataGridViewCheckBoxColumn
            // 
            this.isNameModifiableDataGridViewCheckBoxColumn.DataPropertyName = "isNameModifiable";
            dataGridViewCellStyle7.NullValue = false;
            this.isNameModifiableDataGridViewCheckBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.isNameModifiableDataGridViewCheckBoxColumn.HeaderText = "Name Modifiable";
            this.isNameModifiableDataGridViewCheckBoxColumn.MinimumWidth = 50;
            this.isNameModifiableDataGridViewCheckBoxColumn.Name = "isNameModifiableDataGridViewCheckBoxColumn";
            this.isNameModifiableDataGridViewCheckBoxColumn.ToolTipText = "Is Document Name modifiable";
            this.isNameModifiableDataGridViewCheckBoxColumn.Visible = false;
            // 
            // isActive
            // 
            this.isActive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.isActive.DataPropertyName = "isActive";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.NullValue = false;
            this.isActive.DefaultCellStyle = dataGridViewCellStyle8;
            this.isActive.FalseValue = "false";
            this.isActive.FillWeight = 5F;
            this.isActive.HeaderText = "Active";
            this.isActive.MinimumWidth = 50;
            this.isActive.Name = "isActive";
            this.isActive.ToolTipText = "Is Document Class Active";
            this.isActive.TrueValue = "true";
            this.isActive.Width = 50;
            // 
            // Doctype_id
            // 
            this.Doctype_id.DataPropertyName = "Doctype_id";
            this.Doctype_id.HeaderText = "Doctype Id";
            this.Doctype_id.Name = "Doctype_id";
            this.Doctype_id.Visible = false;
            // 
            // dataGridViewDocTypeAtr
            // 
            this.dataGridViewDocTypeAtr.AllowUserToAddRows = false;
            this.dataGridViewDocTypeAtr.AllowUserToDeleteRows = false;
            this.dataGridViewDocTypeAtr.AllowUserToResizeRows = false;
            this.dataGridViewDocTypeAtr.AutoGenerateColumns = false;
            this.dataGridViewDocTypeAtr.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDocTypeAtr.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDocTypeAtr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDocTypeAtr.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewDocTypeAtr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDocTypeAtr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectedAtr,
            this.atridDataGridViewTextBoxColumn,
            this.orderNumberDataGridViewTextBoxColumn,
            this.valInputTypeDataGridViewTextBoxColumn,
            this.valExprDataGridViewTextBoxColumn,
            this.doctypeAtrhintDataGridViewTextBoxColumn});
            this.dataGridViewDocTypeAtr.DataSource = this.tDmsDoctypeAtrBindingSource;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDocTypeAtr.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewDocTypeAtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDocTypeAtr.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewDocTypeAtr.Location = new System.Drawing.Point(30, 0);
            this.dataGridViewDocTypeAtr.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dataGridViewDocTypeAtr.Name = "dataGridViewDocTypeAtr";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDocTypeAtr.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewDocTypeAtr.RowHeadersWidth = 5;
            this.dataGridViewDocTypeAtr.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridViewDocTypeAtr.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewDocTypeAtr.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewDocTypeAtr.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridViewDocTypeAtr.RowTemplate.Height = 18;
            this.dataGridViewDocTypeAtr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewDocTypeAtr.ShowCellToolTips = false;
            this.dataGridViewDocTypeAtr.Size = new System.Drawing.Size(787, 150);
            this.dataGridViewDocTypeAtr.TabIndex = 1;
            this.dataGridViewDocTypeAtr.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocTypeAtr_CellDoubleClick);
            this.dataGridViewDocTypeAtr.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDocTypeAtr_CellEndEdit);
            this.dataGridViewDocTypeAtr.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDocTypeAtr_RowValidating);
            this.dataGridViewDocTypeAtr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewDocTypeAtr_Scroll);
            this.dataGridViewDocTypeAtr.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewDocTypeAtr_UserDeletingRow);
            this.dataGridViewDocTypeAtr.DoubleClick += new System.EventHandler(this.dataGridViewDocTypeAtr_DoubleClick);
            this.dataGridViewDocTypeAtr.Enter += new System.EventHandler(this.dataGridViewDocTypeAtr_Enter);
            this.dataGridViewDocTypeAtr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewDocTypeAtr_KeyDown);
            // 
            // SelectedAtr
            // 
            this.SelectedAtr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.NullValue = false;
            this.SelectedAtr.DefaultCellStyle = dataGridViewCellStyle12;
            this.SelectedAtr.FalseValue = "false";
            this.SelectedAtr.HeaderText = "     Select";
            this.SelectedAtr.MinimumWidth = 24;
            this.SelectedAtr.Name = "SelectedAtr";
            this.SelectedAtr.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectedAtr.TrueValue = "true";
            this.SelectedAtr.Width = 52;
            // 
            // atridDataGridViewTextBoxColumn
            // 
            this.atridDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.atridDataGridViewTextBoxColumn.DataPropertyName = "Atr_name";
            this.atridDataGridViewTextBoxColumn.FillWeight = 60F;
            this.atridDataGridViewTextBoxColumn.HeaderText = "Attribute Name";
            this.atridDataGridViewTextBoxColumn.MaxInputLength = 255;
            this.atridDataGridViewTextBoxColumn.MinimumWidth = 300;
            this.atridDataGridViewTextBoxColumn.Name = "atridDataGridViewTextBoxColumn";
            this.atridDataGridViewTextBoxColumn.ReadOnly = true;
            this.atridDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.atridDataGridViewTextBoxColumn.ToolTipText = "Attribute Name";
            // 
            // orderNumberDataGridViewTextBoxColumn
            // 
            this.orderNumberDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.orderNumberDataGridViewTextBoxColumn.DataPropertyName = "orderNumber";
            this.orderNumberDataGridViewTextBoxColumn.HeaderText = "Order";
            this.orderNumberDataGridViewTextBoxColumn.MaxInputLength = 3;
            this.orderNumberDataGridViewTextBoxColumn.Name = "orderNumberDataGridViewTextBoxColumn";
            this.orderNumberDataGridViewTextBoxColumn.ToolTipText = "Order of Attribute in Document Class";
            this.orderNumberDataGridViewTextBoxColumn.Visible = false;
            // 
            // valInputTypeDataGridViewTextBoxColumn
            // 
            this.valInputTypeDataGridViewTextBoxColumn.DataPropertyName = "valInputType";
            this.valInputTypeDataGridViewTextBoxColumn.FillWeight = 30F;
            this.valInputTypeDataGridViewTextBoxColumn.HeaderText = "Input Type";
            this.valInputTypeDataGridViewTextBoxColumn.MaxInputLength = 50;
            this.valInputTypeDataGridViewTextBoxColumn.MinimumWidth = 80;
            this.valInputTypeDataGridViewTextBoxColumn.Name = "valInputTypeDataGridViewTextBoxColumn";
            this.valInputTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.valInputTypeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.valInputTypeDataGridViewTextBoxColumn.ToolTipText = "Input Type for Attribute Value";
            // 
            // valExprDataGridViewTextBoxColumn
            // 
            this.valExprDataGridViewTextBoxColumn.DataPropertyName = "valExpr";
            this.valExprDataGridViewTextBoxColumn.FillWeight = 60F;
            this.valExprDataGridViewTextBoxColumn.HeaderText = "Value Expression";
            this.valExprDataGridViewTextBoxColumn.MaxInputLength = 2000;
            this.valExprDataGridViewTextBoxColumn.MinimumWidth = 250;
            this.valExprDataGridViewTextBoxColumn.Name = "valExprDataGridViewTextBoxColumn";
            this.valExprDataGridViewTextBoxColumn.ReadOnly = true;
            this.valExprDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valExprDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.valExprDataGridViewTextBoxColumn.ToolTipText = "Attribute Value Expression";
            // 
            // doctypeAtrhintDataGridViewTextBoxColumn
            // 
            this.doctypeAtrhintDataGridViewTextBoxColumn.DataPropertyName = "DoctypeAtr_hint";
            this.doctypeAtrhintDataGridViewTextBoxColumn.FillWeight = 40F;
            this.doctypeAtrhintDataGridViewTextBoxColumn.HeaderText = "Hint";
            this.doctypeAtrhintDataGridViewTextBoxColumn.MaxInputLength = 255;
            this.doctypeAtrhintDataGridViewTextBoxColumn.MinimumWidth = 200;
            this.doctypeAtrhintDataGridViewTextBoxColumn.Name = "doctypeAtrhintDataGridViewTextBoxColumn";
            this.doctypeAtrhintDataGridViewTextBoxColumn.ReadOnly = true;
            this.doctypeAtrhintDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.doctypeAtrhintDataGridViewTextBoxColumn.ToolTipText = "Attribute Hint";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelButtons.Controls.Add(this.toolStrip2);
            this.panelButtons.Controls.Add(this.toolStrip1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(30, 150);
            this.panelButtons.TabIndex = 2;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonMoveDown});
            this.toolStrip2.Location = new System.Drawing.Point(0, 31);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(31, 31);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveDown.Image")));
            this.buttonMoveDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(28, 28);
            this.buttonMoveDown.Text = "toolStripButton2";
            this.buttonMoveDown.ToolTipText = "Move Down sort order";
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonMoveUp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(31, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveUp.Image")));
            this.buttonMoveUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(28, 28);
            this.buttonMoveUp.Text = "toolStripButton1";
            this.buttonMoveUp.ToolTipText = "Move Up sort order";
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // panelAtr
            // 
            this.panelAtr.Controls.Add(this.dataGridViewDocTypeAtr);
            this.panelAtr.Controls.Add(this.panelButtons);
            this.panelAtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAtr.Location = new System.Drawing.Point(0, 366);
            this.panelAtr.Name = "panelAtr";
            this.panelAtr.Size = new System.Drawing.Size(817, 150);
            this.panelAtr.TabIndex = 3;
            // 
            // labelDocClass
            // 
            this.labelDocClass.AutoSize = true;
            this.labelDocClass.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDocClass.Location = new System.Drawing.Point(0, 120);
            this.labelDocClass.Name = "labelDocClass";
            this.labelDocClass.Padding = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.labelDocClass.Size = new System.Drawing.Size(99, 21);
            this.labelDocClass.TabIndex = 10;
            this.labelDocClass.Text = "Document Classes";
            // 
            // labelDocAtr
            // 
            this.labelDocAtr.AutoSize = true;
            this.labelDocAtr.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDocAtr.Location = new System.Drawing.Point(0, 345);
            this.labelDocAtr.Name = "labelDocAtr";
            this.labelDocAtr.Padding = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.labelDocAtr.Size = new System.Drawing.Size(208, 21);
            this.labelDocAtr.TabIndex = 11;
            this.labelDocAtr.Text = "Attributes of the selected Document Class";
            // 
            // tDmsDocTypeArchBindingSource
            // 
            this.tDmsDocTypeArchBindingSource.DataMember = "TDmsDoctypeArch";
            this.tDmsDocTypeArchBindingSource.DataSource = typeof(MineNor.VELTEVIKDmsProxy.nordetraCompany);
            // 
            // FrmDmsDocTypeAtr
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(817, 574);
            this.Controls.Add(this.panelAtr);
            this.Controls.Add(this.labelDocAtr);
            this.Controls.Add(flowLayoutPanelFooter);
            this.Controls.Add(this.dataGridViewDocType);
            this.Controls.Add(this.labelDocClass);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 580);
            this.Name = "FrmDmsDocTypeAtr";
            this.Text = "Maintain Document Classes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDmsDocTypeAtr_FormClosing);
            this.Load += new System.EventHandler(this.FrmCmnDocTypeAtr_Load);
            this.Resize += new System.EventHandler(this.FrmDmsDocTypeAtr_Resize);
            this.Controls.SetChildIndex(this.toolStrip, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.labelDocClass, 0);
            this.Controls.SetChildIndex(this.dataGridViewDocType, 0);
            this.Controls.SetChildIndex(flowLayoutPanelFooter, 0);
            this.Controls.SetChildIndex(this.labelDocAtr, 0);
            this.Controls.SetChildIndex(this.panelAtr, 0);
            flowLayoutPanelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeBindingSource)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.tabControlHeader.ResumeLayout(false);
            this.tabPageImportInformation.ResumeLayout(false);
            this.tabPageImportInformation.PerformLayout();
            this.tabPageFolder.ResumeLayout(false);
            this.tabPageFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeAtrBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDocType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDocTypeAtr)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelAtr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDocTypeArchBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
      #endregion Host Component Backing

      #region Constructor
      /// <summary>
      /// Builds the controls only; no data is loaded until InitializeArguments and then the Load
      /// handler run.
      /// </summary>
      public FrmDmsDocTypeAtr()
      {
         InitializeComponent();
      }
      #endregion Constructor

      /// <summary>
      /// Shows one of the two header layouts. For the folder page it sets the title by purpose,
      /// calls Doctype_GetDataByPk for documentTypeId into a local table, and shows fldrDesc. For
      /// the import page it writes both company ids into the From and To labels. Either way it
      /// reveals panelHeader and moves the page's labels onto it.
      /// </summary>
      private void SetHeader(TabPage tabPage)
      {
         if (tabPage == tabPageFolder)
         {
            // Only AssociateWithFolder gets the association title; any other purpose reaching the
            // folder page gets the disassociation wording.
            if (purposeForCalling == PurposeForCalling.AssociateWithFolder)
            {
               this.Text = "Select Document Classes for Association with Folder";
            }
            else
            {
               this.Text = "Select Document Classes for Disassociation with Folder";
            }
            // Retrieve data and print to labels
            XmlNode nodeDoctype = Program.proxyDms.Doctype_GetDataByPk(Program.AppSessionId, currentComId, documentTypeId);
            TDmsDoctypeDataTable dataTableDoctype = new TDmsDoctypeDataTable();
            object dataObject = (object)dataTableDoctype;
            VELTEVIKCommunicator.GetResult(this, nodeDoctype, ref dataObject);
            labelFolderValue.Text = fldrDesc;
         }
         else if (tabPage == tabPageImportInformation)
         {
            // The id-based From and To texts written here are replaced by company names in the
            // Import branch of InitializeArguments right after this call.
            this.Text = "Import Document Classes : Final Step";
            labelCurrentCom.Text = "From : " + currentComId;
            labelDestinationCom.Text = "To : " + importToComId;
         }
         panelHeader.Visible = true;
         // The tab strip stays hidden; only the labels moved below show on the panel.
         tabControlHeader.Visible = false;
         // Setting Parent removes the control from tabPage.Controls, so index 0 always names the
         // next control and the loop ends when the page is empty. An index-based for loop over the
         // shrinking collection would skip every second control.
         while (tabPage.Controls.Count > 0)
         {
            tabPage.Controls[0].Parent = panelHeader;
         }
      }

        /// <summary>
        /// Configures the form for one purpose before it is shown. CurrentComId is read for every
        /// purpose, then the purpose string is compared lower-cased with each PurposeForCalling
        /// name. Each branch sets callpurpose and mode, reads its own extra arguments and shows the
        /// buttons that purpose uses. It also sets which grid columns can be edited and picks the
        /// Accept and Cancel buttons. A string that matches no name is treated as Maintenance.
        /// </summary>
        public override void InitializeArguments(String purpose, Dictionary<string, object> args)
        {
            // The base class receives the purpose and arguments before the form's own fields are
            // filled.
            base.InitializeArguments(purpose, args);
            // An unboxing cast, so the value stored under CurrentComId must be a boxed int; a long
            // or a string throws InvalidCastException.
            currentComId = (Int32)args[InitialingArgumentNames.CurrentComId.ToString()];
            this.statusProcess.Text = "";
            // Import: the form becomes a selection list of this company's classes to copy into
            // importToComId.
            if (purpose.ToLower() == PurposeForCalling.Import.ToString().ToLower())
            {
                purposeForCalling = PurposeForCalling.Import;
                this.callpurpose = GetPurpose(2);
                this.mode = GetMode(2);
                importToComId = (Int32)args[InitialingArgumentNames.ImportToComId.ToString()];
                // SetHeader runs before the company lookups below because it writes id-based texts
                // that those lookups then replace with company names.
                SetHeader(tabPageImportInformation);
                this.Text = "Import Document Classes : Final Step";
                toolStrip.Visible = false;
                panelHeader.Visible = true;
                // Company names come from Com_GetDataByPk; the first row of each returned table
                // supplies Com_nm.
                XmlNode nodeCurrentCom = Program.proxyAdm.Com_GetDataByPk(currentComId);
                Com_CompanyDataTable tableCurrentCom =
                 new Com_CompanyDataTable();
                object dataObj = (Object)tableCurrentCom;
                VELTEVIKCommunicator.GetResult(this, nodeCurrentCom, ref dataObj);
                labelCurrentCom.Text = "From : " + tableCurrentCom[0].Com_nm;
                labelCurrentCom.Visible = true;
                panelButtons.Visible = false;
                XmlNode nodeImportToCom = Program.proxyAdm.Com_GetDataByPk(importToComId);
                Com_CompanyDataTable tableExportToCom =
                 new Com_CompanyDataTable();
                dataObj = (Object)tableExportToCom;
                VELTEVIKCommunicator.GetResult(this, nodeImportToCom, ref dataObj);
                labelDestinationCom.Text = "To : " + tableExportToCom[0].Com_nm;
                labelDestinationCom.Visible = true;
                buttonClose.Visible = false;
                buttonStartImporting.Visible = true;
                buttonStartImporting.Enabled = true;
                buttonCancel.Visible = true;
                // Selection only: one row at a time, no adding or deleting, and columns 1 to 4
                // locked.
                dataGridViewDocType.MultiSelect = false;
                dataGridViewDocType.AllowUserToAddRows = false;
                dataGridViewDocType.AllowUserToDeleteRows = false;
                dataGridViewDocType.Columns[1].ReadOnly = true;
                dataGridViewDocType.Columns[2].ReadOnly = true;
                dataGridViewDocType.Columns[3].ReadOnly = true;
                dataGridViewDocType.Columns[4].ReadOnly = true;
                dataGridViewDocTypeAtr.MultiSelect = false;
                dataGridViewDocTypeAtr.AllowUserToAddRows = false;
                dataGridViewDocTypeAtr.AllowUserToDeleteRows = false;
                dataGridViewDocTypeAtr.Columns[0].ReadOnly = false;
                dataGridViewDocType.Columns[0].ToolTipText = "Select Document Class for Import";
                // With these, Enter starts importing and Esc cancels, through standard Form
                // behaviour.
                this.AcceptButton = buttonStartImporting;
                this.CancelButton = buttonCancel;
            }
            else if (purpose.ToLower() == PurposeForCalling.AssociateWithFolder.ToString().ToLower())
            {
                // AssociateWithFolder: a single folder, given by FldrId and FldrDesc, both
                // required in args.
                purposeForCalling = PurposeForCalling.AssociateWithFolder;
                this.callpurpose = GetPurpose(3);
                this.mode = GetMode(2);
                this.Text = "Select Document Class";
                toolStrip.Visible = false;
                panelButtons.Visible = false;
                fldrId = (Int32)args[InitialingArgumentNames.FldrId.ToString()];
                fldrDesc = (String)args[InitialingArgumentNames.FldrDesc.ToString()];
                buttonClose.Visible = false;
                buttonOk.Visible = true;
                buttonCancel.Visible = true;
                dataGridViewDocType.MultiSelect = false;
                dataGridViewDocType.AllowUserToAddRows = false;
                dataGridViewDocType.AllowUserToDeleteRows = false;
                dataGridViewDocType.Columns[1].ReadOnly = true;
                dataGridViewDocType.Columns[2].ReadOnly = true;
                dataGridViewDocType.Columns[3].ReadOnly = true;
                dataGridViewDocType.Columns[4].ReadOnly = true;
                // Columns 1 to 5 are locked here, Active included, leaving the Select tick as the
                // column to change.
                dataGridViewDocType.Columns[5].ReadOnly = true;
                dataGridViewDocTypeAtr.MultiSelect = false;
                dataGridViewDocTypeAtr.AllowUserToAddRows = false;
                dataGridViewDocTypeAtr.AllowUserToDeleteRows = false;
                dataGridViewDocTypeAtr.Columns[0].ReadOnly = false;
                dataGridViewDocType.Columns[0].ToolTipText = "Select Document Class for Association";
                // Called after fldrDesc is read, because SetHeader copies it into
                // labelFolderValue.
                SetHeader(tabPageFolder);
                toolTipDocTypeAtr.SetToolTip(buttonOk, "Associate selected Document Classes");
                this.AcceptButton = buttonOk;
                this.CancelButton = buttonCancel;
            }
            else if (purpose.ToLower() == PurposeForCalling.AssociateWithFolderFromSearch.ToString().ToLower())
            {
                // Association from a search result: the folders arrive as a list and no header
                // panel shows; the worker later associates the chosen classes with each folder in
                // turn.
                purposeForCalling = PurposeForCalling.AssociateWithFolderFromSearch;
                this.callpurpose = GetPurpose(4);
                this.mode = GetMode(2);
                this.Text = "Select Document Class for Association with Folder";
                folderList = (List<int>)args[InitialingArgumentNames.FolderList.ToString()];
                toolStrip.Visible = false;
                panelButtons.Visible = false;
                panelHeader.Visible = false;
                buttonClose.Visible = false;
                buttonOk.Visible = true;
                buttonCancel.Visible = true;
                dataGridViewDocType.MultiSelect = false;
                dataGridViewDocType.AllowUserToAddRows = false;
                dataGridViewDocType.AllowUserToDeleteRows = false;
                dataGridViewDocType.Columns[1].ReadOnly = true;
                dataGridViewDocType.Columns[2].ReadOnly = true;
                dataGridViewDocType.Columns[3].ReadOnly = true;
                dataGridViewDocType.Columns[4].ReadOnly = true;
                dataGridViewDocType.Columns[5].ReadOnly = true;
                dataGridViewDocTypeAtr.MultiSelect = false;
                dataGridViewDocTypeAtr.AllowUserToAddRows = false;
                dataGridViewDocTypeAtr.AllowUserToDeleteRows = false;
                dataGridViewDocTypeAtr.Columns[0].ReadOnly = false;
                dataGridViewDocType.Columns[0].ToolTipText = "Select Document Class for Association";
                toolTipDocTypeAtr.SetToolTip(buttonOk, "Associate selected Document Classes");
                this.AcceptButton = buttonOk;
                this.CancelButton = buttonCancel;
            }
            else if (purpose.ToLower() == PurposeForCalling.DisassociateWithFolderFromSearch.ToString().ToLower())
            {
                // Mirror of the association branch for disassociation; only titles, tooltips and
                // the worker call differ.
                purposeForCalling = PurposeForCalling.DisassociateWithFolderFromSearch;
                this.callpurpose = GetPurpose(5);
                this.mode = GetMode(2);
                this.Text = "Select Document Class for Disassociation";
                folderList = (List<int>)args[InitialingArgumentNames.FolderList.ToString()];
                toolStrip.Visible = false;
                panelButtons.Visible = false;
                panelHeader.Visible = false;
                buttonClose.Visible = false;
                buttonOk.Visible = true;
                dataGridViewDocType.MultiSelect = false;
                buttonCancel.Visible = true;
                dataGridViewDocType.AllowUserToAddRows = false;
                dataGridViewDocType.AllowUserToDeleteRows = false;
                dataGridViewDocType.Columns[1].ReadOnly = true;
                dataGridViewDocType.Columns[2].ReadOnly = true;
                dataGridViewDocType.Columns[3].ReadOnly = true;
                dataGridViewDocType.Columns[4].ReadOnly = true;
                dataGridViewDocType.Columns[5].ReadOnly = true;
                dataGridViewDocTypeAtr.MultiSelect = false;
                dataGridViewDocTypeAtr.AllowUserToAddRows = false;
                dataGridViewDocTypeAtr.AllowUserToDeleteRows = false;
                dataGridViewDocType.Columns[0].ToolTipText = "Select Document Class for Disassociation";
                dataGridViewDocTypeAtr.Columns[0].ReadOnly = false;
                toolTipDocTypeAtr.SetToolTip(buttonOk, "Disassociate selected Document Classes");
                this.AcceptButton = buttonOk;
                this.CancelButton = buttonCancel;
            }
            else
            {
                // Maintenance, also reached by any purpose string that matched none of the names
                // above. Multi-selection is allowed, and columns 1 to 5 start read-only because
                // classes are edited through dialogs. FetchAll and NewMaster later make column 5
                // editable again.
                purposeForCalling = PurposeForCalling.Maintenance;
                this.callpurpose = GetPurpose(1);
                this.mode = GetMode(1);
                dataGridViewDocType.MultiSelect = true;
                dataGridViewDocTypeAtr.MultiSelect = true;
                dataGridViewDocTypeAtr.AllowUserToAddRows = false;
                dataGridViewDocTypeAtr.AllowUserToDeleteRows = false;
                dataGridViewDocTypeAtr.Columns[0].ReadOnly = false;
                dataGridViewDocType.Columns[1].ReadOnly = true;
                dataGridViewDocType.Columns[2].ReadOnly = true;
                dataGridViewDocType.Columns[3].ReadOnly = true;
                dataGridViewDocType.Columns[4].ReadOnly = true;
                dataGridViewDocType.Columns[5].ReadOnly = true;
            }
        }

      /// <summary>
      /// The switch reads a local mode set to 0 just above, so the result is always the two
      /// commands of the Search case. These are CancelChanges and ExecuteSearch, the integers 2 and
      /// 5, whatever the form's mode field holds.
      /// </summary>
      protected override List<int> GetApplicableCommands()
      {
         List<int> commands = new List<int>();
         int mode = 0;
         switch (mode)
         {
            case 0:  // Search
               {
                  commands.Add((int)Command.CancelChanges);
                  commands.Add((int)Command.ExecuteSearch);
                  break;
               }
         }
         return commands;
      }

      protected override void InitializeModes()
      {
         // Three slots indexed by Mode values, so each string lands on its enum value even though
         // they are assigned out of order.
         Modes = new string[3];
         Modes[(int)Mode.DataEntry] = "Data Entry";
         Modes[(int)Mode.Search] = "Search";
         Modes[(int)Mode.Selection] = "Selection";
      }

      protected override void InitializePurpose()
      {
         // Six slots, one per PurposeForCalling value, indexed by the enum.
         this.PurposeText = new string[6];
         PurposeText[(int)PurposeForCalling.AssociateWithFolder] = "Associate With Folder";
         PurposeText[(int)PurposeForCalling.AssociateWithFolderFromSearch] = "Associate With Folder from Search";
         PurposeText[(int)PurposeForCalling.DisassociateWithFolderFromSearch] = "Disassociate With Folder from Search";
         PurposeText[(int)PurposeForCalling.Import] = "Import";
         PurposeText[(int)PurposeForCalling.Maintenance] = "Maintenance";
         PurposeText[(int)PurposeForCalling.UnDefined] = "UnDefined";
      }

      #region Refresh Master
      /// <summary>
      /// Re-reads the current class from the server and brings the local row in line. If the server
      /// returns no row, the class's tick is cleared and the row is removed; otherwise the row's
      /// values are overwritten. AcceptChanges then leaves the class table with no pending changes,
      /// so UpdatesPending reports nothing for it. A VELTEVIKException ends the refresh quietly;
      /// any other exception propagates to the caller.
      /// </summary>
      private void RefreshMaster()
      {
         try
         {
            // Nothing is current when the grid is empty or unbound, so there is nothing to
            // re-read.
            if (tDmsDoctypeBindingSource.Current == null)
               return;
            DataRowView drv = (DataRowView)tDmsDoctypeBindingSource.Current;
            if (drv == null)
            {
               return;
            }
            TDmsDoctypeRow row = (TDmsDoctypeRow)drv.Row;
            TDmsDoctypeDataTable dt = new TDmsDoctypeDataTable();
            XmlNode nodeMasterRow = Program.proxyDms.Doctype_GetDataByPk(Program.AppSessionId, currentComId, row.Doctype_id);
            object dataObj = (object)dt;
            VELTEVIKCommunicator.GetResult(this, nodeMasterRow, ref dataObj);
            // No row back means the class has gone from the server. The tick on the current grid
            // row is cleared before the row leaves the table.
            if (dt.Rows.Count == 0)
            {
               dataGridViewDocType.CurrentRow.Cells[0].Value = false;
               dataTableDocType.Rows.Remove(row);
               dataTableDocType.AcceptChanges();
            }
            else
            {
               // Assigning ItemArray copies every column value, ts included, from the fresh row
               // into the bound row, so the grid shows server data without rebinding.
               row.ItemArray = dt.Rows[0].ItemArray;
               dataTableDocType.AcceptChanges();
            }
         }
         catch (System.Exception ex)
         {
            if (!(ex is VELTEVIKException))
            {
               throw;
            }
         }
      }
      #endregion

      #region Associate / Modify Attributes with Doc Type
      /// <summary>
      /// Drives the dialog chain for adding a class (Doc_id -1) or modifying one. FrmDmsDocType
      /// opens first, and its DialogResult steers the loops. Cancel ends the chain and No records
      /// the class id and stops. Yes leads to the attribute dialog for non-archive classes, and OK
      /// leads to the archive dialog for archive classes. Both then open a ModifyForNaming
      /// FrmDmsDocType whose result drives the next turn. At the end the class is re-read into the
      /// class table.
      /// </summary>
      private void AddModifyDocType(int Doc_id)
      {
         bool isArch = false;
         Dictionary<string, object> argsDocType = new Dictionary<string, object>();
         FrmDmsDocType frmDmsDocType = new FrmDmsDocType();
         argsDocType.Add(FrmDmsDocType.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
         // With -1 the dialog opens in AddNew; otherwise it opens in Modify for the given id and
         // the row is re-read straight after.
         if (Doc_id == -1)
         {
            CallForm(frmDmsDocType, CallingType.Dialog, FrmDmsDocType.PurposeForCalling.AddNew.ToString(), argsDocType);
         }
         else
         {
            argsDocType.Add(FrmDmsDocType.InitialingArgumentNames.DocumentTypeId.ToString(), Doc_id);
            CallForm(frmDmsDocType, CallingType.Dialog, FrmDmsDocType.PurposeForCalling.Modify.ToString(), argsDocType);
            RefreshMaster();
         }
         // Each dialog opened inside the loop replaces frmDmsDocType, so this condition and the
         // inner ones test the most recent FrmDmsDocType. Example: AddNew returns Yes, attributes
         // are attached, and ModifyForNaming returns Cancel. The Yes loop then ends, the OK loop
         // is skipped, and this loop exits.
         while (frmDmsDocType.DialogResult != System.Windows.Forms.DialogResult.Cancel)
         {
            // Read before the No check, so any non-Cancel result from FrmDmsDocType must carry
            // DocumentTypeId in resultArgs.
            documentTypeId = (int)frmDmsDocType.resultArgs[FrmDmsDocType.ReturnArgumentNames.DocumentTypeId.ToString()];
            if (frmDmsDocType.DialogResult == System.Windows.Forms.DialogResult.No)
            {
               break;
            }
            if (frmDmsDocType.resultArgs.ContainsKey(FrmDmsDocType.ReturnArgumentNames.DocumentTypeId.ToString()))
            {
               isArch = (bool)frmDmsDocType.resultArgs[FrmDmsDocType.ReturnArgumentNames.IsArch.ToString()];
            }
            // Yes: the id and IsArch are read again because the dialog may be a newer one opened
            // on the previous turn.
            while (frmDmsDocType.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
               documentTypeId = (int)frmDmsDocType.resultArgs[FrmDmsDocType.ReturnArgumentNames.DocumentTypeId.ToString()];
               isArch = (bool)frmDmsDocType.resultArgs[FrmDmsDocType.ReturnArgumentNames.IsArch.ToString()];
               // Attributes are attached only to classes without archiving.
               if (!isArch)
               {
                  #region Attach Attribute

                  Dictionary<string, object> argsAttach = new Dictionary<string, object>();
                  MineNor.Cmn.FrmDmsAttributes FrmAttach = new MineNor.Cmn.FrmDmsAttributes();
                  argsAttach.Add(MineNor.Cmn.FrmDmsAttributes.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                  argsAttach.Add(MineNor.Cmn.FrmDmsAttributes.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
                  CallForm(FrmAttach, CallingType.Dialog, MineNor.Cmn.FrmDmsAttributes.PurposeForCalling.AssociatingToDocumentTypes.ToString(), argsAttach);
                  // The attribute dialog may not return NewMandatoryAtr, so the key is checked
                  // before it is read.
                  if (FrmAttach.resultArgs.ContainsKey(MineNor.Cmn.FrmDmsAttributes.ReturnArgumentNames.NewMandatoryAtr.ToString()))
                  {
                     newMandatoryAtr = (int)FrmAttach.resultArgs[MineNor.Cmn.FrmDmsAttributes.ReturnArgumentNames.NewMandatoryAtr.ToString()];
                  }
                  #endregion Attach Attribute
               }
               // Both paths open FrmDmsDocType in ModifyForNaming for the same id. When modifying,
               // Doctype_IsReferredByAnyDoc is queried and the current row is read before the
               // dialog opens.
               if (Doc_id == -1)
               {
                  Dictionary<string, object> argsAddNew = new Dictionary<string, object>();
                  argsAddNew.Add(FrmDmsDocType.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                  argsAddNew.Add(FrmDmsDocType.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
                  frmDmsDocType = new FrmDmsDocType();
                  CallForm(frmDmsDocType, CallingType.Dialog, FrmDmsDocType.PurposeForCalling.ModifyForNaming.ToString(), argsAddNew);
               }
               else
               {
                  XmlNode xmlNodeExists = Program.proxyDms.Doctype_IsReferredByAnyDoc(Program.AppSessionId, currentComId, documentTypeId);
                  bool existence = false;
                  object dataObj = (Object)existence;
                  VELTEVIKCommunicator.GetResult(this, xmlNodeExists, ref dataObj); existence = Convert.ToBoolean(dataObj);
                  DataRowView drv = (DataRowView)tDmsDoctypeBindingSource.Current;
                  TDmsDoctypeRow row = (TDmsDoctypeRow)drv.Row;
                  Dictionary<string, object> argsModifyExpression = new Dictionary<string, object>();
                  argsModifyExpression.Add(FrmDmsDocType.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                  argsModifyExpression.Add(FrmDmsDocType.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
                  frmDmsDocType = new FrmDmsDocType();
                  CallForm(frmDmsDocType, CallingType.Dialog, FrmDmsDocType.PurposeForCalling.ModifyForNaming.ToString(), argsModifyExpression);
               }
            }

            // OK: for an archive class the archive dialog comes first, then the same
            // ModifyForNaming step as for Yes.
            while (frmDmsDocType.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
               documentTypeId = (int)frmDmsDocType.resultArgs[FrmDmsDocType.ReturnArgumentNames.DocumentTypeId.ToString()];
               isArch = (bool)frmDmsDocType.resultArgs[FrmDmsDocType.ReturnArgumentNames.IsArch.ToString()];
               if (isArch)
               {
                  Dictionary<string, object> argsArch = new Dictionary<string, object>();
                  MineNor.Cmn.FrmDmsDocTypeArchive FrmDmsDocArchAdd = new MineNor.Cmn.FrmDmsDocTypeArchive();
                  argsArch.Add(MineNor.Cmn.FrmDmsDocTypeArchive.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                  argsArch.Add(MineNor.Cmn.FrmDmsDocTypeArchive.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
                  // A fresh table each turn, filled by Doctype_GetDoctypeArch, decides between
                  // Modify and AddNew for the archive dialog.
                  dataTableDocTypeArch = new TDmsDoctypeArchDataTable();
                  XmlNode DocTypeArch = Program.proxyDms.Doctype_GetDoctypeArch(Program.AppSessionId,currentComId, documentTypeId);
                  Object dataTableDocTypeArch1 = (Object)dataTableDocTypeArch;
                  VELTEVIKCommunicator.GetResult(this, DocTypeArch, ref dataTableDocTypeArch1);
                  // Archive records were found
                  if (dataTableDocTypeArch.Count != 0)
                  {
                     CallForm(FrmDmsDocArchAdd, CallingType.Dialog, MineNor.Cmn.FrmDmsDocTypeArchive.PurposeForCalling.Modify.ToString(), argsArch);
                  }
                  else CallForm(FrmDmsDocArchAdd, CallingType.Dialog, MineNor.Cmn.FrmDmsDocTypeArchive.PurposeForCalling.AddNew.ToString(), argsArch);
               }
               if (Doc_id == -1)
               {
                  Dictionary<string, object> argsAddNew = new Dictionary<string, object>();
                  argsAddNew.Add(FrmDmsDocType.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                  argsAddNew.Add(FrmDmsDocType.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
                  frmDmsDocType = new FrmDmsDocType();
                  CallForm(frmDmsDocType, CallingType.Dialog, FrmDmsDocType.PurposeForCalling.ModifyForNaming.ToString(), argsAddNew);
               }
               else
               {
                  XmlNode xmlNodeExists = Program.proxyDms.Doctype_IsReferredByAnyDoc(Program.AppSessionId, currentComId, documentTypeId);
                  bool existence = false;
                  object dataObj = (Object)existence;
                  VELTEVIKCommunicator.GetResult(this, xmlNodeExists, ref dataObj); existence = Convert.ToBoolean(dataObj);
                  DataRowView drv = (DataRowView)tDmsDoctypeBindingSource.Current;
                  TDmsDoctypeRow row = (TDmsDoctypeRow)drv.Row;
                  Dictionary<string, object> argsModifyExpression = new Dictionary<string, object>();
                  argsModifyExpression.Add(FrmDmsDocType.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                  argsModifyExpression.Add(FrmDmsDocType.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
                  frmDmsDocType = new FrmDmsDocType();
                  CallForm(frmDmsDocType, CallingType.Dialog, FrmDmsDocType.PurposeForCalling.ModifyForNaming.ToString(), argsModifyExpression);
               }
            }
         }
         // Runs however the chain ended, re-reading the class last recorded in documentTypeId.
         TDmsDoctypeDataTable dt = new TDmsDoctypeDataTable();
         XmlNode nodeMasterRow = Program.proxyDms.Doctype_GetDataByPk(Program.AppSessionId, currentComId, documentTypeId);
         Object dataObj1 = (Object)dt;
         VELTEVIKCommunicator.GetResult(this, nodeMasterRow, ref dataObj1);
         // The class table has no primary key for Merge to match: a class already listed takes the re-read values.
         DataRow[] listed = dataTableDocType.Select("Doctype_id = " + documentTypeId);
         // Example: when modifying class 7, which the grid lists once, the server returns one row,
         // so the listed row takes the new values and is marked unchanged. A newly added class 12
         // is not listed, so Merge appends it. If the server returns nothing, Merge of the empty
         // table changes nothing.
         if (listed.Length == 1 && dt.Count == 1)
         {
            listed[0].ItemArray = dt[0].ItemArray;
            listed[0].AcceptChanges();
         }
         else
         {
            dataTableDocType.Merge(dt);
         }
         // After an add the position moves to the last row, where Merge appended the new class, so
         // it becomes current and CurrentChanged loads its attributes.
         if (Doc_id == -1)
         {
            dataGridViewDocType.AllowUserToAddRows = false;
            tDmsDoctypeBindingSource.Position = tDmsDoctypeBindingSource.Count - 1;
         }
      }
      #endregion Associate / Modify Attributes with Doc Type

      #region Execute COmmand
      /// <summary>
      /// Central command dispatcher for toolbar buttons, keys and double-clicks. It returns true
      /// when a command ran or had nothing to do, and false when validation, confirmation or a
      /// server call stopped it. Exceptions other than VELTEVIKException are shown to the user; a
      /// VELTEVIKException only makes the result false here.
      /// </summary>
      protected override bool ExecuteCommand(Int32 commandIndex)
      {
         try
         {
            switch (commandIndex)
            {
               // Refetch re-reads only the current class; a missing current row or bound item ends
               // the command with true.
               case (int)Command.Refetch:
                  #region RefetchMaster
                  mode = GetMode(1);
                  DataGridViewRow dataGridViewDocTypeRow = dataGridViewDocType.CurrentRow;
                  if (dataGridViewDocTypeRow == null) break;
                  DataRowView drv =
                  (DataRowView)dataGridViewDocTypeRow.DataBoundItem;
                  if (drv == null) break;
                  // A row added locally has no Original version, so only rows that came from the
                  // server and were accepted are re-read.
                  if (drv.Row.HasVersion(DataRowVersion.Original) == false) break;
                  // The attribute binding is detached, sort first, while the class row is
                  // replaced. It is reattached afterwards with the same attribute table and the
                  // orderNumber sort.
                  tDmsDoctypeAtrBindingSource.Sort = null;
                  tDmsDoctypeAtrBindingSource.DataSource = null;
                  TDmsDoctypeRow toDoRow = (TDmsDoctypeRow)drv.Row;
                  TDmsDoctypeDataTable toDoMasterRows = new TDmsDoctypeDataTable();
                  XmlNode nodeMasterRow = Program.proxyDms.Doctype_GetDataByPk(Program.AppSessionId, currentComId, toDoRow.Doctype_id);
                  Object dataObj = (Object)toDoMasterRows;
                  VELTEVIKCommunicator.GetResult(this, nodeMasterRow, ref dataObj);
                  // An empty answer means the class no longer exists; it is dropped from the table
                  // and the refetch ends.
                  if (toDoMasterRows.Count == 0)
                  {
                     dataTableDocType.Rows.Remove(toDoRow);
                     dataTableDocType.AcceptChanges();
                     break;
                  }
                  // The row takes the server's values and the Select-all checkbox that Load placed
                  // on the grid is cleared. AcceptChanges then marks the class table clean.
                  toDoRow.ItemArray = toDoMasterRows[0].ItemArray;
                  ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                  dataTableDocType.AcceptChanges();
                  tDmsDoctypeAtrBindingSource.Position = 0;
                  tDmsDoctypeAtrBindingSource.DataSource = dataTableDoctypeAtr;
                  tDmsDoctypeAtrBindingSource.Sort = "orderNumber";
                  #endregion RefetchMaster
                  break;
               // SaveChanges sends the current class together with the whole current attribute
               // table. Edits are committed first so the row state is accurate, and the row is
               // validated. Nothing is sent when UpdatesPending finds no change in either table.
               case (int)Command.SaveChanges:
                  #region SaveChanges
                  DataGridViewRow dataGridViewRow = dataGridViewDocType.CurrentRow;
                  if (dataGridViewRow == null)
                     break;
                  DataRowView rowToSave = (DataRowView)dataGridViewRow.DataBoundItem;
                  if (rowToSave == null)
                     break;
                  // Both the grid edit and the row edit are ended, so a value still in an editing
                  // cell reaches the DataRow before its state is checked.
                  dataGridViewDocType.EndEdit();
                  rowToSave.EndEdit();
                  if (rowToSave.Row.RowState != DataRowState.Unchanged)
                  {
                     bool canCellValidate = ValidateRowDocType(dataGridViewRow.Index);
                     if (!canCellValidate) return false;
                  }
                  if (UpdatesPending())
                  {
                     // ReturnFalse aborts with false and ReturnTrueWithoutSaving reports success
                     // without sending; any other choice goes on to save.
                     ConfirmationChoice choice = GetConfirmationWhileSaving(1);
                     if (choice == ConfirmationChoice.ReturnFalse)
                        return false;
                     else if (choice == ConfirmationChoice.ReturnTrueWithoutSaving)
                        return true;
                     DataRowView currentRow = (DataRowView)tDmsDoctypeBindingSource.Current;
                     TDmsDoctypeRow currentDocTypeRow = (TDmsDoctypeRow)currentRow.Row;
                     // The current class is copied into a new single-row table, in Added state, so
                     // the update call receives only that class rather than the full list.
                     TDmsDoctypeDataTable toDoTable = new TDmsDoctypeDataTable();
                     TDmsDoctypeRow newRow = toDoTable.NewTDmsDoctypeRow();
                     newRow.ItemArray = currentDocTypeRow.ItemArray;
                     toDoTable.Rows.Add(newRow);
                     try
                     {
                        bool success = false;
                        XmlNode nodeAffectedRows;
                        nodeAffectedRows = Program.proxyDms.Doctype_UpdateDetails(Program.AppSessionId, currentComId, ref toDoTable, dataTableDoctypeAtr);
                        Object bolObj = (Object)success;
                        VELTEVIKCommunicator.GetResult(this, nodeAffectedRows, ref bolObj);
                     }
                     catch (System.Exception ex)
                     {
                        if (ex is VELTEVIKException)
                        {
                           VELTEVIKException veltevikException = (VELTEVIKException)ex;
                           // For these two codes the message is shown and the class is re-read
                           // from the server; other VELTEVIKException codes fail without a message
                           // here. Every failure returns false, which RowValidating turns into a
                           // cancelled row change.
                           if (veltevikException.AppErrorCode == "90002" ||
                               veltevikException.AppErrorCode == "90005")
                           {
                              VELTEVIKMessenger.FlashMessage(ex);
                              RefreshMaster();
                           }
                        }
                        else
                        {
                           VELTEVIKMessenger.FlashMessage(ex);
                        }
                        return false;
                     }
                     // The values returned by the update replace the bound row's, and
                     // AcceptChanges on the class table marks it clean. The attribute table's row
                     // states are not touched here.
                     currentDocTypeRow.ItemArray = toDoTable.Rows[0].ItemArray;
                     ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                     dataTableDocType.AcceptChanges();
                  }
                  #endregion SaveChanges
                  break;
               // FetchAll replaces the list with every class matching the active filter. Outside
               // search mode both grids are focused and validated in turn, which can save pending
               // edits through RowValidating, and a failed validation stops the fetch. In search
               // mode the criteria row is abandoned instead.
               case (int)Command.FetchAll:
                  #region FetchAll
                  if (!searchIsOn)
                  {
                     dataGridViewDocType.Focus();
                     if (!this.Validate())
                     {
                        return false;
                     }
                     dataGridViewDocTypeAtr.Focus();
                     if (!this.Validate())
                     {
                        return false;
                     }
                  }
                  else
                  {
                     // Leaving search: the Select column and the header checkbox become usable
                     // again.
                     searchIsOn = false;
                     mode = GetMode(1);
                     dataGridViewDocType.AllowUserToAddRows = false;
                     dataGridViewDocType.Columns["Selected"].ReadOnly = false;
                     ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Enabled = true;
                  }
                  dataGridViewDocType.Columns[1].ReadOnly = true;
                  dataGridViewDocType.Columns[2].ReadOnly = true;
                  dataGridViewDocType.Columns[3].ReadOnly = true;
                  dataGridViewDocType.Columns[4].ReadOnly = true;
                  // Active is the one class column left editable, so deactivation goes through
                  // CellContentClick.
                  dataGridViewDocType.Columns[5].ReadOnly = false;
                  // The class binding is detached while both tables are cleared and refilled, and
                  // reattached once the new rows are in.
                  tDmsDoctypeBindingSource.DataSource = null;
                  dataTableDocType.Clear();
                  dataTableDoctypeAtr.Clear();
                  ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                  object fetchDataObj = (object)dataTableDocType;
                  string expr;
                  // Checked, the initial state, limits the list to active classes; unchecked sends
                  // a condition that accepts both flag values.
                  if (buttonHideInactive.Checked)
                     expr = "(isActive = 1)";
                  else
                  {
                     expr = "((isActive = 1) or (isActive = 0))";
                  }
                  XmlNode xmlNodeDocType = Program.proxyDms.Doctype_GetDataByWhere(Program.AppSessionId, currentComId, expr);
                  VELTEVIKCommunicator.GetResult(this, xmlNodeDocType, ref fetchDataObj);
                  tDmsDoctypeBindingSource.DataSource = dataTableDocType;
                  dataGridViewDocType.Focus();
                  // Puts the current cell on the name column of the first row, which makes that
                  // class current and loads its attributes.
                  dataGridViewDocType.CurrentCell = dataGridViewDocType.Rows[0].Cells[1];
                  #endregion FetchAll
                  break;
               // SearchMaster turns the class grid into a one-row criteria form and does nothing
               // when search is already on. After validation, columns 1 to 4 become editable, the
               // table is emptied, ticks are locked and editing starts in the name cell.
               // RowValidating later turns the typed values into a query.
               case (int)Command.SearchMaster:
                  #region SearchMaster
                  if (!searchIsOn)
                  {
                     dataGridViewDocType.AllowUserToAddRows = true;
                     dataGridViewDocType.Focus();
                     if (!this.Validate())
                     {
                        return false;
                     }
                     searchIsOn = true;
                     mode = GetMode(0);
                     dataGridViewDocType.Columns[1].ReadOnly = false;
                     dataGridViewDocType.Columns[2].ReadOnly = false;
                     dataGridViewDocType.Columns[3].ReadOnly = false;
                     dataGridViewDocType.Columns[4].ReadOnly = false;
                     dataTableDocType.Clear();
                     dataGridViewDocType.Columns["Selected"].ReadOnly = true;
                     dataGridViewDocType.Focus();
                     // The criteria go into a row of the table: Mono's grid breaks when the
                     // current cell is put on its new-row placeholder of an empty bound list.
                     dataTableDocType.AddTDmsDoctypeRow(dataTableDocType.NewTDmsDoctypeRow());
                     dataGridViewDocType.CurrentCell = dataGridViewDocType.Rows[0].Cells[1];
                     dataGridViewDocType.BeginEdit(false);
                  }
                  #endregion SearchMaster
                  break;
               // Export copies the ticked classes to other companies. It refuses during search,
               // validates both grids, collects the ticked ids and asks FrmCmnImportExport for
               // target companies. The worker starts only when that dialog returns a company list,
               // and it receives both lists in a dictionary that its Maintenance branch unpacks.
               case (int)Command.Export:
                  #region Export Data
                  Dictionary<string, object> argsExport = new Dictionary<string, object>();
                  if (searchIsOn)
                  {
                     argsExport.Add("Entity", "Document Classes");
                     VELTEVIKMessenger.FlashMessage("20006", argsExport);
                     argsExport.Clear();
                     return false;
                  }
                  dataGridViewDocType.Focus();
                  if (!this.Validate())
                  {
                     return false;
                  }
                  dataGridViewDocTypeAtr.Focus();
                  if (!this.Validate())
                  {
                     return false;
                  }
                  FrmCmnImportExport frmExportCommandArgDialog = new FrmCmnImportExport();
                  List<int> documentTypeList = new List<int>();
                  foreach (DataGridViewRow dgvr in dataGridViewDocType.Rows)
                  {
                     DataGridViewCheckBoxCell cb =
                     dgvr.Cells[0] as DataGridViewCheckBoxCell;
                     // Example: a tick set by the header checkbox holds True; lower-cased it
                     // equals the TrueValue true, so that class is exported.
                     if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
                     {
                        DataRowView drDocType = (DataRowView)dgvr.DataBoundItem;
                        TDmsDoctypeRow rDocType = (TDmsDoctypeRow)drDocType.Row;
                        documentTypeList.Add(rDocType.Doctype_id);
                     }
                  }
                  if (documentTypeList.Count == 0)
                  {
                     argsExport.Add("Entity", "Document Classes");
                     argsExport.Add("Purpose", "Export");
                     VELTEVIKMessenger.FlashMessage("20007", argsExport);
                     argsExport.Clear();
                     return false;
                  }
                  else
                  {
                     argsExport = new Dictionary<string, object>();
                     argsExport.Add(FrmCmnImportExport.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                     argsExport.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectType.ToString(), FrmCmnImportExport.ObjectType.DocumentClasses);
                     argsExport.Add(FrmCmnImportExport.InitialingArgumentNames.ObjectList.ToString(), documentTypeList);
                     CallForm(frmExportCommandArgDialog, CallingType.Dialog,
                             FrmCmnImportExport.PurposeForCalling.Export.ToString(), argsExport);
                     List<int> toDoCompanyList = null;
                     // The company list is present only when the dialog returned one; otherwise
                     // nothing is exported.
                     if (frmExportCommandArgDialog.resultArgs.
                      ContainsKey(FrmCmnImportExport.InitialingArgumentNames.CompanyList.ToString()) == true)
                        toDoCompanyList = (List<int>)frmExportCommandArgDialog.resultArgs[FrmCmnImportExport.InitialingArgumentNames.CompanyList.ToString()];
                     argsExport.Clear();
                     if (toDoCompanyList != null)
                     {
                        statusProcess.Text = "Exporting Document Classes... Please wait...";
                        statusProcess.Visible = true;
                        progressBar1.Visible = true;
                        progressBar1.Style = ProgressBarStyle.Marquee;
                        progressBar1.MarqueeAnimationSpeed = 75;
                        argsExport.Add("Company List", toDoCompanyList);
                        argsExport.Add("Document Class List", documentTypeList);
                        // Skipped once _closeClick is set, so a close in progress does not start a
                        // new export.
                        if (!_closeClick)
                           backgroundWorker1.RunWorkerAsync(argsExport);
                     }
                  }
                  #endregion Export Data
                  break;
               // Import opens the shared import dialog for this company, then runs FetchAll so
               // that classes brought in by the dialog appear.
               case (int)Command.Import:
                  #region Import Data
                  Dictionary<string, object> argsImport = new Dictionary<string, object>();
                  MineNor.Cmn.FrmCmnImportExport frmCommonImport = new MineNor.Cmn.FrmCmnImportExport();
                  argsImport.Add(MineNor.Cmn.FrmCmnImportExport.InitialingArgumentNames.CurrentComId.ToString(), this.currentComId);
                  argsImport.Add(MineNor.Cmn.FrmCmnImportExport.InitialingArgumentNames.ObjectType.ToString(), MineNor.Cmn.FrmCmnImportExport.ObjectType.DocumentClasses);
                  CallForm(frmCommonImport, CallingType.Dialog, MineNor.Cmn.FrmCmnImportExport.PurposeForCalling.Import.ToString(), argsImport);
                  this.ExecuteCommand((int)Command.FetchAll);
                  ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                  #endregion Import Data
                  break;
               // NewMaster adds a class through AddModifyDocType. From search mode the criteria
               // row is thrown away and the grid returns to data-entry settings first. Otherwise
               // the class grid is validated, so pending edits are saved or block the add.
               case (int)Command.NewMaster:
                  #region New Master Record
                  if (searchIsOn)
                  {
                     dataTableDocType.Clear();
                     dataTableDocType.AcceptChanges();
                     tDmsDoctypeBindingSource.DataSource = null;
                     dataGridViewDocType.Columns[0].ReadOnly = false;
                     dataGridViewDocType.Columns[1].ReadOnly = true;
                     dataGridViewDocType.Columns[2].ReadOnly = true;
                     dataGridViewDocType.Columns[3].ReadOnly = true;
                     dataGridViewDocType.Columns[4].ReadOnly = true;
                     dataGridViewDocType.Columns[5].ReadOnly = true;
                     searchIsOn = false;
                     mode = GetMode(1);
                     tDmsDoctypeBindingSource.DataSource = dataTableDocType;
                  }
                  else
                  {
                     dataGridViewDocType.Focus();
                     if (!this.Validate())
                     {
                        return false;
                     }
                  }
                  AddModifyDocType(-1);
                  // Active becomes editable again after the add, as it does after FetchAll.
                  dataGridViewDocType.Columns[5].ReadOnly = false;
                  #endregion New Master Record
                  break;
               // NewDetail attaches attributes to the current class through FrmDmsAttributes and
               // then reloads the attribute grid. The class grid must have a current bound row.
               // The three checks below give the same message for a missing grid row, a missing
               // bound item or a missing data row.
               case (int)Command.NewDetail:
                  #region New Detail Record
                  if (searchIsOn)
                  {
                     dataTableDocType.Clear();
                     dataTableDocType.AcceptChanges();
                     searchIsOn = false;
                     mode = GetMode(1);
                  }
                  else
                  {
                     dataGridViewDocType.Focus();
                     if (!this.Validate())
                     {
                        return false;
                     }
                     dataGridViewDocTypeAtr.Focus();
                     if (!this.Validate())
                     {
                        return false;
                     }
                  }
                  {
                     DataGridViewRow dataGridViewRow1 = dataGridViewDocType.CurrentRow;
                     if (dataGridViewRow1 == null)
                     {
                        Dictionary<string, object> argsNoDoctypeSelected = new Dictionary<string, object>();
                        argsNoDoctypeSelected.Add("Master", "Document Class");
                        argsNoDoctypeSelected.Add("Detail", "Attribute");
                        VELTEVIKMessenger.FlashMessage("20004", argsNoDoctypeSelected);
                        return false;
                     }
                     DataRowView rowview = (DataRowView)dataGridViewRow1.DataBoundItem;
                     if (rowview == null)
                     {
                        Dictionary<string, object> argsNoDoctypeSelected = new Dictionary<string, object>();
                        argsNoDoctypeSelected.Add("Master", "Document Class");
                        argsNoDoctypeSelected.Add("Detail", "Attribute");
                        VELTEVIKMessenger.FlashMessage("20004", argsNoDoctypeSelected);
                        return false;
                     }
                     if (rowview.Row == null)
                     {
                        Dictionary<string, object> argsNoDoctypeSelected = new Dictionary<string, object>();
                        argsNoDoctypeSelected.Add("Master", "Document Class");
                        argsNoDoctypeSelected.Add("Detail", "Attribute");
                        VELTEVIKMessenger.FlashMessage("20004", argsNoDoctypeSelected);
                        return false;
                     }
                     Dictionary<string, object> argsAddNew = new Dictionary<string, object>();
                     FrmDmsAttributes frmDmsAttributes = new FrmDmsAttributes();
                     argsAddNew.Add(FrmDmsAttributes.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                     if (rowview != null)
                     {
                        TDmsDoctypeRow rowInQuestion = (TDmsDoctypeRow)rowview.Row;
                        argsAddNew.Add(FrmDmsAttributes.InitialingArgumentNames.DocumentTypeId.ToString(), rowInQuestion.Doctype_id);
                     }
                     CallForm(frmDmsAttributes, CallingType.Dialog, FrmDmsAttributes.PurposeForCalling.AssociatingToDocumentTypes.ToString(), argsAddNew);
                     if (frmDmsAttributes.resultArgs.ContainsKey(FrmDmsAttributes.ReturnArgumentNames.NewMandatoryAtr.ToString()))
                     {
                        newMandatoryAtr = (int)frmDmsAttributes.resultArgs[FrmDmsAttributes.ReturnArgumentNames.NewMandatoryAtr.ToString()];
                     }
                     // Attributes are re-read from the server so those attached in the dialog show
                     // with their order numbers.
                     this.RefreshdataGridViewDoctypeAtr();
                  }
                  #endregion New Detail Record
                  break;
               // RemoveMaster deletes every ticked class. Each one goes through the same checks
               // and server delete as a user deletion. Rows that pass are removed locally and rows
               // that are refused are unticked.
               case (int)Command.RemoveMaster:
                  #region Remove Master Record
                  if (searchIsOn) return false;
                  if (dataGridViewDocType.Rows.Count == 0)
                     return false;
                  // Focus is cleared and given back to the grid, and the current cell moves to the
                  // name column. Moving the current cell ends an edit in progress, so a Select
                  // tick being edited is committed before the ticks are read.
                  this.ActiveControl = null;
                  dataGridViewDocType.Focus();
                  if (dataGridViewDocType.CurrentRow == null)
                     return false;
                  dataGridViewDocType.CurrentCell = dataGridViewDocType.CurrentRow.Cells[1];
                  List<DataGridViewRow> selectedList1 = new List<DataGridViewRow>();
                  foreach (DataGridViewRow dgvr in dataGridViewDocType.Rows)
                  {
                     if (dgvr != null)
                     {
                        DataGridViewCheckBoxCell cb =
                        dgvr.Cells[0] as DataGridViewCheckBoxCell;
                        if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
                        {
                           DataRowView dataRowView = (DataRowView)dgvr.DataBoundItem;
                           // A Proposed version means the row is mid-edit; that edit is cancelled
                           // before the row is collected.
                           if (dataRowView.Row.HasVersion(DataRowVersion.Proposed))
                           {
                              dataGridViewDocType.CancelEdit();
                           }
                           selectedList1.Add(dgvr);
                        }
                     }
                  }
                  if (selectedList1.Count > 0)
                  {
                     // Removing rows moves the current row, which raises RowValidating; with
                     // doValidate off that handler returns at once instead of saving.
                     doValidate = false;
                     for (int i = 0; i < selectedList1.Count; i++)
                     {
                        DataGridViewRow dgvr1 = selectedList1[i];
                        if (dgvr1 != null)
                        {
                           if (!dgvr1.IsNewRow)
                           {
                              // The deleting-row handler is called directly with a null sender. It
                              // performs the reference checks, the confirmation and the server
                              // delete, and its Cancel flag tells whether the row may go.
                              DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(dgvr1);
                              dataGridViewDocType_UserDeletingRow(null, e);
                              if (!e.Cancel)
                              {
                                 DataRowView drvSelected = (DataRowView)dgvr1.DataBoundItem;
                                 // A row never added to the table is removed from the grid.
                                 // Otherwise DataRowCollection.Remove takes it out of the table
                                 // entirely rather than marking it Deleted, so no pending deletion
                                 // remains.
                                 if (drvSelected.Row.RowState == System.Data.DataRowState.Detached)
                                 {
                                    dataGridViewDocType.Rows.Remove(dgvr1);
                                 }
                                 else
                                 {
                                    dataTableDocType.Rows.Remove(drvSelected.Row);
                                 }
                              }
                              else
                              {
                                 // A refused deletion clears the tick, so the user sees which
                                 // classes stayed.
                                 int rowIndex = dataGridViewDocType.Rows.IndexOf(dgvr1);
                                 if (rowIndex != -1)
                                 {
                                    dataGridViewDocType.Rows[rowIndex].Cells[0].Value = false;
                                 }
                              }
                           }
                        }
                     }
                  }
                  // Commits whatever changes the removals left, then restores validation and
                  // clears the header checkbox.
                  dataTableDocType.AcceptChanges();
                  doValidate = true;
                  ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                  dataGridViewDocType.Focus();
                  #endregion Remove Master Record
                  break;
               // RemoveDetail mirrors RemoveMaster for ticked attributes. Each one goes through
               // the attribute deleting-row handler, which deletes it on the server, and removing
               // the grid row removes its bound row through the binding.
               case (int)Command.RemoveDetail:
                  #region Remove Detail Record (with Select All)
                  if (dataGridViewDocTypeAtr.Rows.Count == 0)
                     return false;
                  if (dataGridViewDocType.CurrentRow == null)
                     return false;
                  dataGridViewDocTypeAtr.CurrentCell = dataGridViewDocTypeAtr.CurrentRow.Cells[1];
                  List<DataGridViewRow> selectedList = new List<DataGridViewRow>();
                  foreach (DataGridViewRow dgvr in dataGridViewDocTypeAtr.Rows)
                  {
                     if (dgvr != null)
                     {
                        DataGridViewCheckBoxCell cb =
                        dgvr.Cells[0] as DataGridViewCheckBoxCell;
                        if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
                        {
                           selectedList.Add(dgvr);
                        }
                     }
                  }
                  if (selectedList.Count > 0)
                  {
                     for (int i = 0; i < selectedList.Count; i++)
                     {
                        DataGridViewRow dgvr1 = selectedList[i];
                        if (dgvr1 != null)
                        {
                           if (!dgvr1.IsNewRow)
                           {
                              DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(dgvr1);
                              // Same direct call as for classes; a cancelled check leaves the
                              // attribute in place and unticks it.
                              dataGridViewDocTypeAtr_UserDeletingRow(null, e);
                              if (!e.Cancel)
                              {
                                 dataGridViewDocTypeAtr.Rows.Remove(dgvr1);
                              }
                              else
                              {
                                 int rowIndex = dataGridViewDocTypeAtr.Rows.IndexOf(dgvr1);
                                 dataGridViewDocTypeAtr.Rows[rowIndex].Cells[0].Value = false;
                              }
                           }
                        }
                     }
                  }
                  // Rows removed through the grid are only marked Deleted in the table;
                  // AcceptChanges takes them out so they are not reported as pending deletions.
                  dataTableDoctypeAtr.AcceptChanges();
                  ((CheckBox)dataGridViewDocTypeAtr.Controls.Find("checkboxDetail", true)[0]).Checked = false;
                  dataGridViewDocTypeAtr.Focus();
                  #endregion Remove Detail Record (with Select All)
                  break;
               // ModifyMaster first checks that the current class still matches the server. If
               // RefreshIfRequired had to re-read it, the modify is dropped and the user works
               // from the refreshed row.
               case (int)Command.ModifyMaster:
                  #region ModifyMaster
                  {
                     if (searchIsOn) return false;
                     RefreshIfRequired();
                     if (viewRefreshed) return false;
                     DataGridViewRow dataGridViewDocTypeRow1 = dataGridViewDocType.CurrentRow;
                     if (dataGridViewDocTypeRow1 == null)
                        return false;
                     DataRowView rowview = (DataRowView)dataGridViewDocTypeRow1.DataBoundItem;
                     if (rowview == null)
                        return false;
                     TDmsDoctypeRow row = (TDmsDoctypeRow)rowview.Row;
                     if (row == null)
                        return false;
                     AddModifyDocType(row.Doctype_id);
                     // Refresh master row, so as to refetch attribute records
                     // which may have been disassociated if document type preference was changed
                     RefreshMaster();
                  }
                  #endregion ModifyMaster
                  break;
               // ModifyDetail opens the attribute map dialog for the current attribute, in
               // maintenance only.
               case (int)Command.ModifyDetail:
                  #region Define Preferences
                  ModifyDocTypeAtr();
                  #endregion Define Preferences
                  break;

            }
            return true;
         }
         catch (System.Exception ex)
         {
            // A VELTEVIKException is not shown again here; every failure returns false.
            if (!(ex is VELTEVIKException))
            {
               VELTEVIKMessenger.FlashMessage(ex);
            }
            return false;
         }
      }

      protected override string[] InitializeCommandHints()
      {
         // Fifteen slots for fourteen commands, so Refetch at index 0 and the last slot stay null.
         String[] commandHints = new String[15];
         commandHints[(int)Command.CancelChanges] = "Cancel Changes";
         commandHints[(int)Command.ExecuteSearch] = "Execute Search";
         commandHints[(int)Command.NewMaster] = "Add New Document Class";
         commandHints[(int)Command.NewDetail] = "Associate New Attribute with Document Class";
         commandHints[(int)Command.FetchAll] = "Fetch All Document Classes";
         commandHints[(int)Command.ModifyMaster] = "Modify Document Class";
         commandHints[(int)Command.ModifyDetail] = "Modify Attribute associated with Document Class";
         commandHints[(int)Command.RemoveMaster] = "Delete Document Class";
         commandHints[(int)Command.RemoveDetail] = "Disassociate Attribute with Document Class";
         commandHints[(int)Command.SaveChanges] = "Save Changes";
         commandHints[(int)Command.SearchMaster] = "Search Document Class";
         commandHints[(int)Command.Export] = "Export Document Class";
         commandHints[(int)Command.Import] = "Import Document Class";
         return commandHints;
      }

      /// <summary>
      /// Accepts every row; SaveChanges and RowValidating stop on a false result.
      /// </summary>
      private bool ValidateRowDocType(int rowIndex)
      {
         return true;
      }

      /// <summary>
      /// Accepts every row; the attribute grid's RowValidating cancels the row change on a false
      /// result.
      /// </summary>
      private bool ValidateRowDocTypeAtr(int rowIndex)
      {
         return true;
      }
      #endregion

      #region Events
      /// <summary>
      /// Finishes setup for the purpose chosen in InitializeArguments. It overlays Select-all
      /// checkboxes on the header cell of each grid's column 0, binds the real tables, then fills
      /// the class list for the purpose. Maintenance starts a search, folder association lists
      /// prospect classes, the FromSearch purposes list active classes, and the last branch lists
      /// classes for import. An empty list shows a message, disables OK and closes the form.
      /// </summary>
      private void FrmCmnDocTypeAtr_Load(object sender, EventArgs e)
      {
         try
         {
            panelHeader.Height = 31;
            // Row index -1 asks for the column header cell. Example: a header cell at (30, 0) puts
            // the checkbox at (32, 3) in maintenance, or at (32, 9) otherwise.
            Rectangle rect =
            this.dataGridViewDocType.GetCellDisplayRectangle(0, -1, true);
            rect.X = rect.Location.X + 2;
            if (purposeForCalling == PurposeForCalling.Maintenance)
               rect.Y = rect.Location.Y + 3;
            else
               rect.Y = rect.Location.Y + 9;
            // Named so that later code finds it with Controls.Find on checkboxHeader; every such
            // lookup takes element 0 and so relies on Load having run.
            CheckBox checkboxHeader = new CheckBox();
            checkboxHeader.Name = "checkboxHeader";
            checkboxHeader.Size = new Size(16, 16);
            checkboxHeader.Location = rect.Location;
            checkboxHeader.Text = "Select All";
            checkboxHeader.CheckedChanged += new System.EventHandler(this.checkboxHeader_CheckedChanged);
            this.dataGridViewDocType.Controls.Add(checkboxHeader);
            Rectangle rect1 =
            this.dataGridViewDocTypeAtr.GetCellDisplayRectangle(0, -1, true);
            rect1.X = rect1.Location.X + 2;
            rect1.Y = rect1.Location.Y + 3;
            CheckBox checkboxDetail = new CheckBox();
            checkboxDetail.Name = "checkboxDetail";
            checkboxDetail.Size = new Size(16, 16);
            checkboxDetail.Location = rect1.Location;
            checkboxDetail.Text = "Select All";
            checkboxDetail.CheckedChanged += new System.EventHandler(this.checkboxDetail_CheckedChanged);
            this.dataGridViewDocTypeAtr.Controls.Add(checkboxDetail);
            dataTableDocType = new TDmsDoctypeDataTable();
            // Mono binds a grid's columns only when the grid's DataSource is set, and the
            // designer's binding sources hold types then: bind again once they hold tables.
            tDmsDoctypeBindingSource.DataSource = dataTableDocType;
            tDmsDoctypeAtrBindingSource.DataSource = new TDmsDoctypeAtrDataTable();
            // The chained assignment clears both grids' DataSource before each is set again to its
            // binding source, which now holds a table.
            dataGridViewDocType.DataSource = dataGridViewDocTypeAtr.DataSource = null;
            dataGridViewDocType.DataSource = tDmsDoctypeBindingSource;
            dataGridViewDocTypeAtr.DataSource = tDmsDoctypeAtrBindingSource;
            // Maintenance opens in search mode, so the user first sees a blank criteria row.
            if (purposeForCalling == PurposeForCalling.Maintenance)
            {
               toolTipDocTypeAtr.SetToolTip(checkboxHeader, "Select All Document Classes for Export/Deletion");
               toolTipDocTypeAtr.SetToolTip(checkboxDetail, "Select All Attributes for Deletion");
               tDmsDoctypeBindingSource.DataSource = dataTableDocType;
               this.dataGridViewDocTypeAtr.RowHeadersWidth = 5;
               ExecuteCommand((int)Command.SearchMaster);
            }
            else if (purposeForCalling == PurposeForCalling.AssociateWithFolder)
            {
               toolTipDocTypeAtr.SetToolTip(checkboxHeader, "Select All Document Classes for Association");
               this.dataGridViewDocTypeAtr.RowHeadersWidth = 30;
               dataGridViewDocTypeAtr.Columns[0].Visible = false;
               checkboxDetail.Visible = false;
               // Fldr_GetFldrProspect supplies the classes offered for this folder. The row filter
               // then hides inactive classes and class id 1, which the delete and deactivate paths
               // also refuse.
               XmlNode xmlNodeFolder = Program.proxyDms.Fldr_GetFldrProspect(Program.AppSessionId, currentComId, fldrId);
               Object dataObj = (object)dataTableDocType;
               VELTEVIKCommunicator.GetResult(this, xmlNodeFolder, ref dataObj);
               // The filter is set on DefaultView, which a binding source uses for a DataTable, so
               // the grid shows only the filtered rows and the emptiness check below counts them.
               dataTableDocType.DefaultView.RowFilter = "isActive = 1 and Doctype_id > 1";
               tDmsDoctypeBindingSource.DataSource = dataTableDocType;
               if (dataTableDocType.DefaultView.Count == 0)
               {
                  Dictionary<string, object> argsNoDoctypes = new Dictionary<string, object>();
                  argsNoDoctypes.Add("Entity", "Document Classes");
                  VELTEVIKMessenger.FlashMessage("20022", argsNoDoctypes);
                  buttonOk.Enabled = false;
                  // The form closes straight from Load when there is nothing to choose.
                  this.Close();
               }
               mode = GetMode(2);
            }
            else if (purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch)
            {
               toolTipDocTypeAtr.SetToolTip(checkboxHeader, "Select All Document Classes for Association");
               this.dataGridViewDocTypeAtr.RowHeadersWidth = 30;
               dataGridViewDocTypeAtr.Columns[0].Visible = false;
               checkboxDetail.Visible = false;
               string activeExpr = "(isActive = 1)";
               XmlNode xmlNodeFolder = Program.proxyDms.Doctype_GetDataByWhere(
                                 Program.AppSessionId, currentComId,
                                 activeExpr);
               Object dataObj = (object)dataTableDocType;
               VELTEVIKCommunicator.GetResult(this, xmlNodeFolder, ref dataObj);
               dataTableDocType.DefaultView.RowFilter = "Doctype_id > 1";
               if (dataTableDocType.DefaultView.Count == 0)
               {
                  Dictionary<string, object> argsNoDoctypes = new Dictionary<string, object>();
                  argsNoDoctypes.Add("Entity", "Document Classes");
                  VELTEVIKMessenger.FlashMessage("20022", argsNoDoctypes);
                  buttonOk.Enabled = false;
                  this.Close();
               }
               tDmsDoctypeBindingSource.DataSource = dataTableDocType;
               mode = GetMode(2);
            }
            else if (purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch)
            {
               toolTipDocTypeAtr.SetToolTip(checkboxHeader, "Select All Document Classes for Disassociation");
               this.dataGridViewDocTypeAtr.RowHeadersWidth = 30;
               dataGridViewDocTypeAtr.Columns[0].Visible = false;
               checkboxDetail.Visible = false;
               string activeExpr = "(isActive = 1)";
               XmlNode xmlNodeFolder = Program.proxyDms.Doctype_GetDataByWhere(
                                 Program.AppSessionId, currentComId,
                                 activeExpr);
               Object dataObj = (object)dataTableDocType;
               VELTEVIKCommunicator.GetResult(this, xmlNodeFolder, ref dataObj);
               dataTableDocType.DefaultView.RowFilter = "Doctype_id > 1";
               if (dataTableDocType.DefaultView.Count == 0)
               {
                  Dictionary<string, object> argsNoDoctypes = new Dictionary<string, object>();
                  argsNoDoctypes.Add("Entity", "Document Classes");
                  VELTEVIKMessenger.FlashMessage("20022", argsNoDoctypes);
                  buttonOk.Enabled = false;
                  this.Close();
               }
               tDmsDoctypeBindingSource.DataSource = dataTableDocType;
               mode = GetMode(2);
            }
            else
            {
               toolTipDocTypeAtr.SetToolTip(checkboxHeader, "Select All Document Classes for Import");
               this.dataGridViewDocTypeAtr.RowHeadersWidth = 30;
               dataGridViewDocTypeAtr.Columns[0].Visible = false;
               checkboxDetail.Visible = false;
               string activeExpr;
               if (buttonHideInactive.Checked)
                  activeExpr = "(isActive = 1)";
               else
               {
                  activeExpr = "((isActive = 1) or (isActive = 0))";
               }
               XmlNode xmlNodeDocTypes = Program.proxyDms.Doctype_GetDataByWhere(
                            Program.AppSessionId, currentComId,
                            activeExpr);
               Object dataObj = (object)dataTableDocType;
               VELTEVIKCommunicator.GetResult(this, xmlNodeDocTypes, ref dataObj);
               tDmsDoctypeBindingSource.DataSource = dataTableDocType;
               if (dataTableDocType.Count == 0)
               {
                  Dictionary<string, object> argsNoDoctypes = new Dictionary<string, object>();
                  argsNoDoctypes.Add("Entity", "Document Classes");
                  VELTEVIKMessenger.FlashMessage("20022", argsNoDoctypes);
                  buttonOk.Enabled = false;
                  this.Close();
               }
            }
         }
         catch (System.Exception ex)
         {
            // A VELTEVIKException is shown, and for Import the Start button is disabled since no
            // list could be loaded; other exceptions propagate.
            if (ex is VELTEVIKException)
            {
               VELTEVIKMessenger.FlashMessage(ex);
               if (this.purposeForCalling == PurposeForCalling.Import)
               {
                  buttonStartImporting.Enabled = false;
               }
            }
            else throw;
         }
      }

      /// <summary>
      /// Guards and performs deletion of one attribute link, called by RemoveDetail with a null
      /// sender. Deletion is refused when the attribute appears in the naming expression, another
      /// attribute's value expression or the archiving expression. If documents use it, the user
      /// must agree to go on. A final confirmation precedes DoctypeAtr_DeleteRecord with the row's
      /// id and ts.
      /// </summary>
      private void dataGridViewDocTypeAtr_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
      {
         try
         {
            DataRowView drv = (DataRowView)e.Row.DataBoundItem;
            if (drv == null) return;
            TDmsDoctypeAtrRow rowInQusetion = (TDmsDoctypeAtrRow)drv.Row;
            // Detached and Added rows exist only locally, so there is nothing to check or delete
            // on the server and Cancel stays false.
            if (rowInQusetion.RowState == DataRowState.Detached) return;
            if (rowInQusetion.RowState == System.Data.DataRowState.Added) return;
            XmlNode xmlNodeExistance = Program.proxyDms.DoctypeAtr_IsReferredByNamingExpr(Program.AppSessionId,
                        currentComId, Convert.ToInt32(rowInQusetion.DoctypeAtr_id));
            bool existence = false;
            object dataObj = (Object)existence; VELTEVIKCommunicator.GetResult(this, xmlNodeExistance, ref dataObj);
            existence = Convert.ToBoolean(dataObj);
            Dictionary<string, object> args = new Dictionary<string, object>();
            if (existence == true)
            {
               args.Add("Entity", rowInQusetion.Atr_name);
               args.Add("Purpose", "the Document naming expression");
               VELTEVIKMessenger.FlashMessage("20008", args);
               args.Clear();
               e.Cancel = true; return;
            }
            xmlNodeExistance = Program.proxyDms.DoctypeAtr_IsReferredByValExpr(Program.AppSessionId,
               currentComId, Convert.ToInt32(rowInQusetion.DoctypeAtr_id));
            existence = false;
            dataObj = (Object)existence; VELTEVIKCommunicator.GetResult(this, xmlNodeExistance, ref dataObj);
            existence = Convert.ToBoolean(dataObj);
            if (existence == true)
            {
               args.Add("Entity", rowInQusetion.Atr_name);
               args.Add("Purpose", "calculating value for another Attribute");
               VELTEVIKMessenger.FlashMessage("20008", args);
               args.Clear();
               e.Cancel = true; return;
            }
            xmlNodeExistance = Program.proxyDms.DoctypeAtr_IsReferredByArchExpr(Program.AppSessionId,
               currentComId, Convert.ToInt32(rowInQusetion.DoctypeAtr_id));
            existence = false;
            dataObj = (Object)existence; VELTEVIKCommunicator.GetResult(this, xmlNodeExistance, ref dataObj);
            existence = Convert.ToBoolean(dataObj);
            if (existence == true)
            {
               args.Add("Entity", rowInQusetion.Atr_name);
               args.Add("Purpose", "Archiving Expression");
               VELTEVIKMessenger.FlashMessage("20008", args);
               args.Clear();
               e.Cancel = true; return;
            }
            xmlNodeExistance = Program.proxyDms.DoctypeAtr_IsReferredByAnyDoc(Program.AppSessionId,
                     currentComId, Convert.ToInt32(rowInQusetion.DoctypeAtr_id));
            existence = false;
            dataObj = (Object)existence; VELTEVIKCommunicator.GetResult(this, xmlNodeExistance, ref dataObj);
            existence = Convert.ToBoolean(dataObj);
            if (existence == true)
            {
               // Only a No stops here; any other answer continues to the general confirmation.
               DialogResult answer = VELTEVIKMessenger.FlashMessage("20026");
               if (answer == System.Windows.Forms.DialogResult.No)
               {
                  e.Cancel = true; return;
               }
            }
            args.Add("Entity", "Attribute : " + rowInQusetion.Atr_name);
            DialogResult userChoice = VELTEVIKMessenger.FlashMessage("20012", args);
            if (userChoice == System.Windows.Forms.DialogResult.No)
            {
               e.Cancel = true; return;
            }
            XmlNode xmlNodeDelete = Program.proxyDms.DoctypeAtr_DeleteRecord(Program.AppSessionId,
                           currentComId, rowInQusetion.DoctypeAtr_id, rowInQusetion.ts);
            bool success = false;
            dataObj = (object)success;
            VELTEVIKCommunicator.GetResult(this, xmlNodeDelete, ref dataObj);
         }
         catch (Exception ex)
         {
            // Any failure, a server refusal included, is shown and cancels, so RemoveDetail
            // unticks the row instead of removing it.
            VELTEVIKMessenger.FlashMessage(ex);
            e.Cancel = true; return;
         }
      }

      /// <summary>
      /// Reloads the attribute list whenever the current class changes. A detached class binding
      /// empties the attribute grid. Otherwise the existence flag is reset and the attributes of
      /// the current class are fetched and sorted by orderNumber.
      /// </summary>
      private void tDmsDoctypeBindingSource_CurrentChanged(object sender, EventArgs e)
      {
         try
         {
            if (tDmsDoctypeBindingSource.DataSource == null)
            {
               tDmsDoctypeAtrBindingSource.Sort = null;
               tDmsDoctypeAtrBindingSource.DataSource = null; return;
            }
            existanceChecked = false;
            tDmsDoctypeAtrBindingSource.Position = 0;
            if (tDmsDoctypeBindingSource.Current == null)
               return;
            DataRowView tDmsDocTypeCurrentView = (DataRowView)tDmsDoctypeBindingSource.Current;
            TDmsDoctypeRow tDmsDocTypeCurrentRow = (TDmsDoctypeRow)tDmsDocTypeCurrentView.Row;
            XmlNode nodeTDmsDocTypeRows = null;
            // A class row whose ts is null, such as the blank criteria row added by SearchMaster,
            // gets an empty attribute table with no server call.
            if (!tDmsDocTypeCurrentRow.IstsNull())
            {
               dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
               nodeTDmsDocTypeRows = Program.proxyDms.Doctype_GetDoctypeAtr(Program.AppSessionId, currentComId, tDmsDocTypeCurrentRow.Doctype_id);
               object dataObj = (object)dataTableDoctypeAtr;
               VELTEVIKCommunicator.GetResult(this, nodeTDmsDocTypeRows, ref dataObj);
               tDmsDoctypeAtrBindingSource.DataSource = dataTableDoctypeAtr;
               tDmsDoctypeAtrBindingSource.Sort = "orderNumber";
            }
            else
            {
               dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
               tDmsDoctypeAtrBindingSource.DataSource = dataTableDoctypeAtr;
               tDmsDoctypeAtrBindingSource.Sort = "orderNumber";
            }
         }
         catch (System.Exception ex)
         {
            if (ex is VELTEVIKException)
            {
               VELTEVIKException veltevikException = (VELTEVIKException)ex;
               // For this code the attribute table is replaced by an empty one; other
               // VELTEVIKException codes are ignored and other exceptions propagate.
               if (veltevikException.AppErrorCode == "90007")
               {
                  dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
               }
            }
            else
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Fires when the class grid's current row is about to change. In search mode it turns the
      /// criteria row into a query and loads the matches. Otherwise it commits the row and, when
      /// the class grid has focus, saves it through SaveChanges, cancelling the row change on
      /// failure. _closeClick is cleared on every exit.
      /// </summary>
      private void dataGridViewDocType_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
      {
         try
         {
            if (tDmsDoctypeBindingSource.DataSource == null)
               return;
            DataGridViewRow row = dataGridViewDocType.Rows[e.RowIndex];
            DataRowView drv = null;
            // DataBoundItem can throw IndexOutOfRangeException for a row the list no longer holds;
            // that case is treated like a missing item.
            try
            {
               drv = (DataRowView)row.DataBoundItem;
            }
            catch (IndexOutOfRangeException)
            {
            }
            if (drv == null)
            {
               // Happens after grid update failure
               dataGridViewDocType.CancelEdit();
               return; // without setting e.Cancel to true
            }
            // Off while RemoveMaster removes rows.
            if (doValidate == false)
               return;
            if (searchIsOn)
            {
               if (drv == null) return;
               // Builds a where clause from every non-null column of the criteria row. String
               // columns become prefix matches with single quotes doubled, and Int32 columns
               // become equality tests. Columns of other types, such as the bool isActive, are
               // ignored. Example: a name of O'Neil gives (Doctype_name like 'O''Neil%'), and a
               // further criterion is appended after and with no spaces around it.
               String whereClause = "";
               int columnIndex = 0;
               for (columnIndex = 0;
                  columnIndex < drv.Row.Table.Columns.Count; columnIndex++)
               {
                  if (drv.Row.IsNull(columnIndex) == false)
                  {
                     if (drv.Row.Table.Columns[columnIndex].DataType.ToString().ToLower() == "System.String".ToLower())
                     {
                        if (whereClause != "")
                        {
                           whereClause += "and";
                        }
                        if (drv.Row[columnIndex].ToString().Contains("'"))
                        {
                           whereClause += "(" + drv.Row.Table.Columns[columnIndex].ColumnName + " like '" +
                              drv.Row[columnIndex].ToString().Replace("'", "''") + "%')";
                        }
                        else
                        {
                           whereClause += "(" + drv.Row.Table.Columns[columnIndex].ColumnName + " like '" +
                              drv.Row[columnIndex] + "%')";
                        }
                     }
                     else if (drv.Row.Table.Columns[columnIndex].DataType.ToString().ToLower() == "System.Int32".ToLower())
                     {
                        // Auto-increment columns join the clause only when their value is above
                        // zero.
                        if (drv.Row.Table.Columns[columnIndex].AutoIncrement)
                        {
                           if (Convert.ToInt32(drv.Row[columnIndex]) > 0)
                           {
                              if (whereClause != "")
                              {
                                 whereClause += "and";
                              }
                              whereClause += "(" + drv.Row.Table.Columns[columnIndex].ColumnName + " = " + drv.Row[columnIndex] + ")";
                           }
                        }
                        else
                        {
                           if (whereClause != "")
                           {
                              whereClause += "and";
                           }
                           whereClause += "(" + drv.Row.Table.Columns[columnIndex].ColumnName + " = " + drv.Row[columnIndex] + ")";
                        }
                     }
                  }
               }
               // No criterion was typed, so search mode stays on and the row change goes ahead.
               if (whereClause == "") return;
               XmlNode xmlNodeDoctype;
               String expr;
               if (buttonHideInactive.Checked)
                  expr = "(isActive = 1)";
               else
               {
                  expr = "((isActive = 1) or (isActive = 0))";
               }
               // The active filter and the criteria are joined with and, giving for example
               // (isActive = 1)and(Doctype_name like 'Inv%').
               xmlNodeDoctype = Program.proxyDms.Doctype_GetDataByWhere(Program.AppSessionId, currentComId,
                  expr + "and" + whereClause);
               // Search mode ends before the results arrive, so the grid is back in data-entry
               // settings even when the query returns nothing.
               searchIsOn = false;
               dataGridViewDocType.Columns["Selected"].ReadOnly = false;
               dataGridViewDocType.Columns[1].ReadOnly = true;
               dataGridViewDocType.Columns[2].ReadOnly = true;
               dataGridViewDocType.Columns[3].ReadOnly = true;
               dataGridViewDocType.Columns[4].ReadOnly = true;
               dataGridViewDocType.AllowUserToAddRows = false;
               object dataObj = (object)dataTableDocType;
               VELTEVIKCommunicator.GetResult(this, xmlNodeDoctype, ref dataObj);
               // An empty result shows a message but still rebinds the now empty table.
               if (dataTableDocType.Count == 0)
                  VELTEVIKMessenger.FlashMessage("20001");
               tDmsDoctypeBindingSource.DataSource = dataTableDocType;
            }
            else
            {
               DataRowView drvMaster = (DataRowView)row.DataBoundItem;
               TDmsDoctypeRow rowMaster = (TDmsDoctypeRow)drvMaster.Row;
               dataGridViewDocType.EndEdit();
               bool canCellValidate = ValidateRowDocType(e.RowIndex);
               if (!canCellValidate)
               {
                  Program.exitApp = false;
                  e.Cancel = true; return;
               }
               drvMaster.EndEdit();
               // Saving happens only while the class grid, or a control inside it, is the active
               // control.
               if (IsGridFocused(this.dataGridViewDocType))
               {
                  bool success = ExecuteCommand((int)Command.SaveChanges);
                  if (!success)
                  {
                     Program.exitApp = false;
                     e.Cancel = true; return;
                  }
                  else
                     Program.exitApp = true;
               }
            }
         }
         catch (System.Exception ex)
         {
            if (!(ex is VELTEVIKException))
            {
               VELTEVIKMessenger.FlashMessage(ex);
            }
            Program.exitApp = false;
            e.Cancel = true;
         }
         finally
         {
            // Cleared after every validation whatever its outcome; FormClosing sets the flag again
            // after its own validation.
            _closeClick = false;
         }
      }

      /// <summary>
      /// Validates an attribute row as the current attribute changes. A new row, recognised by a
      /// null ts, is linked to the current class by copying its Doctype_id; without a current class
      /// the change is cancelled with a message. Unchanged rows pass and changed ones go through
      /// ValidateRowDocTypeAtr. Nothing is saved here: attribute changes travel with the next
      /// SaveChanges of the class.
      /// </summary>
      private void dataGridViewDocTypeAtr_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
      {
         try
         {
            if (tDmsDoctypeAtrBindingSource.DataSource == null)
               return;
            DataGridViewRow row = dataGridViewDocTypeAtr.Rows[e.RowIndex];
            DataRowView drv = null;
            try
            {
               drv = (DataRowView)row.DataBoundItem;
            }
            catch (IndexOutOfRangeException)
            {
            }
            if (drv == null)
            {
               // Happens after grid update failure
               dataGridViewDocTypeAtr.CancelEdit();
               return; // without setting e.Cancel to true
            }
            TDmsDoctypeAtrRow rowDetail = (TDmsDoctypeAtrRow)drv.Row;
            if (rowDetail.IstsNull())
            {
               DataRowView drvMaster = (DataRowView)tDmsDoctypeBindingSource.Current;
               if (drvMaster == null)
               {
                  // Setting DialogResult to None keeps the form from closing on this path.
                  this.DialogResult = System.Windows.Forms.DialogResult.None;
                  Dictionary<string, object> argsNoDoctypeSelected = new Dictionary<string, object>();
                  argsNoDoctypeSelected.Add("Master", "Document Class");
                  argsNoDoctypeSelected.Add("Detail", "Attribute");
                  VELTEVIKMessenger.FlashMessage("20004", argsNoDoctypeSelected);
                  e.Cancel = true;
                  return;
               }
               else
               {
                  TDmsDoctypeRow rowMaster = (TDmsDoctypeRow)drvMaster.Row;
                  TDmsDoctypeAtrRow newRow = (TDmsDoctypeAtrRow)drv.Row;
                  newRow.Doctype_id = rowMaster.Doctype_id;
               }
            }
            dataGridViewDocTypeAtr.EndEdit();
            drv.EndEdit();
            if (drv.Row.RowState == System.Data.DataRowState.Unchanged)
               return;
            bool canCellValidate = ValidateRowDocTypeAtr(e.RowIndex);
            if (!canCellValidate)
            {
               e.Cancel = true;
               return;
            }
            drv.EndEdit();
         }
         catch (System.Exception ex)
         {
            if (!(ex is VELTEVIKException))
            {
               VELTEVIKMessenger.FlashMessage(ex);
            }
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Climbs from the form's active control through its parents and answers for the first
      /// DataGridView it meets, true only when that grid is the given one. While a cell is edited,
      /// the editing control sits inside its grid, so the climb reaches that grid. Focus on a
      /// control outside both grids gives false.
      /// </summary>
      private bool IsGridFocused(DataGridView dataGridView)
      {
         Control cSparent = this.ActiveControl;
         while (cSparent != null)
         {
            if (cSparent is DataGridView)
            {
               if (cSparent == dataGridView)
               {
                  return true;
               }
               return false;
            }
            cSparent = cSparent.Parent;
         }
         return false;
      }

      /// <summary>
      /// Counts added, deleted and modified rows in the class table and then in the attribute
      /// table; a change in either makes SaveChanges ask for confirmation and send. Example: moving
      /// an attribute up modifies two orderNumber values, so this returns true even with the class
      /// row untouched.
      /// </summary>
      protected override bool UpdatesPending()
      {
         DataView Doctype_dataView = new DataView(dataTableDocType);
         Doctype_dataView.RowStateFilter =
                            (DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
         if (Doctype_dataView.Count > 0) return true;
         DataView Doctype_detailView = new DataView(dataTableDoctypeAtr);
         Doctype_detailView.RowStateFilter =
                            (DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
         if (Doctype_detailView.Count > 0) return true;
         return false;
      }

      /// <summary>
      /// Like UpdatesPending without Added rows: only deletions and modifications in either table
      /// count.
      /// </summary>
      protected override bool AnyModificationsOrDetailDeletions()
      {
         try
         {
            DataView Doctype_dataView = new DataView(dataTableDocType);
            Doctype_dataView.RowStateFilter =
                               (DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
            if (Doctype_dataView.Count > 0) return true;
            DataView Doctype_detailView = new DataView(dataTableDoctypeAtr);
            Doctype_detailView.RowStateFilter =
                               (DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
            if (Doctype_detailView.Count > 0) return true;
            return false;
         }
         catch (System.Exception)
         {
            throw;
         }
      }

      /// <summary>
      /// Guards and performs deletion of one class, for the Delete key and for RemoveMaster. Rows
      /// never saved return with Cancel false, so the caller removes them locally. Class id 1 is
      /// always refused, and so are classes referred to by documents or folders. Otherwise the user
      /// confirms, Doctype_DeleteRecord runs with the row's ts, and the attribute binding is
      /// detached.
      /// </summary>
      private void dataGridViewDocType_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
      {
         try
         {
            if(e.Row.DataBoundItem==null) return;
            DataRowView drv = (DataRowView)e.Row.DataBoundItem;
            if (drv.Row.RowState == System.Data.DataRowState.Detached) return;
            if (drv == null) return;
            TDmsDoctypeRow rowMasterInQuestion = (TDmsDoctypeRow)drv.Row;
            if (rowMasterInQuestion.RowState == DataRowState.Detached) return;
            if (rowMasterInQuestion.RowState == System.Data.DataRowState.Added) return;
            // The same class id is hidden from folder association lists and refused in
            // CellContentClick.
            if (rowMasterInQuestion.Doctype_id == 1)
            {	// Required in repository
               Dictionary<string, object> args = new Dictionary<string, object>();
               args.Add("Entity", rowMasterInQuestion.Doctype_name);
               VELTEVIKMessenger.FlashMessage("20023", args);
               e.Cancel = true;
               return;
            };
            XmlNode xmlNodeExists = Program.proxyDms.Doctype_IsReferredByAnyDoc(
                     Program.AppSessionId,
                     currentComId, Convert.ToInt32(rowMasterInQuestion.Doctype_id));
            bool exists = false;
            object dataObj = (object)exists;
            VELTEVIKCommunicator.GetResult(this, xmlNodeExists, ref dataObj);
            exists = Convert.ToBoolean(dataObj);
            Dictionary<string, object> argsDocType = new Dictionary<string, object>();
            if (exists == true)
            {
               argsDocType.Add("Entity", "Document Class : " + rowMasterInQuestion.Doctype_name);
               argsDocType.Add("Association", "Documents");
               VELTEVIKMessenger.FlashMessage("20009", argsDocType);
               argsDocType.Clear();
               e.Cancel = true;
               return;
            };
            xmlNodeExists = Program.proxyDms.Doctype_IsReferredByAnyFldr(
                  Program.AppSessionId,
                  currentComId, Convert.ToInt32(rowMasterInQuestion.Doctype_id));
            exists = false;
            dataObj = (object)exists;
            VELTEVIKCommunicator.GetResult(this, xmlNodeExists, ref dataObj);
            exists = Convert.ToBoolean(dataObj);
            if (exists == true)
            {
               argsDocType.Add("Entity", "Document Class");
               argsDocType.Add("Association", "Folders");
               VELTEVIKMessenger.FlashMessage("20009", argsDocType);
               argsDocType.Clear();
               e.Cancel = true;
               return;
            };
            argsDocType.Add("Entity", "Document Class : " + rowMasterInQuestion.Doctype_name);
            DialogResult result = VELTEVIKMessenger.FlashMessage("20012", argsDocType);
            argsDocType.Clear();
            if (result == System.Windows.Forms.DialogResult.No)
            {
               e.Cancel = true;
               return;
            }
            XmlNode xmlNodeDelete = Program.proxyDms.Doctype_DeleteRecord(Program.AppSessionId,
                   currentComId, rowMasterInQuestion.Doctype_id, rowMasterInQuestion.ts);
            bool success = false;
            dataObj = (object)success;
            VELTEVIKCommunicator.GetResult(this, xmlNodeDelete, ref dataObj);
            // The deleted class's attributes are unbound, so the lower grid shows none until
            // another class becomes current.
            tDmsDoctypeAtrBindingSource.Sort = null;
            tDmsDoctypeAtrBindingSource.DataSource = null;
         }
         catch (Exception ex)
         {
            if (ex is VELTEVIKException)
            {
               VELTEVIKException veltevikException = (VELTEVIKException)ex;
               // For these two codes the deletion counts as done and Cancel is set false, so the
               // row is removed locally; only the second code shows its message. Every other
               // failure cancels the deletion.
               if (veltevikException.AppErrorCode == "90002" || veltevikException.AppErrorCode == "90007")
               {
                  if (veltevikException.AppErrorCode == "90007")
                  {
                     VELTEVIKMessenger.FlashMessage(ex);
                  }
                  DataRowView rowv =
                  (DataRowView)tDmsDoctypeBindingSource.Current;
                  if (rowv == null)
                  {
                     return;
                  }
                  TDmsDoctypeRow orow = (TDmsDoctypeRow)(rowv.Row);
                  TDmsDoctypeDataTable toDocTable = new TDmsDoctypeDataTable();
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
      /// Loads every class of the company, active or not, into the class table and rebinds the
      /// class grid.
      /// </summary>
      private void fetchAllData()
      {
         object dataObj = (object)dataTableDocType;
         XmlNode nodeAllDocType = Program.proxyDms.Doctype_GetData(Program.AppSessionId, currentComId);
         VELTEVIKCommunicator.GetResult(this, nodeAllDocType, ref dataObj);
         tDmsDoctypeBindingSource.DataSource = dataTableDocType;
      }

      /// <summary>
      /// Starts an import of the ticked classes. With no ticks it shows a message, and while the
      /// worker is busy the click is ignored. Otherwise the worker gets the bare id list that its
      /// Import branch expects.
      /// </summary>
      private void buttonStartImporting_Click(object sender, EventArgs e)
      {
         List<int> documentTypeList = new List<int>();
         foreach (DataGridViewRow dgvr in dataGridViewDocType.Rows)
         {
            DataGridViewCheckBoxCell cb =
            dgvr.Cells[0] as DataGridViewCheckBoxCell;
            if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
            {
               DataRowView dataRowViewDoctype = (DataRowView)dgvr.DataBoundItem;
               TDmsDoctypeRow rowDoctype = (TDmsDoctypeRow)dataRowViewDoctype.Row;
               documentTypeList.Add(rowDoctype.Doctype_id);
            }
         }
         if (documentTypeList.Count == 0)
         {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("Entity", "Document Classes");
            args.Add("Purpose", "Import");
            VELTEVIKMessenger.FlashMessage("20007", args);
            args.Clear();
         }
         else
         {
            if (backgroundWorker1.IsBusy) return;
            statusProcess.Text = "Importing Document Classes... Please wait...";
            statusProcess.Visible = true;
            progressBar1.Visible = true;
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.MarqueeAnimationSpeed = 75;
            backgroundWorker1.RunWorkerAsync(documentTypeList);
         }
      }

      /// <summary>
      /// Copies the given classes from comIdFrom to comIdTo through Doctype_Export, and the worker
      /// calls it once per target company. A VELTEVIKException is shown and swallowed, so the next
      /// company is still tried. Other exceptions end the worker with an error.
      /// </summary>
      public static void ExportDocumentType(int comIdTo, int comIdFrom,
                  List<int> doctypes)
      {
         try
         {
            Program.proxyDms.Doctype_Export(Program.AppSessionId, comIdTo, comIdFrom,
                                          doctypes.ToArray());
         }
         catch (System.Exception ex)
         {
            if (ex is VELTEVIKException)
            {
               VELTEVIKMessenger.FlashMessage(ex);
            }
            else throw;
         }
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      private void buttonExport_Click(object sender, EventArgs e)
      {
         // Pending edits are saved first; if saving fails or is refused, no export starts. With
         // nothing pending SaveChanges returns true and the export goes ahead.
         this.dataGridViewDocType.EndEdit();
         if (!ExecuteCommand((int)Command.SaveChanges))
            return;
         ExecuteCommand((int)Command.Export);
      }

      private void buttonImport_Click(object sender, EventArgs e)
      {
         ExecuteCommand((int)Command.Import);
      }

      /// <summary>
      /// _closeClick is set before closing so a running worker stops reporting progress and the
      /// post-export reload is skipped. Focusing the class grid lets the closing validation see its
      /// current row.
      /// </summary>
      private void buttonClose_Click(object sender, EventArgs e)
      {
         try
         {
            _closeClick = true;
            dataGridViewDocType.Focus();
            this.Close();
         }
         catch (System.Exception ex)
         {
            VELTEVIKMessenger.FlashMessage(ex);
         }
      }

      private void buttonSearch_Click(object sender, EventArgs e)
      {
         ExecuteCommand((int)Command.SearchMaster);
      }

      private void buttonFetchAll_Click(object sender, EventArgs e)
      {
         ExecuteCommand((int)Command.FetchAll);
      }

      private void buttonRefetch_Click(object sender, EventArgs e)
      {
         ExecuteCommand((int)Command.Refetch);
      }

      /// <summary>
      /// A ToolStrip click leaves focus where it was, so the grid the user last worked in decides.
      /// The attribute grid removes ticked attributes; anything else removes ticked classes.
      /// </summary>
      private void buttonRemove_Click(object sender, EventArgs e)
      {
         if (IsGridFocused(this.dataGridViewDocTypeAtr))
         {
            ExecuteCommand((int)Command.RemoveDetail);
         }
         else ExecuteCommand((int)Command.RemoveMaster);
      }

      /// <summary>
      /// Routed like Delete: in the attribute grid it attaches attributes, otherwise it adds a
      /// class.
      /// </summary>
      private void buttonNew_Click(object sender, EventArgs e)
      {
         if (IsGridFocused(this.dataGridViewDocTypeAtr))
         {
            ExecuteCommand((int)Command.NewDetail);
         }
         else ExecuteCommand((int)Command.NewMaster);
      }

      private void dataGridViewDocTypeAtr_DoubleClick(object sender, EventArgs e)
      {

      }

      /// <summary>
      /// Opens FrmDmsAttributeMap for the current attribute, in maintenance only. It then re-reads
      /// that attribute by its id and overwrites the local row so the grid shows what the dialog
      /// saved. AcceptChanges leaves the row unmodified.
      /// </summary>
      private void ModifyDocTypeAtr()
      {
         if (purposeForCalling == PurposeForCalling.Maintenance)
         {
            Dictionary<string, object> argsMapAttributes = new Dictionary<string, object>();

            DataGridViewRow dgvr = dataGridViewDocTypeAtr.CurrentRow;
            if (dgvr == null) return;
            DataRowView drv =
            (DataRowView)dgvr.DataBoundItem;
            if (drv == null) return;
            FrmDmsAttributeMap frmMapAttributes = new FrmDmsAttributeMap();
            TDmsDoctypeAtrRow toDoRow = (TDmsDoctypeAtrRow)drv.Row;
            argsMapAttributes.Add(FrmDmsAttributeMap.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
            argsMapAttributes.Add(FrmDmsAttributeMap.InitialingArgumentNames.DocTypeAtrId.ToString(), toDoRow.DoctypeAtr_id);
            CallForm(frmMapAttributes, CallingType.Dialog, FrmDmsAttributeMap.PurposeForCalling.Maintenance.ToString(), argsMapAttributes);
            TDmsDoctypeAtrDataTable dt = new TDmsDoctypeAtrDataTable();
            XmlNode nodeDocTypeAtrRow = Program.proxyDms.DoctypeAtr_GetDataByPk(Program.AppSessionId, currentComId, toDoRow.DoctypeAtr_id);
            object dataObj = (object)dt;
            VELTEVIKCommunicator.GetResult(this, nodeDocTypeAtrRow, ref dataObj);
            toDoRow.ItemArray = dt[0].ItemArray;
            dataTableDoctypeAtr.AcceptChanges();
         }
      }

      private void dataGridViewDocType_DoubleClick(object sender, EventArgs e)
      {
         // A double-click anywhere on the grid checks that the current class still matches the
         // server.
         RefreshIfRequired();
      }

      /// <summary>
      /// Same reload as CurrentChanged, without its detached-binding check or error handling;
      /// NewDetail calls it after attaching attributes.
      /// </summary>
      private void RefreshdataGridViewDoctypeAtr()
      {
         tDmsDoctypeAtrBindingSource.Position = 0;
         if (tDmsDoctypeBindingSource.Current == null)
            return;
         DataRowView tDmsDocTypeCurrentView = (DataRowView)tDmsDoctypeBindingSource.Current;
         TDmsDoctypeRow tDmsDocTypeCurrentRow = (TDmsDoctypeRow)tDmsDocTypeCurrentView.Row;
         if (!tDmsDocTypeCurrentRow.IstsNull())
         {
            dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
            XmlNode nodeTDmsDocTypeRows = Program.proxyDms.Doctype_GetDoctypeAtr(Program.AppSessionId, currentComId, tDmsDocTypeCurrentRow.Doctype_id);
            object dataObj = (object)dataTableDoctypeAtr;
            VELTEVIKCommunicator.GetResult(this, nodeTDmsDocTypeRows, ref dataObj);
            tDmsDoctypeAtrBindingSource.DataSource = dataTableDoctypeAtr;
            tDmsDoctypeAtrBindingSource.Sort = "orderNumber";
         }
         else
         {
            dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
            tDmsDoctypeAtrBindingSource.DataSource = dataTableDoctypeAtr;
            tDmsDoctypeAtrBindingSource.Sort = "orderNumber";
         }
      }

      /// <summary>
      /// In search mode every cell is painted yellow to mark the criteria row. Otherwise only
      /// column 2 is reformatted: FullManual shows as Manual and FullAuto as Full Auto, compared
      /// without case. Only the displayed value changes, not the stored one.
      /// </summary>
      private void dataGridViewDocType_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
      {
         if (searchIsOn)
         {
            e.CellStyle.BackColor = Color.Yellow;
         }
         else
         {
            if (e.ColumnIndex != 2) return;
            if (e.Value == null) return;
            if (e.Value.ToString().ToLower() == ("FullManual").ToLower())
            {
               e.Value = "Manual";
            }
            else if (e.Value.ToString().ToLower() == ("FullAuto").ToLower())
            {
               e.Value = "Full Auto";
            }
         }
      }

      /// <summary>
      /// Copies the header checkbox state to every row's Select cell as the string True or False,
      /// which the tick tests treat like the column's own values. EndEdit before the loop commits a
      /// cell being edited so its edit does not override the new value. EndEdit after the loop
      /// closes the loop's changes.
      /// </summary>
      private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
      {
         dataGridViewDocType.EndEdit();
         for (int rowIndex = 0; rowIndex < this.dataGridViewDocType.RowCount; rowIndex++)
         {
            if (!dataGridViewDocType.Rows[rowIndex].IsNewRow)
            {
               dataGridViewDocType[0, rowIndex].Value =
               ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked.ToString();
            }
         }
         dataGridViewDocType.EndEdit();
      }

      private void checkboxDetail_CheckedChanged(object sender, EventArgs e)
      {
         // Same for the attribute grid and its checkboxDetail; the placeholder row for new entries
         // is skipped.
         dataGridViewDocTypeAtr.EndEdit();
         for (int rowIndex = 0; rowIndex < this.dataGridViewDocTypeAtr.RowCount; rowIndex++)
         {
            if (!dataGridViewDocTypeAtr.Rows[rowIndex].IsNewRow)
            {
               dataGridViewDocTypeAtr[0, rowIndex].Value =
               ((CheckBox)dataGridViewDocTypeAtr.Controls.Find("checkboxDetail", true)[0]).Checked.ToString();
            }
         }
         dataGridViewDocTypeAtr.EndEdit();
      }

      /// <summary>
      /// Moves the current attribute one place up by swapping its orderNumber with the row above.
      /// The binding sorts by orderNumber, so the swap reorders the grid. Example: with orders 1,
      /// 2, 3 and the row holding 3 current, that row takes 2 and the one above takes 3, so the
      /// moved row now shows second. Both rows turn Modified and go with the next SaveChanges.
      /// </summary>
      private void buttonMoveUp_Click(object sender, EventArgs e)
      {
         if (dataGridViewDocTypeAtr.CurrentRow == null) return;
         int currenRowtIndex = dataGridViewDocTypeAtr.CurrentRow.Index;
         // The first row has no row above, so nothing changes.
         if (currenRowtIndex == 0) return;
         DataGridViewRow dgvCurrentRow = dataGridViewDocTypeAtr.CurrentRow;
         DataRowView drvCurrentRow = (DataRowView)dgvCurrentRow.DataBoundItem;
         if (drvCurrentRow == null) return;
         TDmsDoctypeAtrRow rowCurrentRow = (TDmsDoctypeAtrRow)drvCurrentRow.Row;
         DataGridViewRow dgvPreviousRow = dataGridViewDocTypeAtr.Rows[currenRowtIndex - 1];
         DataRowView drvPreviousRow = (DataRowView)dgvPreviousRow.DataBoundItem;
         if (drvPreviousRow == null) return;
         TDmsDoctypeAtrRow rowPreviousRow = (TDmsDoctypeAtrRow)drvPreviousRow.Row;
         decimal temporary = rowPreviousRow.orderNumber;
         rowPreviousRow.orderNumber = rowCurrentRow.orderNumber;
         rowCurrentRow.orderNumber = temporary;
      }

      /// <summary>
      /// Mirror of move up: the swap is with the row below, named rowPreviousRow here, and the last
      /// row stays put.
      /// </summary>
      private void buttonMoveDown_Click(object sender, EventArgs e)
      {
         if (dataGridViewDocTypeAtr.CurrentRow == null) return;
         int currenRowtIndex = dataGridViewDocTypeAtr.CurrentRow.Index;
         if (currenRowtIndex == dataGridViewDocTypeAtr.Rows.Count - 1) return;
         DataGridViewRow dgvCurrentRow = dataGridViewDocTypeAtr.CurrentRow;
         DataRowView drvCurrentRow = (DataRowView)dgvCurrentRow.DataBoundItem;
         if (drvCurrentRow == null) return;
         TDmsDoctypeAtrRow rowCurrentRow = (TDmsDoctypeAtrRow)drvCurrentRow.Row;
         DataGridViewRow dgvPreviousRow = dataGridViewDocTypeAtr.Rows[currenRowtIndex + 1];
         DataRowView drvPreviousRow = (DataRowView)dgvPreviousRow.DataBoundItem;
         if (drvPreviousRow == null) return;
         TDmsDoctypeAtrRow rowPreviousRow = (TDmsDoctypeAtrRow)drvPreviousRow.Row;
         decimal temporary = rowPreviousRow.orderNumber;
         rowPreviousRow.orderNumber = rowCurrentRow.orderNumber;
         rowCurrentRow.orderNumber = temporary;
      }

      private void buttonEdit_Click(object sender, EventArgs e)
      {
         // Ignored in search mode; otherwise routed by the last focused grid, like Add and Delete.
         if (searchIsOn) return;
         if (IsGridFocused(this.dataGridViewDocTypeAtr))
         {
            ExecuteCommand((int)Command.ModifyDetail);
         }
         else ExecuteCommand((int)Command.ModifyMaster);
      }

      /// <summary>
      /// Tooltips follow focus so the three buttons describe the grid they would act on: class
      /// wording while the class grid has focus, attribute wording otherwise.
      /// </summary>
      private void toolStrip_MouseEnter(object sender, EventArgs e)
      {
         if (IsGridFocused(this.dataGridViewDocType))
         {
            buttonNew.ToolTipText = "Add Document Class";
            buttonEdit.ToolTipText = "Modify Document Class";
            buttonRemove.ToolTipText = "Delete Document Class";
         }
         else
         {
            buttonNew.ToolTipText = "Add Attribute";
            buttonEdit.ToolTipText = "Modify Attribute";
            buttonRemove.ToolTipText = "Delete Attribute";
         }
      }

      private void dataGridViewDocType_Enter(object sender, EventArgs e)
      {
         // The grid with focus gets the normal label colour and the other grid's label is dimmed.
         labelDocClass.ForeColor = SystemColors.ControlText;
         labelDocAtr.ForeColor = SystemColors.ControlDarkDark;
      }

      /// <summary>
      /// Entering the attribute grid during a search abandons the criteria row. The table is
      /// emptied, the grid returns to data-entry settings and search mode ends.
      /// </summary>
      private void dataGridViewDocTypeAtr_Enter(object sender, EventArgs e)
      {
         if (searchIsOn)
         {
            tDmsDoctypeBindingSource.DataSource = null;
            dataTableDocType.Clear();
            dataTableDocType.AcceptChanges();
            dataGridViewDocType.CancelEdit();
            dataGridViewDocType.AllowUserToAddRows = false;
            dataGridViewDocType.Columns[0].ReadOnly = false;
            dataGridViewDocType.Columns[1].ReadOnly = true;
            dataGridViewDocType.Columns[2].ReadOnly = true;
            dataGridViewDocType.Columns[3].ReadOnly = true;
            dataGridViewDocType.Columns[4].ReadOnly = true;
            dataGridViewDocType.Columns[5].ReadOnly = true;
            searchIsOn = false;
            mode = GetMode(1);
            tDmsDoctypeBindingSource.DataSource = dataTableDocType;
         }
         labelDocAtr.ForeColor = SystemColors.ControlText;
         labelDocClass.ForeColor = SystemColors.ControlDarkDark;
      }

      /// <summary>
      /// Finishes the three folder purposes. Each collects the ticked class ids and, with none
      /// ticked, asks whether to continue. AssociateWithFolder calls Fldr_AssociateDoctypes
      /// directly for its one folder and closes. The FromSearch purposes hand folderList and the
      /// ids to the worker, which closes the form when it completes. Other purposes just close.
      /// </summary>
      private void buttonOk_Click(object sender, EventArgs e)
      {
         statusProcess.Visible = true;
         // A click while the worker runs is ignored, so only one job runs at a time.
         if (backgroundWorker1.IsBusy) return;
         if (purposeForCalling == PurposeForCalling.AssociateWithFolder)
         {
            #region Associate in Normal Context
            List<int> documentTypeList = new List<int>();
            foreach (DataGridViewRow dgvr in dataGridViewDocType.Rows)
            {
               DataGridViewCheckBoxCell cb =
               dgvr.Cells[0] as DataGridViewCheckBoxCell;
               if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
               {
                  DataRowView drDocType = (DataRowView)dgvr.DataBoundItem;
                  TDmsDoctypeRow rDocType = (TDmsDoctypeRow)drDocType.Row;
                  documentTypeList.Add(rDocType.Doctype_id);
               }
            }
            // Going on with nothing ticked still makes the association call below, with an empty
            // id array.
            if (documentTypeList.Count == 0)
            {
               Dictionary<string, object> args = new Dictionary<string, object>();
               args.Add("Entity", "Document Classes");
               args.Add("Action", "associating");
               args.Add("Associate", "Folder");
               DialogResult boolResult2 = VELTEVIKMessenger.FlashMessage("20018", args);
               if (boolResult2 == System.Windows.Forms.DialogResult.No)
                  return;
            }
            statusProcess.Text = "Processing... Please wait...";
            bool success = false;
            object dataObj = (object)success;
            XmlNode nodeResult = Program.proxyDms.Fldr_AssociateDoctypes(
                  Program.AppSessionId, currentComId,
                  fldrId, documentTypeList.ToArray());
            VELTEVIKCommunicator.GetResult(this, nodeResult, ref dataObj);
            statusProcess.Text = "Processing Complete...";
            this.Close();
            #endregion Associate in Normal Context
         }
         else if (purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch)
         {
            #region Associate in Search Context Normal Context
            List<int> documentTypeList = new List<int>();
            foreach (DataGridViewRow dgvr in dataGridViewDocType.Rows)
            {
               DataGridViewCheckBoxCell cb =
               dgvr.Cells[0] as DataGridViewCheckBoxCell;
               if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
               {
                  DataRowView drDocType = (DataRowView)dgvr.DataBoundItem;
                  TDmsDoctypeRow rDocType = (TDmsDoctypeRow)drDocType.Row;
                  documentTypeList.Add(rDocType.Doctype_id);
               }
            }
            if (documentTypeList.Count == 0)
            {
               Dictionary<string, object> args = new Dictionary<string, object>();
               args.Add("Entity", "Document Classes");
               args.Add("Action", "associating");
               args.Add("Associate", "Folder");
               DialogResult boolResult2 = VELTEVIKMessenger.FlashMessage("20018", args);
               if (boolResult2 == System.Windows.Forms.DialogResult.No)
                  return;
               else
               {
                  // Yes with nothing ticked closes without starting the worker.
                  this.Close();
               }
            }
            if (documentTypeList.Count > 0)
            {
               statusProcess.Text = "Associating Document Classes... Please wait...";
               statusProcess.Visible = true;
               progressBar1.Visible = true;
               progressBar1.Style = ProgressBarStyle.Marquee;
               progressBar1.MarqueeAnimationSpeed = 75;
               Dictionary<string, object> argsForAssociation = new Dictionary<string, object>();
               argsForAssociation.Add("Folder List", folderList);
               argsForAssociation.Add("Document Class List", documentTypeList);
               backgroundWorker1.RunWorkerAsync(argsForAssociation);
            }
            #endregion Associate in Search Context Normal Context
         }
         else if (purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch)
         {
            #region Disassociate in Normal Context
            List<int> documentTypeList = new List<int>();
            foreach (DataGridViewRow dgvr in dataGridViewDocType.Rows)
            {
               DataGridViewCheckBoxCell cb =
               dgvr.Cells[0] as DataGridViewCheckBoxCell;
               if (cb.Value != null && cb.Value.ToString().ToLower() == (cb.TrueValue.ToString()).ToLower())
               {
                  DataRowView drDocType = (DataRowView)dgvr.DataBoundItem;
                  TDmsDoctypeRow rDocType = (TDmsDoctypeRow)drDocType.Row;
                  documentTypeList.Add(rDocType.Doctype_id);
               }
            }
            if (documentTypeList.Count == 0)
            {
               Dictionary<string, object> args = new Dictionary<string, object>();
               args.Add("Entity", "Document Classes");
               args.Add("Action", "disassociating");
               args.Add("Associate", "Folder");
               DialogResult boolResult2 = VELTEVIKMessenger.FlashMessage("20018", args);
               if (boolResult2 == System.Windows.Forms.DialogResult.No)
                  return;
               else
               {
                  this.Close();
               }
            }
            if (documentTypeList.Count > 0)
            {
               statusProcess.Text = "Disassociating Document Classes... Please wait...";
               statusProcess.Visible = true;
               progressBar1.Visible = true;
               progressBar1.Style = ProgressBarStyle.Marquee;
               progressBar1.MarqueeAnimationSpeed = 75;
               Dictionary<string, object> argsForDisassociation = new Dictionary<string, object>();
               argsForDisassociation.Add("Folder List", folderList);
               argsForDisassociation.Add("Document Class List", documentTypeList);
               backgroundWorker1.RunWorkerAsync(argsForDisassociation);
            }
            #endregion Disassociate in Normal Context
         }
         else
         {
            #region Others
            try
            {
               // The flag marks the close as deliberate, and focusing the class grid lets its row
               // be validated during closing.
               _closeClick = true;
               dataGridViewDocType.Focus();
               statusProcess.Visible = false;
               this.Close();
            }
            catch (System.Exception ex)
            {
               VELTEVIKMessenger.FlashMessage(ex);
            }
            #endregion Others
         }
      }

      /// <summary>
      /// Checks that the current class row still matches the server, resetting both flags first.
      /// Nothing is asked when the binding is detached, when the position is past the end (it is
      /// moved to the last row), or when the row's ts is null. Otherwise Doctype_IsExisting
      /// receives the id and ts. A false answer shows a message, re-reads the row through
      /// RefreshMaster, clears the header tick and sets viewRefreshed.
      /// </summary>
      private void RefreshIfRequired()
      {
         existanceChecked = false;
         viewRefreshed = false;
         if (tDmsDoctypeBindingSource.DataSource == null)
         {
            existanceChecked = true;
            return;
         }
         DataRowView rowview = null;
         if (tDmsDoctypeBindingSource.Position >= tDmsDoctypeBindingSource.Count)
         {
            tDmsDoctypeBindingSource.Position = tDmsDoctypeBindingSource.Count - 1;
            return;
         }
         rowview = (DataRowView)tDmsDoctypeBindingSource.Current;
         if (rowview == null)
         {
            return;
         }
         TDmsDoctypeRow row = (TDmsDoctypeRow)rowview.Row;
         if (row == null)
         {
            return;
         }
         if ((searchIsOn == false) && (existanceChecked == false))
         {
            if (row.IstsNull())
            {
               existanceChecked = true;
               return;
            }
            // The row's ts is sent along with its id, so the answer depends on both, not on the id
            // alone.
            XmlNode xmlNodeExists = Program.proxyDms.Doctype_IsExisting(Program.AppSessionId, currentComId, row.Doctype_id,
               row.ts);
            bool existence = false;
            object dataObj = (Object)existence;
            try
            {
               VELTEVIKCommunicator.GetResult(this, xmlNodeExists, ref dataObj);
               existence = Convert.ToBoolean(dataObj);
               if (existence == false)
               {
                  VELTEVIKMessenger.FlashMessage("20010");
                  RefreshMaster();
                  ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                  viewRefreshed = true;
               }
               existanceChecked = true;
            }
            catch (System.Exception ex)
            {
               // A VELTEVIKException is shown and viewRefreshed stays false, so ModifyMaster goes
               // on to open its dialog.
               if (ex is VELTEVIKException)
               {
                  VELTEVIKMessenger.FlashMessage(ex);
               }
               else throw;
            }
         }
      }
        #endregion Events

        private void buttonHideInactive_Click(object sender, EventArgs e)
        {
            // Shows message 20011 and swaps the caption between Show Active and Show All. The
            // fetch code reads the button's Checked state, toggled by CheckOnClick. The list is
            // not refetched here, so the filter applies from the next fetch, search, import reload
            // or post-export reload.
            MineNor.Bas.VELTEVIKMessenger.FlashMessage("20011");
            if (buttonHideInactive.Text == "Show Active")
            {
                buttonHideInactive.Text = "Show All";
                buttonHideInactive.ToolTipText = "Show All Document Classes";
            }
            else
            {
                buttonHideInactive.Text = "Show Active";
                buttonHideInactive.ToolTipText = "Show Active Document Classes";
            }
        }

        private void FrmDmsDocTypeAtr_FormClosing(object sender, FormClosingEventArgs e)
        {
         // Only user-initiated closes are handled. If the attribute grid has focus, focus moves to
         // the class grid and Validate runs, which can save the current class; a failed validation
         // keeps the form open. _closeClick is set before validation and again after it, because
         // the class grid's RowValidating clears it in its finally block. A running worker is
         // asked to cancel.
         if (e.CloseReason == CloseReason.UserClosing)
         {
            _closeClick = true;
            if (!e.Cancel)
            {
               if (IsGridFocused(this.dataGridViewDocTypeAtr))
               {
                  dataGridViewDocType.Focus();
                  if (!this.Validate())
                  {
                     e.Cancel = true;
                  }
               }
            }
            _closeClick = true;
            if (backgroundWorker1.IsBusy)
            {
               if (backgroundWorker1.WorkerSupportsCancellation)
               {
                  backgroundWorker1.CancelAsync();
               }
            }
         }
      }

        private void FrmDmsDocTypeAtr_Resize(object sender, EventArgs e)
        {
        }

        private void dataGridViewDocType_Resize(object sender, EventArgs e)
        {
            // Keeps the header Select checkbox on column 0's header cell after the grid resizes: 2
            // pixels in from its left and vertically centred for a 14-pixel box. Example: a
            // 40-pixel header gives a top offset of (40 - 14) / 2 = 13. Both branches compute the
            // same position.
            if (this.WindowState == FormWindowState.Normal)
            {
                Rectangle rect =
                   this.dataGridViewDocType.GetCellDisplayRectangle(0, -1, true);
                Point currentLocation = rect.Location;
                rect.X = currentLocation.X + 2;
                Point point = rect.Location;
                rect.Y = point.Y + ((rect.Height - 14) / 2);
                ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Location = rect.Location;
                return;
            }
            Rectangle rect1 = this.dataGridViewDocType.GetCellDisplayRectangle(0, -1, true);
            Point currentLocation1 = rect1.Location;
            rect1.X = currentLocation1.X + 2;
            rect1.Y = rect1.Location.Y + ((rect1.Height - 14) / 2);
            ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Location = rect1.Location;
        }

        private void dataGridViewDocType_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks (row -1) are ignored; in maintenance a double-click on a row
            // modifies that class.
            if (e.RowIndex == -1) return;
            if (purposeForCalling == PurposeForCalling.Maintenance)
                ExecuteCommand((int)Command.ModifyMaster);
        }

        private void dataGridViewDocTypeAtr_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same for the attribute grid, where a double-click in maintenance opens the attribute
            // map dialog.
            if (e.RowIndex == -1) return;
            if (purposeForCalling == PurposeForCalling.Maintenance)
                ExecuteCommand((int)Command.ModifyDetail);
        }

        private void dataGridViewDocType_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the header checkbox over column 0 while the grid scrolls sideways. A return to
            // offset 0 resets its left edge next to the header cell. Otherwise it is shifted by
            // the new offset, left when scrolling right and right when scrolling left. Example:
            // scrolling from offset 0 to 20 moves a checkbox at 32 to 12.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && dataGridViewDocType.Controls.Find("checkboxHeader", true).Length > 0)
            {
                CheckBox checkboxHeader = (CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0];
                Rectangle rect =
                   this.dataGridViewDocType.GetCellDisplayRectangle(0, -1, true);
                Point currentLocation = rect.Location;
                rect.X = currentLocation.X + 2;
                rect.Y = rect.Location.Y + 3;
                if (e.NewValue == 0)
                {
                    checkboxHeader.Left = rect.X + 2;
                }
                else if (e.NewValue > e.OldValue)
                {
                    checkboxHeader.Left = checkboxHeader.Left - e.NewValue;
                }
                else checkboxHeader.Left = checkboxHeader.Left + e.NewValue;
            }
        }

        private void dataGridViewDocTypeAtr_Scroll(object sender, ScrollEventArgs e)
        {
            // Same for the attribute grid's checkboxDetail.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && dataGridViewDocTypeAtr.Controls.Find("checkboxDetail", true).Length > 0)
            {
                CheckBox checkboxDetail = (CheckBox)dataGridViewDocTypeAtr.Controls.Find("checkboxDetail", true)[0];
                Rectangle rect =
                   this.dataGridViewDocTypeAtr.GetCellDisplayRectangle(0, -1, true);
                Point currentLocation = rect.Location;
                rect.X = currentLocation.X + 2;
                rect.Y = rect.Location.Y + 3;
                if (e.NewValue == 0)
                {
                    checkboxDetail.Left = rect.X + 2;
                }
                else if (e.NewValue > e.OldValue)
                {
                    checkboxDetail.Left = checkboxDetail.Left - e.NewValue;
                }
                else checkboxDetail.Left = checkboxDetail.Left + e.NewValue;
            }
        }

        private void dataGridViewDocType_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled on every path, so the grid does not apply its own Enter
            // handling. For Import it starts importing, for the folder purposes it acts as OK, and
            // in maintenance it does nothing. Ctrl+Insert adds a class, and any exception is shown
            // instead of propagating.
            if (e.KeyCode == Keys.Return)
            {
                if(purposeForCalling == PurposeForCalling.Import)
               {
                  EventArgs arg = new EventArgs();
                  buttonStartImporting_Click(this, arg);
                  e.Handled = true;
                  return;
               }
               else if (purposeForCalling == PurposeForCalling.AssociateWithFolder ||
                        purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch ||
                        purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch)
               {
                  EventArgs arg = new EventArgs();
                  buttonOk_Click(this, arg);
                  e.Handled = true;
                  return;
               }
               else e.Handled = true; return;
            }
            if (e.Control && e.KeyCode == Keys.Insert)
            {
                try { ExecuteCommand((int)Command.NewMaster); }
                catch (Exception ex) { VELTEVIKMessenger.FlashMessage(ex); }
            }
        }

        private void dataGridViewDocTypeAtr_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Enter routing for the attribute grid, where Ctrl+Insert attaches attributes
            // instead of adding a class.
            if (e.KeyCode == Keys.Return)
            {
                if (purposeForCalling == PurposeForCalling.Import)
                {
                    EventArgs arg = new EventArgs();
                    buttonStartImporting_Click(this, arg);
                    e.Handled = true;
                    return;
                }
                else if (purposeForCalling == PurposeForCalling.AssociateWithFolder ||
                         purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch ||
                         purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch)
                {
                    EventArgs arg = new EventArgs();
                    buttonOk_Click(this, arg);
                    e.Handled = true;
                    return;
                }
                else e.Handled = true; return;
            }
            if (e.Control && e.KeyCode == Keys.Insert)
            {
                try { ExecuteCommand((int)Command.NewDetail); }
                catch (Exception ex) { VELTEVIKMessenger.FlashMessage(ex); }
            }
        }

        /// <summary>
        /// Opens the archive-definition dialog for the current class. The class's attributes are
        /// reloaded first and bound to the grid, and a class with no attributes gets a message and
        /// no dialog.
        /// </summary>
        private void buttonArch_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgvr = dataGridViewDocType.CurrentRow;
            if (dgvr == null) return;
            DataRowView drv =
            (DataRowView)dgvr.DataBoundItem;
            if (drv == null) return;
            TDmsDoctypeRow toDoRow = (TDmsDoctypeRow)drv.Row;
            if (toDoRow == null) return;
            dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
            XmlNode nodeTDmsDocTypeRows = Program.proxyDms.Doctype_GetDoctypeAtr(Program.AppSessionId, currentComId, toDoRow.Doctype_id);
            object dataObj = (object)dataTableDoctypeAtr;
            VELTEVIKCommunicator.GetResult(this, nodeTDmsDocTypeRows, ref dataObj);
            tDmsDoctypeAtrBindingSource.DataSource = dataTableDoctypeAtr;
            tDmsDoctypeAtrBindingSource.Sort = "orderNumber";
            if (dataTableDoctypeAtr.Count == 0)
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", toDoRow.Doctype_name);
                VELTEVIKMessenger.FlashMessage("20040", args);
                return;
            }
            Dictionary<string, object> argsArch = new Dictionary<string, object>();
            FrmDmsDocTypeArch frmCmnDocTypeArch = new FrmDmsDocTypeArch();
            argsArch.Add(FrmDmsDocTypeArch.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
            argsArch.Add(FrmDmsDocTypeArch.InitialingArgumentNames.DocumentTypeId.ToString(), toDoRow.Doctype_id);
            CallForm(frmCmnDocTypeArch, CallingType.Dialog, FrmDmsDocTypeArch.PurposeForCalling.AddNew.ToString(), argsArch);
        }

        /// <summary>
        /// Guards switching a class to inactive from the Active column, in maintenance only. During
        /// CellContentClick the cell's Value still holds the state before the click, so true means
        /// the user is unticking. Unsaved rows and class id 1 are refused with CancelEdit, and a
        /// class used by documents needs confirmation. Passing the checks commits the edit, so the
        /// row turns Modified and can be saved at the next row validation.
        /// </summary>
        private void dataGridViewDocType_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (purposeForCalling == PurposeForCalling.AssociateWithFolder ||
              purposeForCalling == PurposeForCalling.Import ||
                purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch ||
                purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch) return;
            if (e.RowIndex == -1) return;
            // Ticking a class back to active is not checked here and follows the grid's usual
            // edit.
            if (e.ColumnIndex == 5)
            {
                if (dataGridViewDocType.Rows[e.RowIndex].Cells["isActive"].Value.ToString().ToLower() == ("true").ToLower())
                {
                    DataRowView drv = null;
                    try
                    {
                        drv = (DataRowView)dataGridViewDocType.Rows[e.RowIndex].DataBoundItem;
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                    if (drv == null) return;
                    TDmsDoctypeRow rowMasterInQuestion = (TDmsDoctypeRow)drv.Row;
                    if (rowMasterInQuestion.RowState == DataRowState.Detached ||
                        rowMasterInQuestion.RowState == DataRowState.Added)
                    {
                        dataGridViewDocType.CancelEdit(); return;
                    };
                    // Class id 1 is read from the hidden Doctype_id cell.
                    if (Convert.ToInt32(dataGridViewDocType.Rows[e.RowIndex].Cells["Doctype_id"].Value) == 1)
                    {	// Required in repository
                        Dictionary<string, object> argsNoRep = new Dictionary<string, object>();
                        argsNoRep.Add("Entity", dataGridViewDocType.Rows[e.RowIndex].Cells["doctypename"].Value.ToString().Trim());
                        VELTEVIKMessenger.FlashMessage("20039", argsNoRep);
                        dataGridViewDocType.CancelEdit();
                        return;
                    };
                    XmlNode xmlNodeExists = Program.proxyDms.Doctype_IsReferredByAnyDoc(
                             Program.AppSessionId,
                             currentComId, Convert.ToInt32(rowMasterInQuestion.Doctype_id));
                    bool exists = false;
                    object dataObj = (object)exists;
                    VELTEVIKCommunicator.GetResult(this, xmlNodeExists, ref dataObj);
                    exists = Convert.ToBoolean(dataObj);
                    if (exists == true)
                    {
                        Dictionary<string, object> argsDocType = new Dictionary<string, object>();
                        argsDocType.Add("Entity", "Document Class");
                        argsDocType.Add("Associate", "Documents");
                        DialogResult result = VELTEVIKMessenger.FlashMessage("20017", argsDocType);
                        argsDocType.Clear();
                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            dataGridViewDocType.CancelEdit();
                            return;
                        }
                    };
                    dataGridViewDocType.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        private void dataGridViewDocType_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering the Active column switches the whole grid to EditOnKeystrokeOrF2.
            if (e.ColumnIndex == 5)
            {
                ((DataGridView)sender).EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            }
        }

        /// <summary>
        /// A keyboard delete that UserDeletingRow allowed only marks the row Deleted; AcceptChanges
        /// removes it so UpdatesPending does not report it.
        /// </summary>
        private void dataGridViewDocType_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            dataTableDocType.AcceptChanges();
        }

        private void dataGridViewDocType_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewDocType_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event stops the grid from showing its default data-error dialog; Cancel
            // is set for every error.
            e.Cancel = true;
        }

        private void dataGridViewDocType_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks that hit a cell trigger the existence check; clicks on headers, scroll
            // bars or empty space do not.
            DataGridView.HitTestInfo hti = dataGridViewDocType.HitTest(e.X, e.Y);
            if (hti.Type == DataGridViewHitTestType.Cell)
            {
                RefreshIfRequired();
            }
        }

        private void dataGridViewDocType_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridViewDocType_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewDocType_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void tDmsDoctypeBindingSource_PositionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread and chooses its job by purpose. Import copies the whole list
        /// from currentComId to importToComId in one call. Export loops over target companies and
        /// the two folder purposes loop over folderList, each checking for cancellation before
        /// every call and pausing one second after it. e.Result carries the status text that
        /// RunWorkerCompleted shows, and an exception ends the run with e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
         e.Result = "";
         if (purposeForCalling == PurposeForCalling.Import)
         {
            List<int> documentTypeList = (List<int>)e.Argument;
            try
            {
               Program.proxyDms.Doctype_Export(Program.AppSessionId,
                                      importToComId, currentComId, documentTypeList.ToArray());
            }
            catch (System.Exception)
            {
               throw;
            }
            System.Threading.Thread.Sleep(1000);
            // Progress jumps to the bar's maximum at once, since import is a single call; nothing
            // is reported once a close has begun.
            if (_closeClick == false) backgroundWorker1.ReportProgress(progressBar1.Maximum);
            e.Result = "Import Complete...";
         }
         else if (purposeForCalling == PurposeForCalling.Maintenance)
         {
            Dictionary<string, object> args = (Dictionary<string, object>)e.Argument;
            List<int> toDoCompanyList = (List<int>)args["Company List"];
            List<int> documentTypes = (List<int>)args["Document Class List"];
            // Example: three companies report progress 0, 1 and 2, which is the company index
            // rather than a percentage, while the bar runs in marquee style.
            for (int i = 0; i < toDoCompanyList.Count; i++)
            {
               // A pending cancellation, requested by FormClosing, stops the loop before the next
               // company and makes the run end as cancelled.
               if (backgroundWorker1.CancellationPending)
               {
                  e.Cancel = true;
                  return;
               }
               ExportDocumentType(toDoCompanyList[i], currentComId, documentTypes);
               System.Threading.Thread.Sleep(1000);
               if (_closeClick == false) backgroundWorker1.ReportProgress(i);
            }
            e.Result = "Export Complete...";
         }
         else if (purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch)
         {
            Dictionary<string, object> args = (Dictionary<string, object>)e.Argument;
            List<int> folderList = (List<int>)args["Folder List"];
            List<int> documentTypes = (List<int>)args["Document Class List"];
            XmlNode nodeResult = null;
            bool success = false;
            object dataObj = (object)success;
            // One association call per folder, each with the full class list.
            for (int i = 0; i < folderList.Count; i++)
            {
               if (backgroundWorker1.CancellationPending)
               {
                  e.Cancel = true;
                  return;
               }
               nodeResult = Program.proxyDms.Fldr_AssociateDoctypes(
                  Program.AppSessionId, currentComId,
                  folderList[i], documentTypes.ToArray());
               VELTEVIKCommunicator.GetResult(this, nodeResult, ref dataObj);
               System.Threading.Thread.Sleep(1000);
               if (_closeClick == false) backgroundWorker1.ReportProgress(i);
            }
            e.Result = "Association Complete...";
         }
         else if (purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch)
         {
            Dictionary<string, object> args = (Dictionary<string, object>)e.Argument;
            List<int> folderList = (List<int>)args["Folder List"];
            List<int> documentTypes = (List<int>)args["Document Class List"];
            XmlNode nodeResult = null;
            bool success = false;
            object dataObj = (object)success;
            for (int i = 0; i < folderList.Count; i++)
            {
               if (backgroundWorker1.CancellationPending)
               {
                  e.Cancel = true;
                  return;
               }
               nodeResult = Program.proxyDms.Fldr_DisassociateDoctypes(
                  Program.AppSessionId, currentComId,
                  folderList[i], documentTypes.ToArray());
               VELTEVIKCommunicator.GetResult(this, nodeResult, ref dataObj);
               System.Threading.Thread.Sleep(1000);
               if (_closeClick == false) backgroundWorker1.ReportProgress(i);
            }
            e.Result = "Disassociation Complete...";
         }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Ignored once _closeClick is set.
            if (_closeClick == false)
                progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Back on the UI thread: a cancelled run shows a note and a failed run shows its error. A
        /// successful run shows its result text and waits a second. It then closes the form for
        /// import and the folder purposes. For an export with no close under way, it refetches the
        /// class list with the current active filter and hides the progress display.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                statusProcess.Text = "Process cancelled!";
            }
            else if (e.Error != null)
            {
                VELTEVIKMessenger.FlashMessage(e.Error);
            }
            else
            {
                statusProcess.Text = e.Result.ToString();
                System.Threading.Thread.Sleep(1000);
                if (purposeForCalling == PurposeForCalling.Import ||
                    purposeForCalling == PurposeForCalling.AssociateWithFolderFromSearch ||
                    purposeForCalling == PurposeForCalling.DisassociateWithFolderFromSearch)
                {
                    this.Close();
                }
                else if (purposeForCalling == PurposeForCalling.Maintenance && _closeClick == false)
                {
                    string expr;
                    if (buttonHideInactive.Checked)
                        expr = "(isActive = 1)";
                    else
                    {
                        expr = "((isActive = 1) or (isActive = 0))";
                    }

                    object dataObj = (object)dataTableDocType;
                    XmlNode xmlNodeDocType = Program.proxyDms.Doctype_GetDataByWhere(Program.AppSessionId,
                        currentComId, expr);
                    VELTEVIKCommunicator.GetResult(this, xmlNodeDocType, ref dataObj);
                    tDmsDoctypeBindingSource.DataSource = dataTableDocType;
                    ((CheckBox)dataGridViewDocType.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                    progressBar1.Visible = false;
                    statusProcess.Visible = false;
                }
            }
        }

        private void dataGridViewDocType_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 edits are local ticks, so only edits in other columns trigger the existence
            // check.
            if (e.ColumnIndex == 0) return;
            RefreshIfRequired();
        }

        private void dataGridViewDocTypeAtr_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any attribute cell edit checks that the current class still matches the server.
            RefreshIfRequired();
        }

        /// <summary>
        /// Sets _closeClick when a close message or the system-menu close command arrives, before
        /// the base class processes it and raises FormClosing. Example: the title-bar close box
        /// sends WM_SYSCOMMAND with SC_CLOSE.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE) _closeClick = true;
            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == SC_CLOSE)
                    _closeClick = true;
            }
            base.WndProc(ref m);
        }
   }
}
