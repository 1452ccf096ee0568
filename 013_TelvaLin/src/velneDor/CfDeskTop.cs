/*
 * Browses folders of files through three parts: a tree filled lazily on expand, a list of the
 * selected folder's files with their shell icons, and a desktop panel. Files dropped from the list
 * onto the panel become groups that can then be dragged. Group and tile layout sits in two static
 * DataTables of one DataSet, read from an XML file in application data at start and written back
 * on close. Selecting a folder rebuilds the panel from the rows whose DirectoryNmPath matches, so
 * the lookups rely on paths being stored without a trailing separator.
 */
#region Using Directives
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using TelvaLin;
#endregion

namespace velneDor
{
	/// <summary>
	/// Scan Suite desktop: the folder tree, the files of the selected folder and the desktop on
	/// which the files of that folder lie in groups (CcGroup holding CcPhysicalFile tiles).
	/// </summary>
	public class CfDeskTop : System.Windows.Forms.Form
	{
		/// <summary>
		/// mdtGrp holds one row per group and mdtFil one row per tile; both are saved on close.
		/// </summary>
		public static DataTable mdtGrp;
		public static DataTable mdtFil;
		/// <summary>
		/// Set in the constructor before LoadDeskTop reads it, so the static load and save need a
		/// form to have been built first.
		/// </summary>
		public static string mstrDeskTopNmPath;
		public System.Windows.Forms.TreeView etvFolders;
		public System.Windows.Forms.ListView elvContents;
		public System.Windows.Forms.StatusBar esbarStatus;
		public System.Windows.Forms.Panel epanDeskTop;
		private System.Windows.Forms.Panel epanLeft;
		private System.Windows.Forms.Splitter esplLeft;
		private System.Windows.Forms.Splitter esplFolders;
		private System.Windows.Forms.ImageList eimlContents;
		private string[] mstrRoots;

		/// <summary>
		/// Windows Forms drag and drop needs a single-threaded apartment; DoDragDrop throws without
		/// it.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new CfDeskTop(args));
		}

