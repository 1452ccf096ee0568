/*
 * Exposes SOAP web methods that list datatypes and read, check, save, delete and export domain
 * records for the company given by Com_id. Each method except the schema one first checks the
 * session with OITSession.HasUserLoggedInNew, then calls TCmnDatatype or TCmnDmn and wraps the
 * result with OITCommunicator.GetSuccessMessage. Any exception is caught and turned into a reply
 * document by OITCommunicator.GetReturnMessage instead of escaping to the SOAP layer. Domain
 * methods open their own company connection, and write methods also run their work in one
 * transaction that is committed on success and rolled back on failure. Connections and
 * transactions are local to each call, so requests share no state in this class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using evvoDor;
using evvoDor.BLL.Cmn;
using evvoDor.BLL.Old;
using evvoDor.BLL.Msc;


[WebService(Namespace = "http://nordetra.com.au/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class VELTEVIKCmn : System.Web.Services.WebService {
    #region VELTEVIKCmn
    /// <summary>
    /// Passes null for both the connection and the transaction, so no connection is opened or
    /// closed here, unlike the Dmn_ methods further down.
    /// </summary>
    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Datatype_GetData(string AppSessionId, int Com_id) {

        try {
            // The login check runs before any data access. When it fails, it throws OITException
            // with code 00001, which the catch below returns as a normal reply document.
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            return OITCommunicator.GetSuccessMessage(
                TCmnDatatype.GetData(Com_id, null, null)
                );
        } catch (Exception Ex) {
            // Catching every Exception means callers always get an XmlDocument back: success and
            // failure are told apart by the message content, not by a SOAP fault.
            return OITCommunicator.GetReturnMessage(Ex);
        }
    }


    /// <summary>
    /// Follows the same check, call and wrap pattern as Datatype_GetData, with only the
    /// TCmnDatatype query changed.
    /// </summary>
    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Datatype_GetDataEligibleForDmn(string AppSessionId, int Com_id) {

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            return OITCommunicator.GetSuccessMessage(
                TCmnDatatype.GetDataEligibleForDmn(Com_id, null, null)
                );
        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        }
    }


    /// <summary>
    /// Follows the same pattern as Datatype_GetDataEligibleForDmn, calling the Atr variant of the
    /// query.
    /// </summary>
    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Datatype_GetDataEligibleForAtr(string AppSessionId, int Com_id) {

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            return OITCommunicator.GetSuccessMessage(
                TCmnDatatype.GetDataEligibleForAtr(Com_id, null, null)
                );
        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        }
    }


    //This function is to export the schema available
    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public nordetraCompany DummyToExportSchema() {
        // Always returns null. The method exists so that its return type is described in the
        // service description, as its comment above says.
        return null;
    }

    #endregion

    #region Cmn_TCmnDmn

    /// <summary>
    /// Passes Dmn_id and ts unchanged to TCmnDmn.IsExisting, using the company connection opened
    /// here and no transaction.
    /// </summary>
    [WebMethod]
    public XmlDocument Dmn_IsExisting(string AppSessionId, int Com_id, int Dmn_id, byte[] ts) {
        // Declared outside the try so that the finally block can reach it. It stays null if the
        // login check throws, and the null test in finally then skips the cleanup.
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
            return OITCommunicator.GetSuccessMessage(
                    TCmnDmn.IsExisting(Com_id, Con_for_Win, null, Dmn_id, ts)
                );
        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            // Close and then Dispose run on success and on every caught failure, so each request
            // releases the connection it opened.
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }

    [WebMethod]
    public XmlDocument Dmn_IsReferredByAnyDmnval(string AppSessionId, int Com_id, int Dmn_id) {
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // Loads the domain row by primary key first, because the reference checks are instance
            // methods on that row and need an existing record.
            nordetraCompany.TCmnDmnDataTable Ids = TCmnDmn.GetDataByPk(Com_id, Con_for_Win, null, Dmn_id);
            // A missing domain is reported by returning an error reply built from code 90007 and
            // the domain id, without throwing. For example, Dmn_id 42 with no matching row gives
            // Count 0 and that reply, and the finally block still closes the connection.
            if (Ids.Count == 0)
                return OITCommunicator.GetReturnMessage(new OITException("90007", "Domain", "id", "Dmn_id", Dmn_id));

            // Count is at least one here, and the check runs on the first row only.
            return OITCommunicator.GetSuccessMessage(
                    Ids[0].IsReferredByAnyDmnval(Com_id, Con_for_Win, null)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    public XmlDocument Dmn_IsReferredByAnyAtr(string AppSessionId, int Com_id, int Dmn_id) {
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // Uses the same lookup and missing-row reply as Dmn_IsReferredByAnyDmnval, then calls
            // the row's Atr reference check.
            nordetraCompany.TCmnDmnDataTable Ids = TCmnDmn.GetDataByPk(Com_id, Con_for_Win, null, Dmn_id);
            if (Ids.Count == 0)
                return OITCommunicator.GetReturnMessage(new OITException("90007", "Domain", "id", "Dmn_id", Dmn_id));

            return OITCommunicator.GetSuccessMessage(
                    Ids[0].IsReferredByAnyAtr(Com_id, Con_for_Win, null)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    public XmlDocument Dmn_IsReferredByAnyMandAtr(string AppSessionId, int Com_id, int Dmn_id) {
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // Uses the same lookup and missing-row reply as above, then calls the row's
            // IsReferredByAnyMandAtr.
            nordetraCompany.TCmnDmnDataTable Ids = TCmnDmn.GetDataByPk(Com_id, Con_for_Win, null, Dmn_id);
            if (Ids.Count == 0)
                return OITCommunicator.GetReturnMessage(new OITException("90007", "Domain", "id", "Dmn_id", Dmn_id));

            return OITCommunicator.GetSuccessMessage(
                    Ids[0].IsReferredByAnyMandAtr(Com_id, Con_for_Win, null)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Dmn_GetDmnval(string AppSessionId, int Com_id, int Dmn_id) {
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // Uses the same lookup and missing-row reply as above. The row's GetDmnval result is
            // wrapped as the success payload.
            nordetraCompany.TCmnDmnDataTable Ids = TCmnDmn.GetDataByPk(Com_id, Con_for_Win, null, Dmn_id);
            if (Ids.Count == 0)
                return OITCommunicator.GetReturnMessage(new OITException("90007", "Domain", "id", "Dmn_id", Dmn_id));

            return OITCommunicator.GetSuccessMessage(
                    Ids[0].GetDmnval(Com_id, Con_for_Win, null)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Dmn_GetData(string AppSessionId, int Com_id) {
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
            // Passes the connection with a null transaction, as do all the read methods in this
            // region.
            return OITCommunicator.GetSuccessMessage(
                    TCmnDmn.GetData(Com_id, Con_for_Win, null)
                );
        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Dmn_GetUsrData(string AppSessionId, int Com_id) {
        SqlConnection Con_for_Win = null;

        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
            return OITCommunicator.GetSuccessMessage(
                    TCmnDmn.GetUsrData(Com_id, Con_for_Win, null)
                );
        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Dmn_GetDataByPk(string AppSessionId, int Com_id, int Dmn_id) {
        SqlConnection Con_for_Win = null;


        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // The table from GetDataByPk is returned as it is, even when it has no rows. Unlike
            // the methods above, this method does not turn a missing row into the 90007 reply.
            return OITCommunicator.GetSuccessMessage(
                    TCmnDmn.GetDataByPk(Com_id, Con_for_Win, null, Dmn_id)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Dmn_GetDataByName(string AppSessionId, int Com_id, string Dmn_name) {
        SqlConnection Con_for_Win = null;


        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // Dmn_name is handed to TCmnDmn.GetDataByName unchanged, and any empty result is
            // returned as a success.
            return OITCommunicator.GetSuccessMessage(
                    TCmnDmn.GetDataByName(Com_id, Con_for_Win, null, Dmn_name)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    [WebMethod]
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public XmlDocument Dmn_GetDataByWhere(string AppSessionId, int Com_id, string whereCondition) {
        SqlConnection Con_for_Win = null;


        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

            // The caller's whereCondition string is passed to TCmnDmn.GetDataByWhere exactly as
            // received.
            return OITCommunicator.GetSuccessMessage(
                    TCmnDmn.GetDataByWhere(Com_id, Con_for_Win, null, whereCondition)
                );

        } catch (Exception Ex) {
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }


    /// <summary>
    /// dataTableDmn is a ref parameter, so its contents after the call are sent back in the SOAP
    /// response, and changes made to it on the server reach the caller.
    /// </summary>
    [WebMethod]
    public XmlDocument Dmn_InsertUpdateRecordWithDetails(string AppSessionId, int Com_id,
            ref nordetraCompany.TCmnDmnDataTable dataTableDmn, nordetraCompany.TCmnDmnvalDataTable dataTableDmnval) {

        SqlConnection Con_for_Win = null;
        // Kept null until BeginTransaction succeeds, so the catch rolls back only a transaction
        // that actually started.
        SqlTransaction SqlTra_for_Win = null;
        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");

            // At most one domain row is allowed, and an empty table passes this check. With two
            // rows, a plain Exception is thrown before any connection is opened, so both locals
            // are still null and the catch only builds the reply.
            if (dataTableDmn.Count > 1)
                throw new Exception("Domain table contains more than one record");

            //Get sql connection and transactions
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
            // Opening the transaction on the new connection groups the domain and domain-value
            // writes, so they are committed or rolled back together.
            SqlTra_for_Win = Con_for_Win.BeginTransaction();


            TCmnDmn.InsertUpdateRecordWithDetails(Com_id, Con_for_Win, SqlTra_for_Win, dataTableDmn, dataTableDmnval);

            // Commit comes only after InsertUpdateRecordWithDetails returns without throwing. The
            // success reply carries true, not the saved data.
            SqlTra_for_Win.Commit();
            return OITCommunicator.GetSuccessMessage(true);
        } catch (Exception Ex) {
            // Any failure after BeginTransaction, including one raised inside the business call,
            // rolls back every write made in this request.
            if (SqlTra_for_Win != null)
                SqlTra_for_Win.Rollback();
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            // The transaction is disposed before the connection is closed, so it is released while
            // its connection is still open.
            if (SqlTra_for_Win != null)
                SqlTra_for_Win.Dispose();
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }

    }


    [WebMethod]
    public XmlDocument Dmn_DeleteRecord(string AppSessionId, int Com_id, int Dmn_id, byte[] ts) {

        SqlConnection Con_for_Win = null;
        SqlTransaction SqlTra_for_Win = null;
        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");

            //Get sql connection and transactions
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
            SqlTra_for_Win = Con_for_Win.BeginTransaction();


            // Dmn_id and ts are passed unchanged inside the transaction. If DeleteRecord throws,
            // the catch rolls back whatever it changed.
            TCmnDmn.DeleteRecord(Com_id, Con_for_Win, SqlTra_for_Win, Dmn_id, ts);

            SqlTra_for_Win.Commit();
            return OITCommunicator.GetSuccessMessage(true);
        } catch (Exception Ex) {
            if (SqlTra_for_Win != null)
                SqlTra_for_Win.Rollback();
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (SqlTra_for_Win != null)
                SqlTra_for_Win.Dispose();
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }
    #endregion
    #region Cmn_TCmnDmnval
    /// <summary>
    /// Uses Com_id for both the session check and the connection. Com_id_from and listDmn_id are
    /// passed to TCmnDmn.Export inside a single transaction, so a failure part way through rolls
    /// back everything written in this call.
    /// </summary>
    [WebMethod]
    public XmlDocument Dmn_Export(string AppSessionId, int Com_id, int Com_id_from, List<int> listDmn_id) {

        SqlConnection Con_for_Win = null;
        SqlTransaction SqlTra_for_Win = null;
        try {
            if (!OITSession.HasUserLoggedInNew(null, null, AppSessionId, Com_id))
                throw new OITException("00001");

            //Get sql connection and transactions
            Con_for_Win = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
            SqlTra_for_Win = Con_for_Win.BeginTransaction();


            TCmnDmn.Export(Com_id, Con_for_Win, SqlTra_for_Win, Com_id_from, listDmn_id);

            // Commits only after Export has returned. An empty or null listDmn_id reaches Export
            // unchanged, because this method does not check the list.
            SqlTra_for_Win.Commit();
            return OITCommunicator.GetSuccessMessage(true);
        } catch (Exception Ex) {
            if (SqlTra_for_Win != null)
                SqlTra_for_Win.Rollback();
            return OITCommunicator.GetReturnMessage(Ex);
        } finally {
            if (SqlTra_for_Win != null)
                SqlTra_for_Win.Dispose();
            if (Con_for_Win != null) {
                Con_for_Win.Close();
                Con_for_Win.Dispose();
            }
        }
    }

    #endregion
}
