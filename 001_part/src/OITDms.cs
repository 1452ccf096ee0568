/*
 * Exposes document-management operations as SOAP web methods for folders, document types, their
 * archiving rules and attributes, and attributes, plus two calls that start and stop archiving.
 * Every method except the archiving switches and the schema dummy first checks the application
 * session against Com_id. Most then open a connection chosen by Com_id, hand the work to the
 * business classes and wrap either the result or any exception into an XmlDocument through
 * OITCommunicator, so callers receive errors as ordinary replies. Writes run in one SqlTransaction
 * that is committed on success and rolled back in the catch, while reads pass null for the
 * transaction. Listing methods replace the caller's user id, and for searches the admin flag, with
 * values held in the session.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using System.Xml;
using evvoDor;

using evvoDor.BLL;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Old;
using evvoDor.BLL.Dms;


/// <summary>
/// The class has no fields: each method opens and releases its own connection and transaction, so
/// nothing carries over from one call to the next on an instance.
/// </summary>
[WebService(Namespace = "http://nordetra.com.au/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class OITDms : System.Web.Services.WebService
{

#region FOLDER
/// <summary>
/// Loads the folder and removes the listed document types from it inside one transaction, so either
/// all of the removal is kept or none of it is.
/// </summary>
[WebMethod]
public XmlDocument Fldr_DisassociateDoctypes(string AppSessionId, int Com_id, int Fldr_id, List<int> listDoctype_id)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        // A false result throws code 00001 into the catch below, which turns it into the reply; no
        // connection exists yet, so the finally has nothing to release.
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        // BeginTransaction needs the returned connection to be open already; if it throws,
        // myTransaction stays null and the catch skips the rollback.
        myTransaction = myConnection.BeginTransaction();

        // The lookup passes the same connection and transaction, so the read runs as part of the
        // transaction that the removal later uses.
        nordetraCompany.OIT_FolderDataTable myFolderDataTable = TDmsFldr.GetDataByPk(Com_id, myConnection, myTransaction, Fldr_id);
        // This return skips Commit; the finally then disposes the uncommitted transaction, which
        // rolls it back, and nothing has been changed at that point anyway.
        if (myFolderDataTable.Count == 0)
        {
            // The 90007 exception carries an entity label, field labels and the id that was sent;
            // for example a missing Fldr_id of 42 yields a reply that carries 42.
            OITException myExcep = new OITException("90007", "Folder", "id", "Fldr_id", Fldr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        // The list goes to the folder row exactly as received, along with this connection and
        // transaction, so the Commit below covers every change the row makes.
        myFolderDataTable[0].DisassociateDoctypes(Com_id, myConnection, myTransaction, listDoctype_id);
        myTransaction.Commit();
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        // Rollback runs only when a transaction was started; if opening the connection failed,
        // both variables are still null and only the error reply is built.
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        // The transaction is disposed before the connection it belongs to is closed and disposed,
        // and each step is guarded because either may never have been created.
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}


/// <summary>
/// Adds the listed document types to a folder. Unlike the removal above, no connection or
/// transaction is opened here, so the folder lookup and the association are not bound together by
/// this method.
/// </summary>
[WebMethod]
public XmlDocument Fldr_AssociateDoctypes(string AppSessionId, int Com_id, int Fldr_id, List<int> listDoctype_id)
{
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        nordetraCompany.OIT_FolderDataTable myFolderDataTable = TDmsFldr.GetDataByPk(Com_id, null, null, Fldr_id);
        if (myFolderDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Folder", "id", "Fldr_id", Fldr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        // AssociateDoctypes receives only Com_id and the list, so how it reaches the database is
        // decided inside the row; an exception from it goes to the catch, and there is no rollback
        // here.
        myFolderDataTable[0].AssociateDoctypes(Com_id, listDoctype_id);
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
}


/// <summary>
/// Reads one folder's prospect data. The missing-folder check returns the 90007 reply before the
/// row method is called.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_GetFldrProspect(string AppSessionId, int Com_id, int Fldr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.OIT_FolderDataTable myFolderDataTable =
            TDmsFldr.GetDataByPk(Com_id, myConnection, null, Fldr_id);
        if (myFolderDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Folder", "id", "Fldr_id", Fldr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        // Whatever the row method returns is passed to GetSuccessMessage, which builds the reply
        // document; the same connection is reused and the transaction is null.
        return OITCommunicator.GetSuccessMessage(
            myFolderDataTable[0].GetFldrProspect(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}


/// <summary>
/// Lists the document types associated with a folder, using the same lookup, missing-row reply and
/// single connection as the prospect read above.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_GetAssociatedDoctypes(string AppSessionId, int Com_id, int Fldr_id) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.OIT_FolderDataTable myFolderDataTable = TDmsFldr.GetDataByPk(Com_id, myConnection, null, Fldr_id);
        if (myFolderDataTable.Count == 0) {
            OITException myExcep = new OITException("90007", "Folder", "id", "Fldr_id", Fldr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myFolderDataTable[0].GetAssociatedDoctypes(Com_id, myConnection, null));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Lists the folders that share a parent with Fldr_id by loading the folder, then its parent, then
/// the parent's active children for the session user.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_GetActiveSiblings(string AppSessionId, int Com_id, int Usr_id, int Fldr_id,
    string columnNameForSorting, char orderForSorting) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        // The rights are the session's user's.
        Usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_id"));

        nordetraCompany.OIT_FolderDataTable myFolderDataTable =
            TDmsFldr.GetDataByPk(Com_id, myConnection, null, Fldr_id);
        // There is no count check here: if either the folder or its parent is not found, indexing
        // [0] throws and the catch returns that exception as the reply.
        nordetraCompany.OIT_FolderDataTable folderDataAsParent = myFolderDataTable[0].GetParent(Com_id, myConnection, null);

        // The children come from the parent row, not from Fldr_id's row; the sort column and order
        // character go through exactly as the caller sent them.
        return OITCommunicator.GetSuccessMessage(
            folderDataAsParent[0].GetActiveChildrenByParentForUsr(Com_id, Usr_id,
                columnNameForSorting, orderForSorting, myConnection, null));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Asks a folder row for its active site, cabinet and folder entries for the session user. The
/// Usr_id sent by the caller is overwritten before use.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_GetActiveSiteCabFldrByParentForUsr(string AppSessionId, int Com_id, int Usr_id, int Fldr_id) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        // The rights are the session's user's.
        Usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_id"));

        // No count check follows, so a missing folder makes [0] throw, and the catch reports the
        // exception.
        nordetraCompany.OIT_FolderDataTable myFolderDataTable = TDmsFldr.GetDataByPk(Com_id, myConnection, null, Fldr_id);

        return OITCommunicator.GetSuccessMessage(
            myFolderDataTable[0].GetActiveSiteCabFldrByParentForUsr(Com_id, Usr_id, myConnection, null));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Finds folders by name for the session user. The caller's Usr_id and Param_isAdmin are only
/// requests: both are reset from session values before the search runs.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_QuickFind(string AppSessionId, int Com_id, int Usr_id, String Param_foldername, int Param_isAdmin) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        // The rights are the session's user's: the admin flag holds for a super user only.
        Usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_id"));
        // For example, Param_isAdmin sent as 1 stays 1 only when the session's usr_type is SU; any
        // other value turns it into 0.
        if (OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_type") != "SU") {
            Param_isAdmin = 0;
        }

        // The search gets Com_id, the session's user id, the folder name as typed and the possibly
        // cleared flag.
        return OITCommunicator.GetSuccessMessage(
            TDmsFldr.QuickFind(Com_id, Usr_id, Param_foldername, Param_isAdmin));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}


/// <summary>
/// Runs the folder search with the full set of criteria, passing them all to TDmsFldr.Search after
/// the user id and admin flag are fixed from the session.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_Search(string AppSessionId, int Com_ID, int User_ID, String Search_For, String Having, String Having_Operator,
    String Keyword_Value, String Name_Value, String From_Date, String To_Date, String Document_Class, String Document_Class_Criteria,
    int Document_Class_ID, int Attribute_ID, int Attribute_DataType, String Attribute_Operator, String Attribute_FromValue, String Attribute_ToValue,
    String Extension, String Extension_Value, int Created_By, string Empty_Folder, int LookInFolder_Rec_Id, string SearchWithin, String LookInArchive, String isAdmin,
    String SessionID, DataSet oldSearchResults) {

    // No connection is opened in this method, which is why there is no finally block; Search gets
    // no connection or transaction from here.
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_ID)) {
            throw new OITException("00001");
        }
        // The rights are the session's user's: the admin flag holds for a super user only.
        User_ID = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_id"));
        // Here the flag is a string, so a non-SU session sets it to N rather than 0; for example,
        // Y sent by a non-SU caller becomes N.
        if (OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_type") != "SU") {
            isAdmin = "N";
        }

        // The argument order differs from the web method signature: Com_ID, SessionID, User_ID and
        // isAdmin come after Empty_Folder, and the folder id, scope, archive flag and the previous
        // result set come last. Keep this order when changing either side.
        return OITCommunicator.GetSuccessMessage(
            TDmsFldr.Search(Search_For, Having, Having_Operator, Keyword_Value, Name_Value, From_Date, To_Date,
            Document_Class, Document_Class_Criteria, Document_Class_ID, Attribute_ID, Attribute_DataType,
            Attribute_Operator, Attribute_FromValue, Attribute_ToValue, Extension, Extension_Value, Created_By,
            Empty_Folder, Com_ID, SessionID, User_ID, isAdmin, LookInFolder_Rec_Id, SearchWithin, LookInArchive, oldSearchResults));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    }
}

/// <summary>
/// Lists the active children of Fldr_id itself for the session user, sorted as requested; compare
/// Fldr_GetActiveSiblings, which asks the parent instead. A missing folder makes [0] throw into the
/// catch.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Fldr_GetActiveChildrenByParentForUsr(string AppSessionId, int Com_id, int Usr_id, int Fldr_id,
    string columnNameForSorting, char orderForSorting) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        // The rights are the session's user's.
        Usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null, AppSessionId, "usr_id"));

        nordetraCompany.OIT_FolderDataTable myFolderDataTable =
            TDmsFldr.GetDataByPk(Com_id, myConnection, null, Fldr_id);
        return OITCommunicator.GetSuccessMessage(
            myFolderDataTable[0].GetActiveChildrenByParentForUsr(Com_id, Usr_id,
                columnNameForSorting, orderForSorting, myConnection, null));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}
#endregion

#region DOCTYPE-ARCHIVING
/// <summary>
/// Inserts or updates one document-type archiving row inside a transaction. Because the table is
/// passed by ref, the table as it stands after the call is sent back to the caller in the response.
/// </summary>
[WebMethod]
public XmlDocument DoctypeArch_InsertUpdateRecord(string AppSessionId, int Com_id,
    ref nordetraCompany.TDmsDoctypeArchDataTable dataTableDoctypeArch)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        // More than one row is refused before any connection is opened, so the finally releases
        // nothing; an empty table passes this check and goes to InsertUpdateRecord.
        if (dataTableDoctypeArch.Count > 1)
        {
            throw new Exception("DocumentType-Archiving table contains more than one record");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        // The business method receives the whole table together with the open transaction, so the
        // Commit below makes all of its changes permanent.
        TDmsDoctypeArch.InsertUpdateRecord(Com_id, myConnection, myTransaction, dataTableDoctypeArch);

        myTransaction.Commit();
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Deletes one archiving row inside a transaction; the id and the ts bytes go to DeleteRecord
/// unchanged, and any exception rolls the transaction back.
/// </summary>
[WebMethod]
public XmlDocument DoctypeArch_DeleteRecord(string AppSessionId, int Com_id, int DoctypeArch_id, byte[] ts)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        TDmsDoctypeArch.DeleteRecord(Com_id, myConnection, myTransaction, DoctypeArch_id, ts);

        myTransaction.Commit();

        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the archiving row with this key. No count check is made, so a key that does not exist
/// gives a success reply built from an empty table rather than the 90007 reply.
/// </summary>
[WebMethod]
public XmlDocument DoctypeArch_GetDataByPk(string AppSessionId, int Com_id, int DoctypeArch_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctypeArch.GetDataByPk(Com_id, myConnection, null, DoctypeArch_id));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the archiving rows of one document type; the table goes to the reply as is, including
/// when it is empty.
/// </summary>
[WebMethod]
public XmlDocument DoctypeArch_GetDataByDoctype(string AppSessionId, int Com_id, int Doctype_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctypeArch.GetDataByDoctype(Com_id, myConnection, null, Doctype_id));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}
#endregion

/// <summary>
/// Declaring the typed data set as a web method return type puts its schema into the service
/// description; the body itself always returns null.
/// </summary>
[WebMethod]
[DataObjectMethod(DataObjectMethodType.Select, true)]
public nordetraCompany DummyToExportSchema()
{
    return null;
}

/// <summary>
/// A parameterless public constructor that does nothing; the web service runtime creates the
/// instance for each request through it.
/// </summary>
public OITDms()
{
}

#region DOCTYPE-ATTRIBUTE
/// <summary>
/// Inserts or updates one document-type attribute row, with the same one-row limit, transaction
/// handling and ref round trip as the archiving insert.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_InsertUpdateRecord(string AppSessionId, int Com_id,
    ref nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        // Only more than one row is refused; an empty table still opens a connection and reaches
        // InsertUpdateRecord.
        if (dataTableDoctypeAtr.Count > 1)
        {
            throw new Exception("DocumentType-Attribute table contains more than one record");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        TDmsDoctypeAtr.InsertUpdateRecord(Com_id, myConnection, myTransaction, dataTableDoctypeAtr);

        myTransaction.Commit();
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Deletes one document-type attribute by id inside a transaction, passing ts to DeleteRecord
/// unchanged.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_DeleteRecord(string AppSessionId, int Com_id, int DoctypeAtr_id, byte[] ts)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        TDmsDoctypeAtr.DeleteRecord(Com_id, myConnection, myTransaction, DoctypeAtr_id, ts);

        myTransaction.Commit();

        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the attribute row with this key; an empty table is sent as a success reply.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_GetDataByPk(string AppSessionId, int Com_id, int DoctypeAtr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctypeAtr.GetDataByPk(Com_id, myConnection, null, DoctypeAtr_id));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Answers whether any document refers to this document-type attribute. A missing id gives the
/// 90007 reply, while an existing one gives the row's answer wrapped as success.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_IsReferredByAnyDoc(string AppSessionId, int Com_id, int DoctypeAtr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsDoctypeAtrDataTable myDoctypeAtrDataTable =
            TDmsDoctypeAtr.GetDataByPk(Com_id, myConnection, null, DoctypeAtr_id);
        if (myDoctypeAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Document Type Attribute", "id", "DoctypeAtr_id", DoctypeAtr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myDoctypeAtrDataTable[0].IsReferredByAnyDoc(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Same lookup and missing-row reply as above; the answer comes from the row's check against
/// archiving expressions.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_IsReferredByArchExpr(string AppSessionId, int Com_id, int DoctypeAtr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsDoctypeAtrDataTable myDoctypeAtrDataTable =
            TDmsDoctypeAtr.GetDataByPk(Com_id, myConnection, null, DoctypeAtr_id);
        if (myDoctypeAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Document Type Attribute", "id", "DoctypeAtr_id", DoctypeAtr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myDoctypeAtrDataTable[0].IsReferredByArchExpr(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Same pattern again; here the row checks naming expressions.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_IsReferredByNamingExpr(string AppSessionId, int Com_id, int DoctypeAtr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsDoctypeAtrDataTable myDoctypeAtrDataTable =
            TDmsDoctypeAtr.GetDataByPk(Com_id, myConnection, null, DoctypeAtr_id);
        if (myDoctypeAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Document Type Attribute", "id", "DoctypeAtr_id", DoctypeAtr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myDoctypeAtrDataTable[0].IsReferredByNamingExpr(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Same pattern again; here the row checks value expressions.
/// </summary>
[WebMethod]
public XmlDocument DoctypeAtr_IsReferredByValExpr(string AppSessionId, int Com_id, int DoctypeAtr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsDoctypeAtrDataTable myDoctypeAtrDataTable =
            TDmsDoctypeAtr.GetDataByPk(Com_id, myConnection, null, DoctypeAtr_id);
        if (myDoctypeAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Document Type Attribute", "id", "DoctypeAtr_id", DoctypeAtr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myDoctypeAtrDataTable[0].IsReferredByValExpr(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}
#endregion

#region DOCUMENT-TYPE
/// <summary>
/// Passes the document type id and ts to IsExisting and wraps its result; no row is loaded first,
/// so a missing id is for IsExisting to answer.
/// </summary>
[WebMethod]
public XmlDocument Doctype_IsExisting(string AppSessionId, int Com_id, int Doctype_id, byte[] ts)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsDoctype.IsExisting(Com_id, myConnection, null,
            Doctype_id, ts));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Inserts or updates one document type inside a transaction; the ref table is returned to the
/// caller after the call.
/// </summary>
[WebMethod]
public XmlDocument Doctype_InsertUpdateRecord(string AppSessionId, int Com_id,
    ref nordetraCompany.TDmsDoctypeDataTable dataTableDoctype)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        // The limit applies only when there is more than one row, so zero or one row proceeds.
        if (dataTableDoctype.Count > 1)
        {
            throw new Exception("Document-Type table contains more than one record");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();
        TDmsDoctype.InsertUpdateRecord(Com_id, myConnection, myTransaction, dataTableDoctype);
        myTransaction.Commit();
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Updates a document type and its attributes together. Only the document-type table is checked for
/// its row count, and only that table is ref, so only its final state returns to the caller.
/// </summary>
[WebMethod]
public XmlDocument Doctype_UpdateDetails(string AppSessionId, int Com_id,
    ref nordetraCompany.TDmsDoctypeDataTable dataTableDoctype,
    nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        if (dataTableDoctype.Count > 1)
        {
            throw new Exception("Document-Type table contains more than one record");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();
        // Both tables go to one business call under the same transaction, so a failure in either
        // part rolls back both.
        TDmsDoctype.UpdateDetails(Com_id, myConnection, myTransaction, dataTableDoctype,
            dataTableDoctypeAtr);
        myTransaction.Commit();
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Deletes one document type by id inside a transaction, with ts passed through unchanged.
/// </summary>
[WebMethod]
public XmlDocument Doctype_DeleteRecord(string AppSessionId, int Com_id, int Doctype_id, byte[] ts)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        TDmsDoctype.DeleteRecord(Com_id, myConnection, myTransaction, Doctype_id, ts);

        myTransaction.Commit();

        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the last order number of one document type's row.
/// </summary>
[WebMethod]
[DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Doctype_GetLastOrderNumber(string AppSessionId, int Com_id, int Doctype_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        // The row is indexed directly as [0] with no count check, so an unknown Doctype_id throws
        // here and the catch reports the exception.
        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id)[0].GetLastOrderNumber(Com_id, myConnection, null)
        );
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Reads a document type's prospect data through its row; like the order-number read, a missing id
/// throws at [0] and is returned by the catch.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Doctype_GetDoctypeProspect(string AppSessionId, int Com_id, int Doctype_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id)[0].GetDoctypeProspect(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Lists a document type's attributes. The missing-row case is caught before indexing and answered
/// with 90007 under the label Document Class.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Doctype_GetDoctypeAtr(string AppSessionId, int Com_id, int Doctype_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsDoctypeDataTable myDoctypeDataTable =
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id);
        if (myDoctypeDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Document Class", "id", "Doctype_id", Doctype_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myDoctypeDataTable[0].GetDoctypeAtr(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Reads a document type's archiving rows through its row object; there is no count check before
/// [0].
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Doctype_GetDoctypeArch(string AppSessionId, int Com_id, int Doctype_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id)[0].GetDoctypeArch(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns all document types for the company in one reply.
/// </summary>
[WebMethod]
public XmlDocument Doctype_GetData(string AppSessionId, int Com_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsDoctype.GetData(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the document types matching the given name; the name goes to GetDataByName as received,
/// and an empty result is still a success reply.
/// </summary>
[WebMethod]
public XmlDocument Doctype_GetDataByName(string AppSessionId, int Com_id, string Doctype_name)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsDoctype.GetDataByName(Com_id, myConnection, null, Doctype_name));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the document type with this key as a table, which is empty, not an error, when no row
/// matches.
/// </summary>
[WebMethod]
public XmlDocument Doctype_GetDataByPk(string AppSessionId, int Com_id, int Doctype_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Passes whereCondition to GetDataByWhere exactly as the caller sent it, so the text decides which
/// document types come back.
/// </summary>
[WebMethod]
[DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Doctype_GetDataByWhere(string AppSessionId, int Com_id, string whereCondition)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByWhere(Com_id, myConnection, null, whereCondition));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Answers whether any folder refers to this document type.
/// </summary>
[WebMethod]
public XmlDocument Doctype_IsReferredByAnyFldr(string AppSessionId, int Com_id, int Doctype_id) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        nordetraCompany.TDmsDoctypeDataTable DoctypeData =
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id);
        // A missing document type is answered as success with false, not with the 90007 reply used
        // by the attribute checks.
        if (DoctypeData.Count == 0) {
            return OITCommunicator.GetSuccessMessage(false);
        }
        // The row is fetched a second time by the same key on the same connection, and its own
        // check gives the answer.
        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id)[0].IsReferredByAnyFldr(Com_id, myConnection, null));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Answers whether any document uses this document type, treating a missing type as false in the
/// same way as the folder check above.
/// </summary>
[WebMethod]
public XmlDocument Doctype_IsReferredByAnyDoc(string AppSessionId, int Com_id, int Doctype_id) {
    SqlConnection myConnection = null;
    try {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id)) {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsDoctypeDataTable DoctypeData =
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id);
        if (DoctypeData.Count == 0) {
            return OITCommunicator.GetSuccessMessage(false);
        }

        return OITCommunicator.GetSuccessMessage(
            TDmsDoctype.GetDataByPk(Com_id, myConnection, null, Doctype_id)[0].IsReferredByAnyDoc(Com_id, myConnection, null));
    } catch (Exception ex) {
        return OITCommunicator.GetReturnMessage(ex);
    } finally {
        if (myConnection != null) {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Copies the listed document types from company Com_id_from into company Com_id inside one
/// transaction on Com_id's connection. The session is checked for Com_id only; Com_id_from goes to
/// Export as given.
/// </summary>
[WebMethod]
public XmlDocument Doctype_Export(string AppSessionId, int Com_id, int Com_id_from,
    List<int> listDoctype_id)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        // The whole list is handled by one call under one transaction, so an exception partway
        // through rolls back everything already written for earlier ids.
        TDmsDoctype.Export(Com_id, myConnection, myTransaction, Com_id_from, listDoctype_id);

        myTransaction.Commit();

        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}
#endregion

#region ATTRIBUTE
/// <summary>
/// Passes Dmn_id and ts to TDmsAtr.IsExisting and wraps the answer; no row is loaded first.
/// </summary>
[WebMethod]
public XmlDocument Atr_IsExisting(string AppSessionId, int Com_id, int Dmn_id, byte[] ts)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsAtr.IsExisting(Com_id, myConnection, null,
            Dmn_id, ts));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Answers whether any document type refers to this attribute; a missing Atr_id gives the 90007
/// reply labelled Attribute.
/// </summary>
[WebMethod]
public XmlDocument Atr_IsReferredByAnyDoctype(string AppSessionId, int Com_id, int Atr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsAtrDataTable myAtrDataTable =
            TDmsAtr.GetDataByPk(Com_id, myConnection, null, Atr_id);
        if (myAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Attribute", "id", "Atr_id", Atr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myAtrDataTable[0].IsReferredByAnyDoctype(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Same lookup and missing-row reply; the answer comes from the attribute row's check against
/// documents.
/// </summary>
[WebMethod]
public XmlDocument Atr_IsReferredByAnyDoc(string AppSessionId, int Com_id, int Atr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsAtrDataTable myAtrDataTable =
            TDmsAtr.GetDataByPk(Com_id, myConnection, null, Atr_id);
        if (myAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Attribute", "id", "Atr_id", Atr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myAtrDataTable[0].IsReferredByAnyDoc(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Same pattern; here the attribute row checks archiving expressions.
/// </summary>
[WebMethod]
public XmlDocument Atr_IsReferredByAnyArchExpr(string AppSessionId, int Com_id, int Atr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        nordetraCompany.TDmsAtrDataTable myAtrDataTable =
            TDmsAtr.GetDataByPk(Com_id, myConnection, null, Atr_id);
        if (myAtrDataTable.Count == 0)
        {
            OITException myExcep = new OITException("90007", "Attribute", "id", "Atr_id", Atr_id);
            return OITCommunicator.GetReturnMessage(myExcep);
        }

        return OITCommunicator.GetSuccessMessage(
            myAtrDataTable[0].IsReferredByAnyArchExpr(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns all attributes for the company.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Atr_GetData(string AppSessionId, int Com_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsAtr.GetData(Com_id, myConnection, null));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the attribute with this key; no match gives an empty table inside a success reply.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Atr_GetDataByPk(string AppSessionId, int Com_id, int Atr_id)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsAtr.GetDataByPk(Com_id, myConnection, null, Atr_id));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Returns the attributes matching Atr_name, passed through unchanged.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Atr_GetDataByName(string AppSessionId, int Com_id, string Atr_name)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(TDmsAtr.GetDataByName(Com_id, myConnection, null,
            Atr_name));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Passes whereCondition through unchanged, so the caller's text selects the attributes returned.
/// </summary>
[WebMethod, DataObjectMethod(DataObjectMethodType.Select, true)]
public XmlDocument Atr_GetDataByWhere(string AppSessionId, int Com_id, string whereCondition)
{
    SqlConnection myConnection = null;
    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

        return OITCommunicator.GetSuccessMessage(
            TDmsAtr.GetDataByWhere(Com_id, myConnection, null, whereCondition));
    }
    catch (Exception ex)
    {
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myConnection != null)
        {
            myConnection.Close(); myConnection.Dispose();
        }
    }
}

/// <summary>
/// Copies the listed attributes from Com_id_from into Com_id in one transaction, with the same
/// all-or-nothing result as Doctype_Export.
/// </summary>
[WebMethod]
public XmlDocument Atr_Export(string AppSessionId, int Com_id, int Com_id_from, List<int> listAtr_id)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        TDmsAtr.Export(Com_id, myConnection, myTransaction, Com_id_from, listAtr_id);

        myTransaction.Commit();

        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Inserts or updates one attribute inside a transaction, with the same one-row limit and ref round
/// trip as the other insert methods.
/// </summary>
[WebMethod]
public XmlDocument Atr_InsertUpdateRecord(string AppSessionId, int Com_id,
    ref nordetraCompany.TDmsAtrDataTable dataTableAtr, bool unMapIt)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }
        if (dataTableAtr.Count > 1)
        {
            throw new Exception("Attribute table contains more than one record");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        // unMapIt goes to the business method unchanged; this method does nothing else with it.
        TDmsAtr.InsertUpdateRecord(Com_id, myConnection, myTransaction, dataTableAtr, unMapIt);

        myTransaction.Commit();
        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}

/// <summary>
/// Deletes one attribute by id inside a transaction, passing ts unchanged.
/// </summary>
[WebMethod]
public XmlDocument Atr_DeleteRecord(string AppSessionId, int Com_id, int Atr_id, byte[] ts)
{
    SqlConnection myConnection = null;
    SqlTransaction myTransaction = null;

    try
    {
        if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
        {
            throw new OITException("00001");
        }

        myConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
        myTransaction = myConnection.BeginTransaction();

        TDmsAtr.DeleteRecord(Com_id, myConnection, myTransaction, Atr_id, ts);

        myTransaction.Commit();

        return OITCommunicator.GetSuccessMessage(true);
    }
    catch (Exception ex)
    {
        if (myTransaction != null)
        {
            myTransaction.Rollback();
        }
        return OITCommunicator.GetReturnMessage(ex);
    }
    finally
    {
        if (myTransaction != null)
        {
            myTransaction.Dispose();
        }
        if (myConnection != null)
        {
            myConnection.Close();
            myConnection.Dispose();
        }
    }
}
#endregion

#region Handling Archiving
/// <summary>
/// Starts archiving. WebMethod(true) turns on session state for the call, but no login is checked:
/// the only gate is the key comparison below.
/// </summary>
[WebMethod(true)]
public string DoArchive(string CertificationKey) {
    // Any key other than the expected constant returns an error string without touching the
    // archiving; the reply is a plain string, not an XmlDocument.
    if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER") {
        return "Error: Call to DoArchiving could not pass the Certification Test";
    }
    // The string true is returned as soon as StartArchiving returns; any exception from it is not
    // caught here.
    TDmsArchiving.StartArchiving();
    return "true";
}

/// <summary>
/// Stops archiving behind the same key check as DoArchive, answering with the string true once
/// StopArchiving returns.
/// </summary>
[WebMethod(true)]
public string StopArchive(string CertificationKey) {
    if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER") {
        return "Error: Call to StopArchiving could not pass the Certification Test";
    }
    TDmsArchiving.StopArchiving();
    return "true";
}
#endregion
}
