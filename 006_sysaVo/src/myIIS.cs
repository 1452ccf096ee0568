using System;
using System.Collections;
using System.DirectoryServices;

namespace sysaVo
{
	internal class myIIS
	{
		public		static		void		GetListOfVirtualWebServers(ArrayList lal)
		{
			string				lstrServer		= "localhost";
			string				lstrIIsPath		= "IIS://" + lstrServer + "/w3svc";
			DirectoryEntry		lde				= new DirectoryEntry(lstrIIsPath);

			foreach (DirectoryEntry			lde1  in  lde.Children)
			{
				if (lde1.SchemaClassName == "IIsWebServer")
				{
					foreach (object			o  in  lde1.Properties)
					{}
					// Appends the site's ServerComment text, the same value GetSitePath compares
					// against.
					lal.Add(lde1.Properties["ServerComment"].Value.ToString());
				}
			}
		}
		public		static		string		GetSitePath(string lstrSiteName)
		{
			string				lstrServer		= "localhost";
			string				lstrIIsPath		= "IIS://" + lstrServer + "/w3svc";
			string				ret				= null;
			DirectoryEntry		lde				= new DirectoryEntry(lstrIIsPath);

			foreach (DirectoryEntry			lde1  in  lde.Children)
			{
				if (lde1.SchemaClassName == "IIsWebServer")
				{
					foreach (object			o  in  lde1.Properties)
					{}
					// Both sides are lower-cased, so "Default Web Site" matches "default web
					// site"; the first matching site wins and the loop stops.
					if (lde1.Properties["ServerComment"].Value.ToString().ToLower() == lstrSiteName.ToLower())
					{
						ret = lde1.Path;
						break;
					}
				}
			}
			// Stays null when no site's ServerComment matches; the callers below pass this value
			// straight into new DirectoryEntry.
			return ret;
		}
		public		static		void		GetListOfVirtualDirectories(string lstrSiteName, ArrayList lal)
		{
			string					lstrSitePath		= GetSitePath(lstrSiteName);
			DirectoryEntry			lde					= new DirectoryEntry(lstrSitePath);
			// Virtual directories are children of the site's Root node, not of the site node
			// itself.
			DirectoryEntry			lde1				= new DirectoryEntry(lde.Path + "/Root");

			foreach (DirectoryEntry			lde2  in  lde1.Children)
			{
				if (lde2.SchemaClassName.ToLower() == "IIsWebVirtualDir".ToLower())
				{
					// Adds the child node's name, which is the same name VirtualDirectoryExists
					// and DeleteVirtualDirectory compare against.
					lal.Add(lde2.Name);
				}
			}
		}
		public		static		bool		VirtualDirectoryExists(string lstrSiteName, string lstrVirtualDirectory)
		{
			string					lstrSitePath		= GetSitePath(lstrSiteName);
			DirectoryEntry			lde					= new DirectoryEntry(lstrSitePath);
			DirectoryEntry			lde1				= new DirectoryEntry(lde.Path + "/Root");
			bool					ret					= false;

			foreach (DirectoryEntry			lde2  in  lde1.Children)
			{
				if (lde2.SchemaClassName.ToLower() == "IIsWebVirtualDir".ToLower())
				{
					// Case-insensitive match on the node name; the search stops at the first hit.
					if (lde2.Name.ToLower() == lstrVirtualDirectory.ToLower())
					{
						ret			= true;
						break;
					}
				}
			}
			return ret;
		}
		public		static		string		GetPort(string lstrSiteName)
		{
			string					lstrSitePath		= GetSitePath(lstrSiteName);
			DirectoryEntry			lde					= new DirectoryEntry(lstrSitePath);
			// Only the first ServerBindings entry is read.
			string					lstrBindings		= lde.Properties["ServerBindings"][0].ToString();
			string[]				lstrParts;

			// A binding has the form IP:Port:HostHeader, and the split keeps at most three parts,
			// so ":80:" gives "", "80", "" and index 1 returns "80".
			lstrParts				= lstrBindings.Split(new char[]{':'}, 3);
			return lstrParts[1];
		}
		public		static		void		CreateVirtualDirectory(
		string			lstrSiteName, 
		string			lstrVirtualDirectory, 
		string			lstrPath, 
		string			lstrDomanOrMachine, 
		string			lstrUser, 
		string			lstrPassword
										  )
		{
			string					lstrSitePath		= GetSitePath(lstrSiteName);
			DirectoryEntry			lde					= new DirectoryEntry(lstrSitePath);
			DirectoryEntry			lde1				= new DirectoryEntry(lde.Path + "/Root");
			// The new child is created with the schema class of the Root node it is added under.
			DirectoryEntry			newVDir				= lde1.Children.Add(lstrVirtualDirectory, lde1.SchemaClassName.ToString());
			// Path is the physical folder that the virtual directory maps to.
			newVDir.Properties["Path"].Insert(0, lstrPath);
			newVDir.Properties["AccessRead"][0]				= true;
			newVDir.Properties["AccessScript"][0]			= true;
			newVDir.Properties["AccessWrite"][0]			= false;
			newVDir.Properties["EnableDirBrowsing"][0]		= false;
			newVDir.Properties["AuthFlags"].Value			= 21;
			// The anonymous account is stored as domain-or-machine, a backslash, then the user.
			newVDir.Properties["AnonymousUserName"].Value	= lstrDomanOrMachine + "\\" + lstrUser;
			newVDir.Properties["AnonymousUserPass"].Value	= lstrPassword;
			newVDir.Properties["AnonymousPasswordSync"].Value= false;
			newVDir.Properties["AppFriendlyName"].Value		= lstrVirtualDirectory;
			// AppCreate turns the new directory into an IIS application, with true requesting
			// in-process.
			newVDir.Invoke("AppCreate", true);
			newVDir.CommitChanges();
			// The new node is committed first, then its parent.
			lde1.CommitChanges();
		}

		public		static		void		DeleteVirtualDirectory(string lstrSiteName, string lstrVirtualDirectory)
		{
			string					lstrSitePath		= GetSitePath(lstrSiteName);
			DirectoryEntry			lde					= new DirectoryEntry(lstrSitePath);
			DirectoryEntry			lde1				= new DirectoryEntry(lde.Path + "/Root");
			object[]				lo;

			lo				= new object[]{"IIsWebVirtualDir", lstrVirtualDirectory};

			// Root's Delete method takes the schema class and the child's name, as packed into lo.
			lde1.Invoke("Delete", lo);
			lde1.CommitChanges();
		}
	}
}
