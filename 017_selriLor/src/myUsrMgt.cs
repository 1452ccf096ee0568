using System;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.DirectoryServices;
using System.Collections;

namespace selriLor
{
    class myUsrMgt
    {
        /// <summary>
        /// Returns true only when Children.Find locates a user of that name and, with SyncOn set,
        /// the Description write commits. Any exception in that block, whether from the lookup or
        /// from the commit, makes the result false.
        /// </summary>
        public static bool UserAccountExists(String DomainOrMachine, String userName, bool SyncOn)
        {
            DirectoryEntry localMachine = null;
            localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
            try
            {
                DirectoryEntry objUser = localMachine.Children.Find(userName, "user");
                if (SyncOn)
                {
                    objUser.Properties["Description"].Value = "nordetra Application User [DO NOT DELETE]";
                    objUser.CommitChanges();
                }
                objUser.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (localMachine != null)
                    localMachine.Close();
            }
        }

        /// <summary>
        /// Works like UserAccountExists, but looks for a child of schema class "group" and writes
        /// the group Description when SyncOn is set.
        /// </summary>
        public static bool GroupAccountExists(String DomainOrMachine, String groupName, bool SyncOn)
        {
            DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
            try
            {
                DirectoryEntry objUser = localMachine.Children.Find(groupName, "group");
                if (SyncOn)
                {
                    objUser.Properties["Description"].Value = "nordetra Application Group [DO NOT DELETE]";
                    objUser.CommitChanges();
                }
                objUser.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (localMachine != null)
                    localMachine.Close();
            }
        }

        /// <summary>
        /// Walks every direct child of the container and appends the Name of each entry whose
        /// lower-cased schema class is "user". Groups and other entries are skipped. Items already
        /// in lal are kept, so repeated calls accumulate names.
        /// </summary>
        public static void GetWindowsUsers(String DomainOrMachine, ArrayList lal)
        {
            DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
            IEnumerator ienu = localMachine.Children.GetEnumerator();

            int cnt = 0;

            while(ienu.MoveNext())
            {
                DirectoryEntry cde = (DirectoryEntry)ienu.Current;
                if (cde.SchemaClassName.ToLower() == "user")
                    lal.Add(cde.Name);
                cnt++;
            }

        }

        /// <summary>
        /// If the group check returns false, lal is left unchanged and nothing is thrown. SyncOn is
        /// passed through, so the check may also rewrite the group's Description before members are
        /// read.
        /// </summary>
        public static void GetUsersOfGroup(String DomainOrMachine, String groupName, ArrayList lal, bool SyncOn)
        {
            if (myUsrMgt.GroupAccountExists(DomainOrMachine, groupName, SyncOn))
            {
                DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
                DirectoryEntry grp;

                grp = localMachine.Children.Find(groupName, "group");
                // The native "members" call returns an enumerable of ADSI member objects. Each one
                // is wrapped in a DirectoryEntry only to read its Name.
                object members = grp.Invoke("members", null);
                foreach (object x in (IEnumerable)members)
                {
                    DirectoryEntry y = new DirectoryEntry(x);
                    lal.Add(y.Name);
                }
            }

        }


