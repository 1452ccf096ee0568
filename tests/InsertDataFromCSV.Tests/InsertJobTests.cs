/*
 * Drives the CSV insert job end to end. It writes a two-line CSV file, lets Form1's constructor
 * run the import for a random import record id, and reads back that id's oit_imp_temp rows in
 * att_id order. It expects one row per CSV line, with the quoted third field kept whole.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace InsertDataFromCSV.Tests
{
    public class InsertJobTests
    {
        // The insert job as the DTS/SSIS import step starts it: Form1 with file, import record id,
        // layout 2, server, company database, Windows authentication. The server is the product's
        // registry setting oitDatabaseServer (scripts/test.sh points it at the SQL Server stand-in).
        [Fact]
        public void CsvRowsGoIntoOitImpTemp()
        {
            string lstrServer = (string)Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\nordetra\\nordetra").GetValue("oitDatabaseServer");
            // A random id from 100000 up keeps rows left by earlier runs out of the query below,
            // which filters on this id alone.
            long llngImpRecId = new Random().Next(100000, int.MaxValue);
            string lstrPath = Path.GetTempFileName();
            File.WriteAllText(lstrPath, "C1,Customer,\"Smith, John\",FOLDER_NAME,A1\r\nC1,Region,North,KEYWORD,A2\r\n");
            try
            {
                // The test relies on the constructor doing the whole insert. The using body is
                // empty and only disposes the form before the database is read.
                using (Form1 lfrm = new Form1(lstrPath, llngImpRecId, 2, lstrServer, "oit_demo", "", ""))
                {
                }
                using (SqlConnection lcon = new SqlConnection("Data Source=" + lstrServer + "; Initial Catalog=oit_demo; Integrated Security=SSPI"))
                {
                    lcon.Open();
                    SqlCommand lcom = new SqlCommand("select att_value, att_type, att_id from oit_imp_temp where imp_rec_id = @id order by att_id", lcon);
                    lcom.Parameters.AddWithValue("@id", llngImpRecId);
                    using (SqlDataReader lrdr = lcom.ExecuteReader())
                    {
                        Assert.True(lrdr.Read());
                        // The third field "Smith, John" is quoted and contains a comma, so it must
                        // arrive as one value and not be split at that comma.
                        Assert.Equal("Smith, John", lrdr["att_value"]);
                        Assert.Equal("FOLDER_NAME", lrdr["att_type"]);
                        Assert.True(lrdr.Read());
                        Assert.Equal("A2", lrdr["att_id"].ToString());
                        // Exactly two rows, one per CSV line; a third row would mean a line was
                        // inserted twice or split.
                        Assert.False(lrdr.Read());
                    }
                }
            }
            finally { File.Delete(lstrPath); }
        }
    }
}
