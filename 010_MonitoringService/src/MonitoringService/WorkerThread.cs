/*
 * Takes file paths from a shared queue in an endless loop and hands each one to a handler chosen
 * by myType and MonitoringService.MonitoringType. The handlers insert plain data files, insert
 * data files described by an XML file, pass native XML through, or transform XML with the folder's
 * stylesheet and run the result as operations. A handler polls until the file opens for reading,
 * looks up the watched folder's row in SQL Server and calls a VELTEVIKSecurity method. It then
 * deletes the file, or moves or copies it into success or errorfiles. Failures raise short-code
 * exceptions, which catch blocks expand into text for mail and for the veltevikEventLog event log.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Collections.Generic;

namespace MonitoringService
{

    /// <summary>
    /// One instance serves one queue: code that adds paths to mQ and the thread running myProcess
    /// share it. myProcess reads myType only once, at entry, so myType must be set before that
    /// call.
    /// </summary>
    public class WorkerThread
    {
        /// <summary>
        /// Static, so the value is shared by every WorkerThread in the process.
        /// </summary>
        public static string ostrDatabaseServer=null;
        /// <summary>
        /// The three mail settings are static and shared by all instances. A message is attempted
        /// only when ostrErrorEmailFrom, ostrErrorEmailTo and ostrSmtpServer are all non-null, so
        /// leaving any one of them null leaves only event-log entries.
        /// </summary>
        public static string ostrErrorEmailFrom=null;
        public static string ostrErrorEmailTo=null;
        public static string ostrSmtpServer=null;
        /// <summary>
        /// Minutes since the file's last write during which ProcessNativeXmlFile2 re-queues a file
        /// whose reply says the data file was not found or has size 0.
        /// </summary>
        public static int dataFileWaitTime=30;
        /// <summary>
        /// Minutes since the source's last write during which ConvertTrdToVELTEVIKXml2 re-queues a
        /// file whose operations stopped on a missing insert file; 1440 minutes is 24 hours. After
        /// that, the source, the failed operation number and the transformed copy go to errorfiles.
        /// </summary>
        public static int XMLdataFileWaitTime=1440;

        /// <summary>
        /// Chooses the loop in myProcess, which recognises only the four values it tests. Any other
        /// value, null included, makes myProcess return at once without taking anything from mQ.
        /// </summary>
        public string myType;
        /// <summary>
        /// Holds full file paths as strings. The queue is synchronized: each Enqueue, Dequeue and
        /// Count takes its SyncRoot, which the watcher events lock to add a path, so adding from
        /// the watcher threads is safe while this thread takes paths under lock(mQ).
        /// </summary>
        public Queue mQ = Queue.Synchronized(new Queue());

        //Monitoring Operations
        private string GetParam(string ParamId, System.Collections.ArrayList cmdIds,System.Collections.ArrayList cmdValues)
        {
            // Looks a parameter up by name among the child element names collected for one
            // operation. ArrayList.IndexOf compares with Equals, so the match is exact and
            // case-sensitive, and when a name is repeated the first one wins. Example: ids
            // [EntityId, KeywordId] with values [42, null]; asking for "KeywordId" gives null, the
            // same result as asking for an absent "Foo".
            int indx = cmdIds.IndexOf(ParamId);
            if (indx > -1)
            {
                // cmdIds and cmdValues are parallel lists, so the same index is valid in both;
                // ConvertTrdToVELTEVIKXml keeps them the same length.
                return (string)cmdValues[indx];
            }
            else
            {
                // Callers cannot tell an absent parameter from one whose element had no text; both
                // come back null and meet the same null-or-empty checks.
                return null;
            }
        }

        /// <summary>
        /// Refuses a name that contains any of the nine characters \ / : * ? " &lt; &gt; |, which
        /// Windows does not allow in file or folder names. Nothing else is checked, so an empty
        /// string or a name made only of spaces returns true. A null argument throws at the first
        /// IndexOf.
        /// </summary>
        private bool FolderNameIsValid(string lstrTmp)
        {
            if ((lstrTmp.IndexOf('\\')>-1) ||
                (lstrTmp.IndexOf('/')>-1) ||
                (lstrTmp.IndexOf(':')>-1) ||
                (lstrTmp.IndexOf('*')>-1) ||
                (lstrTmp.IndexOf('?')>-1) ||
                (lstrTmp.IndexOf('"')>-1) ||
                (lstrTmp.IndexOf('<')>-1) ||
                (lstrTmp.IndexOf('>')>-1) ||
                (lstrTmp.IndexOf('|')>-1)) 
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Joins a file name taken from an input file's contents to a folder and returns the
        /// absolute path. It throws a plain Exception when the result would fall outside that
        /// folder. That message is neither "1" nor "2", so the catch blocks in ProcessOITXMLFile
        /// and ProcessOITXMLFile2 mail and log it under their generic error text.
        /// </summary>
        private string CombineWithinFolder(string lstrFolder, string lstrFileNm)
        {
            // The folder is normalised to end in exactly one separator before the prefix test.
            // Without that, "C:\in" would also accept "C:\inbox\x". Example: folder "C:\in\Data
            // Files" plus name "..\a.txt" resolves to "C:\in\a.txt", which does not start with
            // "C:\in\Data Files\" and so throws. The backslashes the callers join with become the
            // system's separator (the same on Windows), so both paths are compared in one form.
            char lchrSep = System.IO.Path.DirectorySeparatorChar;
            string lstrFullFolder = System.IO.Path.GetFullPath(lstrFolder.Replace('\\', lchrSep)).TrimEnd(lchrSep) + lchrSep;
            string lstrFullPath = System.IO.Path.GetFullPath(lstrFullFolder + lstrFileNm.Replace('\\', lchrSep));
            // OrdinalIgnoreCase matches Windows' case-insensitive names, so "c:\IN\Data
            // Files\a.txt" still counts as inside "C:\in\Data Files\".
            if (!lstrFullPath.StartsWith(lstrFullFolder, StringComparison.OrdinalIgnoreCase))
            {
                // The message quotes the name and the folder as they were given, not their
                // resolved forms.
                throw new Exception("File name <" + lstrFileNm + "> leads outside folder <" + lstrFolder + ">");
            }
            return lstrFullPath;
        }

        /// <summary>
        /// Carries out one operation read from a transformed file. It returns "true", or the string
        /// returned by the matching VELTEVIKSecurity method, or, after an exception, a text that
        /// starts "Error:&lt;MonitoringService.InvokeOperation&gt;". Over one connection it
        /// resolves the active folder row, the database mapping, the entity type and the active
        /// push-details row, and only then dispatches on operation. Each failed check throws an
        /// Exception whose message is a code, and the catch turns that code into an explanation.
        /// trdxml appears only in the messages.
        /// </summary>
        private string InvokeOperation(string trdxml, string oitxml, string operation,
                      string WindowsFolder, System.Collections.ArrayList cmdIds,
                      System.Collections.ArrayList cmdValues)
        {
            // The same literal is passed as the first argument of every VELTEVIKSecurity call in
            // this method.
            string veltevikPass = "CERTIFICATION_KEY_PLACEHOLDER";
            // Stays "true" unless a branch stores a reply or the catch replaces it; the caller
            // compares against exactly "true".
            String retValStr = "true";
            // Set before the mapping lookup so that the catch can name the looked-up database in
            // code "5", code "7" and the parameter-check messages.
            String DbNm = null;
            // Read from the folder row, so it is still 0 only when code "1" is thrown. The
            // messages for "5" and "6" print it, and those for "7" onward use it to fetch the
            // application's name.
            int trdapp_id = 0;
            // Kept outside the try so that the catch can print the entity type that was looked up.
            String EntityType = null;
            // Declared outside the try so that the catch, which may run more queries on it, and
            // the finally, which closes it, can both reach it.
            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                //Read the the Data Flow corresponding to the Windows Folder, among the Flows under this Application
                String strSQLSelect = "select WinFld_id, Com_id, Usr_id, WinFld_dbfromxml, rec_id, trdapp_id, cast(winfld_nmpath as varchar(2000)) as winfld_nmpath, winfld_isactive from winfld_windowsfolders where (cast(WinFld_nmpath as varchar(2000)) = @WindowsFolder)and(winfld_isactive = 1)";

                // Each connection opened in this file is built from these same arguments; it is
                // opened per call and closed in finally.
                string strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                myConnection.Open();

                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                // Callers pass FileInfo.DirectoryName, which has no trailing separator. The path
                // must equal the stored WinFld_nmpath text as SQL Server compares it, so a
                // trailing separator or a different spelling finds no row.
                myCommand.Parameters.AddWithValue("@WindowsFolder", WindowsFolder);
                System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                // Only the first matching row is read; if several active rows share the path, the
                // others are ignored.
                if (myReader.Read() == false)
                {
                    myReader.Close();
                    // Code "1": no active folder row. Its message names only the file and the
                    // folder, because trdapp_id is not known yet.
                    System.Exception my0Exception = new Exception("1");
                    throw my0Exception;        
                }
                trdapp_id = Convert.ToInt32(myReader["trdapp_id"]);
                int WinFldr_id = Convert.ToInt32(myReader["winfld_id"]);
                //Determine whether Database is in XML or Pull Utility
                if (myReader.IsDBNull(3))
                {
                    //WinFldr_dbfromxml is NULL
                    myReader.Close();
                    Exception myNullDbException = new Exception("2");
                    throw myNullDbException;
                }
                // True means the database name must come from the operation's Db parameter. False
                // means any Db supplied is dropped and the "Any Database" mapping is used.
                bool myDb_fromxml = Convert.ToBoolean(myReader["winfld_dbfromxml"]);
                myReader.Close();
                String Db;
                Db = GetParam("Db", cmdIds, cmdValues);
                // Decision table: flag true with Db leads to that mapping; flag true without Db
                // throws code "3"; flag false, with or without Db, leads to "Any Database".
                // Example: flag false and Db "Sales" give DbNm "Any Database".
                if (myDb_fromxml==true && Db==null)
                {
                    Exception myNullDbException = new Exception("3");
                    throw myNullDbException;
                }
                if (myDb_fromxml == false && Db!=null)
                {
                    Db = null;
                }
                if (Db == null)
                {
                    DbNm = "Any Database";
                    strSQLSelect = "select * from trdprtydb_dbmappings where (trdapp_id =" + trdapp_id +
                            ") and (trdprtydb_nm = 'Any Database')";
                }
                else
                {
                    DbNm = Db;
                    strSQLSelect = "select * from trdprtydb_dbmappings where (trdapp_id =" + trdapp_id +
                        ") and (trdprtydb_nm = @Db)";
                    }
                myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                myCommand.Parameters.AddWithValue("@Db", DbNm);
                myReader = myCommand.ExecuteReader();
                // Code "5": this application has no mapping row with that database name.
                if (myReader.Read() == false)
                {
                    myReader.Close();
                    Exception myDbDneException = new Exception("5");
                    throw myDbDneException;
                }
                // Only trdprtydb_id is taken from the mapping row; together with the folder,
                // application and entity ids it keys the push-details lookup below.
                int Db_id = Convert.ToInt32(myReader["trdprtydb_id"]);
                myReader.Close();

                // EntityType is required by the lookup below. When nothing matches, code "6" names
                // the type and the application id.
                string lstrEntityType=GetParam("EntityType", cmdIds, cmdValues);
                EntityType = lstrEntityType;
                strSQLSelect = "select * from trdety_trdentity where (trdapp_id =" + trdapp_id +
                    ") and (trdety_nm = @EntityType)";
                myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                myCommand.Parameters.AddWithValue("@EntityType", lstrEntityType);
                myReader = myCommand.ExecuteReader();
                if (myReader.Read() == false)
                {
                    myReader.Close();
                    Exception myEtyDneException = new Exception("6");
                    throw myEtyDneException;
                }
                int Ety_id = Convert.ToInt32(myReader["trdety_id"]);
                myReader.Close();

                //Get Pull info
                strSQLSelect = "select winfld_id, trdapp_id, trdety_id, trdprtydb_id, com_id, rec_id, pshdtls_rec_id_tmplt, pshdtls_fldclr, imp_rec_id, pshdtls_isactive from pshdtls_pushdetails where  (winfld_id = {0})and(trdapp_id={1})and(trdety_id={2})and(trdprtydb_id={3})and(pshdtls_isactive=1)";
                // The four ids are ints, so string.Format writes them as plain numbers. Example:
                // folder 3, application 12, entity 5 and database 9 give "(winfld_id =
                // 3)and(trdapp_id=12)and(trdety_id=5)and(trdprtydb_id=9)".
                strSQLSelect = string.Format(strSQLSelect, WinFldr_id, trdapp_id, Ety_id, Db_id);
                myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                myReader = myCommand.ExecuteReader();
                // Code "7": no active push-details row exists for that combination. Its message
                // lists the application name, folder, entity type and database, so the missing row
                // can be identified.
                if (myReader.Read() == false)
                {
                    myReader.Close();
                    Exception myPullDneException = new System.Exception("7");
                    throw myPullDneException;
                }
                // imp_id and com_id go into every operation call below; Folder_id goes only into
                // the three folder operations.
                int imp_id = Convert.ToInt32(myReader["imp_rec_id"]);
                int com_id = Convert.ToInt32(myReader["com_id"]);
                int Folder_id = Convert.ToInt32(myReader["rec_id"]);
                int XsltTmplt_id = 0;
                // Column 6 is pshdtls_rec_id_tmplt (0 is winfld_id, up to 5, rec_id). When it is
                // NULL, XsltTmplt_id stays 0, and that 0 is what CreateModifyFolder_For_Entity
                // receives.
                if (!myReader.IsDBNull(6))
                {
                    XsltTmplt_id = Convert.ToInt32(myReader["pshdtls_rec_id_tmplt"]);
                }
                // Unlike the template id, this column has no NULL test. A NULL makes
                // Convert.ToInt32 throw, and the catch then returns the prefix followed by the
                // cast error's own text.
                int Dsp_id = Convert.ToInt32(myReader["pshdtls_fldclr"]);
                myReader.Close();

                // Operation names are compared case-sensitively with ==, so
                // "deletefolder_for_entity" falls through to the final else and code "14".
                if (operation == "DeleteFolder_For_Entity")
                {
                    string lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    // Code "8" covers a missing or empty EntityId in every branch, and also a
                    // missing EntityIdOld in ChangeEntityId.
                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    // Each branch creates its own VELTEVIKSecurity object and disposes of it right
                    // after its one call. If the call throws, Dispose is skipped and the exception
                    // goes to the catch.
                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // The reply is returned as it is. The caller stops at anything other than
                    // "true" and treats a reply of six or more characters starting "Error:" as a
                    // reported failure.
                    retValStr = myVeltevikSecurity.DeleteFolder_For_Entity(veltevikPass, imp_id, com_id, 1, Folder_id, lstrEntityId, true);
                    myVeltevikSecurity.Dispose();
                }
   
                else if (operation == "CreateModifyFolder_For_Entity")
                {
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    String FolderName = GetParam("FolderName", cmdIds, cmdValues);
                    // MarkAsKeyword is checked after FolderName, so a request missing both reports
                    // only code "9".
                    String MarkAsKeyword = GetParam("MarkAsKeyword", cmdIds, cmdValues);

                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    if (FolderName == null || FolderName == "")
                    {
                        Exception myNameDneException = new System.Exception("9");
                        throw myNameDneException;
                    }
                    // The check runs only after the name is known to be non-empty. A name
                    // containing any character that FolderNameIsValid refuses stops with code "25"
                    // before the call.
                    if (FolderNameIsValid(FolderName) == false)
                    {
                        Exception myNameInvalidException = new System.Exception("25");
                        throw myNameInvalidException;
                    }

                    if (MarkAsKeyword == null || MarkAsKeyword == "")
                    {
                        Exception myNameDneException = new System.Exception("10");
                        throw myNameDneException;
                    }
                    // After trimming, only "1" or "0" is accepted: " 1 " passes, while "true",
                    // "yes" or "2" give code "11".
                    if (!(MarkAsKeyword.Trim() == "1") && !(MarkAsKeyword.Trim() == "0"))
                    {
                        Exception myNameDneException = new System.Exception("11");
                        throw myNameDneException;
                    }
                    bool myMarkAsKeyword;
                    if (MarkAsKeyword.Trim() == "1")
                    {
                        myMarkAsKeyword = true;
                    }
                    else
                    {
                        myMarkAsKeyword = false;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // XsltTmplt_id and Dsp_id come from the push-details row, not from the
                    // operation's parameters.
                    retValStr = myVeltevikSecurity.CreateModifyFolder_For_Entity(veltevikPass, imp_id, com_id, 1, Folder_id, lstrEntityId, FolderName, XsltTmplt_id, Dsp_id, myMarkAsKeyword, true);
                    myVeltevikSecurity.Dispose();
                }
                else if (operation == "CreateModifyFolder_For_Attribute")
                {
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    // AttributeIdPath is passed on without any check.
                    String lstrAttrValuePath = GetParam("AttributeValuePath", cmdIds, cmdValues);
                    String lstrAttrIdPath = GetParam("AttributeIdPath", cmdIds, cmdValues);
                    String MarkAsKeyword = GetParam("MarkAsKeyword", cmdIds, cmdValues);

                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }

                    // AttributeValuePath is only tested for forbidden characters. When it is
                    // absent, FolderNameIsValid receives null and throws, and the catch reports
                    // that exception's own message instead of a numbered code.
                    if (FolderNameIsValid(lstrAttrValuePath) == false)
                    {
                        Exception myNameInvalidException = new System.Exception("26");
                        throw myNameInvalidException;
                    }

                    if (MarkAsKeyword == null || MarkAsKeyword == "")
                    {
                        Exception myNameDneException = new System.Exception("10");
                        throw myNameDneException;
                    }
                    // Same 1-or-0 rule as in CreateModifyFolder_For_Entity.
                    if (!(MarkAsKeyword.Trim() == "1") && !(MarkAsKeyword.Trim() == "0"))
                    {
                        Exception myNameDneException = new System.Exception("11");
                        throw myNameDneException;
                    }
                    bool myMarkAsKeyword;
                    if (MarkAsKeyword.Trim() == "1")
                    {
                        myMarkAsKeyword = true;
                    }
                    else
                    {
                        myMarkAsKeyword = false;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // Dsp_id is passed here, but the template id is not.
                    retValStr = myVeltevikSecurity.CreateModifyFolder_For_Attribute(veltevikPass, imp_id, com_id, 1, Folder_id, lstrEntityId, lstrAttrIdPath, lstrAttrValuePath, Dsp_id, myMarkAsKeyword, true);
                    myVeltevikSecurity.Dispose();
                }
                else if (operation == "ChangeEntityId")
                {
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    // Both the new and the old id must be non-empty. Either one missing reports
                    // code "8", so the message does not say which of the two was absent.
                    String lstrEntityIdOld = GetParam("EntityIdOld", cmdIds, cmdValues);
                    
                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    if (lstrEntityIdOld == null || lstrEntityIdOld == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // The old id comes before the new id in this call, the reverse of the order in
                    // which the parameters are read above.
                    retValStr = myVeltevikSecurity.ChangeEntityId(veltevikPass, imp_id, com_id, 1, lstrEntityIdOld, lstrEntityId, true);
                    myVeltevikSecurity.Dispose();
                }
                else if (operation == "ChangeAttributeId")
                {
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    String lstrCatgValue = GetParam("CategoryValue", cmdIds, cmdValues);
                    String lstrAttributeId = GetParam("AttributeId", cmdIds, cmdValues);
                    // Either attribute id missing reports code "13".
                    String lstrAttributeIdOld = GetParam("AttributeIdOld", cmdIds, cmdValues);

                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    if (lstrCatgValue == null || lstrCatgValue == "")
                    {
                        Exception myCategoryDneException = new System.Exception("12");
                        throw myCategoryDneException;
                    }
                    if (lstrAttributeId == null || lstrAttributeId == "")
                    {
                        Exception myKeywordDneException = new System.Exception("13");
                        throw myKeywordDneException;
                    }
                    if (lstrAttributeIdOld == null || lstrAttributeIdOld == "")
                    {
                        Exception myKeywordDneException = new System.Exception("13");
                        throw myKeywordDneException;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // As in ChangeEntityId, the old attribute id comes before the new one.
                    retValStr = myVeltevikSecurity.ChangeAttributeId(veltevikPass, imp_id, com_id, 1, lstrEntityId, lstrCatgValue, lstrAttributeIdOld, lstrAttributeId, true);
                    myVeltevikSecurity.Dispose();
                }
                else if (operation == "ChangeAttributeIdAndAddKeywordToDomain")
                {
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    String lstrCatgValue = GetParam("CategoryValue", cmdIds, cmdValues);
                    // KeywordValue is checked between CategoryValue and the two attribute ids, and
                    // has its own code "12.2".
                    String lstrValue = GetParam("KeywordValue", cmdIds, cmdValues);
                    String lstrAttributeId = GetParam("AttributeId", cmdIds, cmdValues);                    
                    String lstrAttributeIdOld = GetParam("AttributeIdOld", cmdIds, cmdValues);

                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    if (lstrCatgValue == null || lstrCatgValue == "")
                    {
                        Exception myCategoryDneException = new System.Exception("12");
                        throw myCategoryDneException;
                    }
                    if (lstrValue == null || lstrValue == "")
                    {
                        Exception myKeywordDneException = new System.Exception("12.2");
                        throw myKeywordDneException;
                    }
                    if (lstrAttributeId == null || lstrAttributeId == "")
                    {
                        Exception myKeywordDneException = new System.Exception("13");
                        throw myKeywordDneException;
                    }
                    if (lstrAttributeIdOld == null || lstrAttributeIdOld == "")
                    {
                        Exception myKeywordDneException = new System.Exception("13");
                        throw myKeywordDneException;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // KeywordValue is passed last, after the new attribute id.
                    retValStr = myVeltevikSecurity.ChangeAttributeIdAndAddKeywordToDomain(veltevikPass, imp_id, com_id, 1, lstrEntityId, lstrCatgValue, lstrAttributeIdOld, lstrAttributeId, lstrValue, true);
                    myVeltevikSecurity.Dispose();
                }
                else if (operation == "AttachModifyKeyword")
                {
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    // KeywordId is passed without a check and is null when its element is absent
                    // or has no text.
                    String lstrKeywordId = GetParam("KeywordId", cmdIds, cmdValues);
                    String lstrCategoryValue = GetParam("CategoryValue", cmdIds, cmdValues);
                    String lstrKeywordValue = GetParam("KeywordValue", cmdIds, cmdValues);

                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    if (lstrCategoryValue == null || lstrCategoryValue == "")
                    {
                        Exception myCategoryDneException = new System.Exception("12");
                        throw myCategoryDneException;
                    }
                    // A missing KeywordValue reports code "13".
                    if (lstrKeywordValue == null || lstrKeywordValue == "")
                    {
                        Exception myKeywordDneException = new System.Exception("13");
                        throw myKeywordDneException;
                    }
                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    retValStr = myVeltevikSecurity.AttachModifyKeyword(veltevikPass, imp_id, com_id, 1, lstrEntityId, lstrKeywordId, lstrCategoryValue, lstrKeywordValue, true);
                    myVeltevikSecurity.Dispose();
                }                
                else if (operation == "AddKeywordToDomain")
                {
                    // Apart from the method called, this branch has the same parameters and checks
                    // as AttachModifyKeyword.
                    String lstrEntityId = GetParam("EntityId", cmdIds, cmdValues);
                    String lstrKeywordId = GetParam("KeywordId", cmdIds, cmdValues);
                    String lstrCategoryValue = GetParam("CategoryValue", cmdIds, cmdValues);
                    String lstrKeywordValue = GetParam("KeywordValue", cmdIds, cmdValues);

                    if (lstrEntityId == null || lstrEntityId == "")
                    {
                        Exception myEtyDneException = new System.Exception("8");
                        throw myEtyDneException;
                    }
                    if (lstrCategoryValue == null || lstrCategoryValue == "")
                    {
                        Exception myCategoryDneException = new System.Exception("12");
                        throw myCategoryDneException;
                    }
                    if (lstrKeywordValue == null || lstrKeywordValue == "")
                    {
                        Exception myKeywordDneException = new System.Exception("13");
                        throw myKeywordDneException;
                    }
                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    retValStr = myVeltevikSecurity.AddKeywordToDomain(veltevikPass, imp_id, com_id, 1, lstrEntityId, lstrKeywordId, lstrCategoryValue, lstrKeywordValue, true);
                    myVeltevikSecurity.Dispose();
                }
                else
                {
                    // Code "14": the operation's element name matches none of the eight names
                    // above. It is reached only after the folder, database, entity-type and
                    // push-details lookups have all succeeded, so an unknown operation with a bad
                    // entity type reports "6" instead.
                    Exception myUnrecognizedOperationException = new System.Exception("14");
                    throw myUnrecognizedOperationException;        
                }
            }
            catch (Exception myException)
            {
                // Every error reply starts with this prefix followed by the code or the
                // exception's message. A database or conversion exception carries no code, so
                // nothing more is added to it. Example: code "6" gives
                // "Error:<MonitoringService.InvokeOperation>6:Cannot process operation in file
                // <...".
                retValStr = "Error:<MonitoringService.InvokeOperation>" + myException.Message;
                if (myException.Message == "1")
                {
                    retValStr = retValStr + ":" + "Cannot process file <" + trdxml + "> because Windows Folder <" +
                        WindowsFolder + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + WindowsFolder + "> needs to be reconfigured in Monitoring Configurator";
                }

                if (myException.Message == "2")
                {
                    retValStr = retValStr + ":" + "Cannot process file <" + trdxml + "> because Windows Folder <" +
                        WindowsFolder + "> is not configured for XML-Files.\n" +
                        "Corrective Measure:Windows Folder <" + WindowsFolder + "> needs to be reconfigured in Monitoring Configurator";
                }

                if (myException.Message == "3")
                {
                    retValStr = retValStr + ":" + "Cannot process operation in file<" + trdxml + "> because Windows Folder <" +
                        WindowsFolder + "> is configured so that Database comes from XML-Files, but Database is not provided in XML\n" +
                        "Corrective Measure:Windows Folder <" + WindowsFolder + "> needs to be reconfigured in Monitoring Configurator";
                }
                // The message carries the numeric application id, because the application's name
                // is not fetched for this code.
                if (myException.Message == "5")
                {
                    retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because Database <" +
                        DbNm + "> does not exist for the application <" + trdapp_id + ">\n";
                    retValStr = retValStr + "Corrective Measure: Databases of application <" + trdapp_id +
                        "> needs to be reconfigured in Monitoring Configurator";

                }
                if (myException.Message == "6")
                {
                    retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because Third Party Entity-Type <" +
                        EntityType + "> does not exist for the application <" + trdapp_id + ">\n";
                    retValStr = retValStr +
                        "Corrective Measure: Entity Types associated with application <" + trdapp_id +
                        "> needs to be reconfigured in Monitoring Configurator";

                }
                // The connection opened in the try is still open here, because finally runs only
                // after the catch ends. That lets the application's name be read over it.
                if (myException.Message == "7")
                {
                    String myAppNm = null;
                    // trdapp_id is an int here, so the query text holds only its digits.
                    String strSQLSelectApp = "select trdapp_id, trdapp_nm from trdapp_trdapplication where (trdapp_id = " + trdapp_id +")";
                    System.Data.SqlClient.SqlCommand myCommandApp = new System.Data.SqlClient.SqlCommand(strSQLSelectApp, myConnection, null);
                    System.Data.SqlClient.SqlDataReader myReaderApp =myCommandApp.ExecuteReader();
                    myReaderApp.Read();
                    myAppNm= myReaderApp["trdapp_nm"].ToString();
                    myReaderApp.Close();
                    retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml +
                        "> because associated pull does not exist or is inactive for the application\n";
                    // Tabs line up the labelled values in the mailed and logged text. EntityType
                    // and DbNm print as nothing between the angle brackets while they are still
                    // null.
                    retValStr = retValStr + "Application::\t\t\t<" + myAppNm + ">\n";
                    retValStr = retValStr + "WindowsFolder::\t\t\t<" + WindowsFolder + ">\n";
                    retValStr = retValStr + "EntityType::\t\t\t<" + EntityType + ">\n";
                    retValStr = retValStr + "Database::\t\t\t<" + DbNm + ">\n";
                }
                // The parameter-check codes share one name lookup and the same four labelled
                // lines; each code adds only its own sentence.
                if ((myException.Message == "8") || 
                    (myException.Message == "9") ||
                    (myException.Message == "10") ||
                    (myException.Message == "11") ||
                    (myException.Message == "12") ||
                    (myException.Message == "12.2") ||
                    (myException.Message == "13") ||
                    (myException.Message == "14") ||
                    (myException.Message == "25") ||
                    (myException.Message == "26")
                    )
                {
                    String myAppNm = null;
                    String strSQLSelectApp = "select trdapp_id, trdapp_nm from trdapp_trdapplication where (trdapp_id = " + trdapp_id + ")";
                    System.Data.SqlClient.SqlCommand myCommandApp = new System.Data.SqlClient.SqlCommand(strSQLSelectApp, myConnection, null);
                    System.Data.SqlClient.SqlDataReader myReaderApp = myCommandApp.ExecuteReader();
                    myReaderApp.Read();
                    myAppNm = myReaderApp["trdapp_nm"].ToString();
                    myReaderApp.Close();
                    if (myException.Message == "8")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because EntityId is not supplied\n";
                    }
                    if (myException.Message == "9")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because FolderName is not supplied\n";
                    }
                    if (myException.Message == "10")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because MarkAsKeyword is not supplied\n";
                    }
                    if (myException.Message == "11")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because MarkAsKeyword has illegal value\n";
                    }
                    if (myException.Message == "12")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because CategoryValue is not supplied\n";
                    }
                    if (myException.Message == "12.2")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because KeywordValue is not supplied\n";
                    }
                    if (myException.Message == "13")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because KeywordValue is not supplied\n";
                    }
                    if (myException.Message == "14")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because Operation is not a valid operation\n";
                    }
                    // Codes "25" and "26" produce the same sentence. They differ only in the code
                    // kept in the prefix, which shows whether a folder name or an attribute value
                    // path was refused.
                    if (myException.Message == "25")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because FolderName contains special chararcters\n";
                    }
                    if (myException.Message == "26")
                    {
                        retValStr = retValStr + ":" + "Cannot process operation in file <" + trdxml + "> because FolderName contains special chararcters\n";
                    }

                    retValStr = retValStr + "Application::\t\t\t<" + myAppNm + ">\n";
                    retValStr = retValStr + "WindowsFolder::\t\t\t<" + WindowsFolder + ">\n";
                    retValStr = retValStr + "EntityType::\t\t\t<" + EntityType + ">\n";
                    retValStr = retValStr + "Database::\t\t\t<" + DbNm + ">\n";
                }
            }
            finally
            {
                // Runs on success and on every error path, after any queries made in the catch.
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }
            return retValStr;
        }     
        //End of Monitoring Operations

        private bool ConvertTrdToVELTEVIKXml(string lstrDir, string lstrFileNmPath)
        {
            // Transforms the source file with the folder's XSLT, then reads the result as a list
            // of operations and runs them one by one through InvokeOperation, stopping at the
            // first reply other than "true". It returns true only when every step succeeded.
            // Unless copying itself fails, the source is deleted at the end, after a copy to
            // success or, on failure, after a copy to errorfiles.
            bool retValBl = true;
            // Set once an operation returns anything but "true". The copy to errorfiles is made
            // only while it is still false, and only for an "Error:" reply.
            bool errorFileCreatedBl = false;
            string myStr = null;
            // Holds the path of the errorfiles or success copy. The catch tests it for null so
            // that it does not copy a source that the operation branch already saved.
            string lstrSavedFileNmPath = null;
            // Null until the transformed file's path is known, so the catch and the clean-up at
            // the end can tell whether there is a transformed file to copy or delete.
            string lstrVeltevikXmlFileNmPath=null;
            System.Data.SqlClient.SqlConnection myConnection = null;
            System.Xml.XmlWriter myXmlWriter = null;
            System.Xml.XmlTextReader myXmlReader = null;
            // True when any failure was reported or caught; the source is copied to success only
            // when it stays false.
            bool hasExceptionBl = false;

            try
            {
                string strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                myConnection.Open();

                //Read the Xsl Converter associated with the windows Folder

                String strSQLSelect = "select cast(winfld_xslt as varchar(2000)) as winfld_xslt from winfld_windowsfolders where (cast(WinFld_nmpath as varchar(2000)) = @Dir)and(WinFld_isactive = 1)";

                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                // Matched against the active folder row, as in InvokeOperation; no row gives code
                // "1".
                myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read() == false)
                {
                    myReader.Close();
                    System.Exception my0Exception = new System.Exception("1");
                    throw my0Exception;
                }
                // winfld_xslt holds the stylesheet location that Load receives below; a NULL
                // becomes an empty string through ToString.
                String lstrXSLFileName = myReader["winfld_xslt"].ToString();
                myReader.Close();
                
                //End Read the Xsl Converter
                 
                System.IO.Directory.CreateDirectory(lstrDir + "\\oitxml");
                // Name includes the extension, so the names built from it keep the source's full
                // name.
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                // Example: "orders.xml" becomes "oitxml\orders.xmlveltevik.xml"; the original
                // extension is kept inside the name.
                lstrVeltevikXmlFileNmPath = lstrDir + "\\oitxml\\" + myFileInfo.Name + "veltevik.xml";

                //XML Conversion
                XPathDocument myDocXPath = new XPathDocument(lstrFileNmPath);
                // The stylesheet is loaded again for every file; nothing is kept between calls.
                XslTransform oXslTransform = new System.Xml.Xsl.XslTransform();
                oXslTransform.Load(lstrXSLFileName);
                // A null encoding makes XmlTextWriter write UTF-8.
                myXmlWriter = new System.Xml.XmlTextWriter(lstrVeltevikXmlFileNmPath, null);
                oXslTransform.Transform(myDocXPath, null, myXmlWriter);
                // The writer must be closed before the reader below opens the same file, or the
                // output may be incomplete and the file still held. Setting it to null stops the
                // catch from closing it a second time.
                myXmlWriter.Close();
                myXmlWriter = null;

                myStr = null;
                // strOperation holds parameter names and strValue their values. They are parallel
                // lists, rebuilt for each operation, and GetParam relies on their indexes
                // matching.
                System.Collections.ArrayList strOperation = null;
                System.Collections.ArrayList strValue = null;

                myXmlReader = new XmlTextReader(lstrVeltevikXmlFileNmPath);
                // With WhitespaceHandling.None, indentation between elements is not returned as
                // nodes, so only elements, end tags and text reach the branches below.
                myXmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // Holds each InvokeOperation reply. The loop condition stops reading as soon as
                // one reply is not "true", so later operations never run.
                string retVal = "true";

                int Operation_nmbr = 0;

                // Example for
                // <VELTEVIK><ChangeEntityId><EntityId>7</EntityId><EntityIdOld>5</EntityIdOld></ChangeEntityId></VELTEVIK>:
                // the root is skipped by its name. ChangeEntityId at depth 1 starts a new
                // operation. Each child adds its name with a null value, which its text then
                // replaces, giving [EntityId, EntityIdOld] and [7, 5]. The end tag of
                // ChangeEntityId runs the operation.
                while ((myXmlReader.Read() == true) && (retVal == "true"))
                {
                    // Tested first, so any node named VELTEVIK, start or end tag at any depth, is
                    // passed over; the root and its end tag therefore trigger nothing.
                    if (myXmlReader.Name.ToString().CompareTo("VELTEVIK") == 0)
                    {
                        //return value does not get changed to false
                    }
                    else if (myXmlReader.NodeType == XmlNodeType.Element && myXmlReader.Depth == 1)
                    {
                        // The element's name is the operation name that InvokeOperation matches
                        // later.
                        myStr = myXmlReader.Name.ToString();
                        Operation_nmbr++;
                        strOperation = new System.Collections.ArrayList();
                        strValue = new System.Collections.ArrayList();
                    }
                    else if (myXmlReader.NodeType == XmlNodeType.Element && myXmlReader.Depth == 2)
                    {
                        // Names are trimmed. The null placeholder keeps both lists the same length
                        // when the element has no text.
                        strOperation.Add(myXmlReader.Name.Trim());
                        strValue.Add(null);
                    }
                    else if (myXmlReader.NodeType == XmlNodeType.Text)
                    {
                        // Text always replaces the value of the most recently added name. A text
                        // node before any parameter of an operation leaves nothing to remove, so
                        // the exception goes to the catch, which reports it as a transformation
                        // error.
                        strValue.RemoveAt(strValue.Count - 1);
                        strValue.Add(myXmlReader.Value.Trim());
                    }
                    else if (myXmlReader.NodeType == XmlNodeType.EndElement && myXmlReader.Depth == 1)
                    {                        
                        // Runs when the operation element closes, once all of its parameters are
                        // known. The original file path is passed for messages and the folder path
                        // for the lookups.
                        retVal = InvokeOperation(lstrFileNmPath, lstrVeltevikXmlFileNmPath, myStr, lstrDir, strOperation, strValue);
                        if (retVal != "true")
                        {
                            String myErrorStr = null;
                            FileInfo myFileInfoToBeSaved = null;
                            // Length > 5 guarantees the six characters that Substring takes. A
                            // reply that is not "true" but does not start with "Error:" skips the
                            // copy, mail and log here and is handled after the loop.
                            if ((retVal.Length > 5) && (retVal.Substring(0, 6) == "Error:"))
                            {
                                myFileInfoToBeSaved = new FileInfo(lstrFileNmPath);
                                if (errorFileCreatedBl == false)
                                {
                                    // The folder is created under the source's own directory;
                                    // CreateDirectory does nothing when it already exists.
                                    System.IO.Directory.CreateDirectory(myFileInfoToBeSaved.DirectoryName + "\\errorfiles");
                                    // The timestamp "yyyy MM dd HH mm ss fff" goes before the
                                    // extension, so repeated failures of the same file name get
                                    // distinct copies down to the millisecond. The transformed copy
                                    // keeps one name, so a later failure of the same name replaces it.
                                    lstrSavedFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfoToBeSaved.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfoToBeSaved.Extension;
                                    System.IO.File.Copy(lstrFileNmPath, lstrSavedFileNmPath);
                                    System.IO.File.Copy(lstrVeltevikXmlFileNmPath, lstrDir + "\\errorfiles\\" + myFileInfoToBeSaved.Name + "veltevik.xml", true);
                                }
                                // The mailed and logged text holds the InvokeOperation reply, the
                                // saved copy's path, the operation name and each parameter with
                                // its value.
                                myErrorStr = "Error:<MonitoringService.ConvertTrdToVELTEVIKXml>" + retVal + "\nOperation Error: <" +
                                    myFileInfoToBeSaved.FullName + ">.\nSaved as Error File <" + lstrSavedFileNmPath + ">";

                                myErrorStr = myErrorStr + "\nOperation::\t\t\t" + myStr + "\n";

                                // Values that had no text print as the word null, so a parameter
                                // given without text still shows up by name.
                                for (int ii = 0; ii < strOperation.Count; ii++)
                                {
                                    if (strValue[ii] != null)
                                    {
                                        myErrorStr = myErrorStr + strOperation[ii].ToString() + "::\t\t\t" + strValue[ii].ToString() + "\n";
                                    }
                                    else
                                    {
                                        myErrorStr = myErrorStr + strOperation[ii].ToString() + "::\t\t\t" + "null" + "\n";
                                    }
                                }
                                
                                // Mail goes out only when all three settings are set. A failed
                                // send is written to the event log as a warning of its own, and
                                // the main entry below is written either way.
                                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                                {
                                    try
                                    {
                                        // System.Web.Mail hands the message to the server named in
                                        // the static SmtpMail.SmtpServer, which is set just before
                                        // each send.
                                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                                        mailMssg.From = ostrErrorEmailFrom;
                                        mailMssg.To = ostrErrorEmailTo;
                                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                                        mailMssg.Body = myErrorStr;
                                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;
                                        System.Web.Mail.SmtpMail.Send(mailMssg);
                                    }
                                    catch (Exception myMailError)
                                    {
                                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                                        myEventLog1.Source = "veltevikEventLog";
                                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                                        myEventLog1 = null;
                                    }
                                }

                                // The log is opened by name, its Source is set to the same name,
                                // and the entry is written with event id 1 and category 1, as
                                // every entry in this file is.
                                EventLog myEventLog = new EventLog("veltevikEventLog");
                                myEventLog.Source = "veltevikEventLog";
                                myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                                myEventLog = null;

                                // Marks the run as failed, so no success copy is made after the
                                // finally.
                                hasExceptionBl = true;
                            }
                            errorFileCreatedBl = true;
                        }
                        myStr = "";
                        strOperation.Clear();
                        strValue.Clear();
                    }
                }
                myXmlReader.Close();
                myXmlReader = null;
                // A non-"true" reply becomes code "2", so that the catch makes the error copy if
                // none exists yet. The catch neither mails nor logs code "2". For a reply without
                // the "Error:" prefix, this means the failure is never mailed or logged.
                if (retVal != "true")
                {
                    Exception myMyRetValException = new Exception("2");
                    throw myMyRetValException;
                }
            }
            catch (Exception myException) 
            {
                //Log Error File, send email
                //Move File to errorfiles Folder

                hasExceptionBl = true;
                // Closing here releases the transformed file when the transform or the reading
                // failed part-way, so it can be copied and deleted below.
                if (myXmlWriter != null) { myXmlWriter.Close(); }
                if (myXmlReader != null) { myXmlReader.Close(); }

                retValBl = false;
                // Null only when the operation branch made no copy: after any exception, and after
                // a non-"Error:" reply.
                if (lstrSavedFileNmPath == null)
                {
                    System.IO.Directory.CreateDirectory(lstrDir + "\\errorfiles");
                    FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                    // This copy has the timestamp but no repeated extension: "orders.xml" becomes
                    // "orders.xml" followed by the timestamp. The operation branch, by contrast,
                    // appends ".xml" again.
                    lstrSavedFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff");
                        
                    System.IO.File.Copy(lstrFileNmPath, lstrSavedFileNmPath);
                    // When the failure came before or during the transform, the transformed file
                    // may be missing or partial; it is copied only if it is present.
                    if (lstrVeltevikXmlFileNmPath != null && System.IO.File.Exists(lstrVeltevikXmlFileNmPath))
                    {
                        System.IO.File.Copy(lstrVeltevikXmlFileNmPath, lstrDir + "\\errorfiles\\" + myFileInfo.Name + "veltevik.xml", true);
                    }

                }

                // Every exception other than code "2", including a stylesheet load or XML parse
                // error, is reported as a transformation error naming the saved copy, except code
                // "1".
                if (myException.Message != "2")
                {
                    string myErrorStr = "Error:<MonitoringService.ConvertTrdToVELTEVIKXml>" + myException.Message;
                    if (myException.Message == "1")
                    {
                        // The code "1" text names the folder; it does not mention the copy already
                        // saved above.
                        myErrorStr = myErrorStr + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                    }

                    else
                    {
                        myErrorStr = myErrorStr + "\nTransformation Error: Invalid XML file <" +
                        lstrFileNmPath + ">.\nSaved as Error File <" + lstrSavedFileNmPath + ">";
                    }

                    
                    if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                    {
                        try
                        {
                            System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                            mailMssg.From = ostrErrorEmailFrom;
                            mailMssg.To = ostrErrorEmailTo;
                            mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                            mailMssg.Priority = System.Web.Mail.MailPriority.High;
                            mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                            mailMssg.Body = myErrorStr;

                            System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                            System.Web.Mail.SmtpMail.Send(mailMssg);
                        }
                        catch (Exception myMailError)
                        {
                            EventLog myEventLog1 = new EventLog("veltevikEventLog");
                            myEventLog1.Source = "veltevikEventLog";
                            myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                            myEventLog1 = null;
                        }
                    }

                    EventLog myEventLog = new EventLog("veltevikEventLog");
                    myEventLog.Source = "veltevikEventLog";
                    myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                    myEventLog = null;
                }
            }
            finally
            {

                // The file copies and deletions below run outside the try. An IO error there
                // leaves this method as an exception, which ProcessXmlFile's catch then mails and
                // logs.
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

            // Example: "orders.xml" processed cleanly is copied to success as "orders.xml", then
            // the timestamp, then ".xml".
            if (hasExceptionBl == false)
            {
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\success");
                lstrSavedFileNmPath = lstrDir + "\\success\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                System.IO.File.Copy(lstrFileNmPath, lstrSavedFileNmPath);
            }
            // Clearing the attributes first lets Delete remove a read-only source, which
            // File.Delete would otherwise refuse.
            System.IO.File.SetAttributes(lstrFileNmPath, FileAttributes.Normal);
            System.IO.File.Delete(lstrFileNmPath);
            // File.Exists is false for a null path, so this step is skipped when the failure came
            // before the path was built.
            if (System.IO.File.Exists(lstrVeltevikXmlFileNmPath))
            {
                System.IO.File.SetAttributes(lstrVeltevikXmlFileNmPath, FileAttributes.Normal);
                System.IO.File.Delete(lstrVeltevikXmlFileNmPath);
            }
            // False after any caught exception; a non-"true" operation reply also ends here as
            // false, through code "2".
            return retValBl;
        }

        /// <summary>
        /// Used when MonitoringType is not 1: the folder is looked up in InfWinFldr_WindowsFolder,
        /// and the file is read as a DataSet. Its FileAttributes row names a data file under the
        /// folder's "Data Files" subfolder, which is inserted with an optional KeywordCategory
        /// table. Once the call returns, the described file and its data file are deleted whatever
        /// the reply; an "Error:" reply first copies both to errorfiles.
        /// </summary>
        private void ProcessOITXMLFile2(string lstrDir, string lstrFileNmPath)
        {
            // Passed as the first argument of the insert call, as in the other handlers.
            string veltevikPass = "CERTIFICATION_KEY_PLACEHOLDER";
            string retVal = null;
            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                bool myOpeningBl = false;
                // Polls without pause until the file can be opened for reading, which waits out a
                // writer that still holds it. If the file vanishes meanwhile, code "2" ends
                // processing without mail or log.
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch(Exception)
                    {
                        // Any open failure other than the file being gone is retried at once, so
                        // this thread stays in the loop while the file remains locked.
                        if (!System.IO.File.Exists(myFileInfo.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                // A zero-length file is left in place with no lookup, call or report.
                if (myFileInfo.Length > 0)
                {
                    String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                    myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                    myConnection.Open();
                    // The same folder test as the other "2" handlers, against Location and
                    // IsActive; the matched row only shows that the folder is active, and none of
                    // its values are read here.
                    String strSQLSelect = "select * from InfWinFldr_WindowsFolder where (cast(Location as varchar(2000)) = @Dir)and(IsActive = 1)";

                    System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                    myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                    System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.Read() == false)
                    {
                        myReader.Close();
                        System.Exception my0Exception = new System.Exception("1");
                        throw my0Exception;
                    }

                    DataSet myDataSet = new DataSet();
                    // ReadXml infers tables from the element names. The code expects a
                    // FileAttributes table, and a KeywordCategory table when there are exactly
                    // two.
                    myDataSet.ReadXml(myFileInfo.FullName);
                    // With no FileAttributes table, myDataTable is null and the first row access
                    // below throws into the generic error report.
                    DataTable myDataTable = myDataSet.Tables["FileAttributes"];
                    DataSet xtraDataSet = null;
                    DataTable xtraDataTable = null;
                    // The KeywordCategory table is removed before it is added to its own DataSet,
                    // because a DataTable can belong to only one DataSet at a time. With any other
                    // table count, null is passed instead.
                    if (myDataSet.Tables.Count == 2)
                    {
                        xtraDataTable = myDataSet.Tables["KeywordCategory"];
                        myDataSet.Tables.Remove(xtraDataTable);
                        xtraDataSet = new DataSet();
                        xtraDataSet.Tables.Add(xtraDataTable);
                    }

                    // Only row 0 of FileAttributes is used. Example: folder "C:\in" and target
                    // "scan.pdf" give "C:\in\Data Files\scan.pdf"; a target that climbs out of
                    // that folder throws instead.
                    string lstrDataFileNmPath = CombineWithinFolder(lstrDir + "\\Data Files", myDataTable.Rows[0]["DataFile_TargetName"].ToString());
                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // The user argument is the literal 1 here, while Com_id and Folder_id come
                    // from the described file's own row.
                    retVal = myVeltevikSecurity.VELTEVIKInsertFileWithCtgKwd(veltevikPass,
                        1,
                        Convert.ToInt32(myDataTable.Rows[0]["Com_id"]),
                        Convert.ToInt32(myDataTable.Rows[0]["Folder_id"]),
                        lstrDataFileNmPath,
                        myDataTable.Rows[0]["File_Description"].ToString(),
                        xtraDataSet,
                        true);
                    
                    // The same six-character "Error:" test as elsewhere; any other reply counts as
                    // success and is not recorded.
                    if ((retVal.Length > 5) && (retVal.Substring(0, 6) == "Error:"))
                    {
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles");
                        // This second call alone would also create errorfiles. Both are made, and
                        // neither fails when the folder already exists.
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles\\Data Files");
                        string TmpFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        // The data-file copy is named with the target name, the timestamp and then
                        // the described file's extension. Example: target "scan.pdf" listed in
                        // "orders.xml" gives "scan.pdf", timestamp, ".xml", inside errorfiles\Data
                        // Files.
                        string TmpDataFileNmPath = CombineWithinFolder(lstrDir + "\\errorfiles\\Data Files", myDataTable.Rows[0]["DataFile_TargetName"].ToString() + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension);
                        System.IO.File.Copy(lstrFileNmPath, TmpFileNmPath);
                        // Only copies are made here; the deletions below remove the originals
                        // whatever the reply.
                        System.IO.File.Copy(lstrDataFileNmPath, TmpDataFileNmPath);
                        // The message names the described file but gives the data file's copy as
                        // the saved error file.
                        string myErrorStr = "Error:<MonitoringService.ProcessOITXMLFile2>" + retVal + "\nInsertion Error: <" +
                            myFileInfo.FullName + ">.\nSaved as Error File <" + TmpDataFileNmPath + ">";
                        if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                        {
                            try
                            {
                                System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                                mailMssg.From = ostrErrorEmailFrom;
                                mailMssg.To = ostrErrorEmailTo;
                                mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                                mailMssg.Priority = System.Web.Mail.MailPriority.High;
                                mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                                mailMssg.Body = myErrorStr;

                                System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                                System.Web.Mail.SmtpMail.Send(mailMssg);
                            }
                            catch (Exception myMailError)
                            {
                                EventLog myEventLog1 = new EventLog("veltevikEventLog");
                                myEventLog1.Source = "veltevikEventLog";
                                myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                                myEventLog1 = null;
                            }
                        }

                        EventLog myEventLog = new EventLog("veltevikEventLog");
                        myEventLog.Source = "veltevikEventLog";
                        myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                        myEventLog = null;
                    }

                    // The reader stays open across the insert call and is closed only here; after
                    // an exception it is left open until the connection closes in finally.
                    myReader.Close();
                    myVeltevikSecurity.Dispose();
                    // Both originals are deleted after a success and after an "Error:" reply; an
                    // exception before this point leaves them in place.
                    System.IO.File.Delete(myFileInfo.FullName);
                    System.IO.File.Delete(lstrDataFileNmPath);
                }
            }
            catch (Exception myException)
            {
                // Any exception, including a failed CombineWithinFolder check or a database error,
                // is reported with this prefix and its message.
                retVal = "Error:<MonitoringService.ProcessOITXMLFile2>" + myException.Message;
                if (myException.Message == "1")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                }
                // Code "2": the file vanished while this method was waiting. The method returns
                // before the mail and log steps, so a vanished file goes unreported.
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    return;
                }

                // Mail and event log work as in the other handlers, with retVal as the body.
                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch (Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                // Runs whether the method finishes, returns early for code "2" or reports an
                // error.
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

        }


        /// <summary>
        /// Used when MonitoringType is 1. It takes the same steps as ProcessOITXMLFile2, except
        /// that the folder must be active in winfld_windowsfolders.
        /// </summary>
        private void ProcessOITXMLFile(string lstrDir,string lstrFileNmPath)
        {
            string veltevikPass = "CERTIFICATION_KEY_PLACEHOLDER";
            string retVal=null;
            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                bool myOpeningBl = false;
                // The same busy poll for read access as in ProcessOITXMLFile2; if the file
                // disappears, code "2" ends it.
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch(Exception)
                    {
                        if (!System.IO.File.Exists(myFileInfo.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                // An empty file is skipped without a report and stays in the folder.
                if (myFileInfo.Length > 0)
                {
                    String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                    myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                    myConnection.Open();
                    // winfld_windowsfolders, matched on WinFld_nmpath, is the table that
                    // InvokeOperation and ProcessDataFile also consult.
                    String strSQLSelect = "select * from winfld_windowsfolders where (cast(WinFld_nmpath as varchar(2000)) = @Dir)and(WinFld_isactive = 1)";
                    
                    System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                    myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                    System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.Read() == false)
                    {
                        myReader.Close();
                        System.Exception my0Exception = new System.Exception("1");
                        throw my0Exception;
                    }

                    DataSet myDataSet = new DataSet();
                    // The described file must be XML that DataSet.ReadXml can load. A parse error
                    // goes to the catch, is mailed and logged, and leaves the file in place.
                    myDataSet.ReadXml(myFileInfo.FullName);
                    DataTable myDataTable = myDataSet.Tables["FileAttributes"];
                    DataSet xtraDataSet = null;
                    DataTable xtraDataTable = null;
                    // With exactly two tables, the second is detached and sent on its own; with
                    // one table, or three or more, null is sent.
                    if (myDataSet.Tables.Count == 2)
                    {
                        xtraDataTable = myDataSet.Tables["KeywordCategory"];
                        myDataSet.Tables.Remove(xtraDataTable);
                        xtraDataSet = new DataSet();
                        xtraDataSet.Tables.Add(xtraDataTable);
                    }
                    // Row 0's DataFile_TargetName must stay inside the "Data Files" subfolder of
                    // the watched folder.
                    string lstrDataFileNmPath = CombineWithinFolder(lstrDir + "\\Data Files", myDataTable.Rows[0]["DataFile_TargetName"].ToString());
                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // The user argument is 1; the company and the folder come from the described
                    // file.
                    retVal = myVeltevikSecurity.VELTEVIKInsertFileWithCtgKwd(veltevikPass,
                        1,
                        Convert.ToInt32(myDataTable.Rows[0]["Com_id"]),
                        Convert.ToInt32(myDataTable.Rows[0]["Folder_id"]),
                        lstrDataFileNmPath,
                        myDataTable.Rows[0]["File_Description"].ToString(),
                        xtraDataSet,
                        true);

                    // An error reply copies both files to errorfiles before the deletions below.
                    if ((retVal.Length > 5) && (retVal.Substring(0, 6) == "Error:"))
                    {
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles");
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles\\Data Files");
                        string TmpFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        // CombineWithinFolder is applied again to the timestamped name, so a
                        // target that resolves outside errorfiles\Data Files throws here as well.
                        string TmpDataFileNmPath = CombineWithinFolder(lstrDir + "\\errorfiles\\Data Files", myDataTable.Rows[0]["DataFile_TargetName"].ToString() + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension);
                        System.IO.File.Copy(lstrFileNmPath, TmpFileNmPath);
                        System.IO.File.Copy(lstrDataFileNmPath, TmpDataFileNmPath);
                        string myErrorStr = "Error:<MonitoringService.ProcessOITXMLFile>" + retVal + "\nInsertion Error: <" +
                            myFileInfo.FullName + ">.\nSaved as Error File <" + TmpDataFileNmPath + ">";
                        if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                        {
                            try
                            {
                                System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                                mailMssg.From = ostrErrorEmailFrom;
                                mailMssg.To = ostrErrorEmailTo;
                                mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                                mailMssg.Priority = System.Web.Mail.MailPriority.High;
                                mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                                mailMssg.Body = myErrorStr;

                                System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                                System.Web.Mail.SmtpMail.Send(mailMssg);
                            }
                            catch (Exception myMailError)
                            {
                                EventLog myEventLog1 = new EventLog("veltevikEventLog");
                                myEventLog1.Source = "veltevikEventLog";
                                myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                                myEventLog1 = null;
                            }
                        }

                        EventLog myEventLog = new EventLog("veltevikEventLog");
                        myEventLog.Source = "veltevikEventLog";
                        myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                        myEventLog = null;
                    }

                    myReader.Close();
                    myVeltevikSecurity.Dispose();
                    // Both the described file and its data file are removed, so nothing is retried
                    // after an error reply.
                    System.IO.File.Delete(myFileInfo.FullName);
                    System.IO.File.Delete(lstrDataFileNmPath);
                }
            }
            catch (Exception myException)
            {
                // Exception messages other than "1" and "2" are appended as they are.
                retVal = "Error:<MonitoringService.ProcessOITXMLFile>" + myException.Message;
                if (myException.Message == "1")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                }
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    // Code "2" is thrown before the connection is opened, so finally has nothing
                    // to close on this path.
                    return;
                }

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch(Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }
            
        }


        /// <summary>
        /// Uploads a plain data file into the folder, using the user, company and OIT_Folder
        /// set for the watched directory in InfWinFldr_WindowsFolder. The file is deleted
        /// afterwards, and on an error reply it is first copied to errorfiles.
        /// </summary>
        private void ProcessDataFile2(string lstrDir, string lstrFileNmPath)
        {
            string veltevikPass = "CERTIFICATION_KEY_PLACEHOLDER";
            string retVal = null;
            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                // Waits for read access, as the other handlers do, before touching the database.
                bool myOpeningBl = false;
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch(Exception)
                    {
                        if (!System.IO.File.Exists(myFileInfo.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                // A zero-length file is left untouched, with no report.
                if (myFileInfo.Length > 0)
                {
                    String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                    myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                    myConnection.Open();
                    // The folder row supplies Usr_id, Com_id and OIT_Folder, read directly from
                    // the reader while it is on that row.
                    String strSQLSelect = "select * from InfWinFldr_WindowsFolder where (cast(Location as varchar(2000)) = @Dir)and(IsActive = 1)";

                    System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                    myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                    System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.Read() == false)
                    {
                        myReader.Close();
                        System.Exception my0Exception = new System.Exception("1");
                        throw my0Exception;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // The reply is tested below only for the "Error:" prefix; anything else counts
                    // as success.
                    retVal = myVeltevikSecurity.VELTEVIKInsertFile(veltevikPass,
                        Convert.ToInt32(myReader["Usr_id"]),
                        Convert.ToInt32(myReader["Com_id"]),
                        Convert.ToInt32(myReader["OIT_Folder"]),
                        myFileInfo.FullName,
                        null,
                        true);

                    if ((retVal.Length > 5) && (retVal.Substring(0, 6) == "Error:"))
                    {
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles");
                        // Example: "report.pdf" goes to errorfiles as "report.pdf", then the
                        // timestamp, then ".pdf". The millisecond timestamp keeps repeated
                        // failures apart.
                        string TmpFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        System.IO.File.Copy(lstrFileNmPath, TmpFileNmPath);
                        string myErrorStr = "Error:<MonitoringService.ProcessDataFile2>" + retVal + "\nInsertion Error: <" +
                            myFileInfo.FullName + ">.\nSaved as Error File <" + TmpFileNmPath + ">";
                        if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                        {
                            try
                            {
                                System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                                mailMssg.From = ostrErrorEmailFrom;
                                mailMssg.To = ostrErrorEmailTo;
                                mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                                mailMssg.Priority = System.Web.Mail.MailPriority.High;
                                mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                                mailMssg.Body = myErrorStr;

                                System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                                System.Web.Mail.SmtpMail.Send(mailMssg);
                            }
                            catch (Exception myMailError)
                            {
                                EventLog myEventLog1 = new EventLog("veltevikEventLog");
                                myEventLog1.Source = "veltevikEventLog";
                                myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                                myEventLog1 = null;
                            }
                        }

                        EventLog myEventLog = new EventLog("veltevikEventLog");
                        myEventLog.Source = "veltevikEventLog";
                        myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                        myEventLog = null;
                    }

                    myReader.Close();
                    myVeltevikSecurity.Dispose();
                    // Clearing the attributes lets a read-only file be deleted. The file is
                    // removed after an error reply too, since a copy was saved first.
                    System.IO.File.SetAttributes(myFileInfo.FullName, FileAttributes.Normal);
                    System.IO.File.Delete(myFileInfo.FullName);
                }
            }
            catch (Exception myException)
            {
                retVal = "Error:<MonitoringService.ProcessDataFile2>" + myException.Message;
                if (myException.Message == "1")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                }
                // A vanished file is dropped without mail or log.
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    return;
                }

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch (Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

        }


        /// <summary>
        /// Used when MonitoringType is 1. It works like ProcessDataFile2, but the folder row comes
        /// from winfld_windowsfolders and its Rec_id is the folder argument of the insert.
        /// </summary>
        private void ProcessDataFile(string lstrDir, string lstrFileNmPath)
        {
            string veltevikPass = "CERTIFICATION_KEY_PLACEHOLDER";
            string retVal=null;
            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                bool myOpeningBl = false;
                // The same read-access poll as the other handlers.
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch(Exception)
                    {
                        if (!System.IO.File.Exists(myFileInfo.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                if (myFileInfo.Length > 0)
                {
                    String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                    myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                    myConnection.Open();
                    // This is the same row that InvokeOperation reads for the folder; here Usr_id,
                    // Com_id and Rec_id are taken from it.
                    String strSQLSelect = "select * from winfld_windowsfolders where (cast(WinFld_nmpath as varchar(2000)) = @Dir)and(WinFld_isactive = 1)";
                    
                    System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                    myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                    System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.Read() == false)
                    {
                        myReader.Close();
                        System.Exception my0Exception = new System.Exception("1");
                        throw my0Exception;
                    }

                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // The three ids are converted with Convert.ToInt32, so a NULL in any of them
                    // throws InvalidCastException. That exception is mailed and logged, and the
                    // file stays in place.
                    retVal = myVeltevikSecurity.VELTEVIKInsertFile(veltevikPass,
                        Convert.ToInt32(myReader["Usr_id"]),
                        Convert.ToInt32(myReader["Com_id"]),
                        Convert.ToInt32(myReader["Rec_id"]),
                        myFileInfo.FullName,
                        null,
                        true);
                    
                    if ((retVal.Length > 5) && (retVal.Substring(0, 6) == "Error:"))
                    {
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles");
                        // The same timestamped copy naming as in ProcessDataFile2.
                        string TmpFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        System.IO.File.Copy(lstrFileNmPath, TmpFileNmPath);
                        string myErrorStr = "Error:<MonitoringService.ProcessDataFile>" + retVal + "\nInsertion Error: <" +
                            myFileInfo.FullName + ">.\nSaved as Error File <" + TmpFileNmPath + ">";
                        if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                        {
                            try
                            {
                                System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                                mailMssg.From = ostrErrorEmailFrom;
                                mailMssg.To = ostrErrorEmailTo;
                                mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                                mailMssg.Priority = System.Web.Mail.MailPriority.High;
                                mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                                mailMssg.Body = myErrorStr;

                                System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                                System.Web.Mail.SmtpMail.Send(mailMssg);
                            }
                            catch (Exception myMailError)
                            {
                                EventLog myEventLog1 = new EventLog("veltevikEventLog");
                                myEventLog1.Source = "veltevikEventLog";
                                myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                                myEventLog1 = null;
                            }
                        }

                        EventLog myEventLog = new EventLog("veltevikEventLog");
                        myEventLog.Source = "veltevikEventLog";
                        myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                        myEventLog = null;
                    }

                    myReader.Close();
                    myVeltevikSecurity.Dispose();
                    System.IO.File.SetAttributes(myFileInfo.FullName, FileAttributes.Normal);
                    System.IO.File.Delete(myFileInfo.FullName);
                }
            }
            catch (Exception myException)
            {
                retVal = "Error:<MonitoringService.ProcessDataFile>" + myException.Message;
                if (myException.Message == "1")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                }
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    return;
                }

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch(Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

        }


        /// <summary>
        /// Used only when MonitoringType is not 1: passes the file's whole text to
        /// VELTEVIKProcessNativeXml for the folder's WinFldr_id. A reply saying a data file is
        /// missing or empty puts the file back on the queue while the file is recent. Other error
        /// replies copy the file to errorfiles and delete it, and a short reply moves it to
        /// success.
        /// </summary>
        private void ProcessNativeXmlFile2(string lstrDir, string lstrFileNmPath)
        {
            string veltevikPass = "CERTIFICATION_KEY_PLACEHOLDER";
            string retVal = null;
            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                bool myOpeningBl = false;
                // The same read-access poll as the other handlers.
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch (Exception)
                    {
                        if (!System.IO.File.Exists(myFileInfo.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                // A zero-length file is left in place with no report.
                if (myFileInfo.Length > 0)
                {
                    String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                    myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                    myConnection.Open();
                    String strSQLSelect = "select * from InfWinFldr_WindowsFolder where (cast(Location as varchar(2000)) = @Dir)and(IsActive = 1)";

                    System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                    myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                    System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.Read() == false)
                    {
                        myReader.Close();
                        System.Exception my0Exception = new System.Exception("1");
                        throw my0Exception;
                    }

                    // ReadAllText detects a byte-order mark and otherwise reads the file as UTF-8.
                    string strXML = System.IO.File.ReadAllText(myFileInfo.FullName);
                    VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                    // WinFldr_id selects the folder's configuration for the call; it is read
                    // before the reader is closed.
                    var temp = Convert.ToInt32(myReader["WinFldr_id"]);
                    retVal = myVeltevikSecurity.VELTEVIKProcessNativeXml(veltevikPass, temp, strXML);
                    myVeltevikSecurity.Dispose();
                    myReader.Close();

                    // The prefix length is computed from the literal itself, so the comparison
                    // below takes exactly as many characters as the expected text holds.
                    int LengthVELTEVIKProcessNativeData = "Error:<DraraRa.OITProcessNativeXml>\nError:<DraraRa.OITProcessNativeData>\nFile Not Found or size 0 bytes <".Length;

                    // The length is checked first so that Substring cannot run past the end. Both
                    // sides are lower-cased, so the match ignores case.
                    if (retVal.Length > LengthVELTEVIKProcessNativeData  && (retVal.Substring(0, LengthVELTEVIKProcessNativeData).ToLower() == "Error:<DraraRa.OITProcessNativeXml>\nError:<DraraRa.OITProcessNativeData>\nFile Not Found or size 0 bytes <".ToLower()))
                    {
                        // Age is measured from the file's last write, not from when it was first
                        // queued. Example: with dataFileWaitTime 30, a file written 20 minutes ago
                        // is re-queued, while one written 40 minutes ago falls through to the
                        // error copy.
                        System.TimeSpan currDiff = (System.DateTime.Now).Subtract(myFileInfo.LastWriteTime);
                        if (currDiff.TotalMinutes <= dataFileWaitTime)
                        {
                            // myProcess already holds lock(mQ) on this thread when it calls here.
                            // Monitor locks are re-entrant, so this does not block, and the path
                            // goes to the back of the queue.
                            lock (mQ)
                            {
                                mQ.Enqueue(myFileInfo.FullName);
                            }
                            // The one-second pause runs before control returns to myProcess; if
                            // nothing else is queued, this same file is tried again next.
                            System.Threading.Thread.Sleep(1000);
                            return;
                        }
                    }

                    // A reply of five characters or fewer, such as "true", counts as success. A
                    // longer reply that does not start with "Error:" leaves the file where it is.
                    if (retVal.Length > 5)
                    {
                        if ((retVal.Substring(0, 6) == "Error:"))
                        {
                            System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\errorfiles");
                            string TmpFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                            // Copied before it is deleted, so the error copy exists before the
                            // original goes.
                            System.IO.File.Copy(myFileInfo.FullName, TmpFileNmPath);
                            System.IO.File.Delete(myFileInfo.FullName);

                            string myErrorStr = "Error:<MonitoringService.ProcessNativeXmlFile2>" + retVal + "\nInsertion Error: <" +
                                myFileInfo.FullName + ">.\nSaved as Error File <" + TmpFileNmPath + ">";
                           
                            if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                            {
                                try
                                {
                                    System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                                    mailMssg.From = ostrErrorEmailFrom;
                                    mailMssg.To = ostrErrorEmailTo;
                                    mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                                    mailMssg.Priority = System.Web.Mail.MailPriority.High;
                                    mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                                    mailMssg.Body = myErrorStr;

                                    System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                                    System.Web.Mail.SmtpMail.Send(mailMssg);
                                }
                                catch (Exception myMailError)
                                {
                                    EventLog myEventLog1 = new EventLog("veltevikEventLog");
                                    myEventLog1.Source = "veltevikEventLog";
                                    myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                                    myEventLog1 = null;
                                }
                            }

                            EventLog myEventLog = new EventLog("veltevikEventLog");
                            myEventLog.Source = "veltevikEventLog";
                            myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                            myEventLog = null;
                        }
                    }
                    else
                    {
                        // The success copy goes under the source's own directory, with the
                        // timestamped name.
                        System.IO.Directory.CreateDirectory(myFileInfo.DirectoryName + "\\success");
                        string TmpFileNmPath = myFileInfo.DirectoryName + "\\success\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        System.IO.File.SetAttributes(myFileInfo.FullName, FileAttributes.Normal);
                        // Move already removes the original, and File.Delete does not fail on a
                        // path that no longer exists.
                        System.IO.File.Move(myFileInfo.FullName, TmpFileNmPath);
                        System.IO.File.Delete(myFileInfo.FullName);
                    }
                }
            }
            catch (Exception myException)
            {
                retVal = "Error:<MonitoringService.ProcessNativeXmlFile2>" + myException.Message;

                if (myException.Message == "1")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                }
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    return;
                }

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch (Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

        }


        /// <summary>
        /// Accepts only files with a ".xml" extension (any case); others are ignored and left in
        /// place. Waits until the file is readable, then hands non-empty files to
        /// ConvertTrdToVELTEVIKXml2.
        /// </summary>
        private void ProcessXmlFile2(string lstrDir, string lstrFileNmPath)
        {

            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo1 = new FileInfo(lstrFileNmPath);

                // A name without an extension gives an empty string here, which fails the ".xml"
                // test below and returns.
                if (myFileInfo1.Extension != null)
                {
                    // ToLower lets ".XML" and ".Xml" through. Other files are ignored here,
                    // including the ".lck" files that ConvertTrdToVELTEVIKXml2 writes beside the
                    // source.
                    if (myFileInfo1.Extension.ToLower() != ".xml")
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }


                bool myOpeningBl = false;
                // The same read-access poll as the other handlers.
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo1.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch(Exception)
                    {
                        if (!System.IO.File.Exists(myFileInfo1.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                // An empty file is left in place. Otherwise all further work, including moving the
                // file, is done by ConvertTrdToVELTEVIKXml2, which reports its own errors.
                if (myFileInfo1.Length > 0)
                {
                    ConvertTrdToVELTEVIKXml2(lstrDir, myFileInfo1.FullName);
                }
            }
            catch (Exception myException)
            {
                // Exceptions from this method's own steps, or any that escape
                // ConvertTrdToVELTEVIKXml2, arrive here. This method makes no folder lookup, so
                // only code "2" gets extra text.
                string retVal = "Error:<MonitoringService.ProcessXmlFile2>" + myException.Message;
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    return;
                }

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;
                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch (Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

        }

        /// <summary>
        /// Transforms the source with the stylesheet set for its folder, sends the whole result to
        /// VELTEVIKProcessXml from a saved operation number, and moves the source to success or
        /// errorfiles. When the reply says an insert file is missing, the failed operation's number
        /// goes into a ".lck" file beside the source and the source is queued again, so the next
        /// attempt resumes there. This repeats until the source is older than XMLdataFileWaitTime
        /// minutes.
        /// </summary>
        private void ConvertTrdToVELTEVIKXml2(string lstrDir, string lstrFileNmPath)
        {
            string lstrVeltevikXmlFileNmPath = null;
            System.Data.SqlClient.SqlConnection myConnection = null;
            System.Xml.XmlWriter myXmlWriter = null;
            // Set just before the transform. From then on a failure moves the source to
            // errorfiles; before it, a failure such as a missing row is reported but the source
            // stays where it is.
            bool hasExceptionBl = false;
            // Set once the transform has written its output; a later failure also moves the
            // transformed file to errorfiles.
            bool isInsertionBl = false;

            try
            {
                String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                myConnection.Open();

                //Read the Xsl ID corresponding to the Windows Folder
                String strSQLSelect = "select WinFldr_id, Xsl_id from InfWinFldr_WindowsFolder where (cast(Location as varchar(2000)) = @Dir)";

                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                // There is no IsActive test here, unlike the other lookups; the folder only needs
                // a row with this Location.
                myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                // The result of Read is not tested. With no row, reading Xsl_id throws, and the
                // catch reports it while hasExceptionBl is still false, so the source stays in
                // place.
                myReader.Read();
                int Xsl_id = Convert.ToInt32(myReader["Xsl_id"]);
                int WinFldr_id = Convert.ToInt32(myReader["WinFldr_id"]);
                myReader.Close();

                strSQLSelect = "select Xsl_file from InfXsl_Converter where (Xsl_id = {0})";
                // Xsl_id is an int, so the formatted text holds only its digits. Example: Xsl_id 4
                // gives "(Xsl_id = 4)".
                strSQLSelect = string.Format(strSQLSelect, Xsl_id);
                myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                myReader = myCommand.ExecuteReader();
                myReader.Read();
                // The stylesheet is looked for in an Xslt subfolder beside the running assembly.
                // Example: an assembly in "C:\svc" and Xsl_file "orders.xslt" give
                // "C:\svc\Xslt\orders.xslt".
                String lstrExePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                FileInfo myMineNorInfo = new FileInfo(lstrExePath);
                string lstrXslT = myMineNorInfo.DirectoryName + "\\Xslt\\" + myReader["Xsl_file"].ToString();
                myReader.Close();

                //End Read the Xsl ID 

                System.IO.Directory.CreateDirectory(lstrDir + "\\oitxml");
                FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                // The service cuts "oit.xml" (7 characters) off this name to name its list of the files
                // put in (output\orders.xml for orders.xml).
                lstrVeltevikXmlFileNmPath = lstrDir + "\\oitxml\\" + myFileInfo.Name + "oit.xml";
                hasExceptionBl = true;

                //XML Conversion
                XPathDocument myDocXPath = new XPathDocument(lstrFileNmPath);
                XslTransform oXslTransform = new System.Xml.Xsl.XslTransform();
                oXslTransform.Load(lstrXslT);
                myXmlWriter = new System.Xml.XmlTextWriter(lstrVeltevikXmlFileNmPath, null);
                //this file is generated in the oitxml directory which is within the current directory
                oXslTransform.Transform(myDocXPath, null, myXmlWriter);
                // Closing flushes the output before ReadAllText reads it back.
                myXmlWriter.Close();
                myXmlWriter = null;
                isInsertionBl = true;

                string myStr = null;
                // The transformed document is sent as one string, not operation by operation as in
                // ConvertTrdToVELTEVIKXml.
                myStr = System.IO.File.ReadAllText(lstrVeltevikXmlFileNmPath);
                string temp = "CERTIFICATION_KEY_PLACEHOLDER";
                VELTEVIKSecurity.VELTEVIKSecurity myVeltevikSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();
                // Timeout is set to -1 before this call only; the other handlers leave it as
                // created.
                myVeltevikSecurity.Timeout = -1;
                FileInfo veltevikFileInfo = new System.IO.FileInfo(lstrVeltevikXmlFileNmPath);
                // The marker is named after the source without its extension. Example:
                // "C:\in\orders.xml" gives "C:\in\orders.lck". ProcessXmlFile2 passes only ".xml"
                // names, so LastIndexOf('.') always finds a dot.
                string LastFailedOperationFile = myFileInfo.DirectoryName + "\\" + myFileInfo.Name.Substring(0, myFileInfo.Name.LastIndexOf('.')) + ".lck";
                // Operations are numbered from 1, so a fresh file starts at the first.
                int startOperation = 1;
                if (File.Exists(LastFailedOperationFile) == true)
                {
                    string LastFailedOperationStr = System.IO.File.ReadAllText(LastFailedOperationFile);
                    // The marker holds one line written by WriteLine. Convert.ToInt32 accepts the
                    // trailing line break as white space, so "3" followed by a newline gives 3.
                    // The marker is deleted at once, so it serves only one attempt.
                    startOperation = Convert.ToInt32(LastFailedOperationStr);
                    File.Delete(LastFailedOperationFile);
                }
                // The transformed file's name, not its path, is sent along with the text; the code
                // below treats "true" as success.
                string retVal = myVeltevikSecurity.VELTEVIKProcessXml(temp, WinFldr_id, myStr, veltevikFileInfo.Name, startOperation);
                myVeltevikSecurity.Dispose();
                // Only this exact prefix, for a file that could not be inserted, starts the retry
                // logic; any other reply goes to the else branch.
                if (retVal.StartsWith("Error:<DraraRa.OITSynchronize>\nError:<DraraRa.InfInsertFileForEntity>\nError:<OITWeb.OITSecurity.OITObjects.OITFile.InsertFile>:Cannot insert file because specified file <"))
                {
                    // The failed number is the text between the marker phrase and the next dot.
                    // Example: "...Error while processing Operation number 12. File..." gives
                    // "12".
                    int stringStart = retVal.IndexOf("Error while processing Operation number ");
                    stringStart += "Error while processing Operation number ".Length;
                    int stringEnd = retVal.IndexOf('.', stringStart);
                    string FailedOperationNmbr = retVal.Substring(stringStart, stringEnd - stringStart);
                    // The age since the source's last write decides between retrying and giving
                    // up. Example: with 1440, a file written 3 hours ago is retried, while one
                    // written 25 hours ago goes to errorfiles.
                    System.TimeSpan currDiff = (System.DateTime.Now).Subtract(myFileInfo.LastWriteTime);
                    if (currDiff.TotalMinutes <= XMLdataFileWaitTime)
                    {
                        // The transformed file is deleted because the next attempt transforms the
                        // source again.
                        File.Delete(lstrVeltevikXmlFileNmPath);
                        // CreateText overwrites any older marker; the number written here is the
                        // operation the next attempt starts from.
                        System.IO.StreamWriter op = System.IO.File.CreateText(LastFailedOperationFile);
                        op.WriteLine(FailedOperationNmbr);
                        op.Close();
                        // A re-entrant lock on mQ, as in ProcessNativeXmlFile2; the source goes to
                        // the back of the queue.
                        lock (mQ)
                        {
                            mQ.Enqueue(myFileInfo.FullName);
                        }
                        // Pauses one second before returning; the source stays in the watched
                        // folder.
                        System.Threading.Thread.Sleep(1000);
                        return;
                    }

                    // Giving up: the failed number is kept in a timestamped ".lck" copy in
                    // errorfiles. It shares its TimeExtension with the moved source, so the two
                    // can be matched by name.
                    System.IO.Directory.CreateDirectory(lstrDir + "\\errorfiles");
                    string TimeExtension = DateTime.Now.ToString("yyyy MM dd HH mm ss fff");
                    string self1FileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + TimeExtension + ".lck";
                    System.IO.StreamWriter op1 = System.IO.File.CreateText(self1FileNmPath);
                    op1.WriteLine(FailedOperationNmbr);
                    op1.Close();
                    string self1oitFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + TimeExtension + myFileInfo.Extension;
                    // A move, not a copy, so the source leaves the watched folder and is not
                    // processed again.
                    System.IO.File.Move(lstrFileNmPath, self1oitFileNmPath);
                    if (lstrVeltevikXmlFileNmPath != null && System.IO.File.Exists(lstrVeltevikXmlFileNmPath))
                    {
                        // A transformed copy left by an earlier failure of the same name is replaced.
                        System.IO.File.Delete(lstrDir + "\\errorfiles\\" + myFileInfo.Name + "veltevik.xml");
                        System.IO.File.Move(lstrVeltevikXmlFileNmPath, lstrDir + "\\errorfiles\\" + myFileInfo.Name + "veltevik.xml");
                    }
                    // This branch writes only to the event log; mail is sent only from the catch
                    // block.
                    string myErrorStr = "Error:<MonitoringService.ConvertTrdToVELTEVIKXml2>" + "\nLast failed operation number <" + FailedOperationNmbr + ">\n" + retVal;
                        myErrorStr = myErrorStr + "\nSource file <" + lstrFileNmPath + "> saved as <" +
                        self1oitFileNmPath + ">";
                    myErrorStr = myErrorStr + "\nTransformed veltevikXml file saved as <" +
                        lstrDir + "\\errorfiles\\" + myFileInfo.Name +
                        "veltevik.xml>";
                        
                    EventLog myEventLog = new EventLog("veltevikEventLog");
                    myEventLog.Source = "veltevikEventLog";
                    myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                    myEventLog = null;

                }
                else
                {
                    if (retVal != "true")
                    {
                        // Any reply other than "true" becomes an exception whose message is the
                        // reply. Because isInsertionBl is set, the catch moves both the source and
                        // the transformed file to errorfiles.
                        var myMyRetValException = new Exception(retVal);
                        throw myMyRetValException;
                    }
                    var myFileInfo1 = new FileInfo(lstrFileNmPath);
                    System.IO.Directory.CreateDirectory(lstrDir + "\\success");
                    // The success copy is named with the source name, the timestamp and the
                    // extension, inside the watched folder's success subfolder.
                    var lstrFileNmPath1 = lstrDir + "\\success\\" + myFileInfo1.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo1.Extension;
                    // The source is moved out of the watched folder, and the transformed file is
                    // then deleted from oitxml.
                    System.IO.File.Move(lstrFileNmPath, lstrFileNmPath1);
                    System.IO.File.Delete(lstrVeltevikXmlFileNmPath);
                }
            }
            catch (Exception myException)
            {
                // The stack trace is appended to the message, so the mails and log entries from
                // this method carry it as well.
                string myErrorStr = "Error:<MonitoringService.ConvertTrdToVELTEVIKXml2>" + myException.Message + myException.StackTrace;
                if (hasExceptionBl == true)
                {
                    // The transform failed, so only the source is moved, and the message reports
                    // it as invalid XML.
                    if (isInsertionBl == false)
                    {
                        System.IO.Directory.CreateDirectory(lstrDir + "\\errorfiles");
                        FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                        string self2oitFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        System.IO.File.Move(lstrFileNmPath, self2oitFileNmPath);
                        myErrorStr = myErrorStr + "\nTransformation Error: Invalid XML file <" +
                            lstrFileNmPath + ">.\nSaved as Error File <" + self2oitFileNmPath + ">";
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(lstrDir + "\\errorfiles");
                        FileInfo myFileInfo = new FileInfo(lstrFileNmPath);
                        string self3oitFileNmPath = lstrDir + "\\errorfiles\\" + myFileInfo.Name + DateTime.Now.ToString("yyyy MM dd HH mm ss fff") + myFileInfo.Extension;
                        System.IO.File.Move(lstrFileNmPath, self3oitFileNmPath);
                        if (lstrVeltevikXmlFileNmPath != null && System.IO.File.Exists(lstrVeltevikXmlFileNmPath))
                        {
                            // File.Move fails when the target already exists, so any earlier
                            // transformed copy of the same name is deleted first; Delete does not
                            // fail when there is none.
                            System.IO.File.Delete(lstrDir + "\\errorfiles\\" + myFileInfo.Name + "veltevik.xml");
                            System.IO.File.Move(lstrVeltevikXmlFileNmPath, lstrDir + "\\errorfiles\\" + myFileInfo.Name + "veltevik.xml");
                        }
                        myErrorStr = myErrorStr + "\nSource file <" + lstrFileNmPath + "> saved as <" +
                            self3oitFileNmPath + ">";
                        myErrorStr = myErrorStr + "\nTransformed veltevikXml file saved as <" +
                            lstrDir + "\\errorfiles\\" + myFileInfo.Name +
                            "veltevik.xml>";
                    }
                }

                // Unlike the other handlers, a failed send logs the error text itself rather than
                // the mail failure, and the entry below is written as well.
                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = myErrorStr;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch (Exception)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(myErrorStr, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }
        }


        /// <summary>
        /// Checks that the folder is active in winfld_windowsfolders, then hands non-empty ".xml"
        /// files to ConvertTrdToVELTEVIKXml. Other extensions are ignored and left in place.
        /// </summary>
        private void ProcessXmlFile(string lstrDir, string lstrFileNmPath)
        {

            System.Data.SqlClient.SqlConnection myConnection = null;

            try
            {
                FileInfo myFileInfo1 = new FileInfo(lstrFileNmPath);
                
                if (myFileInfo1.Extension != null)
                {
                    if (myFileInfo1.Extension.ToLower() != ".xml")
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                

                bool myOpeningBl = false;
                while (myOpeningBl == false)
                {
                    try
                    {
                        System.IO.FileStream myFile = System.IO.File.OpenRead(myFileInfo1.FullName);
                        myFile.Close();
                        myOpeningBl = true;
                    }
                    catch(Exception)
                    {
                        if (!System.IO.File.Exists(myFileInfo1.FullName))
                        {
                            Exception myException = new Exception("2");
                            throw myException;
                        }
                    }
                }
                if (myFileInfo1.Length > 0)
                {
                    String strSQLServerConnString = MonitoringService.GetConnectionStringForWindows("oit_master", false, "Default", false);
                    myConnection = new System.Data.SqlClient.SqlConnection(strSQLServerConnString);
                    myConnection.Open();
                    String strSQLSelect = "select * from winfld_windowsfolders where (cast(WinFld_nmpath as varchar(2000)) = @Dir)and(WinFld_isactive = 1)";

                    System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQLSelect, myConnection, null);
                    myCommand.Parameters.AddWithValue("@Dir", lstrDir);
                    System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.Read() == false)
                    {
                        myReader.Close();
                        System.Exception my0Exception = new System.Exception("1");
                        throw my0Exception;
                    }

                    // The reader is closed before ConvertTrdToVELTEVIKXml, which opens its own
                    // connections.
                    myReader.Close();
                    ConvertTrdToVELTEVIKXml(lstrDir, myFileInfo1.FullName);



                }
            }

            catch (Exception myException)
            {
                string retVal = "Error:<MonitoringService.ProcessXmlFile>" + myException.Message;
                if (myException.Message == "1")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because Windows Folder <" +
                        lstrDir + "> does not exist or is marked inactive.\n" +
                        "Corrective Measure:Windows Folder <" + lstrDir + "> needs to be reconfigured in Monitoring Configurator";
                }
                if (myException.Message == "2")
                {
                    retVal = retVal + ":" + "Cannot process file <" + lstrFileNmPath + "> because file does not exist or has been deleted.\n";
                    return;
                }

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        System.Web.Mail.MailMessage mailMssg = new System.Web.Mail.MailMessage();
                        mailMssg.From = ostrErrorEmailFrom;
                        mailMssg.To = ostrErrorEmailTo;
                        mailMssg.BodyFormat = System.Web.Mail.MailFormat.Text;
                        mailMssg.Priority = System.Web.Mail.MailPriority.High;
                        mailMssg.Subject = "Error Reported by veltevikMonitoring Service";
                        mailMssg.Body = retVal;

                        System.Web.Mail.SmtpMail.SmtpServer = ostrSmtpServer;

                        System.Web.Mail.SmtpMail.Send(mailMssg);
                    }
                    catch(Exception myMailError)
                    {
                        EventLog myEventLog1 = new EventLog("veltevikEventLog");
                        myEventLog1.Source = "veltevikEventLog";
                        myEventLog1.WriteEntry(myMailError.Message, EventLogEntryType.Warning, 1, 1);
                        myEventLog1 = null;
                    }
                }

                EventLog myEventLog = new EventLog("veltevikEventLog");
                myEventLog.Source = "veltevikEventLog";
                myEventLog.WriteEntry(retVal, EventLogEntryType.Warning, 1, 1);
                myEventLog = null;
            }
            finally
            {
                if (myConnection != null) { myConnection.Close(); myConnection.Dispose(); myConnection = null; }
            }

        }

        /// <summary>
        /// Runs forever on the calling thread, taking one path at a time from mQ and passing its
        /// directory and full path to the handler for myType. MonitoringService.MonitoringType is
        /// read again for every path to choose between the two handlers of a pair.
        /// </summary>
        public void myProcess()
        {
            if (myType == "ProcessDataFile")
            {
                while (true)
                {
                    // The lock is held for the whole of each file's processing. Producers add
                    // paths under the queue's SyncRoot, so they do not wait for it.
                    lock (mQ)
                    {
                        // continue leaves the lock block, releasing mQ after each 5-second sleep.
                        if (mQ.Count == 0)
                        {
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        // Paths come off in the order they were added, and a re-queued path goes
                        // behind those already waiting.
                        string lstrPath = (string)mQ.Dequeue();
                        // A null entry is logged as an error and dropped without stopping the
                        // loop.
                        if (lstrPath == null)
                        {
                            EventLog myEventLog = new EventLog("veltevikEventLog");
                            myEventLog.Source = "veltevikEventLog";
                            myEventLog.WriteEntry("Skipping the null filename.", EventLogEntryType.Error, 1, 1);
                            myEventLog.WriteEntry(lstrPath, EventLogEntryType.Error, 1, 1);
                            myEventLog = null;
                            continue;
                        }
                        FileInfo myFileInfo;
                        // DirectoryName, which has no trailing separator, is what the handlers
                        // match against the stored folder path.
                        myFileInfo = new FileInfo(lstrPath);
                        // Type 1 uses the winfld_windowsfolders handlers; any other value uses the
                        // InfWinFldr_WindowsFolder ones.
                        if (MonitoringService.MonitoringType == 1)
                        {
                            ProcessDataFile(myFileInfo.DirectoryName, myFileInfo.FullName);
                        }
                        else
                        {
                            ProcessDataFile2(myFileInfo.DirectoryName, myFileInfo.FullName);
                        }
                    }
                }
            }
            else if (myType == "ProcessOITXMLFile")
            {
                
                while (true)
                {
                    // The same loop shape as for data files; only the handlers differ.
                    lock (mQ)
                    {
                        if (mQ.Count == 0)
                        {
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        string lstrPath = (string)mQ.Dequeue();
                        if (lstrPath == null)
                        {
                            EventLog myEventLog = new EventLog("veltevikEventLog");
                            myEventLog.Source = "veltevikEventLog";
                            myEventLog.WriteEntry("Skipping the null filename.", EventLogEntryType.Error, 1, 1);
                            myEventLog.WriteEntry(lstrPath, EventLogEntryType.Error, 1, 1);
                            myEventLog = null;
                            continue;
                        }

                        FileInfo myFileInfo = new FileInfo(lstrPath);
                        if (MonitoringService.MonitoringType == 1)
                        {
                            ProcessOITXMLFile(myFileInfo.DirectoryName, myFileInfo.FullName);
                        }
                        else
                        {
                            ProcessOITXMLFile2(myFileInfo.DirectoryName, myFileInfo.FullName);
                        }
                    }
                }
            }
            else if (myType == "ProcessNativeXmlFile")
            {
                while (true)
                {
                    lock (mQ)
                    {
                        if (mQ.Count == 0)
                        {
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        string lstrPath = (string)mQ.Dequeue();
                        if (lstrPath == null)
                        {
                            EventLog myEventLog = new EventLog("veltevikEventLog");
                            myEventLog.Source = "veltevikEventLog";
                            myEventLog.WriteEntry("Skipping the null filename.", EventLogEntryType.Error, 1, 1);
                            myEventLog.WriteEntry(lstrPath, EventLogEntryType.Error, 1, 1);
                            myEventLog = null;
                            continue;
                        }

                        FileInfo myFileInfo = new FileInfo(lstrPath);
                        // There is no type-1 handler for native XML, so with MonitoringType 1 each
                        // dequeued path is dropped without a report.
                        if (MonitoringService.MonitoringType != 1)
                        {
                            ProcessNativeXmlFile2(myFileInfo.DirectoryName, myFileInfo.FullName);
                        }
                    }
                }
            }
            else if (myType == "ProcessXmlFile")
            {
                while (true)
                {
                        
                    lock (mQ)
                    {
                        if (mQ.Count == 0)
                        {
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        // Only this loop catches what a handler lets escape, logging the message
                        // and stack trace as an error so that the loop carries on. In the other
                        // three loops, such an exception leaves myProcess.
                        try
                        {
                            string lstrPath = (string)mQ.Dequeue();
                            if (lstrPath == null)
                            {
                                EventLog myEventLog = new EventLog("veltevikEventLog");
                                myEventLog.Source = "veltevikEventLog";
                                // Logged as information here, whereas the other loops log a null
                                // path as an error.
                                myEventLog.WriteEntry("Skipping the null filename.", EventLogEntryType.Information, 1, 1);
                                myEventLog = null;
                                // continue inside the try still leaves the lock block, so the
                                // queue is released before the next pass.
                                continue;
                            }

                            FileInfo myFileInfo = new FileInfo(lstrPath);
                            if (MonitoringService.MonitoringType == 1)
                            {
                                ProcessXmlFile(myFileInfo.DirectoryName, myFileInfo.FullName);
                            }
                            else
                            {
                                ProcessXmlFile2(myFileInfo.DirectoryName, myFileInfo.FullName);
                            }
                        }
                        catch (Exception myException)
                        {
                            EventLog myEventLog = new EventLog("veltevikEventLog");
                            myEventLog.Source = "veltevikEventLog";
                            myEventLog.WriteEntry(myException.Message + myException.StackTrace, EventLogEntryType.Error, 1, 1);
                            myEventLog = null;
                        }
                    }
                }
            }
        }
    }
}
