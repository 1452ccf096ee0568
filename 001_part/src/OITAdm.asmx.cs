/*
 * An ASMX SOAP web service whose lookup methods each call a business-layer query with a null
 * connection and a null transaction, then wrap the result in the XML envelope built by
 * OITCommunicator. An exception inside a lookup is turned into an envelope rather than being
 * thrown to the SOAP caller.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using evvoDor.BLL.Adm;
using evvoDor.BLL;
using System.Xml;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data;
using static evvoDor.nordetraMaster;


    [WebService(Namespace = "http://nordetra.com.au/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    public class OITAdm : System.Web.Services.WebService
    {
        public OITAdm (){}
        
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        [WebMethod]
        public XmlDocument Com_GetDataByPk(int Com_id)
        {
            try
            {
                // Whatever GetDataByPk returns goes through GetSuccessMessage, so a DataTable or
                // DataSet arrives inline with its schema.
                return OITCommunicator.GetSuccessMessage(TAdmCom.GetDataByPk((SqlConnection)null, (SqlTransaction)null, Com_id));
            }
            catch(Exception exc)
            {
                // OITException codes become Error or Failure envelopes; any other exception is
                // sent as Error with only its message.
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        
        [WebMethod]
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public Com_CompanyDataTable DummyToExportSchema()
        {
            //this web method is a dummy method.....xml schema will not be exported unless we have a method containing a table
            return null;
        }

        [WebMethod]
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public XmlDocument Usr_GetAccessibleCompanies (int Usr_id)
        {
            try
            {
                // Same envelope path as Com_GetDataByPk, keyed by user id instead of company id.
                return OITCommunicator.GetSuccessMessage(TAdmUsr.GetAccessibleCompanies((SqlConnection)null, (SqlTransaction)null, Usr_id));
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }        
    }
