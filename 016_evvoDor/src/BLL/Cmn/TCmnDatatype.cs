// System References
using System;
using System.Data.SqlClient;
using static evvoDor.nordetraCompany;

namespace evvoDor.BLL.Cmn
{
    /// <summary>
    /// Datatypes of attributes and domains. Values are kept for String (2), Numeric (3),
    /// Character (4) and Date (6); domain values only for the first three.
    /// </summary>
    public class TCmnDatatype
    {
        /// <summary>
        /// Ends in a space so the WHERE or ORDER BY text each method appends joins on as its own
        /// clause; every query returns the two columns in ascending Datatype_id.
        /// </summary>
        private const string SelectDatatype = "SELECT Datatype_id, Datatype_name FROM TCmnDatatype ";

        /// <summary>
        /// Each method fills a fresh table through FillByCommand with the same Com_id, connection
        /// and transaction, and differs only in the appended clause; this one applies no filter.
        /// </summary>
        public static TCmnDatatypeDataTable GetData(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            return FillByCommand(new TCmnDatatypeDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDatatype + "ORDER BY Datatype_id");
        }

        public static TCmnDatatypeDataTable GetDataEligibleForDmn(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            return FillByCommand(new TCmnDatatypeDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDatatype + "WHERE Datatype_id IN (2, 3, 4) ORDER BY Datatype_id");
        }

        /// <summary>
        /// Same filter as GetDataEligibleForDmn, plus Date (6).
        /// </summary>
        public static TCmnDatatypeDataTable GetDataEligibleForAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            return FillByCommand(new TCmnDatatypeDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDatatype + "WHERE Datatype_id IN (2, 3, 4, 6) ORDER BY Datatype_id");
        }
    }
}
