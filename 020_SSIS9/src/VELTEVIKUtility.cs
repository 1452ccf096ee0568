/*
 * Supplies the database server name and opened SqlClient connections for the job methods.
 * getDatabaseServer reads the name from the registry on each call, and PrepareConnection builds a
 * Windows-authenticated connection string to that server for a given database.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Win32;


namespace SSIS9
{
    class VELTEVIKUtility
	{
		/// <summary>
		/// Returns an opened connection that the caller must close; any failure to open is rethrown
		/// and no connection is returned.
		/// </summary>
		public static SqlConnection PrepareConnection(string lstr_Database)
		{
			string lstr_ConnString = "";
			SqlConnection lsqlconn_VELTEVIKConnection = null;

			try
			{


				var lstr_ConnProp = @"Initial Catalog={0};Integrated Security=SSPI;Trusted_Connection=yes;Data Source=" + getDatabaseServer();


				// The database name fills the {0} placeholder, e.g. oit_master gives Initial
				// Catalog=oit_master. The server name was appended before formatting, so a brace
				// in it would make string.Format raise FormatException.
				lstr_ConnString = string.Format(lstr_ConnProp, lstr_Database);



				lsqlconn_VELTEVIKConnection = new SqlConnection(lstr_ConnString);
				lsqlconn_VELTEVIKConnection.Open();
				return lsqlconn_VELTEVIKConnection;
			}
			catch (Exception ex)
			{
				throw;
            }
		}



		/// <summary>
		/// Reads oitDatabaseServer from HKLM, trying the native key first and the WOW6432Node
		/// key second on 32-bit, and the reverse on 64-bit.
		/// </summary>
		public static string getDatabaseServer()
		{
			RegistryKey rk = Registry.LocalMachine;
			string RegValue = null;

			try
			{
				//32bit
				if (IntPtr.Size == 4)
				{
					try
					{
						rk = rk.OpenSubKey(@"software\\nordetra\\nordetra", false);
						// A missing key makes OpenSubKey return null, and a missing value makes
						// GetValue return null. Either way the next call throws, and the other key
						// is tried.
						RegValue = rk.GetValue("oitDatabaseServer").ToString();
					}
					catch (System.Exception)
					{
						try
						{
							rk = Registry.LocalMachine.OpenSubKey(@"software\\WOW6432Node\\nordetra\\nordetra", false);
							RegValue = rk.GetValue("oitDatabaseServer").ToString();
						}
						catch (System.Exception ex)
						{
							// When both keys fail, the exception is passed on to the caller.
							throw;
						}
					}
				}//64bit
				else
				{
					try
					{
						rk = rk.OpenSubKey(@"software\\WOW6432Node\\nordetra\\nordetra", false);
						RegValue = rk.GetValue("oitDatabaseServer").ToString();
					}
					catch (System.Exception)
					{
						try
						{
							rk = Registry.LocalMachine.OpenSubKey(@"software\\nordetra\\nordetra", false);
							RegValue = rk.GetValue("oitDatabaseServer").ToString();
						}
						catch (System.Exception ex)
						{
							throw;
						}
					}
				}

				return RegValue;
			}
			finally
			{
				// Closes whichever key rk holds last.
				if (rk != null)
					rk.Close();
			}
		}


	}
}
