/*
 * Shows one file on disk as a small tile inside a group, with the file's shell icon, its name and
 * a page counter, and lets the user open, close, split, tear and merge PDF files from it. Each
 * tile is tied to one row of the shared static table CfDeskTop.mdtFil, which is found by
 * directory, group id and file path; the handlers write Order, Page and layout values into that
 * row. A left press on the inner panel or on a label starts a drag that carries the tile itself.
 * Dropping one PDF tile on another inserts the dragged pages before the target's current page,
 * then deletes the dragged file and disposes its tile. Split, split-all and tear write new PDFs
 * beside the original and add each one to the owning CcGroup and to the desktop's list view. The
 * code treats Parent.Parent as a CcGroup and the fourth parent up as a CfDeskTop.
 */
#region Using Directives
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Data;
using velneDor;
#endregion

namespace TelvaLin
{
	/// <summary>
	/// Summary description for CcPhysicalFile.
	/// </summary>
	public class CcPhysicalFile : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel epanPFOuter;
		private System.Windows.Forms.Label elabFileNm;
		private System.Windows.Forms.Panel epanPage;
		private System.Windows.Forms.PictureBox epbxIcon;
		private System.Windows.Forms.ContextMenu ecmnUsrCtrl;
		private System.Windows.Forms.MenuItem emitmRemove;
		private System.Windows.Forms.MenuItem emitmSplit;
		private System.Windows.Forms.MenuItem emitmSplitAll;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem emitmTear;
		/// <summary>
		/// Directory, group id and full path together pick out this tile's row in CfDeskTop.mdtFil.
		/// Each lookup of that row filters on these three values, so changing any of them without
		/// updating the row cuts the tile off from its record.
		/// </summary>
		public string mstrDirectoryNmPath;
		public string mstrGrpId;
		public string mstrNmPath;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem emitmSendtoVELTEVIK;
		private System.Windows.Forms.MenuItem emitmChangeOrientation;
		private System.Windows.Forms.MenuItem emitm90, emitm180, emitm270;
		private System.Windows.Forms.MenuItem emitmShowGroup;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem emitmHideGroup;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem emitmOpen;
		/// <summary>
		/// Current page, counted from one. It is shown as the left number in elabPage and stored in
		/// the row's Page column by enudPage_ValueChanged. Split, tear and merge use mintPage - 1
		/// as the zero-based PDF page index.
		/// </summary>
		public int mintPage;
		private System.Windows.Forms.Button ebtnNext;
		private System.Windows.Forms.Button ebtnPrior;
		private System.Windows.Forms.Label elabPage;
		/// <summary>
		/// Page count of the file, read from the PDF when the tile is built and reset after a tear
		/// or a merge. A file that is not a PDF counts as one page.
		/// </summary>
		public int mintTotaPages;

