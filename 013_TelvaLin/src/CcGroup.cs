/*
 * A user control that shows one group of file tiles on the desktop panel. It is backed by two
 * shared static tables: CfDeskTop.mdtGrp holds group rows and CfDeskTop.mdtFil holds file rows.
 * The constructor places the group and calls ShowFiles, which builds a CcPhysicalFile inside
 * epanGOuter for each stored file of the group that still exists. CreateFile adds a row and a
 * tile, cascading positions from the group row, and drag and drop on the panel adds or moves
 * tiles. Methods narrow the tables' shared DefaultView with RowFilter and Sort, then clear or
 * restore them so other code sees the whole table.
 */
using velneDor;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace TelvaLin
{
	/// <summary>
	/// Summary description for Group.
	/// </summary>
	public class CcGroup : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Docked to fill the control and parent of every tile, so Controls[0].Controls on a group
		/// gives its tiles, and the count decides sizing and regrouping below.
		/// </summary>
		public System.Windows.Forms.Panel epanGOuter;
		/// <summary>
		/// Together with mstrId this is the key that matches the group row (column Id) in mdtGrp
		/// and its file rows (column GroupId) in mdtFil.
		/// </summary>
		public string mstrDirectoryNmPath;
		public string mstrId;
		private ContextMenu ecmnGrp;
		private MenuItem emitmClose;
		/// <summary>
		/// Rebuilds the group's tiles from its file rows in Order sequence and deletes rows whose
		/// file is gone. Each path is shown in the status bar, reached through Parent.Parent, which
		/// must be a CfDeskTop.
		/// </summary>
		private void ShowFiles()
		{
			try
			{
				// select all files in this group
				string lstrFilter="(DirectoryNmPath = '{0}')and(GroupId = '{1}')";
				// Single quotes are doubled so a value still forms a valid RowFilter literal, e.g.
				// a'b becomes a''b.
				lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
				CfDeskTop.mdtFil.DefaultView.RowFilter=lstrFilter;
				CfDeskTop.mdtFil.DefaultView.Sort="Order";
				// Count is read again on each pass because deleted rows drop out of the view.
				for(int i=0;i<CfDeskTop.mdtFil.DefaultView.Count;i++)
				{
					DataRow dr=CfDeskTop.mdtFil.DefaultView[i].Row;
					((CfDeskTop)this.Parent.Parent).esbarStatus.Text=dr["NmPath"].ToString();
					((CfDeskTop)this.Parent.Parent).esbarStatus.Refresh();
					// delete physical file if no longer exists
					if(!File.Exists(dr["NmPath"].ToString()))
					{
						dr.Delete();
						// the deleted row leaves the view
						i--;
					}
					else
					{
						// save group filter
						string lstrHold=CfDeskTop.mdtFil.DefaultView.RowFilter;
						// Restoring the group filter afterwards keeps the loop index on this
						// group's rows even if the filter changes while the tile is built.
						CcPhysicalFile lctrl= new CcPhysicalFile(epanGOuter,
							mstrDirectoryNmPath,
							mstrId,
							dr["NmPath"].ToString(),
							Convert.ToInt32(dr["Top"]),
							Convert.ToInt32(dr["Left"]),
							Convert.ToInt32(dr["Height"]),
							Convert.ToInt32(dr["Width"]),
							Convert.ToInt32(dr["Page"]));
						// restore group filter
						CfDeskTop.mdtFil.DefaultView.RowFilter=lstrHold;
					}
				}
				((CfDeskTop)this.Parent.Parent).esbarStatus.Text=null;
				((CfDeskTop)this.Parent.Parent).esbarStatus.Refresh();
				// Clearing filter and sort leaves the shared view unfiltered for the next caller.
				CfDeskTop.mdtFil.DefaultView.RowFilter=null;
				CfDeskTop.mdtFil.DefaultView.Sort=null;
			}
			catch(Exception e)
			{
				((CfDeskTop)this.Parent.Parent).esbarStatus.Text=null;
				((CfDeskTop)this.Parent.Parent).esbarStatus.Refresh();
				CfDeskTop.mdtFil.DefaultView.RowFilter=null;
				CfDeskTop.mdtFil.DefaultView.Sort=null;
				// This one exception message ends the application instead of showing an error box.
				if(e.Message=="velneDor.0000"){Application.Exit();}
				else
				{
					string lstrMsg="Error: <CfDeskTop.ShowFiles>\nException: "+e.Message;
					MessageBox.Show(this,lstrMsg,"Scan Suite",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// Adds a file row and tile to the group and resizes the group. Returns the tile, or null
		/// after an error, in which case this group's row is deleted and the control disposed. With
		/// ZeroOffset the tile fills the whole group at 0,0 and both borders are dropped.
		/// </summary>
		public CcPhysicalFile CreateFile(string lstrDirNmPath, string lstrGrpId, string lstrFileNmPath, bool ZeroOffset)
		{
			CcPhysicalFile lctrl=null;
			try
			{
				// get the next file top and left offset
				string lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
				lstrFilter=String.Format(lstrFilter,lstrDirNmPath.Replace("'","''"),lstrGrpId.Replace("'","''"));
				CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
				DataRow drwGrp=null;
				// If no group row matches, indexing the empty view throws and the catch below
				// runs.
				drwGrp=CfDeskTop.mdtGrp.DefaultView[0].Row;
				CfDeskTop.mdtGrp.DefaultView.RowFilter=null;
				int lintFileTop=Convert.ToInt32(drwGrp["NextFileTop"]);
				int lintFileLeft=Convert.ToInt32(drwGrp["NextFileLeft"]);
				// Each new tile sits 0x19 (25) lower and further right than the last: a stored
				// NextFileTop of 10 places this tile at 10 and stores 35.
				drwGrp["NextFileTop"]=lintFileTop+0x19;
				drwGrp["NextFileLeft"]=lintFileLeft+0x19;
				// get the file order 
				CfDeskTop.mdtFil.DefaultView.Sort="Order DESC";
				int lintFileOrder=0;
				// The sort is DESC over the whole unfiltered table, so row 0 has the largest Order
				// and the new row gets one more; an empty table gives Order 1.
				if(CfDeskTop.mdtFil.DefaultView.Count>0)
				{
					lintFileOrder=Convert.ToInt32(CfDeskTop.mdtFil.DefaultView[0]["Order"]);
				}
				CfDeskTop.mdtFil.DefaultView.Sort=null;
				//add file to the file table
				DataRow drw=CfDeskTop.mdtFil.NewRow();
				drw["DirectoryNmPath"]=lstrDirNmPath;
				drw["GroupId"]=lstrGrpId;
				drw["NmPath"]=lstrFileNmPath;
				drw["Top"]=lintFileTop;
				drw["Left"]=lintFileLeft;
				drw["Order"]=lintFileOrder+1;
				drw["Page"]=1;
				//create file
				lctrl= new CcPhysicalFile(epanGOuter,
					drw["DirectoryNmPath"].ToString(),
					drw["GroupId"].ToString(),
					lstrFileNmPath,
					Convert.ToInt32(drw["Top"]),
					Convert.ToInt32(drw["Left"]),
					0,	// use selected height
					0,	// use selected width
					1);	//select page 1
				// Height and width are read back from the tile because zeros were passed, letting
				// the tile pick its size.
				drw["Height"]=lctrl.Height;
				drw["Width"]=lctrl.Width;
				CfDeskTop.mdtFil.Rows.Add(drw);
				// A count of 1 means the new tile is the only one; the group gets the tile's
				// offset as a margin on both sides, e.g. a 100 by 80 tile at 10,10 gives a 120 by
				// 100 group.
				if(epanGOuter.Controls.Count==1)
				{
					// base size on the first file
					Height=lctrl.Height+(lctrl.Top*2);
					Width=lctrl.Width+(lctrl.Left*2);
				}
				else
				{
					// add a little border space for multiple files
					Height+=0x19;
					// Further tiles grow the group by the same 25 as the cascade offset.
					Width+=0x19;
				}
				drwGrp["Height"]=Height;
				drwGrp["Width"]=Width;
				// The tile is resized after the group so it takes the group's final size, and row
				// and group are updated to match.
				if(ZeroOffset)
				{
					lctrl.Height=Height;
					lctrl.Width=Width;
					epanGOuter.BorderStyle=BorderStyle.None;
					drw["Height"]=Height;
					drw["Width"]=Width;
					drwGrp["Border"]="none";
					lctrl.Left=0;
					lctrl.Top=0;
					drw["Top"]=0;
					drw["Left"]=0;
				}
				CfDeskTop.HighLight(lctrl,Color.Violet,2000);
			}
			catch(Exception e)
			{
				CfDeskTop.mdtGrp.DefaultView.RowFilter=null;
				if(e.Message=="velneDor.0000"){Application.Exit();}
				else
				{
					string lstrMsg="Error: <CfDeskTop.CreateFile>\nException: "+e.Message;
					MessageBox.Show(this,lstrMsg,"Scan Suite",MessageBoxButtons.OK,MessageBoxIcon.Error);
					// Cleanup uses this control's own keys to find the group row to delete.
					string lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
					lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
					CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
					if(CfDeskTop.mdtGrp.DefaultView.Count>0)
					{
						CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
					}
					CfDeskTop.mdtGrp.DefaultView.RowFilter=null;
					// The control is disposed before returning null, so callers must check the
					// result.
					Dispose();
					return null;
				}
			}
			return lctrl;
		}
		/// <summary>
		/// Creates the group inside lctrl at the given position. A zero height keeps the designer
		/// size of 80 by 120 and ignores the width. lstrBorder must not be null because ToLower is
		/// called on it.
		/// </summary>
		public CcGroup(Control lctrl, string lstrDirNmPath, string lstrGrpId, int lintTop, int lintLeft, int lintHeight, int lintWidth, string lstrBorder)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			mstrDirectoryNmPath=lstrDirNmPath;
			mstrId=lstrGrpId;
			// Parent is set before ShowFiles because ShowFiles reaches the desktop form through
			// Parent.Parent.
			Parent=lctrl;
			Top=lintTop;
			Left=lintLeft;
			if(lintHeight!=0)
			{
				Height=lintHeight;
				Width=lintWidth;
			}
			if(lstrBorder.ToLower()=="none")
			{
				epanGOuter.BorderStyle=BorderStyle.None;
			}
			BringToFront();
			// seems to need to be added before show files
			ShowFiles();
			// The group ends hidden; whoever creates it must make it visible.
			Visible=false;
		}// CcGroup(...)

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
      this.epanGOuter = new System.Windows.Forms.Panel();
      this.ecmnGrp = new System.Windows.Forms.ContextMenu();
      this.emitmClose = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // epanGOuter
      // 
      this.epanGOuter.AllowDrop = true;
      this.epanGOuter.BackColor = System.Drawing.Color.PowderBlue;
      this.epanGOuter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.epanGOuter.ContextMenu = this.ecmnGrp;
      this.epanGOuter.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.epanGOuter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.epanGOuter.Location = new System.Drawing.Point(0, 0);
      this.epanGOuter.Name = "epanGOuter";
      this.epanGOuter.Size = new System.Drawing.Size(80, 120);
      this.epanGOuter.TabIndex = 0;
      this.epanGOuter.MouseHover += new System.EventHandler(this.epanGOuter_MouseHover);
      this.epanGOuter.DragDrop += new System.Windows.Forms.DragEventHandler(this.epanGOuter_DragDrop);
      this.epanGOuter.DragOver += new System.Windows.Forms.DragEventHandler(this.epanGOuter_DragOver);
      this.epanGOuter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.epanGOuter_MouseDown);
      // 
      // ecmnGrp
      // 
      this.ecmnGrp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.emitmClose});
      // 
      // emitmClose
      // 
      this.emitmClose.Index = 0;
      this.emitmClose.Text = "Close";
      this.emitmClose.Click += new System.EventHandler(this.emitmClose_Click);
      // 
      // CcGroup
      // 
      this.Controls.Add(this.epanGOuter);
      this.Name = "CcGroup";
      this.Size = new System.Drawing.Size(80, 120);
      this.ResumeLayout(false);

    }
		#endregion

		/// <summary>
		/// Rebuilds the group from scratch: removes its file rows, keeping their paths in Order
		/// sequence, removes its group row, has the desktop create a new group from the first path
		/// at the same place, adds the other paths with CreateFile, then disposes this control.
		/// </summary>
		public void Restructure()
		{
			string lstrDirNmPath=mstrDirectoryNmPath;
			int lintLeft=this.Left;
			int lintTop=this.Top;
			// reparent remaining physical file
			ArrayList lalFiles= new ArrayList();
			// filter on the specified records
			string lstrFilter="(DirectoryNmPath = '{0}')and(GroupId = '{1}')";
			lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
			// save the old filter
			string lstrHold=CfDeskTop.mdtFil.DefaultView.RowFilter;
			CfDeskTop.mdtFil.DefaultView.RowFilter=lstrFilter;
			CfDeskTop.mdtFil.DefaultView.Sort="Order";
			// Rows.Remove takes each row out of the table at once, so the view shrinks and the
			// loop ends.
			while(CfDeskTop.mdtFil.DefaultView.Count>0)
			{
				DataRow drw=CfDeskTop.mdtFil.DefaultView[0].Row;
				lalFiles.Add(drw["NmPath"].ToString());
				CfDeskTop.mdtFil.Rows.Remove(drw);
			}
			CfDeskTop.mdtFil.DefaultView.RowFilter=lstrHold;
			// remove group and files
			// save the old filter
			lstrHold=CfDeskTop.mdtGrp.DefaultView.RowFilter;
			lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
			lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
			CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
			// With no group row nothing is rebuilt and this control is not disposed.
			if(CfDeskTop.mdtGrp.DefaultView.Count>0)
			{
				// remove the group row
				DataRow drw=CfDeskTop.mdtGrp.DefaultView[0].Row;
				CfDeskTop.mdtGrp.Rows.Remove(drw);
				CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrHold;
				// create a new group with the physical file
				string lstrNmPath=lalFiles[0].ToString();
				CcGroup lctrl=((CfDeskTop)this.Parent.Parent).CreateGroup(lstrDirNmPath,lstrNmPath);
				// set parent top and left
				lctrl.Top=this.Top;
				lctrl.Left=this.Left;
				// set group top and left
				lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
				lstrFilter=String.Format(lstrFilter,lctrl.mstrDirectoryNmPath.Replace("'","''"),lctrl.mstrId.Replace("'","''"));
				CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
				CfDeskTop.mdtGrp.DefaultView[0].Row["Top"]=lintTop;
				CfDeskTop.mdtGrp.DefaultView[0].Row["Left"]=lintLeft;
				// fire show group for first physical file
				EventArgs lsender = new EventArgs();
				((CcPhysicalFile)lctrl.Controls[0].Controls[0]).emitmShowGroup_Click((CcPhysicalFile)lctrl.Controls[0].Controls[0],lsender);
				// create new files for remaining files
				for(int i=1;i<lalFiles.Count;i++)
				{
					lstrNmPath=lalFiles[i].ToString();
					// false keeps the normal cascade layout for the re-added tiles.
					lctrl.CreateFile(lctrl.mstrDirectoryNmPath,lctrl.mstrId,lstrNmPath,false);
				}
				// restore filter and dispose
				CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrHold;
				Dispose();
			}
		}

		/// <summary>
		/// A non-right click gives the group an Order one above the highest of all groups, brings
		/// it to the front and starts dragging it. DoDragDrop returns only when the drag ends, so
		/// the refresh and highlight follow the drop. A right click returns early so the context
		/// menu opens without a drag.
		/// </summary>
		private void epanGOuter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right){return;}
			// get the next group order
			CfDeskTop.mdtGrp.DefaultView.Sort="Order DESC";
			int lintOrder=0;
			if(CfDeskTop.mdtGrp.DefaultView.Count>0)
			{
				lintOrder=Convert.ToInt32(CfDeskTop.mdtGrp.DefaultView[0]["Order"]);
			}
			CfDeskTop.mdtGrp.DefaultView.Sort=null;
			lintOrder++;
			// select the group row
			string lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
			lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
			CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
			DataRow drwGrp=CfDeskTop.mdtGrp.DefaultView[0].Row;
			drwGrp["Order"]=lintOrder;
			CfDeskTop.mdtGrp.DefaultView.RowFilter=null;
			// bring the group control to the top
			BringToFront();

			// drag this group
			DoDragDrop(this,DragDropEffects.Move);
			Parent.Parent.Refresh();
			CfDeskTop.HighLight(epanGOuter,Color.Aqua,1000);

		}

		private void epanGOuter_MouseHover(object sender, System.EventArgs e)
		{
			CfDeskTop.HighLight(epanGOuter,Color.Aqua,2000);
		}

		/// <summary>
		/// Accepts string arrays, Explorer file drops and tiles. For any other data, and for the
		/// only tile of this same group, Effect is left unset and the drop is refused.
		/// </summary>
		private void epanGOuter_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// can move files and folders
			if(e.Data.GetDataPresent(Type.GetType("System.String[]")))
			{
				e.Effect=DragDropEffects.Move;
				return;
			}
			// can move files from explorer
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect=DragDropEffects.Move;
				return;
			}
			// can move physical files 
			if(e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				CcPhysicalFile lctrld=(CcPhysicalFile)e.Data.GetData(typeof(CcPhysicalFile));
				// cancel if dragging the only file on the same group
				if(lctrld.mstrGrpId.ToLower()==mstrId.ToLower() 
					&& this.Controls[0].Controls.Count==1)
				{
					return;
				}
				e.Effect=DragDropEffects.Move;
				return;
			}
		}

		/// <summary>
		/// All three formats are checked in turn, so one data object can take more than one branch.
		/// </summary>
		private void epanGOuter_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(Type.GetType("System.String[]")))
			{
				string[] lstrFiles=(string[])e.Data.GetData(Type.GetType("System.String[]"));
				foreach(string sFile in lstrFiles)
				{
					string lstrGrpId=null;
					// A path is added only if the desktop does not already show it for this
					// directory, so tiles are not duplicated.
					if(!CfDeskTop.FileOnDesktop(mstrDirectoryNmPath,sFile,ref lstrGrpId))
					{
						// create the desktop links
						CreateFile(mstrDirectoryNmPath,
							mstrId,sFile,false);
					}
				}
			}
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] lstrFiles=(string[])e.Data.GetData(DataFormats.FileDrop);
				foreach(string sFile in lstrFiles)
				{
					string lstrFileNmPath=sFile;
					if (File.Exists(lstrFileNmPath))
					{
						// open the file
						FileInfo lfiFile=new FileInfo(lstrFileNmPath);
						string strFileDir=lfiFile.Directory.FullName;
						// A trailing backslash is added so the folder compares equal to the
						// selected node's Tag, which is joined to file names directly.
						if(strFileDir[strFileDir.Length-1]!='\\'){strFileDir+="\\";}
						// The file is copied into the selected folder only when it comes from
						// another folder and no file of that name is already there; otherwise the
						// tile links to the same-named file in the selected folder.
						if((strFileDir!=((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()) 
							&& !(File.Exists(((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name)))
						{
							// copy the file 
							lstrFileNmPath=((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name;
							lfiFile.CopyTo(((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name,false);
							// add the file to treeview
							ListViewItem lvitm=((CfDeskTop)this.Parent.Parent).elvContents.Items.Add(lfiFile.Name);
							lvitm.Tag=((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name;
							int lintImg=((CfDeskTop)this.Parent.Parent).FillImages(((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name);
							lvitm.ImageIndex=lintImg;
						}
						string lstrGrpId=null;
						if(!CfDeskTop.FileOnDesktop(mstrDirectoryNmPath,((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name,ref lstrGrpId))
						{
							// create the desktop links
							CreateFile(mstrDirectoryNmPath,
								mstrId,((CfDeskTop)this.Parent.Parent).etvFolders.SelectedNode.Tag.ToString()+lfiFile.Name,false);
						}
					}
				}
			}
			if(e.Data.GetDataPresent(typeof(CcPhysicalFile)))
			{
				// move the existing control
				CcPhysicalFile lctrld=(CcPhysicalFile)e.Data.GetData(typeof(CcPhysicalFile));
				string lstrFilter=null;
				// A tile from this group is only moved; a tile from another group is taken out of
				// that group and recreated here.
				if(lctrld.mstrGrpId.ToLower()==mstrId.ToLower())
				{
					// position the control
					Point pt= new Point(e.X,e.Y); 
					// The drop point is in screen coordinates and is converted to the client space
					// of the tile's group.
					pt=lctrld.Parent.Parent.PointToClient(pt); 
					lctrld.Top=pt.Y;
					lctrld.Left=pt.X;
					lctrld.Refresh();
					// account for an off screen drop
					if((this.Width-lctrld.Left)<50){lctrld.Left=this.Width-50;}
					if((this.Height-lctrld.Top)<50){lctrld.Top=this.Height-50;}
					// update table with new position
					lstrFilter="(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
					lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),lctrld.mstrGrpId.Replace("'","''"),lctrld.mstrNmPath.Replace("'","''"));
					CfDeskTop.mdtFil.DefaultView.RowFilter=lstrFilter;
					DataRow drw=CfDeskTop.mdtFil.DefaultView[0].Row;
					drw["Top"]=lctrld.Top;
					drw["Left"]=lctrld.Left;
					CfDeskTop.mdtFil.DefaultView.RowFilter=null;
					return;
				}
				else
				{
					// dragging from another group
					// save file info
					string lstrGrpId=lctrld.mstrGrpId;
					string lstrFileNmPath=lctrld.mstrNmPath;
					// remove file from the file table
					lstrFilter="(DirectoryNmPath = '{0}')and(GroupId = '{1}')and(NmPath = '{2}')";
					lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),lstrGrpId.Replace("'","''"),lstrFileNmPath.Replace("'","''"));
					CfDeskTop.mdtFil.DefaultView.RowFilter=lstrFilter;
					if(CfDeskTop.mdtFil.DefaultView.Count>0)
					{
						CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
					}
					CfDeskTop.mdtFil.DefaultView.RowFilter=null;
					// The source group is the tile's Parent.Parent. After the tile is disposed, an
					// empty group is disposed and its row deleted, and a group with one tile left
					// is rebuilt through Restructure.
					CcGroup lctrl=(CcGroup)lctrld.Parent.Parent;
					lctrld.Dispose();
					if(lctrl.Controls[0].Controls.Count==0)
					{
						lctrl.Dispose();
						// remove group from the group table
						lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
						lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),lstrGrpId.Replace("'","''"));
						CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
						if(CfDeskTop.mdtGrp.DefaultView.Count>0)
						{
							CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
						}
						CfDeskTop.mdtGrp.DefaultView.RowFilter=null;
					}
					else if(lctrl.Controls[0].Controls.Count==1)
					{
						// restructure the remaining group
						lctrl.Restructure();
					}
					// create an new physical file
					CreateFile(mstrDirectoryNmPath,
						mstrId,lstrFileNmPath,false);
				}
			}
		}

		/// <summary>
		/// Deletes every file row of this group, then its group row, then disposes the control,
		/// which also disposes the tiles it holds.
		/// </summary>
		private void emitmClose_Click(object sender, System.EventArgs e)
		{
			// first remove the physical file from the file table
			string lstrFilter="(DirectoryNmPath = '{0}')and(GroupId = '{1}')";
			lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
			CfDeskTop.mdtFil.DefaultView.RowFilter=lstrFilter;
			while(CfDeskTop.mdtFil.DefaultView.Count>0)
			{
				CfDeskTop.mdtFil.DefaultView[0].Row.Delete();
			}
			CfDeskTop.mdtFil.DefaultView.RowFilter=null;
			// next remove the group row from the group table
			lstrFilter="(DirectoryNmPath = '{0}')and(Id = '{1}')";
			lstrFilter=String.Format(lstrFilter,mstrDirectoryNmPath.Replace("'","''"),mstrId.Replace("'","''"));
			CfDeskTop.mdtGrp.DefaultView.RowFilter=lstrFilter;
			while(CfDeskTop.mdtGrp.DefaultView.Count>0)
			{
				CfDeskTop.mdtGrp.DefaultView[0].Row.Delete();
			}
			CfDeskTop.mdtGrp.DefaultView.RowFilter=null;
			Dispose();
		}
	}
}