		/// <summary>
		/// The folder tree starts at the folder named by the first argument, else at the drives.
		/// </summary>
		public CfDeskTop(string[] args)
		{
			InitializeComponent();
			mstrRoots=(args.Length>0)?new string[]{args[0]}:Directory.GetLogicalDrives();
			mstrDeskTopNmPath=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"ScanSuiteDeskTop.xml");
			LoadDeskTop();
			foreach(string lstrRoot in mstrRoots)
			{
				string lstrDir=lstrRoot;
				// Child tags are built by appending to this tag, so it must end with a separator:
				// "D:\Scans" becomes "D:\Scans\", while a drive like "C:\" is left as is.
				if(lstrDir[lstrDir.Length-1]!='\\'){lstrDir+="\\";}
				TreeNode ltn=etvFolders.Nodes.Add(lstrRoot);
				ltn.Tag=lstrDir;
				// The empty child gives the node an expand button so BeforeExpand runs; that
				// handler replaces it with the real subfolders.
				ltn.Nodes.Add("");
			}
			// Selecting the first node raises AfterSelect at once, and that handler queries the
			// tables, so LoadDeskTop has to run before this point.
			if(etvFolders.Nodes.Count>0){etvFolders.SelectedNode=etvFolders.Nodes[0];}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.epanLeft = new System.Windows.Forms.Panel();
			this.etvFolders = new System.Windows.Forms.TreeView();
			this.esplFolders = new System.Windows.Forms.Splitter();
			this.elvContents = new System.Windows.Forms.ListView();
			this.eimlContents = new System.Windows.Forms.ImageList();
			this.esplLeft = new System.Windows.Forms.Splitter();
			this.epanDeskTop = new System.Windows.Forms.Panel();
			this.esbarStatus = new System.Windows.Forms.StatusBar();
			this.epanLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// epanLeft
			// 
			this.epanLeft.Controls.Add(this.elvContents);
			this.epanLeft.Controls.Add(this.esplFolders);
			this.epanLeft.Controls.Add(this.etvFolders);
			this.epanLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.epanLeft.Name = "epanLeft";
			this.epanLeft.Width = 220;
			// 
			// etvFolders
			// 
			this.etvFolders.Dock = System.Windows.Forms.DockStyle.Top;
			this.etvFolders.HideSelection = false;
			this.etvFolders.Height = 250;
			this.etvFolders.Name = "etvFolders";
			this.etvFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.etvFolders_BeforeExpand);
			this.etvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.etvFolders_AfterSelect);
			// 
			// esplFolders
			// 
			this.esplFolders.Dock = System.Windows.Forms.DockStyle.Top;
			this.esplFolders.Name = "esplFolders";
			// 
			// elvContents
			// 
			this.elvContents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elvContents.Name = "elvContents";
			this.elvContents.SmallImageList = this.eimlContents;
			this.elvContents.View = System.Windows.Forms.View.List;
			this.elvContents.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.elvContents_ItemDrag);
			this.elvContents.DoubleClick += new System.EventHandler(this.elvContents_DoubleClick);
			// 
			// eimlContents
			// 
			this.eimlContents.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.eimlContents.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// esplLeft
			// 
			this.esplLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.esplLeft.Name = "esplLeft";
			// 
			// epanDeskTop
			// 
			this.epanDeskTop.AllowDrop = true;
			this.epanDeskTop.AutoScroll = true;
			this.epanDeskTop.BackColor = System.Drawing.Color.White;
			this.epanDeskTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.epanDeskTop.Name = "epanDeskTop";
			this.epanDeskTop.DragOver += new System.Windows.Forms.DragEventHandler(this.epanDeskTop_DragOver);
			this.epanDeskTop.DragDrop += new System.Windows.Forms.DragEventHandler(this.epanDeskTop_DragDrop);
			// 
			// esbarStatus
			// 
			this.esbarStatus.Name = "esbarStatus";
			// 
			// CfDeskTop
			// 
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Controls.Add(this.epanDeskTop);
			this.Controls.Add(this.esplLeft);
			this.Controls.Add(this.epanLeft);
			this.Controls.Add(this.esbarStatus);
			this.Name = "CfDeskTop";
			this.Text = "Scan Suite";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CfDeskTop_Closing);
			this.epanLeft.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region DeskTop tables
		/// <summary>
		/// Reads the saved desktop, or starts the two tables empty.
		/// </summary>
		public static void LoadDeskTop()
		{
			DataSet lds=new DataSet("ScanSuite");
			mdtGrp=lds.Tables.Add("Group");
			foreach(string lstrCol in new string[]{"DirectoryNmPath","Id","Border"}){mdtGrp.Columns.Add(lstrCol,typeof(string));}
			foreach(string lstrCol in new string[]{"Top","Left","Height","Width","Order","NextFileTop","NextFileLeft"}){mdtGrp.Columns.Add(lstrCol,typeof(int));}
			mdtFil=lds.Tables.Add("File");
			foreach(string lstrCol in new string[]{"DirectoryNmPath","GroupId","NmPath"}){mdtFil.Columns.Add(lstrCol,typeof(string));}
			foreach(string lstrCol in new string[]{"Top","Left","Height","Width","Order","Page"}){mdtFil.Columns.Add(lstrCol,typeof(int));}
			if(File.Exists(mstrDeskTopNmPath))
			{
				// IgnoreSchema skips the schema saved in the file and fills only the columns
				// declared above; saved data that fits no declared column is dropped.
				lds.ReadXml(mstrDeskTopNmPath,XmlReadMode.IgnoreSchema);
			}
			// Loaded rows become Unchanged, so a later Delete keeps them in Rows, marked Deleted,
			// until the next AcceptChanges.
			lds.AcceptChanges();
		}

		public static void SaveDeskTop()
		{
			mdtGrp.AcceptChanges();
			mdtFil.AcceptChanges();
			mdtGrp.DataSet.WriteXml(mstrDeskTopNmPath,XmlWriteMode.WriteSchema);
		}

		/// <summary>
		/// True when the file already lies on the desktop of the folder; lstrGrpId is its group.
		/// </summary>
		public static bool FileOnDesktop(string lstrDirNmPath, string lstrFileNmPath, ref string lstrGrpId)
		{
			// Quotes are doubled so a name such as "it's.tif" cannot end the filter string early;
			// lstrGrpId is left untouched when nothing matches.
			foreach(DataRow drw in mdtFil.Select(String.Format("(DirectoryNmPath = '{0}')and(NmPath = '{1}')",lstrDirNmPath.Replace("'","''"),lstrFileNmPath.Replace("'","''"))))
			{
				lstrGrpId=drw["GroupId"].ToString();
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Colours the control for lintMilliSec, then gives it back its own colour.
		/// </summary>
		public static void HighLight(Control lctrl, Color lclr, int lintMilliSec)
		{
			if(lctrl.IsDisposed){return;}
			Color lclrHold=lctrl.BackColor;
			// Returning when the colour already matches stops a repeated call during a highlight
			// from saving the highlight colour as the one to restore.
			if(lclrHold==lclr){return;}
			lctrl.BackColor=lclr;
			// A Windows Forms timer ticks on the UI thread, so its handler may touch the control;
			// it stops and disposes itself on the first tick.
			Timer ltmr=new Timer();
			ltmr.Interval=lintMilliSec;
			ltmr.Tick+=delegate(object sender, EventArgs e)
			{
				ltmr.Stop();
				ltmr.Dispose();
				if(!lctrl.IsDisposed){lctrl.BackColor=lclrHold;}
			};
			ltmr.Start();
		}

		/// <summary>
		/// HKLM software\[WOW6432Node\]lstrLocation, as the other nordetra programs read it.
		/// </summary>
		public static string GetRegistryValue(string lstrLocation, string lstrName)
		{
			RegistryKey lobjKey=null;
			// A 64-bit process (pointer size 8) looks under WOW6432Node first and falls back to
			// the plain key when that is absent.
			if(IntPtr.Size==8){lobjKey=Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\"+lstrLocation,false);}
			if(lobjKey==null){lobjKey=Registry.LocalMachine.OpenSubKey("software\\"+lstrLocation,false);}
			// If neither key opens, or the value is missing, this throws NullReferenceException.
			return lobjKey.GetValue(lstrName).ToString();
		}

		/// <summary>
		/// Adds the file's icon to the list's images and returns its index.
		/// </summary>
		public int FillImages(string lstrFileNmPath)
		{
			SHFILEINFO lsh=new SHFILEINFO();
			Win32.SHGetFileInfo(lstrFileNmPath,0,ref lsh,(uint)Marshal.SizeOf(lsh),Win32.SHGFI_ICON|Win32.SHGFI_SMALLICON);
			eimlContents.Images.Add(Icon.FromHandle(lsh.hIcon).ToBitmap());
			// The new image is the last one, so with three images already present the index
			// returned is 3; AfterSelect clears the images along with the items.
			return eimlContents.Images.Count-1;
		}

		/// <summary>
		/// Makes a new group at the top left of the desktop holding the one file.
		/// </summary>
		public CcGroup CreateGroup(string lstrDirNmPath, string lstrFileNmPath)
		{
			int lintOrder=0;
			// Order becomes one past the largest live Order in any folder: orders 2 and 5 give 6,
			// and an empty table gives 1. Deleted rows are skipped because reading one throws
			// DeletedRowInaccessibleException.
			foreach(DataRow drw in mdtGrp.Rows)
			{
				if(drw.RowState!=DataRowState.Deleted){lintOrder=Math.Max(lintOrder,Convert.ToInt32(drw["Order"]));}
			}
			DataRow drwGrp=mdtGrp.NewRow();
			drwGrp["DirectoryNmPath"]=lstrDirNmPath;
			drwGrp["Id"]=Guid.NewGuid().ToString();
			drwGrp["Top"]=0;
			drwGrp["Left"]=0;
			drwGrp["Height"]=0;
			drwGrp["Width"]=0;
			drwGrp["Order"]=lintOrder+1;
			drwGrp["Border"]="";
			drwGrp["NextFileTop"]=0;
			drwGrp["NextFileLeft"]=0;
			mdtGrp.Rows.Add(drwGrp);
			CcGroup lctrl=new CcGroup(epanDeskTop,lstrDirNmPath,drwGrp["Id"].ToString(),0,0,0,0,"");
			lctrl.CreateFile(lstrDirNmPath,drwGrp["Id"].ToString(),lstrFileNmPath,true);
			lctrl.Visible=true;
			return lctrl;
		}

		#region Folders and contents
		private void etvFolders_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			e.Node.Nodes.Clear();
			try
			{
				string[] lstrDirs=Directory.GetDirectories(e.Node.Tag.ToString());
				Array.Sort(lstrDirs);
				foreach(string lstrDir in lstrDirs)
				{
					string lstrName=Path.GetFileName(lstrDir);
					TreeNode ltn=e.Node.Nodes.Add(lstrName);
					ltn.Tag=e.Node.Tag.ToString()+lstrName+"\\";
					ltn.Nodes.Add("");
				}
			}
			catch(Exception exp)
			{
				// An unreadable folder leaves the node with no children and its error in the
				// status bar.
				esbarStatus.Text=exp.Message;
			}
		}

		/// <summary>
		/// Lists the folder's files and lays out its desktop.
		/// </summary>
		private void etvFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The node's tag ends with a separator; the folder's path, like CcPhysicalFile's, does not.
			string lstrDirNmPath=e.Node.Tag.ToString().TrimEnd('\\');
			Cursor=Cursors.WaitCursor;
			elvContents.Items.Clear();
			eimlContents.Images.Clear();
			while(epanDeskTop.Controls.Count>0){epanDeskTop.Controls[0].Dispose();}
			try
			{
				string[] lstrFiles=Directory.GetFiles(e.Node.Tag.ToString());
				Array.Sort(lstrFiles);
				foreach(string lstrFile in lstrFiles)
				{
					string lstrName=Path.GetFileName(lstrFile);
					ListViewItem lvitm=elvContents.Items.Add(lstrName);
					lvitm.Tag=lstrDirNmPath+"\\"+lstrName;
					lvitm.ImageIndex=FillImages(lvitm.Tag.ToString());
				}
				DataRow[] ldrGrps=mdtGrp.Select(String.Format("DirectoryNmPath = '{0}'",lstrDirNmPath.Replace("'","''")),"Order");
				foreach(DataRow drw in ldrGrps)
				{
					CcGroup lctrl=new CcGroup(epanDeskTop,lstrDirNmPath,drw["Id"].ToString(),
						Convert.ToInt32(drw["Top"]),Convert.ToInt32(drw["Left"]),
						Convert.ToInt32(drw["Height"]),Convert.ToInt32(drw["Width"]),drw["Border"].ToString());
					// A group whose files have all gone is dropped with its row.
					if(lctrl.epanGOuter.Controls.Count==0)
					{
						lctrl.Dispose();
						drw.Delete();
					}
					else
					{
						lctrl.Visible=true;
					}
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(this,"Error: <CfDeskTop.etvFolders_AfterSelect>\nException: "+exp.Message,"Scan Suite",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			// Reached after an error too; in that case the desktop keeps only the groups built
			// before the error.
			Cursor=Cursors.Default;
		}

		private void elvContents_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			ArrayList lalFiles=new ArrayList();
			foreach(ListViewItem lvitm in elvContents.SelectedItems){lalFiles.Add(lvitm.Tag.ToString());}
			DoDragDrop((string[])lalFiles.ToArray(typeof(string)),DragDropEffects.Move);
		}

		private void elvContents_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the file with the program the shell associates with it; with nothing
				// selected, SelectedItems[0] throws and the message box reports it.
				System.Diagnostics.Process.Start(elvContents.SelectedItems[0].Tag.ToString());
			}
			catch(Exception exp)
			{
				MessageBox.Show(this,"Error: <CfDeskTop.elvContents_DoubleClick>\nException: "+exp.Message,"Scan Suite",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

		#region DeskTop drop
		private void epanDeskTop_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(string[]))||e.Data.GetDataPresent(typeof(CcGroup))){e.Effect=DragDropEffects.Move;}
		}

		/// <summary>
		/// Files from the list each become a group where they are dropped; a dragged group moves.
		/// </summary>
		private void epanDeskTop_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point lpt=epanDeskTop.PointToClient(new Point(e.X,e.Y));
			if(e.Data.GetDataPresent(typeof(string[])))
			{
				string lstrDirNmPath=etvFolders.SelectedNode.Tag.ToString().TrimEnd('\\');
				foreach(string lstrFile in (string[])e.Data.GetData(typeof(string[])))
				{
					string lstrGrpId=null;
					if(FileOnDesktop(lstrDirNmPath,lstrFile,ref lstrGrpId)){continue;}
					CcGroup lctrl=CreateGroup(lstrDirNmPath,lstrFile);
					MoveGroup(lctrl,lpt.Y,lpt.X);
					// Each further file lands 25 pixels lower and further right: three files
					// dropped at X 40, Y 100 go to (40,100), (65,125) and (90,150).
					lpt.Offset(0x19,0x19);
				}
			}
			if(e.Data.GetDataPresent(typeof(CcGroup)))
			{
				MoveGroup((CcGroup)e.Data.GetData(typeof(CcGroup)),lpt.Y,lpt.X);
			}
		}

		public void MoveGroup(CcGroup lctrl, int lintTop, int lintLeft)
		{
			lctrl.Top=lintTop;
			lctrl.Left=lintLeft;
			// Writes the position into the group's row, matched by folder and Id, so it survives
			// SaveDeskTop.
			foreach(DataRow drw in mdtGrp.Select(String.Format("(DirectoryNmPath = '{0}')and(Id = '{1}')",lctrl.mstrDirectoryNmPath.Replace("'","''"),lctrl.mstrId.Replace("'","''"))))
			{
				drw["Top"]=lintTop;
				drw["Left"]=lintLeft;
			}
		}
		#endregion

		private void CfDeskTop_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				SaveDeskTop();
			}
			catch(Exception exp)
			{
				// The close is not cancelled, so after this message the form closes without saving
				// the layout.
				MessageBox.Show(this,"Error: <CfDeskTop.SaveDeskTop>\nException: "+exp.Message,"Scan Suite",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
	}
}
