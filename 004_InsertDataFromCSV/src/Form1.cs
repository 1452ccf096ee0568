/*
 * Imports a CSV file into the oit_imp_temp table. The constructor does all the work before the
 * window is shown: it builds a connection string, opens the connection and inserts every CSV row
 * under one transaction. The Load handler then closes the form at once. Errors are shown in a
 * message box, and a failure part way through rolls back every row of the run.
 */
using System;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace InsertDataFromCSV
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Must be set before InsertCsvValue runs, because the import reads the path from this
        /// field.
        /// </summary>
        string FilePath;
        public Form1(string path, long ImpRecId, int InterfaceType,string Servername,string DBname, string UserID, string Password)
        {
            InitializeComponent();

            FilePath = path;
            
                // Runs inside the constructor, so the import is finished before Load fires and
                // closes the form.
                InsertCsvValue(ImpRecId,InterfaceType,Servername,DBname,UserID,Password);
        }

        private void InsertCsvValue(long ImpRecId,int InterfaceType, string Servername, string DBname, string UserID, string Password)
        {
            string connectionString;
            // A blank or whitespace-only user ID, such as "  ", trims to length 0 and selects
            // Windows integrated security; otherwise SQL login credentials are used.
            if (UserID.Trim().Length == 0)
            {
                connectionString = @"Data Source = " + Servername + "; Initial Catalog = " + DBname + "; Integrated Security = SSPI";
            }
            else
            {
                connectionString = @"Data Source=" + Servername + "; Initial Catalog=" + DBname + "; Persist Security Info=True; User ID=" + UserID + "; Password=" + Password;
            }

            SqlConnection sourCon = new SqlConnection(connectionString);

            try
            {
                sourCon.Open();
            }
            catch (Exception ex)

            {
                // If the connection fails to open, nothing has been written, so the method reports
                // the error, disposes the connection and returns.
                System.Windows.Forms.MessageBox.Show(ex.Message, "InsertCsvValue Open Connection");
                sourCon.Dispose();
                return;
            }

           

            // A single transaction covers every row, so the file is committed whole or not at all.
            SqlTransaction transaction = sourCon.BeginTransaction();

            try
            {
                 CSVFile source = new CSVFile(FilePath.Trim());

                for (int i = 0 ; i <source.Rows.Count ; i ++)
                   
                {
                    // Type 1 inserts fields 0 to 3; type 2 also writes field 4 as att_id. Any
                    // other value inserts nothing but still commits.
                    if (InterfaceType == 1)
                    {
                        SqlCommand cmd = new SqlCommand("INSERT INTO oit_imp_temp(imp_rec_id,identity_col,att_type, att_catg, att_value) VALUES(@imp_rec_id,@identity_col,@att_type, @att_catg, @att_value)", sourCon, transaction);
                        cmd.Parameters.AddWithValue("@imp_rec_id", ImpRecId);
                        cmd.Parameters.AddWithValue("@identity_col", source.Rows[i].Fields[0]);
                        // Fields are mapped by position: field 1 goes to att_catg and field 3 to
                        // att_type, which is not the column order of the INSERT.
                        cmd.Parameters.AddWithValue("@att_catg", source.Rows[i].Fields[1]);
                        cmd.Parameters.AddWithValue("@att_value", source.Rows[i].Fields[2]);
                        cmd.Parameters.AddWithValue("@att_type", source.Rows[i].Fields[3]);
                        cmd.ExecuteNonQuery();
                    }
                    else if (InterfaceType == 2)
                    {
                        SqlCommand cmd = new SqlCommand("INSERT INTO oit_imp_temp(imp_rec_id, identity_col, att_type, att_catg, att_value, att_id) VALUES(@imp_rec_id, @identity_col, @att_type, @att_catg, @att_value, @att_id)", sourCon, transaction);
                        cmd.Parameters.AddWithValue("@imp_rec_id", ImpRecId);
                        cmd.Parameters.AddWithValue("@identity_col", source.Rows[i].Fields[0]);
                        cmd.Parameters.AddWithValue("@att_catg", source.Rows[i].Fields[1]);
                        cmd.Parameters.AddWithValue("@att_value", source.Rows[i].Fields[2]);
                        cmd.Parameters.AddWithValue("@att_type", source.Rows[i].Fields[3]);
                        cmd.Parameters.AddWithValue("@att_id", source.Rows[i].Fields[4]);
                        cmd.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Any exception from reading the file or from an insert lands here and undoes the
                // rows already inserted in this run.
                transaction.Rollback();
                System.Windows.Forms.MessageBox.Show(ex.Message, "InsertCsvValue");                
            }
            finally
            {
                // Runs on both the commit and the rollback paths, so the connection is released
                // either way.
                sourCon.Dispose();
            }                      
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The form never stays open, because the import has already run by the time Load
            // fires.
            this.Close();
        }
    }
}