        /// <summary>
        /// Sets the password, rewrites the Description and sets UserFlags, all saved by the single
        /// CommitChanges call. Any exception is rethrown to the caller, and in that case neither
        /// entry is closed.
        /// </summary>
        public static void UserAccountResetPassword(String DomainOrMachine, String userName, string userPassword)
        {
            try
            {
                DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
                DirectoryEntry newUser = localMachine.Children.Find(userName, "user");
                newUser.Invoke("SetPassword", new object[] { userPassword });
                newUser.Properties["Description"].Value = "nordetra Application User [DO NOT DELETE]";
                // Put stores this literal as the whole UserFlags value, so it replaces any flags
                // the account had rather than combining with them.
                newUser.Invoke("Put", new object[] { "UserFlags", 0x00010000 });
                newUser.CommitChanges();
                newUser.Close();
                localMachine.Close();
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Children.Add only stages the new user. The account exists on the target once
        /// CommitChanges runs, with its password, Description and UserFlags already set on the
        /// staged entry.
        /// </summary>
        public static void CreateUserAccount(String DomainOrMachine, String userName, string userPassword)
        {
            try
            {
                string machineName = "WinNT://" + DomainOrMachine;

                DirectoryEntry localMachine = new DirectoryEntry(machineName);
                DirectoryEntry newUser = localMachine.Children.Add(userName, "user");
                newUser.Invoke("SetPassword", userPassword);
                newUser.Properties["Description"].Value = "nordetra Application User [DO NOT DELETE]";
                newUser.Invoke("Put", new object[] { "UserFlags", 0x00010000 });
                newUser.CommitChanges();
                newUser.Close();
                localMachine.Close();
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Both the group and the user are looked up in the same container, and the user is passed
        /// to the group's Add by its ADsPath. A failed lookup or Add throws to the caller.
        /// </summary>
        public static void AddUserToGroup(String DomainOrMachine, String Group, String User)
        {
            DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
            DirectoryEntry grp = localMachine.Children.Find(Group, "group");
            DirectoryEntry usr = localMachine.Children.Find(User, "user");
            grp.Invoke("Add", new object[] { usr.Path });
        }
        /// <summary>
        /// Looks up the group on Machine but the user on DomainOrMachine, so an account from one
        /// container can be placed in a group of another. If neither IIS_IUSRS nor IIS_WPG is
        /// found, it returns quietly. Other errors are shown in a message box instead of being
        /// thrown.
        /// </summary>
        public static void AddUserToGroup2(String Machine, String DomainOrMachine, String User)
        {
            try
            {
                DirectoryEntry lmgroup = new DirectoryEntry("WinNT://" + Machine);
                if (lmgroup == null)
                    return;
                DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
                if (localMachine == null)
                    return;
                DirectoryEntry grp = null;

                // IIS_IUSRS is tried first, and IIS_WPG is tried only when that lookup throws.
                try { grp = lmgroup.Children.Find("IIS_IUSRS", "group"); }
                catch (Exception) { try { grp = lmgroup.Children.Find("IIS_WPG", "group"); } catch (Exception) { return; } }

                DirectoryEntry usr = localMachine.Children.Find(User, "user");
                if (usr == null)
                    return;
                object members = grp.Invoke("members", null);
                if (members == null)
                    return;
                foreach (object x in (IEnumerable)members)
                {
                    DirectoryEntry y = new DirectoryEntry(x);
                    if (y != null)
                    {
                        // The membership check compares lower-cased names against the User
                        // argument. If that user is already a member, nothing is added.
                        if (y.Name.ToLower() == User.ToLower())
                            return;
                    }
                }
                // Runs only after the member scan found no name matching User.
                grp.Invoke("Add", new object[] { usr.Path });
                grp.CommitChanges();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error occurred while adding " + User + " to Group (IIS_IUSRS/IIS_WPG)" + Environment.NewLine + ex.Message, "selriLor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Mirrors AddUserToGroup, passing the user's ADsPath to the group's native Remove. Lookup
        /// or Remove failures propagate to the caller.
        /// </summary>
        public static void RemoveUserFromGroup(String DomainOrMachine, String Group, String User)
        {
            DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + DomainOrMachine);
            DirectoryEntry grp = localMachine.Children.Find(Group, "group");
            DirectoryEntry usr = localMachine.Children.Find(User, "user");
            grp.Invoke("Remove", new object[] { usr.Path });
        }

        /// <summary>
        /// Stages a new group under whatever WinNT container is given, sets its Description, and
        /// creates it on CommitChanges. Failures are not caught.
        /// </summary>
        public static void CreateDomainGroupAccount(String DomainOrMachine, String grpName)
        {
            string machineName = "WinNT://" + DomainOrMachine;

            DirectoryEntry localMachine = new DirectoryEntry(machineName);
            DirectoryEntry gp = localMachine.Children.Add(grpName, "group");
            gp.Properties["Description"].Value = "nordetra Application Group [DO NOT DELETE]";
            gp.CommitChanges();
            gp.Close();
            localMachine.Close();
        }
    }
}
