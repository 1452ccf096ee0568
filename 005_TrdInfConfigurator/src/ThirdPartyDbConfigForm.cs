/*
 * Dialog that lists, adds and renames the database names stored in TrdPrtyDb_DbMappings for one
 * application row passed in by the caller. On load it fills a table with that application's rows
 * and binds it to a read-only grid. Each save opens a new connection from the stored connection
 * string, lets a SqlCommandBuilder derive write commands from the same per-application select, and
 * pushes the table's pending changes. The grid's current-cell handler keeps tempdr on the selected
 * row, which Modify edits and Insert replaces with a new row. Add and Modify enter an edit mode by
 * disabling grid and toolbar; re-enabling the grid returns to the Finish button through its
 * EnabledChanged handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

public class ThirdPartyDbConfigForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.ToolBar etbTrdApp;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.TextBox etbxTrdPrtyDbNm;
    private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
    private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
    private System.Windows.Forms.DataGrid edgTrdPrtyDbMp;
    /// <summary>
    /// The designer's data set and table only give the grid a schema at design time; CfgDb_Load
    /// clears them and binds the grid to a freshly filled table instead.
    /// </summary>
    private System.Data.DataSet dataSet1;
    private System.Data.DataTable edtTrdPrtyMp;
    private System.Data.DataColumn dataColumn1;
    private System.Data.DataColumn dataColumn2;
    private System.Data.DataColumn dataColumn3;
    private System.Windows.Forms.ToolBarButton etbbtnTrdPrtyDbAdd;
    private System.Windows.Forms.ToolBarButton etbbtnTrdPrtyDbModify;
    private System.Windows.Forms.ToolBarButton etbbtnTrdPrtyDbRemove;
    /// <summary>
    /// Insert and Update share one spot and only one is shown, depending on whether Add or Modify
    /// opened edit mode; Cancel shares its spot with Finish.
    /// </summary>
    private System.Windows.Forms.Button ebtnTrdPrtyDbInsert;
    private System.Windows.Forms.Button ebtnTrdPrtyDbCancel;
    private System.Windows.Forms.Button ebtnTrdPrtyDbUpdate;
    private System.Windows.Forms.Label elabAppNmValue;
    private System.Windows.Forms.Label elabAppNm;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button ebtnFinish;
    private System.Windows.Forms.Label elabCancel;
    private System.Windows.Forms.Label elabFinish;
    private System.Windows.Forms.Label elabOk;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Application row from the caller: its TrdApp_id filters every select and stamps new rows, and
    /// its TrdApp_nm fills the header label.
    /// </summary>
    private DataRow mdrTrdApp;
    /// <summary>
    /// Each database action opens and disposes its own connection from this string instead of
    /// holding one open.
    /// </summary>
    private string mstrCon;
    /// <summary>
    /// Filled in CfgDb_Load and bound to the grid; every handler reads and writes this same table,
    /// so its pending changes are what each Update sends.
    /// </summary>
    private DataTable mdtTrdPrtyDb;
    /// <summary>
    /// Row being worked on: the grid's selected row, or during Add the new row; null when nothing
    /// is selected.
    /// </summary>
    private DataRow tempdr;

    /// <summary>
    /// Leaves the application row and connection string null, so CfgDb_Load fails on the first row
    /// access and only shows the error in a message box.
    /// </summary>
    public ThirdPartyDbConfigForm()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }
    /// <summary>
    /// Both arguments are only stored here; nothing touches the database until the form loads.
    /// </summary>
    public ThirdPartyDbConfigForm(DataRow drTrdApp, string strCon)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        mstrCon = strCon;
        mdrTrdApp = drTrdApp;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
                components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThirdPartyDbConfigForm));
        this.edgTrdPrtyDbMp = new System.Windows.Forms.DataGrid();
        this.dataSet1 = new System.Data.DataSet();
        this.edtTrdPrtyMp = new System.Data.DataTable();
        this.dataColumn1 = new System.Data.DataColumn();
        this.dataColumn2 = new System.Data.DataColumn();
        this.dataColumn3 = new System.Data.DataColumn();
        this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
        this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
        this.etbTrdApp = new System.Windows.Forms.ToolBar();
        this.etbbtnTrdPrtyDbAdd = new System.Windows.Forms.ToolBarButton();
        this.etbbtnTrdPrtyDbModify = new System.Windows.Forms.ToolBarButton();
        this.etbbtnTrdPrtyDbRemove = new System.Windows.Forms.ToolBarButton();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.etbxTrdPrtyDbNm = new System.Windows.Forms.TextBox();
        this.ebtnTrdPrtyDbInsert = new System.Windows.Forms.Button();
        this.ebtnTrdPrtyDbCancel = new System.Windows.Forms.Button();
        this.ebtnTrdPrtyDbUpdate = new System.Windows.Forms.Button();
        this.elabAppNmValue = new System.Windows.Forms.Label();
        this.elabAppNm = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.elabCancel = new System.Windows.Forms.Label();
        this.elabOk = new System.Windows.Forms.Label();
        this.ebtnFinish = new System.Windows.Forms.Button();
        this.elabFinish = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.edgTrdPrtyDbMp)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtTrdPrtyMp)).BeginInit();
        this.SuspendLayout();
        // 
        // edgTrdPrtyDbMp
        // 
        this.edgTrdPrtyDbMp.AllowNavigation = false;
        this.edgTrdPrtyDbMp.CaptionBackColor = System.Drawing.Color.Blue;
        this.edgTrdPrtyDbMp.CaptionForeColor = System.Drawing.Color.White;
        this.edgTrdPrtyDbMp.CaptionText = "Third Party Database";
        this.edgTrdPrtyDbMp.DataMember = "TrdPrtyDb_DbMappings";
        this.edgTrdPrtyDbMp.DataSource = this.dataSet1;
        this.edgTrdPrtyDbMp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.edgTrdPrtyDbMp.HeaderForeColor = System.Drawing.SystemColors.ControlText;
        this.edgTrdPrtyDbMp.Location = new System.Drawing.Point(0, 32);
        this.edgTrdPrtyDbMp.Name = "edgTrdPrtyDbMp";
        this.edgTrdPrtyDbMp.ReadOnly = true;
        this.edgTrdPrtyDbMp.Size = new System.Drawing.Size(576, 248);
        this.edgTrdPrtyDbMp.TabIndex = 3;
        this.edgTrdPrtyDbMp.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
        this.dataGridTableStyle1});
        this.edgTrdPrtyDbMp.EnabledChanged += new System.EventHandler(this.edgTrdPrtyDbMp_EnabledChanged);
        this.edgTrdPrtyDbMp.CurrentCellChanged += new System.EventHandler(this.edgTrdPrtyDbMp_CurrentCellChanged);
        // 
        // dataSet1
        // 
        this.dataSet1.DataSetName = "NewDataSet";
        this.dataSet1.Locale = new System.Globalization.CultureInfo("en-US");
        this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
        this.edtTrdPrtyMp});
        // 
        // edtTrdPrtyMp
        // 
        this.edtTrdPrtyMp.Columns.AddRange(new System.Data.DataColumn[] {
        this.dataColumn1,
        this.dataColumn2,
        this.dataColumn3});
        this.edtTrdPrtyMp.TableName = "TrdPrtyDb_DbMappings";
        // 
        // dataColumn1
        // 
        this.dataColumn1.ColumnName = "TrdApp_id";
        // 
        // dataColumn2
        // 
        this.dataColumn2.ColumnName = "TrdPrtyDb_id";
        // 
        // dataColumn3
        // 
        this.dataColumn3.ColumnName = "TrdPrtyDb_nm";
        // 
        // dataGridTableStyle1
        // 
        this.dataGridTableStyle1.DataGrid = this.edgTrdPrtyDbMp;
        this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
        this.dataGridTextBoxColumn1});
        this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
        this.dataGridTableStyle1.MappingName = "TrdPrtyDb_DbMappings";
        // 
        // dataGridTextBoxColumn1
        // 
        this.dataGridTextBoxColumn1.Format = "";
        this.dataGridTextBoxColumn1.FormatInfo = null;
        this.dataGridTextBoxColumn1.HeaderText = "Third Party Database Name";
        this.dataGridTextBoxColumn1.MappingName = "TrdPrtyDb_nm";
        this.dataGridTextBoxColumn1.Width = 175;
        // 
        // etbTrdApp
        // 
        this.etbTrdApp.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
        this.etbTrdApp.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
        this.etbbtnTrdPrtyDbAdd,
        this.etbbtnTrdPrtyDbModify,
        this.etbbtnTrdPrtyDbRemove});
        // Top: Windows keeps an AutoSize toolbar at its own height even when docked Fill; Mono's fills the form and hides the grid.
        this.etbTrdApp.Dock = System.Windows.Forms.DockStyle.Top;
        this.etbTrdApp.DropDownArrows = true;
        this.etbTrdApp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.etbTrdApp.ImageList = this.imageList1;
        this.etbTrdApp.Location = new System.Drawing.Point(0, 0);
        this.etbTrdApp.Name = "etbTrdApp";
        this.etbTrdApp.ShowToolTips = true;
        this.etbTrdApp.Size = new System.Drawing.Size(386, 28);
        this.etbTrdApp.TabIndex = 4;
        this.etbTrdApp.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.etbTrdApp_ButtonClick);
        // 
        // etbbtnTrdPrtyDbAdd
        // 
        this.etbbtnTrdPrtyDbAdd.ImageIndex = 0;
        this.etbbtnTrdPrtyDbAdd.Name = "etbbtnTrdPrtyDbAdd";
        this.etbbtnTrdPrtyDbAdd.ToolTipText = "Add Database Name";
        // 
        // etbbtnTrdPrtyDbModify
        // 
        this.etbbtnTrdPrtyDbModify.ImageIndex = 6;
        this.etbbtnTrdPrtyDbModify.Name = "etbbtnTrdPrtyDbModify";
        this.etbbtnTrdPrtyDbModify.ToolTipText = "Modify Database Name";
        // 
        // etbbtnTrdPrtyDbRemove
        // 
        this.etbbtnTrdPrtyDbRemove.ImageIndex = 2;
        this.etbbtnTrdPrtyDbRemove.Name = "etbbtnTrdPrtyDbRemove";
        this.etbbtnTrdPrtyDbRemove.ToolTipText = "Remove Database Name";
        this.etbbtnTrdPrtyDbRemove.Visible = false;
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList1.Images.SetKeyName(0, "");
        this.imageList1.Images.SetKeyName(1, "");
        this.imageList1.Images.SetKeyName(2, "");
        this.imageList1.Images.SetKeyName(3, "");
        this.imageList1.Images.SetKeyName(4, "");
        this.imageList1.Images.SetKeyName(5, "");
        this.imageList1.Images.SetKeyName(6, "");
        // 
        // etbxTrdPrtyDbNm
        // 
        this.etbxTrdPrtyDbNm.Enabled = false;
        this.etbxTrdPrtyDbNm.Location = new System.Drawing.Point(96, 296);
        this.etbxTrdPrtyDbNm.MaxLength = 254;
        this.etbxTrdPrtyDbNm.Name = "etbxTrdPrtyDbNm";
        this.etbxTrdPrtyDbNm.Size = new System.Drawing.Size(280, 20);
        this.etbxTrdPrtyDbNm.TabIndex = 5;
        // 
        // ebtnTrdPrtyDbInsert
        // 
        this.ebtnTrdPrtyDbInsert.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.ebtnTrdPrtyDbInsert.Image = ((System.Drawing.Image)(resources.GetObject("ebtnTrdPrtyDbInsert.Image")));
        this.ebtnTrdPrtyDbInsert.Location = new System.Drawing.Point(224, 320);
        this.ebtnTrdPrtyDbInsert.Name = "ebtnTrdPrtyDbInsert";
        this.ebtnTrdPrtyDbInsert.Size = new System.Drawing.Size(75, 23);
        this.ebtnTrdPrtyDbInsert.TabIndex = 11;
        this.ebtnTrdPrtyDbInsert.Text = "&O";
        this.ebtnTrdPrtyDbInsert.Visible = false;
        this.ebtnTrdPrtyDbInsert.Click += new System.EventHandler(this.ebtnTrdPrtyDbInsert_Click);
        // 
        // ebtnTrdPrtyDbCancel
        // 
        this.ebtnTrdPrtyDbCancel.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.ebtnTrdPrtyDbCancel.Image = ((System.Drawing.Image)(resources.GetObject("ebtnTrdPrtyDbCancel.Image")));
        this.ebtnTrdPrtyDbCancel.Location = new System.Drawing.Point(304, 320);
        this.ebtnTrdPrtyDbCancel.Name = "ebtnTrdPrtyDbCancel";
        this.ebtnTrdPrtyDbCancel.Size = new System.Drawing.Size(75, 23);
        this.ebtnTrdPrtyDbCancel.TabIndex = 14;
        this.ebtnTrdPrtyDbCancel.Text = "&C";
        this.ebtnTrdPrtyDbCancel.Visible = false;
        this.ebtnTrdPrtyDbCancel.Click += new System.EventHandler(this.ebtnTrdPrtyDbCancel_Click);
        // 
        // ebtnTrdPrtyDbUpdate
        // 
        this.ebtnTrdPrtyDbUpdate.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.ebtnTrdPrtyDbUpdate.Image = ((System.Drawing.Image)(resources.GetObject("ebtnTrdPrtyDbUpdate.Image")));
        this.ebtnTrdPrtyDbUpdate.Location = new System.Drawing.Point(224, 320);
        this.ebtnTrdPrtyDbUpdate.Name = "ebtnTrdPrtyDbUpdate";
        this.ebtnTrdPrtyDbUpdate.Size = new System.Drawing.Size(75, 23);
        this.ebtnTrdPrtyDbUpdate.TabIndex = 13;
        this.ebtnTrdPrtyDbUpdate.Text = "&O";
        this.ebtnTrdPrtyDbUpdate.Visible = false;
        this.ebtnTrdPrtyDbUpdate.Click += new System.EventHandler(this.ebtnTrdPrtyDbUpdate_Click);
        // 
        // elabAppNmValue
        // 
        this.elabAppNmValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.elabAppNmValue.Location = new System.Drawing.Point(192, 8);
        this.elabAppNmValue.Name = "elabAppNmValue";
        this.elabAppNmValue.Size = new System.Drawing.Size(240, 23);
        this.elabAppNmValue.TabIndex = 16;
        this.elabAppNmValue.Text = "elabAppNmValue";
        // 
        // elabAppNm
        // 
        this.elabAppNm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.elabAppNm.Location = new System.Drawing.Point(128, 8);
        this.elabAppNm.Name = "elabAppNm";
        this.elabAppNm.Size = new System.Drawing.Size(64, 23);
        this.elabAppNm.TabIndex = 15;
        this.elabAppNm.Text = "Application:";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(8, 296);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(86, 14);
        this.label1.TabIndex = 17;
        this.label1.Text = "Database Name:";
        // 
        // elabCancel
        // 
        this.elabCancel.AutoSize = true;
        this.elabCancel.Location = new System.Drawing.Point(328, 344);
        this.elabCancel.Name = "elabCancel";
        this.elabCancel.Size = new System.Drawing.Size(40, 14);
        this.elabCancel.TabIndex = 52;
        this.elabCancel.Text = "&Cancel";
        this.elabCancel.Visible = false;
        // 
        // elabOk
        // 
        this.elabOk.AutoSize = true;
        this.elabOk.Location = new System.Drawing.Point(256, 344);
        this.elabOk.Name = "elabOk";
        this.elabOk.Size = new System.Drawing.Size(20, 14);
        this.elabOk.TabIndex = 51;
        this.elabOk.Text = "&Ok";
        this.elabOk.Visible = false;
        // 
        // ebtnFinish
        // 
        this.ebtnFinish.DialogResult = System.Windows.Forms.DialogResult.Yes;
        this.ebtnFinish.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.ebtnFinish.Image = ((System.Drawing.Image)(resources.GetObject("ebtnFinish.Image")));
        this.ebtnFinish.Location = new System.Drawing.Point(304, 320);
        this.ebtnFinish.Name = "ebtnFinish";
        this.ebtnFinish.Size = new System.Drawing.Size(75, 23);
        this.ebtnFinish.TabIndex = 53;
        this.ebtnFinish.Text = "&F";
        // 
        // elabFinish
        // 
        this.elabFinish.AutoSize = true;
        this.elabFinish.Location = new System.Drawing.Point(328, 344);
        this.elabFinish.Name = "elabFinish";
        this.elabFinish.Size = new System.Drawing.Size(35, 14);
        this.elabFinish.TabIndex = 54;
        this.elabFinish.Text = "&Finish";
        // 
        // ThirdPartyDbConfigForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(386, 368);
        this.Controls.Add(this.elabFinish);
        this.Controls.Add(this.elabCancel);
        this.Controls.Add(this.elabOk);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.etbxTrdPrtyDbNm);
        this.Controls.Add(this.ebtnFinish);
        this.Controls.Add(this.elabAppNmValue);
        this.Controls.Add(this.elabAppNm);
        this.Controls.Add(this.ebtnTrdPrtyDbCancel);
        this.Controls.Add(this.ebtnTrdPrtyDbUpdate);
        this.Controls.Add(this.ebtnTrdPrtyDbInsert);
        this.Controls.Add(this.etbTrdApp);
        this.Controls.Add(this.edgTrdPrtyDbMp);
        this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ThirdPartyDbConfigForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Third Party Databases";
        this.Load += new System.EventHandler(this.CfgDb_Load);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.CfgDb_Closing);
        ((System.ComponentModel.ISupportInitialize)(this.edgTrdPrtyDbMp)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtTrdPrtyMp)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    private void ebtnTrdPrtyDbInsert_Click(object sender, System.EventArgs e)
    {
        SqlConnection sqlcn=null;
        SqlCommand sqlcmd;
        SqlDataAdapter sqlda;
        SqlCommandBuilder sqlcb;
        try
        {
            // Writing the trimmed text back means the saved name and any duplicate message use it
            // without outer spaces, and a blank entry counts as empty.
            etbxTrdPrtyDbNm.Text = etbxTrdPrtyDbNm.Text.Trim();
            if(etbxTrdPrtyDbNm.Text.Length == 0)
            {
                MessageBox.Show("Database Name cannot be empty", "Configurator");
                etbxTrdPrtyDbNm.Focus();
                return;
            }

            // A row from NewRow starts detached, so the Add below always runs and the grid shows
            // the row before the save is tried.
            tempdr = mdtTrdPrtyDb.NewRow();
            tempdr["TrdApp_id"] = mdrTrdApp["TrdApp_id"];
            tempdr["TrdPrtyDb_nm"] = etbxTrdPrtyDbNm.Text;
            if(tempdr.RowState == System.Data.DataRowState.Detached)
            {
                mdtTrdPrtyDb.Rows.Add(tempdr);
            }

            sqlcn = new SqlConnection(mstrCon);
            sqlcn.Open();
            sqlcmd = new SqlCommand("select * from TrdPrtyDb_DbMappings where TrdApp_id = @TrdApp_id", sqlcn);
            sqlcmd.Parameters.AddWithValue("@TrdApp_id", mdrTrdApp["TrdApp_id"]);
            sqlda = new SqlDataAdapter(sqlcmd);
            sqlcb = new SqlCommandBuilder(sqlda);
            // The command builder derives the INSERT from the per-application select; Update sends
            // only the added row, since the rest of the table is unchanged.
            sqlda.Update(mdtTrdPrtyDb);

            // Query to find last_insert_id
            bool boolInsert = false;
            // The id column is looked up in lower case; DataRow falls back to a case-insensitive
            // match, so this reads TrdPrtyDb_id, which NewRow left null.
            if(tempdr.IsNull ("trdprtydb_id")) 
            {
               boolInsert = true;
            }
            if(boolInsert) 
            {
                // @@identity gives the last identity value made on this connection, so it must run
                // on the same open connection right after the insert.
                string sql = "select @@identity as last_insert_id from TrdPrtyDb_DbMappings";
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand(sql, sqlcn);					
                tempdr["TrdPrtyDb_id"] =  Convert.ToUInt32(cmd.ExecuteScalar());
                cmd.Dispose();
            }

            // Accepting after setting the id keeps that id change from being sent to the database
            // as an update later.
            mdtTrdPrtyDb.AcceptChanges();
            sqlcn.Close();
            sqlcn.Dispose();
            sqlcn =null;

            etbxTrdPrtyDbNm.Clear();
            etbxTrdPrtyDbNm.Enabled = false;
            edgTrdPrtyDbMp.Enabled = true;
            etbTrdApp.Enabled = true;
            edgTrdPrtyDbMp.Focus();
            // Selects the last row in the view, where the just-appended row sits while the view is
            // unsorted.
            edgTrdPrtyDbMp.CurrentRowIndex = mdtTrdPrtyDb.DefaultView.Count -1;
        }
        catch(SqlException sex)
        {
            // Rejecting an added row removes it from the table, so a failed insert leaves no
            // phantom line in the grid.
            tempdr.RejectChanges();
            mdtTrdPrtyDb.RejectChanges();
            // SQL Server reports duplicate keys as 2627 (unique constraint) or 2601 (unique
            // index), shown here as an existing-name message.
            if(sex.Number == 2627 || sex.Number == 2601)
            {
                MessageBox.Show(this, "Database with name <" + etbxTrdPrtyDbNm.Text + "> already exists.", "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show(this, sex.Message, "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Keeps DialogResult at None so a modal showing of the form stays open after the
            // error.
            this.DialogResult = DialogResult.None;
        }
        catch(Exception ex)
        {
            if(tempdr != null)
            {
                tempdr.RejectChanges();
            }
            MessageBox.Show(this, ex.Message, "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.DialogResult = DialogResult.None;
        }
        finally
        {
            if(sqlcn != null)
            {
                sqlcn.Close();
                sqlcn.Dispose();
            }
        }
    }

    private void ebtnTrdPrtyDbUpdate_Click(object sender, System.EventArgs e)
    {
        SqlConnection sqlcn=null;
        SqlCommand sqlcmd;
        SqlDataAdapter sqlda;
        SqlCommandBuilder sqlcb;
        try
        {
            etbxTrdPrtyDbNm.Text = etbxTrdPrtyDbNm.Text.Trim();
            if(etbxTrdPrtyDbNm.Text.Length == 0)
            {
                MessageBox.Show("Database Name cannot be empty", "Configurator");
                etbxTrdPrtyDbNm.Focus();
                return;
            }

            // tempdr was fixed when Modify disabled the grid, so it is still the row whose name
            // was copied into the box.
            tempdr["TrdPrtyDb_nm"] = etbxTrdPrtyDbNm.Text;

            sqlcn = new SqlConnection(mstrCon);
            sqlcn.Open();
            sqlcmd = new SqlCommand("select * from TrdPrtyDb_DbMappings where TrdApp_id = @TrdApp_id", sqlcn);
            sqlcmd.Parameters.AddWithValue("@TrdApp_id", mdrTrdApp["TrdApp_id"]);
            sqlda = new SqlDataAdapter(sqlcmd);
            sqlcb = new SqlCommandBuilder(sqlda);
            // Only the modified row produces an UPDATE; on failure the edit stays in the row, so
            // pressing OK again retries it and Cancel reverts it.
            sqlda.Update(mdtTrdPrtyDb);
            mdtTrdPrtyDb.AcceptChanges();

            etbxTrdPrtyDbNm.Clear();
            etbxTrdPrtyDbNm.Enabled = false;
            edgTrdPrtyDbMp.Enabled = true;
            etbTrdApp.Enabled = true;
            edgTrdPrtyDbMp.Focus();
        }
        catch(SqlException sex)
        {
            if(sex.Number == 2627 || sex.Number == 2601)
            {
                MessageBox.Show(this, "Database with name <" + etbxTrdPrtyDbNm.Text + "> already exists.", "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show(this, sex.Message, "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.DialogResult = DialogResult.None;
        }
        catch(Exception ex)
        {
            MessageBox.Show(this, ex.Message, "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.DialogResult = DialogResult.None;
        }
        finally
        {
            if(sqlcn != null)
            {
                sqlcn.Close();
                sqlcn.Dispose();
            }
        }
    }

    private void ebtnTrdPrtyDbCancel_Click(object sender, System.EventArgs e)
    {
        // Declining the prompt changes nothing and leaves the form in edit mode.
        if(MessageBox.Show(this, "All Unsaved Data will be Lost. Are You Sure Want to Cancel?", "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Drops every change not yet accepted, including a name typed into a row during
            // Modify.
            mdtTrdPrtyDb.RejectChanges();
            etbxTrdPrtyDbNm.Clear();
            etbxTrdPrtyDbNm.Enabled = false;
            etbTrdApp.Enabled = true;
            edgTrdPrtyDbMp.Enabled = true;
            edgTrdPrtyDbMp.Focus();
        }
        // Runs on both answers so Cancel never ends a modal showing of the form.
        this.DialogResult = DialogResult.None;
    }

    private void CfgDb_Load(object sender, System.EventArgs e)
    {
        SqlConnection sqlcn=null;
        SqlCommand sqlcmd;
        SqlDataAdapter sqlda;
        
        try
        {
            elabAppNmValue.Text = mdrTrdApp["TrdApp_nm"].ToString();
            sqlcn = new SqlConnection(mstrCon);
            sqlcn.Open();
            // Drops the designer's placeholder table so the grid binds only to the rows loaded
            // below.
            dataSet1.Tables[0].Dispose();
            dataSet1.Tables.Clear();
            string strQuery;
            strQuery = "select * from TrdPrtyDb_DbMappings where TrdApp_id = @TrdApp_id";
            DataSet dstemp = new DataSet();
            sqlcmd = new SqlCommand(strQuery, sqlcn);
            sqlcmd.Parameters.AddWithValue("@TrdApp_id", mdrTrdApp["TrdApp_id"]);
            sqlda = new SqlDataAdapter(sqlcmd);
            sqlda.Fill(dstemp);
            // Renaming to TrdPrtyDb_DbMappings lets the grid's table style, mapped to that name,
            // apply, so only the name column shows.
            dstemp.Tables[0].TableName = "TrdPrtyDb_DbMappings";
            mdtTrdPrtyDb = dstemp.Tables["TrdPrtyDb_DbMappings"];
            // Mono opens an editor in a read-only grid of an empty table (and fails) unless the view refuses new rows.
            mdtTrdPrtyDb.DefaultView.AllowNew = false;
            // A null data member binds the grid straight to the table's default view, the same
            // view the handlers index with CurrentRowIndex.
            edgTrdPrtyDbMp.SetDataBinding(mdtTrdPrtyDb, null);
            // Called by hand so tempdr points at the first loaded row, or null for an empty table,
            // before the user clicks anything.
            edgTrdPrtyDbMp_CurrentCellChanged(this, null);
        }
        catch(Exception ex)
        {
            MessageBox.Show(this, ex.Message, "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
            if(sqlcn != null)
            {
                sqlcn.Close();
                sqlcn.Dispose();
            }
        }
    }

    private void edgTrdPrtyDbMp_CurrentCellChanged(object sender, System.EventArgs e)
    {
        // Leaves early when the selection still names tempdr, so moving between cells of one row
        // changes nothing.
        if((edgTrdPrtyDbMp.CurrentRowIndex != -1 && edgTrdPrtyDbMp.CurrentRowIndex < mdtTrdPrtyDb.DefaultView.Count))
        {
            if(tempdr == mdtTrdPrtyDb.DefaultView[edgTrdPrtyDbMp.CurrentRowIndex].Row)
            {
                return;
            }
        }

        // An index of -1 or past the view's end means no row is selected; for example an empty
        // view with Count 0 always lands here.
        if((edgTrdPrtyDbMp.CurrentRowIndex == -1 || edgTrdPrtyDbMp.CurrentRowIndex >= mdtTrdPrtyDb.DefaultView.Count))
        {
            tempdr = null;
            return;
        }
        tempdr = mdtTrdPrtyDb.DefaultView[edgTrdPrtyDbMp.CurrentRowIndex].Row;
    }

    private void edgTrdPrtyDbMp_EnabledChanged(object sender, System.EventArgs e)
    {
        // Only re-enabling is handled: the edit handlers re-enable the grid on success or cancel,
        // and this swaps OK/Cancel back for Finish.
        if(edgTrdPrtyDbMp.Enabled)
        {
            ebtnTrdPrtyDbInsert.Visible = false;
            ebtnTrdPrtyDbUpdate.Visible = false;
            ebtnTrdPrtyDbCancel.Visible = false;
            elabCancel.Visible = false;
            elabOk.Visible = false;			
            elabFinish.Visible = true;
            ebtnFinish.Visible = true;
        }
    }

    private void etbTrdApp_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
        SqlConnection sqlcn=null;;
        try
        {
            // Add and Modify both enter edit mode; Add shows Insert, Modify shows Update, and
            // Cancel appears for either.
            if(e.Button == etbbtnTrdPrtyDbAdd)
            {
                etbTrdApp.Enabled = false;
                edgTrdPrtyDbMp.Enabled = false;
                etbxTrdPrtyDbNm.Enabled = true;
                ebtnTrdPrtyDbInsert.Visible = true;
                ebtnTrdPrtyDbCancel.Visible = true;
                elabCancel.Visible = true;
                elabOk.Visible = true;
                elabFinish.Visible = false;
                ebtnFinish.Visible = false;
                etbxTrdPrtyDbNm.Focus();
            }
            if(e.Button == etbbtnTrdPrtyDbModify)
            {
                if(tempdr == null)
                {
                    return;
                }
                // The row named "Any Database" is refused by exact text, so the same name in other
                // case or with spaces is not caught.
                if(tempdr["TrdPrtyDb_nm"].ToString() == "Any Database")
                {
                    MessageBox.Show(this, "This is the default database and cannot be modified.", "Monitoring Configurator");
                    return;
                }
                etbTrdApp.Enabled = false;
                edgTrdPrtyDbMp.Enabled = false;
                etbxTrdPrtyDbNm.Text = tempdr["TrdPrtyDb_nm"].ToString();
                etbxTrdPrtyDbNm.Focus();
                etbxTrdPrtyDbNm.Enabled = true;
                ebtnTrdPrtyDbUpdate.Visible = true;
                ebtnTrdPrtyDbCancel.Visible = true;
                elabCancel.Visible = true;
                elabOk.Visible = true;
                elabFinish.Visible = false;
                ebtnFinish.Visible = false;
                etbxTrdPrtyDbNm.Focus();
            }

            if(e.Button == etbbtnTrdPrtyDbRemove)
            {
                if(tempdr == null)
                {
                    return;
                }
                                
                // Deleted rows drop out of DefaultView, so the grid loses this row at once and
                // later indexes shift by one.
                mdtTrdPrtyDb.DefaultView[edgTrdPrtyDbMp.CurrentRowIndex].Delete();
                
                sqlcn = new SqlConnection(mstrCon);
                sqlcn.Open();
                SqlCommand sqlcmd = new SqlCommand("select * from TrdPrtyDb_DbMappings where TrdApp_id = @TrdApp_id", sqlcn);
                sqlcmd.Parameters.AddWithValue("@TrdApp_id", mdrTrdApp["TrdApp_id"]);
                SqlDataAdapter sqlda = new SqlDataAdapter(sqlcmd);
                SqlCommandBuilder sqlcb = new SqlCommandBuilder(sqlda);
                mdtTrdPrtyDb.AcceptChanges();
                sqlda.Update(mdtTrdPrtyDb);
                sqlcn.Close();
                sqlcn.Dispose();
                sqlcn =null;
                // Re-syncs tempdr, since after the delete the current index may name another row
                // or lie past the end.
                edgTrdPrtyDbMp_CurrentCellChanged(this, null);
            }
        }
        catch(Exception ex)
        {
            MessageBox.Show(this, ex.Message, "Monitoring Configurator", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
            if(sqlcn != null)
            {
                sqlcn.Close();
                sqlcn.Dispose();
            }
        }
    }

    private void CfgDb_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Closing from the title bar while edit mode hides Finish gives Cancel, so the same prompt
        // and rollback as the Cancel button run.
        if(this.DialogResult == DialogResult.Cancel && ebtnFinish.Visible == false)
        {
            ebtnTrdPrtyDbCancel_Click(this, null);
        }
    }
}