		/// <summary>
		/// Builds a tile at the given position inside lctrl. A height or width of 0 keeps the
		/// designer size of 90 by 112, so a caller passes 0 to take the default for either side.
		/// </summary>
		public CcPhysicalFile(Control lctrl, string lstrDirNmPath, string lstrGrpId, string lstrFileNmPath, int lintTop, int lintLeft, int lintHeight, int lintWidth, int lintPage)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mstrDirectoryNmPath = lstrDirNmPath;
			mstrGrpId = lstrGrpId;
			mstrNmPath = lstrFileNmPath;
			mintPage = lintPage;
			// Setting Parent adds the tile to lctrl's controls before its position and size are
			// applied.
			this.Parent = lctrl;
			this.Top = lintTop;
			this.Left = lintLeft;
			if (lintHeight != 0)
			{
				this.Height = lintHeight;
			}
			if (lintWidth != 0)
			{
				this.Width = lintWidth;
			}
			// The label shows only the last backslash-separated segment, so C:\scans\a.pdf shows
			// as a.pdf. A path with no backslash is shown whole.
			string[] lstr; lstr = lstrFileNmPath.Split('\\');
			this.elabFileNm.Text = lstr[lstr.Length - 1];
			// The shell fills the SHFILEINFO struct for this path, and the struct's size is passed
			// so the call knows how much it may write. The icon handle it returns is turned into
			// the bitmap shown in epbxIcon.
			SHFILEINFO lsh = new SHFILEINFO();
			Win32.SHGetFileInfo(lstrFileNmPath, 0, ref lsh, (uint) Marshal.SizeOf(lsh), 257);
			Icon lico = Icon.FromHandle(lsh.hIcon);
			this.epbxIcon.Image = lico.ToBitmap();
			FileInfo lfil = new System.IO.FileInfo(lstrFileNmPath);
			// Only a lower-cased extension of .pdf makes the file open to count pages. The
			// document is opened read-only and closed right after the count is taken.
			if (lfil.Extension.ToLower() == ".pdf")
			{
				PdfDocument lpdfdocMerge = PdfReader.Open(lstrFileNmPath, PdfDocumentOpenMode.ReadOnly);
				mintTotaPages = lpdfdocMerge.PageCount;
				lpdfdocMerge.Close();
			}
			else
				mintTotaPages = 1;
			// Example: page 1 of a 3-page PDF reads "1 / 3".
			elabPage.Text = mintPage.ToString() + " / " + mintTotaPages.ToString();
			this.BringToFront();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only when disposing is true. The base class then
			// releases the control itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.epanPFOuter = new System.Windows.Forms.Panel();
			this.elabFileNm = new System.Windows.Forms.Label();
			this.epanPage = new System.Windows.Forms.Panel();
			this.ebtnPrior = new System.Windows.Forms.Button();
			this.ebtnNext = new System.Windows.Forms.Button();
			this.elabPage = new System.Windows.Forms.Label();
			this.epbxIcon = new System.Windows.Forms.PictureBox();
			this.ecmnUsrCtrl = new System.Windows.Forms.ContextMenu();
			this.emitmOpen = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.emitmSplit = new System.Windows.Forms.MenuItem();
			this.emitmSplitAll = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.emitmTear = new System.Windows.Forms.MenuItem();
			this.emitmChangeOrientation = new System.Windows.Forms.MenuItem();
			this.emitm90 = new System.Windows.Forms.MenuItem();
			this.emitm180 = new System.Windows.Forms.MenuItem();
			this.emitm270 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.emitmShowGroup = new System.Windows.Forms.MenuItem();
			this.emitmHideGroup = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.emitmSendtoVELTEVIK = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.emitmRemove = new System.Windows.Forms.MenuItem();
			this.epanPFOuter.SuspendLayout();
			this.epanPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// epanPFOuter
			// 
			this.epanPFOuter.AllowDrop = true;
			this.epanPFOuter.BackColor = System.Drawing.Color.White;
			this.epanPFOuter.Controls.Add(this.elabFileNm);
			this.epanPFOuter.Controls.Add(this.epanPage);
			this.epanPFOuter.Controls.Add(this.epbxIcon);
			this.epanPFOuter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.epanPFOuter.Location = new System.Drawing.Point(5, 5);
			this.epanPFOuter.Name = "epanPFOuter";
			this.epanPFOuter.Size = new System.Drawing.Size(80, 102);
			this.epanPFOuter.TabIndex = 0;
			this.epanPFOuter.MouseHover += new System.EventHandler(this.epanPFOuter_MouseHover);
			this.epanPFOuter.DragDrop += new System.Windows.Forms.DragEventHandler(this.epanPFOuter_DragDrop);
			this.epanPFOuter.DragOver += new System.Windows.Forms.DragEventHandler(this.epanPFOuter_DragOver);
			this.epanPFOuter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.epanPFOuter_MouseDown);
			// 
			// elabFileNm
			// 
			this.elabFileNm.AllowDrop = true;
			this.elabFileNm.BackColor = System.Drawing.Color.White;
			this.elabFileNm.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.elabFileNm.Location = new System.Drawing.Point(0, 30);
			this.elabFileNm.Name = "elabFileNm";
			this.elabFileNm.Size = new System.Drawing.Size(80, 48);
			this.elabFileNm.TabIndex = 4;
			this.elabFileNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.elabFileNm.Click += new System.EventHandler(this.elabFileNm_Click);
			this.elabFileNm.MouseHover += new System.EventHandler(this.elabFileNm_MouseHover);
			this.elabFileNm.DragDrop += new System.Windows.Forms.DragEventHandler(this.elabFileNm_DragDrop);
			this.elabFileNm.DragOver += new System.Windows.Forms.DragEventHandler(this.elabFileNm_DragOver);
			this.elabFileNm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elabFileNm_MouseDown);
			// 
			// epanPage
			// 
			this.epanPage.AllowDrop = true;
			this.epanPage.BackColor = System.Drawing.Color.White;
			this.epanPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.epanPage.Controls.Add(this.ebtnPrior);
			this.epanPage.Controls.Add(this.ebtnNext);
			this.epanPage.Controls.Add(this.elabPage);
			this.epanPage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.epanPage.Location = new System.Drawing.Point(0, 78);
			this.epanPage.Name = "epanPage";
			this.epanPage.Size = new System.Drawing.Size(80, 24);
			this.epanPage.TabIndex = 3;
			this.epanPage.Click += new System.EventHandler(this.epanPage_Click);
			this.epanPage.MouseHover += new System.EventHandler(this.epanPage_MouseHover);
			this.epanPage.DragDrop += new System.Windows.Forms.DragEventHandler(this.epanPage_DragDrop);
			this.epanPage.DragOver += new System.Windows.Forms.DragEventHandler(this.epanPage_DragOver);
			this.epanPage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.epanPage_MouseDown);
			// 
			// ebtnPrior
			// 
			this.ebtnPrior.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ebtnPrior.BackColor = System.Drawing.Color.CornflowerBlue;
			this.ebtnPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ebtnPrior.Location = new System.Drawing.Point(2, 5);
			this.ebtnPrior.Name = "ebtnPrior";
			this.ebtnPrior.Size = new System.Drawing.Size(10, 10);
			this.ebtnPrior.TabIndex = 6;
			this.ebtnPrior.Click += new System.EventHandler(this.ebtnPrior_Click);
			this.ebtnPrior.Paint += new System.Windows.Forms.PaintEventHandler(this.ebtnPrior_Paint);
			// 
			// ebtnNext
			// 
			this.ebtnNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ebtnNext.BackColor = System.Drawing.Color.CornflowerBlue;
			this.ebtnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ebtnNext.Location = new System.Drawing.Point(64, 5);
			this.ebtnNext.Name = "ebtnNext";
			this.ebtnNext.Size = new System.Drawing.Size(10, 10);
			this.ebtnNext.TabIndex = 4;
			this.ebtnNext.Click += new System.EventHandler(this.ebtnNext_Click);
			this.ebtnNext.Paint += new System.Windows.Forms.PaintEventHandler(this.ebtnNext_Paint);
			// 
			// elabPage
			// 
			this.elabPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.elabPage.Location = new System.Drawing.Point(16, 3);
			this.elabPage.Name = "elabPage";
			this.elabPage.Size = new System.Drawing.Size(40, 16);
			this.elabPage.TabIndex = 2;
			this.elabPage.Text = "/";
			this.elabPage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.elabPage.Click += new System.EventHandler(this.elabTotPage_Click);
			this.elabPage.MouseHover += new System.EventHandler(this.elabTotPage_MouseHover);
			this.elabPage.DragDrop += new System.Windows.Forms.DragEventHandler(this.elabTotPage_DragDrop);
			this.elabPage.DragOver += new System.Windows.Forms.DragEventHandler(this.elabTotPage_DragOver);
			this.elabPage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elabTotPage_MouseDown);
			// 
			// epbxIcon
			// 
			this.epbxIcon.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.epbxIcon.Location = new System.Drawing.Point(5, 5);
			this.epbxIcon.Name = "epbxIcon";
			this.epbxIcon.Size = new System.Drawing.Size(15, 15);
			this.epbxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.epbxIcon.TabIndex = 0;
			this.epbxIcon.TabStop = false;
			this.epbxIcon.Click += new System.EventHandler(this.epbxIcon_Click);
			this.epbxIcon.MouseHover += new System.EventHandler(this.epbxIcon_MouseHover);
			this.epbxIcon.DoubleClick += new System.EventHandler(this.epbxIcon_DoubleClick);
			this.epbxIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.epbxIcon_MouseDown);
			// 
			// ecmnUsrCtrl
			// 
			this.ecmnUsrCtrl.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.emitmOpen,
																						this.menuItem5,
																						this.emitmSplit,
																						this.emitmSplitAll,
																						this.menuItem4,
																						this.emitmTear,
																						this.emitmChangeOrientation,
																						this.menuItem3,
																						this.emitmShowGroup,
																						this.emitmHideGroup,
																						this.menuItem2,
																						this.emitmSendtoVELTEVIK,
																						this.menuItem1,
																						this.emitmRemove});
			// 
			// emitmOpen
			// 
			this.emitmOpen.Index = 0;
			this.emitmOpen.Text = "Open";
			this.emitmOpen.Click += new System.EventHandler(this.emitmOpen_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// emitmSplit
			// 
			this.emitmSplit.Index = 2;
			this.emitmSplit.Text = "Split";
			this.emitmSplit.Click += new System.EventHandler(this.emitmSplit_Click);
			// 
			// emitmSplitAll
			// 
			this.emitmSplitAll.Index = 3;
			this.emitmSplitAll.Text = "Split All";
			this.emitmSplitAll.Click += new System.EventHandler(this.emitmSplitAll_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "-";
			// 
			// emitmTear
			// 
			this.emitmTear.Index = 5;
			this.emitmTear.Text = "Tear Current Page";
			this.emitmTear.Click += new System.EventHandler(this.emitmTear_Click);
			// 
			// emitmChangeOrientation
			// 
			this.emitmChangeOrientation.Index = 6;
			this.emitmChangeOrientation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.emitm90,
																									this.emitm180,
																									this.emitm270});
			this.emitmChangeOrientation.Text = "Change Orientation";
			this.emitmChangeOrientation.Visible = false;
			// 
			// emitm90
			// 
			this.emitm90.Index = 0;
			this.emitm90.Text = "90";
			this.emitm90.Click += new System.EventHandler(this.emitm90_Click);
			// 
			// emitm180
			// 
			this.emitm180.Index = 1;
			this.emitm180.Text = "180";
			this.emitm180.Click += new System.EventHandler(this.emitm180_Click);
			// 
			// emitm270
			// 
			this.emitm270.Index = 2;
			this.emitm270.Text = "270";
			this.emitm270.Click += new System.EventHandler(this.emitm270_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 7;
			this.menuItem3.Text = "-";
			// 
			// emitmShowGroup
			// 
			this.emitmShowGroup.Index = 8;
			this.emitmShowGroup.Text = "Show Group";
			this.emitmShowGroup.Click += new System.EventHandler(this.emitmShowGroup_Click);
			// 
			// emitmHideGroup
			// 
			this.emitmHideGroup.Index = 9;
			this.emitmHideGroup.Text = "Hide Group";
			this.emitmHideGroup.Click += new System.EventHandler(this.emitmHideGroup_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 10;
			this.menuItem2.Text = "-";
			// 
			// emitmSendtoVELTEVIK
			// 
			this.emitmSendtoVELTEVIK.Index = 11;
			this.emitmSendtoVELTEVIK.Text = "Send to nordetra";
			this.emitmSendtoVELTEVIK.Click += new System.EventHandler(this.emitmSendtoVELTEVIK_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 12;
			this.menuItem1.Text = "-";
			// 
			// emitmRemove
			// 
			this.emitmRemove.Index = 13;
			this.emitmRemove.Text = "Close";
			this.emitmRemove.Click += new System.EventHandler(this.emitmRemove_Click);
			// 
			// CcPhysicalFile
			// 
			this.AllowDrop = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.ContextMenu = this.ecmnUsrCtrl;
			this.Controls.Add(this.epanPFOuter);
			this.DockPadding.All = 5;
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CcPhysicalFile";
			this.Size = new System.Drawing.Size(90, 112);
			this.Click += new System.EventHandler(this.CcPhysicalFile_Click);
			this.Enter += new System.EventHandler(this.CcPhysicalFile_Enter);
			this.MouseEnter += new System.EventHandler(this.CcPhysicalFile_MouseEnter);
			this.MouseHover += new System.EventHandler(this.CcPhysicalFile_MouseHover);
			this.Leave += new System.EventHandler(this.CcPhysicalFile_Leave);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.CcPhysicalFile_DragOver);
			this.MouseLeave += new System.EventHandler(this.CcPhysicalFile_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CcPhysicalFile_MouseDown);
			this.epanPFOuter.ResumeLayout(false);
			this.epanPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// A double-click on the icon starts the file by its path through Process.Start, which
		/// hands it to the program the shell associates with it. Any exception is shown in an error
		/// box instead of escaping the event handler.
		/// </summary>
		private void epbxIcon_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(this.mstrNmPath);
			}
			catch (System.Exception exp)
			{
				string lstrMessage; lstrMessage = "Error: <CfDeskTop.epbxIcon_DoubleClick>\nException: " + exp.Message;
				MessageBox.Show(this, lstrMessage, "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// A press on the tile raises it and gives its row an Order one higher than the largest in
		/// the table. For example, rows with orders 1, 4 and 2 give this tile 5. This handler
		/// starts no drag.
		/// </summary>
		private void CcPhysicalFile_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right press returns at once, so opening the context menu neither reorders nor
			// raises the tile.
			if (e.Button == MouseButtons.Right)
				return;
			// Sorting the shared view by Order, descending, puts the row with the largest Order
			// first. The sort is cleared once that value has been read.
			CfDeskTop.mdtFil.DefaultView.Sort = "Order DESC";
			int lintOrder; lintOrder = 0;
			// In an empty table lintOrder stays 0, so the value written is 1.
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
			{
				lintOrder = System.Convert.ToInt32(CfDeskTop.mdtFil.DefaultView[0]["Order"]);
			}
			CfDeskTop.mdtFil.DefaultView.Sort = null;
			lintOrder++;
			// Single quotes inside the three values are doubled because RowFilter string literals
			// are enclosed in single quotes. A path such as a'b.pdf becomes a''b.pdf in the
			// filter.
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			// The filter has to match this tile's row, because DefaultView[0] is read without
			// checking Count. Only the first match gets the new Order.
			DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
			ldr["Order"] = lintOrder;
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			// The group that holds the tile is raised among its siblings first, and then the tile
			// is raised within its parent.
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		/// <summary>
		/// Same reordering as a press on the tile itself. In addition, a left press on the
		/// file-name label starts a drag whose data is this tile, and the other tiles' DragOver and
		/// DragDrop handlers read it back by type.
		/// </summary>
		private void elabFileNm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;
			CfDeskTop.mdtFil.DefaultView.Sort = "Order DESC";
			int lintOrder; lintOrder = 0;
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
			{
				lintOrder = System.Convert.ToInt32(CfDeskTop.mdtFil.DefaultView[0]["Order"]);
			}
			CfDeskTop.mdtFil.DefaultView.Sort = null;
			lintOrder++;
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
			ldr["Order"] = lintOrder;
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
			// DoDragDrop returns only when the drag ends. Move is the only effect offered, and it
			// is the effect the DragOver handlers set.
			this.DoDragDrop(this, DragDropEffects.Move);
		}

		/// <summary>
		/// A press on the page-counter panel reorders, raises and highlights the tile, then starts
		/// the same move drag as the file-name label.
		/// </summary>
		private void epanPage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;
			CfDeskTop.mdtFil.DefaultView.Sort = "Order DESC";
			int lintOrder; lintOrder = 0;
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
			{
				lintOrder = System.Convert.ToInt32(CfDeskTop.mdtFil.DefaultView[0]["Order"]);
			}
			CfDeskTop.mdtFil.DefaultView.Sort = null;
			lintOrder++;
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
			ldr["Order"] = lintOrder;
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
			this.DoDragDrop(this, DragDropEffects.Move);
		}

		/// <summary>
		/// Hover handlers pass 2000 to HighLight, where clicks and presses pass 1000.
		/// </summary>
		private void CcPhysicalFile_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(this, Color.Violet, 2000);
		}

		private void epanPage_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(this, Color.Violet, 2000);
		}

		private void elabFileNm_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(this, Color.Violet, 2000);
		}

		/// <summary>
		/// A click on the icon only raises and highlights the tile. The Order column is left as it
		/// is and no drag starts.
		/// </summary>
		private void epbxIcon_Click(object sender, System.EventArgs e)
		{
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		/// <summary>
		/// A press on the icon does the same as a click, for any mouse button, since no button is
		/// checked.
		/// </summary>
		private void epbxIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		private void epanPage_Click(object sender, System.EventArgs e)
		{
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		private void elabFileNm_Click(object sender, System.EventArgs e)
		{
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		/// <summary>
		/// The tile's own surface is visible only in the 5-pixel DockPadding border around
		/// epanPFOuter, so this handler fires for clicks on that border.
		/// </summary>
		private void CcPhysicalFile_Click(object sender, System.EventArgs e)
		{
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		/// <summary>
		/// Splits the PDF into one file per page and registers each new file with the group and the
		/// desktop list. It then deletes the original file, its row and this tile. A one-page file
		/// is left alone.
		/// </summary>
		private void emitmSplitAll_Click(object sender, System.EventArgs e)
		{
			// When the file is no longer on disk, the stale tile is removed together with its list
			// item and its rows, and nothing is split.
			if (File.Exists(this.mstrNmPath) == false)
			{
				MessageBox.Show("File does not exists.", "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Information);
				int lint;
				// The list item is matched on its Tag, the full path, compared without regard to
				// case. Only the first match is removed.
				for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Tag.ToString().ToLower() == this.mstrNmPath.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				// Each Delete takes the row out of the filtered view. The loop therefore runs
				// until no row with the three values is left, duplicates included.
				while (CfDeskTop.mdtFil.DefaultView.Count > 0)
				{
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				}
				// The group is read before Dispose, because disposing the tile removes it from its
				// parent and Parent no longer leads to the group.
				CcGroup lctrl; lctrl = (CcGroup) this.Parent.Parent;
				this.Dispose();
				// Once the group's first child control has no children left, the group is
				// disposed. Its rows in CfDeskTop.mdtGrp, matched by directory and group Id, are
				// then deleted.
				if (lctrl.Controls[0].Controls.Count == 0)
				{
					lctrl.Dispose();
					lstrFind = "(DirectoryNmPath = '{0}')and(Id = '{1}')";
					lstrFind = System.String.Format(lstrFind, lctrl.mstrDirectoryNmPath.Replace("'", "''"), lctrl.mstrId.Replace("'", "''"));
					CfDeskTop.mdtGrp.DefaultView.RowFilter = lstrFind;
					while (CfDeskTop.mdtGrp.DefaultView.Count > 0)
					{
						CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
					}
				}
				return;
			}
			// A one-page file has nothing to split, so the method returns without changing
			// anything.
			int lintCurTotPages; lintCurTotPages = mintTotaPages;
			if (lintCurTotPages == 1)
				return;
			FileInfo lfil; lfil = new System.IO.FileInfo(mstrNmPath);
			PdfDocument lpdfdocSrc, lpdfdocDest;
			// Open the source file (by import) and set the name of the output file 
			lpdfdocSrc = PdfReader.Open(mstrNmPath, PdfDocumentOpenMode.Import);
			// This is the base name without its extension, so scan.pdf gives scan. lstrNameOld
			// keeps the full name so the original list item can be found later.
			string lstrName; lstrName = lfil.Name.Substring(0, lfil.Name.Length - lfil.Extension.Length);
			string lstrNameOld; lstrNameOld = lfil.Name;
			// Pages are taken from the last one down to the first, so each RemoveAt removes the
			// highest index and never shifts a page that is still to be copied. For 3 pages,
			// scan_Page_3 of 3.pdf is written first, then page 2, then page 1.
			for (int lint = lintCurTotPages - 1; lint >= 0; lint--)
			{
				lpdfdocDest = new PdfDocument();
				PdfPage lpgeTemp;
				lpgeTemp = lpdfdocSrc.Pages[lint];
				lpdfdocDest.Pages.Add(lpgeTemp);
				lpdfdocSrc.Pages.RemoveAt(lint);
				// lint is raised inside the expression to print the page number counted from one,
				// then lowered again so the loop index stays the same. Index 0 prints as page 1.
				string lstrPath; lstrPath = mstrDirectoryNmPath + "\\" + lstrName + "_Page_" + (++lint).ToString() + " of " + lintCurTotPages.ToString() + lfil.Extension;
				lint--;
				string lstrSmallName; lstrSmallName = lstrName + "_Page_" + (++lint).ToString() + " of " + lintCurTotPages.ToString() + lfil.Extension;
				lint--;
				// While the name is already taken, "Copy of " is added to the front again, giving
				// "Copy of scan_Page_2 of 3.pdf", then "Copy of Copy of scan_Page_2 of 3.pdf", and
				// so on.
				while (System.IO.File.Exists(lstrPath) == true){ lstrSmallName = "Copy of " + lstrSmallName; lstrPath = mstrDirectoryNmPath + "\\" + lstrSmallName; }
				// Save results...
				lpdfdocDest.Save(lstrPath);
				((CcGroup) this.Parent.Parent).CreateFile(mstrDirectoryNmPath, mstrGrpId, lstrPath, false);
				// Each new file goes into the desktop list. Its Tag is the selected folder node's
				// Tag followed by the file name, and its image index comes from FillImages for
				// that same path.
				System.Windows.Forms.ListViewItem litmLvItm = ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Add(lstrSmallName);
				litmLvItm.Tag = ((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString() + lstrSmallName;
				int lintItmIndex = ((CfDeskTop) this.Parent.Parent.Parent.Parent).FillImages(((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+ lstrSmallName);
				litmLvItm.ImageIndex = lintItmIndex;
			}
			// The original list item is found by comparing its display text with the old file
			// name, without regard to case.
			for (int lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
			{
				if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Text.ToLower() == lstrNameOld.ToLower())
				{
					((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
					break;
				}
			}
			((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();

			// The source is closed only after every page has been saved to its own file.
			lpdfdocSrc.Close();
			string lstrFind1; lstrFind1 = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind1 = System.String.Format(lstrFind1, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind1;
			// Here only the first row that matches this tile is deleted, while the missing-file
			// branch deletes every match.
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
				CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			// The original file is deleted from disk once its pages exist as separate files, and
			// then the tile disposes itself.
			lfil.Delete();
			this.Dispose();
		}

		/// <summary>
		/// Cuts the PDF in two at the current page. The pages from mintPage to the end go into one
		/// new file and the pages before it into another, then the original file, its row and this
		/// tile are removed. For example, on page 3 of 5, scan_Page_3 to 5.pdf gets pages 3 to 5
		/// and scan_Page_1 to 2.pdf gets pages 1 and 2.
		/// </summary>
		private void emitmSplit_Click(object sender, System.EventArgs e)
		{
			if (File.Exists(this.mstrNmPath) == false)
			{
				MessageBox.Show("File does not exists.", "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Information);
				int lint;
				for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Tag.ToString().ToLower() == this.mstrNmPath.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				while (CfDeskTop.mdtFil.DefaultView.Count > 0)
				{
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				}
				CcGroup lctrl; lctrl = (CcGroup) this.Parent.Parent;
				this.Dispose();
				if (lctrl.Controls[0].Controls.Count == 0)
				{
					lctrl.Dispose();
					lstrFind = "(DirectoryNmPath = '{0}')and(Id = '{1}')";
					lstrFind = System.String.Format(lstrFind, lctrl.mstrDirectoryNmPath.Replace("'", "''"), lctrl.mstrId.Replace("'", "''"));
					CfDeskTop.mdtGrp.DefaultView.RowFilter = lstrFind;
					while (CfDeskTop.mdtGrp.DefaultView.Count > 0)
					{
						CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
					}
				}
				return;
			}
			int lintCurTotPages; lintCurTotPages = mintTotaPages;
			if (lintCurTotPages == 1)
				return;
			// On page 1 there is no earlier part to separate, so nothing is done.
			if (this.mintPage == 1)
				return;
			FileInfo lfil; lfil = new System.IO.FileInfo(mstrNmPath);
			PdfDocument lpdfdocSrc, lpdfdocDest;
			// Open the source file (by import) and set the name of the output file 
			lpdfdocSrc = PdfReader.Open(mstrNmPath, PdfDocumentOpenMode.Import);
			string lstrName; lstrName = lfil.Name.Substring(0, lfil.Name.Length - lfil.Extension.Length);
			string lstrNameOld; lstrNameOld = lfil.Name;
			PdfPage lpgeTemp = null;
			string lstrPath = null;
			lpdfdocDest = new PdfDocument();
			// The loop runs once for each page from mintPage to the end. Each pass takes the page
			// at the fixed index mintPage - 1, because every RemoveAt moves the next page into
			// that slot.
			for (int lint = this.mintPage - 1; lint < lintCurTotPages; lint++)
			{
				lpgeTemp = lpdfdocSrc.Pages[this.mintPage - 1];
				lpdfdocDest.Pages.Add(lpgeTemp);
				lpdfdocSrc.Pages.RemoveAt(this.mintPage - 1);
			}
			lstrPath = mstrDirectoryNmPath + "\\" + lstrName + "_Page_" + this.mintPage + " to " + lintCurTotPages + lfil.Extension;
			string lstrSmallName; lstrSmallName = lstrName + "_Page_" + this.mintPage + " to " + lintCurTotPages + lfil.Extension;
			while (System.IO.File.Exists(lstrPath) == true){ lstrSmallName = "Copy of " + lstrSmallName; lstrPath = mstrDirectoryNmPath + "\\" + lstrSmallName; }
			// Save results...
			lpdfdocDest.Save(lstrPath);
			((CcGroup) this.Parent.Parent).CreateFile(mstrDirectoryNmPath, mstrGrpId, lstrPath, false);
			System.Windows.Forms.ListViewItem litmLvItm = ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Add(lstrSmallName);
			litmLvItm.Tag = ((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString() + lstrSmallName;
			int lintItmIndex = ((CfDeskTop) this.Parent.Parent.Parent.Parent).FillImages(((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+ lstrSmallName);
			litmLvItm.ImageIndex = lintItmIndex;
			// mintPage is at least 2 at this point, so page 1 at least stays in the source, and
			// this branch writes the first part.
			if (lpdfdocSrc.Pages.Count > 0)
			{
				lstrPath = mstrDirectoryNmPath + "\\" + lstrName + "_Page_1 to " + Convert.ToInt32(this.mintPage - 1) + lfil.Extension;
				lstrSmallName = lstrName + "_Page_1 to " + (this.mintPage - 1) + lfil.Extension;
				while (System.IO.File.Exists(lstrPath) == true){ lstrSmallName = "Copy of " + lstrSmallName; lstrPath = mstrDirectoryNmPath + "\\" + lstrSmallName; }
				// An import-mode document cannot be saved, so the pages left go into a new one.
				lpdfdocDest = new PdfDocument(); foreach (PdfPage lpge in lpdfdocSrc.Pages) lpdfdocDest.Pages.Add(lpge);
				lpdfdocDest.Save(lstrPath);
				lpdfdocSrc.Close();
				// lpdfdocSrc is set to null once closed, so the null check near the end of the
				// method does not close it again.
				lpdfdocSrc = null;
				((CcGroup) this.Parent.Parent).CreateFile(mstrDirectoryNmPath, mstrGrpId, lstrPath, false);
				litmLvItm = ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Add(lstrSmallName);
				litmLvItm.Tag = ((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString() + lstrSmallName;
				lintItmIndex = ((CfDeskTop) this.Parent.Parent.Parent.Parent).FillImages(((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+ lstrSmallName);
				litmLvItm.ImageIndex = lintItmIndex;
			}
			for (int lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
			{
				if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Text.ToLower() == lstrNameOld.ToLower())
				{
					((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
					break;
				}
			}
			if (lpdfdocSrc != null)
				lpdfdocSrc.Close();
			string lstrFind1; lstrFind1 = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind1 = System.String.Format(lstrFind1, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind1;
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
				CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			// The original file is deleted only after both parts are saved and registered.
			lfil.Delete();
			this.Dispose();
		}

		/// <summary>
		/// Cuts the current page out into its own file and saves the remaining pages back to the
		/// original path. This tile stays on that file and its count is updated. Unlike the split
		/// items, a tear keeps the original file, its row and the tile.
		/// </summary>
		private void emitmTear_Click(object sender, System.EventArgs e)
		{
			if (File.Exists(this.mstrNmPath) == false)
			{
				MessageBox.Show("File does not exists.", "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Information);
				int lint;
				for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Tag.ToString().ToLower() == this.mstrNmPath.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				while (CfDeskTop.mdtFil.DefaultView.Count > 0)
				{
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				}
				CcGroup lctrl; lctrl = (CcGroup) this.Parent.Parent;
				this.Dispose();
				if (lctrl.Controls[0].Controls.Count == 0)
				{
					lctrl.Dispose();
					lstrFind = "(DirectoryNmPath = '{0}')and(Id = '{1}')";
					lstrFind = System.String.Format(lstrFind, lctrl.mstrDirectoryNmPath.Replace("'", "''"), lctrl.mstrId.Replace("'", "''"));
					CfDeskTop.mdtGrp.DefaultView.RowFilter = lstrFind;
					while (CfDeskTop.mdtGrp.DefaultView.Count > 0)
					{
						CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
					}
				}
				return;
			}
			int lintCurTotPages; lintCurTotPages = mintTotaPages;
			// A one-page file cannot give up its only page, so the tear returns.
			if (lintCurTotPages == 1)
				return;
			FileInfo lfil; lfil = new System.IO.FileInfo(mstrNmPath);
			PdfDocument lpdfdocSrc, lpdfdocDest;
			// Open the source file (by import) and set the name of the output file 
			lpdfdocSrc = PdfReader.Open(mstrNmPath, PdfDocumentOpenMode.Import);
			string lstrName; lstrName = lfil.Name.Substring(0, lfil.Name.Length - lfil.Extension.Length);
			PdfPage lpgeTemp = null;
			string lstrPath = null;
			lpdfdocDest = new PdfDocument();
			// The current page, at zero-based index mintPage - 1, is the only page moved to the
			// new document.
			lpgeTemp = lpdfdocSrc.Pages[this.mintPage - 1];
			lpdfdocDest.Pages.Add(lpgeTemp);
			lpdfdocSrc.Pages.RemoveAt(this.mintPage - 1);
			// The name uses " of " and the total from before the tear, so it records where the
			// page sat in the original file.
			lstrPath = mstrDirectoryNmPath + "\\" + lstrName + "_Page_" + this.mintPage + " of " + lintCurTotPages + lfil.Extension;
			string lstrSmallName; lstrSmallName = lstrName + "_Page_" + this.mintPage + " of " + lintCurTotPages + lfil.Extension;
			while (System.IO.File.Exists(lstrPath) == true){ lstrSmallName = "Copy of " + lstrSmallName; lstrPath = mstrDirectoryNmPath + "\\" + lstrSmallName; }
			// Save results...
			lpdfdocDest.Save(lstrPath);
			((CcGroup) this.Parent.Parent).CreateFile(mstrDirectoryNmPath, mstrGrpId, lstrPath, false);
			System.Windows.Forms.ListViewItem litmLvItm = ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Add(lstrSmallName);
			litmLvItm.Tag = ((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString() + lstrSmallName;
			int lintItmIndex = ((CfDeskTop) this.Parent.Parent.Parent.Parent).FillImages(((CfDeskTop) this.Parent.Parent.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+ lstrSmallName);
			litmLvItm.ImageIndex = lintItmIndex;
			lpdfdocDest = new PdfDocument(); foreach (PdfPage lpge in lpdfdocSrc.Pages) lpdfdocDest.Pages.Add(lpge);
			lpdfdocDest.Save(mstrNmPath);
			// The remainder overwrites the original path, and the total is reduced inside the
			// expression so the label shows the new count. For a 4-page file on page 2, page 2 is
			// saved as "_Page_2 of 4", the original keeps 3 pages, and the label reads "2 / 3".
			// Tearing the last page moves the tile, and its stored page, to the new last page.
			if (this.mintPage > this.mintTotaPages - 1)
			{
				this.mintPage = this.mintTotaPages - 1;
				enudPage_ValueChanged(sender, e);
			}
			this.elabPage.Text = this.mintPage + " / " + (this.mintTotaPages = this.mintTotaPages - 1);
		}

		private void elabTotPage_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(this, Color.Violet, 2000);
		}

		/// <summary>
		/// A click on the page label raises and highlights the tile, like clicks elsewhere on it.
		/// </summary>
		private void elabTotPage_Click(object sender, System.EventArgs e)
		{
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
		}

		/// <summary>
		/// A left press on the page label reorders, raises and highlights the tile, then starts a
		/// move drag that carries the tile as its data.
		/// </summary>
		private void elabTotPage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;
			CfDeskTop.mdtFil.DefaultView.Sort = "Order DESC";
			int lintOrder; lintOrder = 0;
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
			{
				lintOrder = System.Convert.ToInt32(CfDeskTop.mdtFil.DefaultView[0]["Order"]);
			}
			CfDeskTop.mdtFil.DefaultView.Sort = null;
			lintOrder++;
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
			ldr["Order"] = lintOrder;
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);

			this.DoDragDrop(this, DragDropEffects.Move);
		}

		// Every merge opens both files with the PDF reader, so only another tile's PDF merges, and
		// only into a PDF.
		private bool Merges(CcPhysicalFile lpgeMovedPage)
		{
			// The extension test is a suffix match in lower case, so a file ending in .PDF also
			// merges.
			return lpgeMovedPage != this && lpgeMovedPage.mstrNmPath.ToLower().EndsWith(".pdf") && this.mstrNmPath.ToLower().EndsWith(".pdf");
		}

		private void elabFileNm_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only data that holds a CcPhysicalFile is examined here.
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				// Dropping a tile on itself, or merging a file that isn't a PDF, is refused by leaving
				// Effect at None.
				if (!Merges(lpgeMovedPage))
					return;
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Applies the same check as the file-name label, so the page panel accepts the same drops.
		/// </summary>
		private void epanPage_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				if (!Merges(lpgeMovedPage))
					return;
				e.Effect = DragDropEffects.Move;
			}
		}

		private void elabTotPage_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				if (!Merges(lpgeMovedPage))
					return;
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Merges the dropped tile's PDF into this tile's PDF at the current page, then deletes the
		/// dropped file, its row, its list item and its tile. Before opening either file, it checks
		/// that both are still on disk.
		/// </summary>
		private void elabFileNm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				// If the source is missing, its list item (found by Tag), its rows and its tile
				// are removed. The group it leaves is disposed if empty, or passed to Restructure
				// if one child remains.
				if (File.Exists(lpgeMovedPage.mstrNmPath) == false)
				{
					MessageBox.Show("Source file does not exists.", "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Information);
					int lint;
					for (lint = 0; lint < ((CfDeskTop) lpgeMovedPage.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
					{
						if (((CfDeskTop) lpgeMovedPage.Parent.Parent.Parent.Parent).elvContents.Items[lint].Tag.ToString().ToLower() == lpgeMovedPage.mstrNmPath.ToLower())
						{
							((CfDeskTop) lpgeMovedPage.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
							break;
						}
					}
					((CfDeskTop) lpgeMovedPage.Parent.Parent.Parent.Parent).elvContents.Refresh();
					string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
					lstrFind = System.String.Format(lstrFind, lpgeMovedPage.mstrDirectoryNmPath.Replace("'", "''"), lpgeMovedPage.mstrGrpId.Replace("'", "''"), lpgeMovedPage.mstrNmPath.Replace("'", "''"));
					CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
					while (CfDeskTop.mdtFil.DefaultView.Count > 0)
					{
						CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
					}
					CcGroup lctrlTmp; lctrlTmp = (CcGroup) lpgeMovedPage.Parent.Parent;
					lpgeMovedPage.Dispose();
					if (lctrlTmp.Controls[0].Controls.Count == 0)
					{
						lctrlTmp.Dispose();
						lstrFind = "(DirectoryNmPath = '{0}')and(Id = '{1}')";
						lstrFind = System.String.Format(lstrFind, lctrlTmp.mstrDirectoryNmPath.Replace("'", "''"), lctrlTmp.mstrId.Replace("'", "''"));
						CfDeskTop.mdtGrp.DefaultView.RowFilter = lstrFind;
						while (CfDeskTop.mdtGrp.DefaultView.Count > 0)
						{
							CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
						}
					}
					else if (lctrlTmp.Controls[0].Controls.Count == 1)
					{
						lctrlTmp.Restructure();
					}
					return;
				}
				// If the target is missing, the same cleanup is applied to this tile, and nothing
				// is merged.
				if (File.Exists(this.mstrNmPath) == false)
				{
					MessageBox.Show("Target file does not exists.", "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Information);
					int lint;
					for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
					{
						if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Tag.ToString().ToLower() == this.mstrNmPath.ToLower())
						{
							((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
							break;
						}
					}
					((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
					string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
					lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
					CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
					while (CfDeskTop.mdtFil.DefaultView.Count > 0)
					{
						CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
					}
					CcGroup lctrl; lctrl = (CcGroup) this.Parent.Parent;
					this.Dispose();
					if (lctrl.Controls[0].Controls.Count == 0)
					{
						lctrl.Dispose();
						lstrFind = "(DirectoryNmPath = '{0}')and(Id = '{1}')";
						lstrFind = System.String.Format(lstrFind, lctrl.mstrDirectoryNmPath.Replace("'", "''"), lctrl.mstrId.Replace("'", "''"));
						CfDeskTop.mdtGrp.DefaultView.RowFilter = lstrFind;
						while (CfDeskTop.mdtGrp.DefaultView.Count > 0)
						{
							CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
						}
					}
					else if (lctrl.Controls[0].Controls.Count == 1)
					{
						lctrl.Restructure();
					}
					return;
				}
				// The dragged tile's label text is kept so its list item can be found later; that
				// item is matched on display text, not on the path.
				string lstrHoldName; lstrHoldName = lpgeMovedPage.elabFileNm.Text;
				PdfDocument lpdfdocSrc, lpdfdocDest;
				// Open the source and destination file
				lpdfdocSrc = PdfReader.Open(lpgeMovedPage.mstrNmPath, PdfDocumentOpenMode.Import);
				// The target is opened in Modify mode so it can be saved back to its own path. The
				// source is opened in Import mode so its pages can be added to another document.
				lpdfdocDest = PdfReader.Open(this.mstrNmPath, PdfDocumentOpenMode.Modify);
				PdfPage lpgeTemp = null;
				// Insertion starts at the current page's index and moves up by one for each page,
				// which keeps the dragged pages in their order. For example, a 3-page source
				// dropped on page 2 of a 4-page target gives target page 1, source pages 1 to 3,
				// then target pages 2 to 4, which is 7 pages in all.
				int lintInsert; lintInsert = this.mintPage - 1;
				while (lpdfdocSrc.Pages.Count > 0)
				{
					lpgeTemp = lpdfdocSrc.Pages[0];
					lpdfdocSrc.Pages.RemoveAt(0);
					lpdfdocDest.Pages.Insert(lintInsert, lpgeTemp);
					lintInsert++;
				}
				// Save results...
				lpdfdocDest.Save(this.mstrNmPath);
				lpdfdocDest.Close();
				// The total is taken from the merged document and mintPage is left as it was. The
				// tile therefore now shows the first inserted page, and the label reads "2 / 7" in
				// the example.
				this.mintTotaPages = lpdfdocDest.Pages.Count;
				this.elabPage.Text = this.mintPage + " / " + this.mintTotaPages;
				string lstrFind1; lstrFind1 = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind1 = System.String.Format(lstrFind1, lpgeMovedPage.mstrDirectoryNmPath.Replace("'", "''"), lpgeMovedPage.mstrGrpId.Replace("'", "''"), lpgeMovedPage.mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind1;
				if (CfDeskTop.mdtFil.DefaultView.Count > 0)
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				CfDeskTop.mdtFil.DefaultView.RowFilter = null;
				// The dragged file is deleted from disk only after its pages have been saved into
				// the target.
				File.Delete(lpgeMovedPage.mstrNmPath);
				int lint1;
				for (lint1 = 0; lint1 < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint1++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint1].Text.ToLower() == lstrHoldName.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint1].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				lpdfdocSrc.Dispose();
				// The group is read before the dragged tile is disposed, because Dispose takes the
				// tile out of its parent. A group left empty is disposed, and one left with a
				// single child is passed to Restructure.
				CcGroup lctrlTemp; lctrlTemp = (CcGroup) lpgeMovedPage.Parent.Parent;
				lpgeMovedPage.Dispose();
				if (lctrlTemp.Controls[0].Controls.Count == 0)
				{
					lctrlTemp.Dispose();
				}
				else if (lctrlTemp.Controls[0].Controls.Count == 1)
				{
					lctrlTemp.Restructure();
				}
			}
		}

		/// <summary>
		/// Performs the same merge and cleanup as a drop on the file-name label, starting straight
		/// away with opening both files.
		/// </summary>
		private void epanPage_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				string lstrHoldName; lstrHoldName = lpgeMovedPage.elabFileNm.Text;
				PdfDocument lpdfdocSrc, lpdfdocDest;
				// Open the source and destination file
				lpdfdocSrc = PdfReader.Open(lpgeMovedPage.mstrNmPath, PdfDocumentOpenMode.Import);
				lpdfdocDest = PdfReader.Open(this.mstrNmPath, PdfDocumentOpenMode.Modify);
				PdfPage lpgeTemp = null;
				// Pages go in before the current page, one index further each time, so the order
				// of the dragged pages is kept.
				int lintInsert; lintInsert = this.mintPage - 1;
				while (lpdfdocSrc.Pages.Count > 0)
				{
					lpgeTemp = lpdfdocSrc.Pages[0];
					lpdfdocSrc.Pages.RemoveAt(0);
					lpdfdocDest.Pages.Insert(lintInsert, lpgeTemp);
					lintInsert++;
				}
				// Save results...
				lpdfdocDest.Save(this.mstrNmPath);
				lpdfdocDest.Close();
				// The counter label is refreshed from the merged page count, and the current page
				// number stays the same.
				this.mintTotaPages = lpdfdocDest.Pages.Count;
				this.elabPage.Text = this.mintPage + " / " + this.mintTotaPages;
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, lpgeMovedPage.mstrDirectoryNmPath.Replace("'", "''"), lpgeMovedPage.mstrGrpId.Replace("'", "''"), lpgeMovedPage.mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				if (CfDeskTop.mdtFil.DefaultView.Count > 0)
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				CfDeskTop.mdtFil.DefaultView.RowFilter = null;
				File.Delete(lpgeMovedPage.mstrNmPath);
				int lint;
				for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Text.ToLower() == lstrHoldName.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				lpdfdocSrc.Dispose();
				CcGroup lctrlTemp; lctrlTemp = (CcGroup) lpgeMovedPage.Parent.Parent;
				lpgeMovedPage.Dispose();
				if (lctrlTemp.Controls[0].Controls.Count == 0)
				{
					lctrlTemp.Dispose();
				}
				else if (lctrlTemp.Controls[0].Controls.Count == 1)
				{
					lctrlTemp.Restructure();
				}
			}
		}

		/// <summary>
		/// A drop on the page label performs the same merge, insertion order and cleanup as a drop
		/// on the page panel.
		/// </summary>
		private void elabTotPage_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				string lstrHoldName; lstrHoldName = lpgeMovedPage.elabFileNm.Text;
				PdfDocument lpdfdocSrc, lpdfdocDest;
				// Open the source and destination file
				lpdfdocSrc = PdfReader.Open(lpgeMovedPage.mstrNmPath, PdfDocumentOpenMode.Import);
				lpdfdocDest = PdfReader.Open(this.mstrNmPath, PdfDocumentOpenMode.Modify);
				PdfPage lpgeTemp = null;
				int lintInsert; lintInsert = this.mintPage - 1;
				while (lpdfdocSrc.Pages.Count > 0)
				{
					lpgeTemp = lpdfdocSrc.Pages[0];
					lpdfdocSrc.Pages.RemoveAt(0);
					lpdfdocDest.Pages.Insert(lintInsert, lpgeTemp);
					lintInsert++;
				}
				// Save results...
				lpdfdocDest.Save(this.mstrNmPath);
				lpdfdocDest.Close();
				this.mintTotaPages = lpdfdocDest.Pages.Count;
				this.elabPage.Text = this.mintPage + " / " + this.mintTotaPages;
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, lpgeMovedPage.mstrDirectoryNmPath.Replace("'", "''"), lpgeMovedPage.mstrGrpId.Replace("'", "''"), lpgeMovedPage.mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				if (CfDeskTop.mdtFil.DefaultView.Count > 0)
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				CfDeskTop.mdtFil.DefaultView.RowFilter = null;
				File.Delete(lpgeMovedPage.mstrNmPath);
				int lint;
				for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Text.ToLower() == lstrHoldName.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				lpdfdocSrc.Dispose();
				CcGroup lctrlTemp; lctrlTemp = (CcGroup) lpgeMovedPage.Parent.Parent;
				lpgeMovedPage.Dispose();
				if (lctrlTemp.Controls[0].Controls.Count == 0)
				{
					lctrlTemp.Dispose();
				}
				else if (lctrlTemp.Controls[0].Controls.Count == 1)
				{
					lctrlTemp.Restructure();
				}
			}
		}

		/// <summary>
		/// Closes the tile without touching the file on disk. It deletes every row of the tile in
		/// CfDeskTop.mdtFil and disposes the tile. It then disposes an emptied group together with
		/// its CfDeskTop.mdtGrp rows, or calls Restructure when one child remains.
		/// </summary>
		private void emitmRemove_Click(object sender, System.EventArgs e)
		{
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			while (CfDeskTop.mdtFil.DefaultView.Count > 0)
			{
				CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
			}
			CcGroup lctrl; lctrl = (CcGroup) this.Parent.Parent;
			this.Dispose();
			if (lctrl.Controls[0].Controls.Count == 0)
			{
				lctrl.Dispose();
				lstrFind = "(DirectoryNmPath = '{0}')and(Id = '{1}')";
				lstrFind = System.String.Format(lstrFind, lctrl.mstrDirectoryNmPath.Replace("'", "''"), lctrl.mstrId.Replace("'", "''"));
				CfDeskTop.mdtGrp.DefaultView.RowFilter = lstrFind;
				while (CfDeskTop.mdtGrp.DefaultView.Count > 0)
				{
					CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
				}
			}
			else if (lctrl.Controls[0].Controls.Count == 1)
			{
				lctrl.Restructure();
			}
		}

		/// <summary>
		/// Writes mintPage, as text, into the Page column of this tile's row. The row has to exist,
		/// because the first filtered row is read without checking the count. The page buttons call
		/// this, and so does a tear of the last page.
		/// </summary>
		private void enudPage_ValueChanged(object sender, System.EventArgs e)
		{
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
			ldr["Page"] = mintPage.ToString();
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
		}

		/// <summary>
		/// The tile's own surface, the 5-pixel border around epanPFOuter, refuses every drop.
		/// Merges are accepted only on the inner panel and on the labels.
		/// </summary>
		private void CcPhysicalFile_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// A drop on the inner panel, which fills the tile, performs the same merge and cleanup as
		/// the other drop handlers.
		/// </summary>
		private void epanPFOuter_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				string lstrHoldName; lstrHoldName = lpgeMovedPage.elabFileNm.Text;
				PdfDocument lpdfdocSrc, lpdfdocDest;
				// Open the source and destination file
				lpdfdocSrc = PdfReader.Open(lpgeMovedPage.mstrNmPath, PdfDocumentOpenMode.Import);
				lpdfdocDest = PdfReader.Open(this.mstrNmPath, PdfDocumentOpenMode.Modify);
				PdfPage lpgeTemp = null;
				// For example, a 2-page source dropped on page 1 of a 3-page target is inserted at
				// indices 0 and 1. The result has 5 pages, with the source pages first.
				int lintInsert; lintInsert = this.mintPage - 1;
				while (lpdfdocSrc.Pages.Count > 0)
				{
					lpgeTemp = lpdfdocSrc.Pages[0];
					lpdfdocSrc.Pages.RemoveAt(0);
					lpdfdocDest.Pages.Insert(lintInsert, lpgeTemp);
					lintInsert++;
				}
				// Save results...
				lpdfdocDest.Save(this.mstrNmPath);
				lpdfdocDest.Close();
				this.mintTotaPages = lpdfdocDest.Pages.Count;
				this.elabPage.Text = this.mintPage + " / " + this.mintTotaPages;
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, lpgeMovedPage.mstrDirectoryNmPath.Replace("'", "''"), lpgeMovedPage.mstrGrpId.Replace("'", "''"), lpgeMovedPage.mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				if (CfDeskTop.mdtFil.DefaultView.Count > 0)
					CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
				CfDeskTop.mdtFil.DefaultView.RowFilter = null;
				File.Delete(lpgeMovedPage.mstrNmPath);
				int lint;
				for (lint = 0; lint < ((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items.Count; lint++)
				{
					if (((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Text.ToLower() == lstrHoldName.ToLower())
					{
						((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Items[lint].Remove();
						break;
					}
				}
				((CfDeskTop) this.Parent.Parent.Parent.Parent).elvContents.Refresh();
				lpdfdocSrc.Dispose();
				CcGroup lctrlTemp; lctrlTemp = (CcGroup) lpgeMovedPage.Parent.Parent;
				lpgeMovedPage.Dispose();
				if (lctrlTemp.Controls[0].Controls.Count == 0)
				{
					lctrlTemp.Dispose();
				}
				else if (lctrlTemp.Controls[0].Controls.Count == 1)
				{
					lctrlTemp.Restructure();
				}
			}
		}

		private void epanPFOuter_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// As with the labels, only data that holds a CcPhysicalFile is examined.
			if (e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lpgeMovedPage = (CcPhysicalFile) e.Data.GetData(typeof(CcPhysicalFile));
				// Only a tile that merges into this one makes the drop effect Move. Any other data
				// leaves the effect unchanged.
				if (!Merges(lpgeMovedPage))
					return;
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Starts the program whose location is read from the registry and passes this file's path
		/// in double quotes, so a path with spaces stays a single argument. Any exception shows its
		/// message in an error box.
		/// </summary>
		private void emitmSendtoVELTEVIK_Click(object sender, System.EventArgs e)
		{
			try
			{
				string lstrNmPath; lstrNmPath = CfDeskTop.GetRegistryValue(@"nordetra\nordetra", "ProgramLocation");
				System.Diagnostics.Process.Start(lstrNmPath, "\"" + this.mstrNmPath + "\"");
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(exp.Message, "Scan Suite", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void emitm90_Click(object sender, System.EventArgs e)
		{
		}

		private void emitm180_Click(object sender, System.EventArgs e)
		{
		}

		private void emitm270_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Acts only when the group holds one child and the tile's height equals the group's
		/// height. The tile then shrinks by 20 each way, moves to (10, 10), and its new bounds are
		/// written to the row. For example, a 200 by 150 tile in a group 150 high becomes 180 by
		/// 130 at (10, 10).
		/// </summary>
		public void emitmShowGroup_Click(object sender, System.EventArgs e)
		{
			if (this.Parent.Parent.Controls[0].Controls.Count == 1
				&& this.Height == this.Parent.Parent.Height)
			{
				this.Width = this.Width - 20;
				this.Height = this.Height - 20;
				this.Left = 10;
				this.Top = 10;
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
				ldr["Top"] = this.Top;
				ldr["Left"] = this.Left;
				ldr["Height"] = this.Height;
				ldr["Width"] = this.Width;
				CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			}
		}

		/// <summary>
		/// Undoes Show Group when the group holds one child and the tile is shorter than the group.
		/// The tile grows by 20 each way and moves to (0, 0), so 180 by 130 returns to 200 by 150,
		/// and the bounds are written to the row.
		/// </summary>
		private void emitmHideGroup_Click(object sender, System.EventArgs e)
		{
			if (this.Parent.Parent.Controls[0].Controls.Count == 1
				&& this.Height < this.Parent.Parent.Height)
			{
				this.Width = this.Width + 20;
				this.Height = this.Height + 20;
				this.Left = 0;
				this.Top = 0;
				string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
				lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
				DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
				ldr["Top"] = this.Top;
				ldr["Left"] = this.Left;
				ldr["Height"] = this.Height;
				ldr["Width"] = this.Width;
				CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			}
		}

		private void epanPFOuter_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(this, Color.Violet, 2000);
		}

		private void epbxIcon_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(this, Color.Violet, 2000);
		}

		/// <summary>
		/// A press on the inner panel reorders the tile and starts a drag, as a press on the labels
		/// does. Since the panel fills the tile apart from its border, most left presses on the
		/// tile arrive here.
		/// </summary>
		private void epanPFOuter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;
			CfDeskTop.mdtFil.DefaultView.Sort = "Order DESC";
			int lintOrder; lintOrder = 0;
			if (CfDeskTop.mdtFil.DefaultView.Count > 0)
			{
				lintOrder = System.Convert.ToInt32(CfDeskTop.mdtFil.DefaultView[0]["Order"]);
			}
			CfDeskTop.mdtFil.DefaultView.Sort = null;
			lintOrder++;
			string lstrFind; lstrFind = "(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
			lstrFind = System.String.Format(lstrFind, mstrDirectoryNmPath.Replace("'", "''"), mstrGrpId.Replace("'", "''"), mstrNmPath.Replace("'", "''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter = lstrFind;
			DataRow ldr; ldr = CfDeskTop.mdtFil.DefaultView[0].Row;
			ldr["Order"] = lintOrder;
			CfDeskTop.mdtFil.DefaultView.RowFilter = null;
			this.Parent.Parent.BringToFront();
			this.BringToFront();
			CfDeskTop.HighLight(this, Color.Violet, 1000);
			this.DoDragDrop(this, DragDropEffects.Move);
		}

		/// <summary>
		/// Starts the file by its path through Process.Start, as a double-click on the icon does.
		/// </summary>
		private void emitmOpen_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(this.mstrNmPath);
		}

		/// <summary>
		/// Moves back one page, stopping at page 1, and writes the new page to the row. On page 1
		/// nothing is changed or written.
		/// </summary>
		private void ebtnPrior_Click(object sender, System.EventArgs e)
		{
			if (this.mintPage > 1)
			{
				this.mintPage = this.mintPage - 1;
				this.elabPage.Text = this.mintPage + " / " + this.mintTotaPages;
				enudPage_ValueChanged(sender, e);
			}
		}

		/// <summary>
		/// Moves forward one page, stopping at mintTotaPages. For example, a click on "3 / 3" does
		/// nothing.
		/// </summary>
		private void ebtnNext_Click(object sender, System.EventArgs e)
		{
			if (this.mintPage < this.mintTotaPages)
			{
				this.mintPage = this.mintPage + 1;
				this.elabPage.Text = this.mintPage + " / " + this.mintTotaPages;
				enudPage_ValueChanged(sender, e);
			}
		}

		/// <summary>
		/// Draws a triangle with its tip at (0, 5) that points left, and sets it as the button's
		/// Region. Only that triangle of the 10 by 10 button is then shown and receives clicks. The
		/// Region is set again on every paint.
		/// </summary>
		private void ebtnPrior_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			GraphicsPath lgpath = new GraphicsPath();
			Point[] laPts = {new Point(0, 5), 
								new Point(10, 0), 
								new Point(10, 10)};
			lgpath.AddPolygon(laPts);
			e.Graphics.DrawPath(Pens.CornflowerBlue, lgpath);
			ebtnPrior.Region = new Region(lgpath);
		}

		/// <summary>
		/// The mirror image of the Prior button: the tip is at (10, 5), so the triangle points
		/// right.
		/// </summary>
		private void ebtnNext_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			GraphicsPath lgpath = new GraphicsPath();
			Point[] laPts = {new Point(10, 5), 
								new Point(0, 0), 
								new Point(0, 10)};
			lgpath.AddPolygon(laPts);
			e.Graphics.DrawPath(Pens.CornflowerBlue, lgpath);
			ebtnNext.Region = new Region(lgpath);
		}

		private void CcPhysicalFile_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void CcPhysicalFile_MouseLeave(object sender, System.EventArgs e)
		{
		}

		private void CcPhysicalFile_Enter(object sender, System.EventArgs e)
		{
		}

		private void CcPhysicalFile_Leave(object sender, System.EventArgs e)
		{
		}
	}
}
