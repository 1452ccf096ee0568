/*
 * Drives the OITDms, VELTEVIKCmn, OITSecurity and OITAdm web services over SOAP through the
 * statically imported Soap helpers. Arguments are passed as alternating parameter names and
 * values. Each instance logs in once and stamps the names it creates with a random tag, so rows
 * left behind in the shared database by earlier runs do not collide. Dms and DmsCall add the
 * session and company 1 to every call; Save posts a typed table and returns the copy the service
 * sends back with new ids and ts. Some facts bypass SOAP and write folders or integration
 * configuration directly through OITDatabase connections.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using System.Data.SqlClient;
using System.IO;
using evvoDor;
using evvoDor.BLL.Dms;
using evvoDor.BLL.Msc;
using Xunit;
using static veltevikWeb.Tests.Soap;

namespace veltevikWeb.Tests
{
    /// <summary>OITDms and VELTEVIKCmn jobs over SOAP, typed tables sent as the clients' proxies send them.</summary>
    public class DmsTests
    {
        /// <summary>
        /// Runs for each fact, because xUnit makes a new instance per fact; the session id is sent
        /// as AppSessionId on every call.
        /// </summary>
        readonly string mstrSid = Login();
        /// <summary>
        /// The first 8 hex characters of a new GUID, appended to names such as "Colour" + tag so
        /// that lookups by name find only this run's rows.
        /// </summary>
        readonly string mstrTag = Guid.NewGuid().ToString("N").Substring(0, 8);

        XmlElement Dms(string lstrOp, params object[] larrArgs)
        {
            // Only operations starting with "Dmn" or "Datatype" go to VELTEVIKCmn. For example,
            // Dmn_GetData goes there, while Doctype_GetData and Atr_GetData go to OITDms.
            string lstrSvc = lstrOp.StartsWith("Dmn") || lstrOp.StartsWith("Datatype") ? "VELTEVIKCmn" : "OITDms";
            // The result of interest is the first X element of the response; the asserts read its
            // parts through Table(), C() and T().
            return (XmlElement)DmsCall(lstrSvc, lstrOp, larrArgs).GetElementsByTagName("X")[0];
        }

        XmlElement DmsCall(string lstrSvc, string lstrOp, params object[] larrArgs)
        {
            // The session and company 1 are prepended to the caller's pairs, so every call made
            // through here works in company 1.
            return Call(lstrSvc, lstrOp, new object[] { "AppSessionId", mstrSid, "Com_id", 1 }.Concat(larrArgs).ToArray());
        }

        /// <summary>
        /// Folder lists carry Rec_ID and document type lists carry Doctype_id. The column is chosen
        /// per table so one helper serves both.
        /// </summary>
        static string[] Ids(DataTable dt) { return dt.Rows.Cast<DataRow>().Select(r => r[dt.Columns.Contains("Rec_ID") ? "Rec_ID" : "Doctype_id"].ToString()).ToArray(); }

        int NewAtr(int lintDmn, string lstrName)
        {
            var atr = new nordetraCompany.TDmsAtrDataTable();
            var ar = atr.NewTDmsAtrRow();
            // An Atr_id of -1 marks a new row; the service assigns the real id. Datatype 2 matches
            // the datatype of the domain it is bound to.
            ar.Atr_id = -1; ar.Atr_name = lstrName; ar.Datatype_id = 2; ar.Dmn_id = lintDmn; ar.isActive = true; ar.Atr_hint = "";
            atr.AddTDmsAtrRow(ar);
            // The extra unMapIt=false pair is part of this operation's call. The id is read from
            // the table echoed back in the response.
            return Save("Atr_InsertUpdateRecord", "dataTableAtr", atr, "unMapIt", false)[0].Atr_id;
        }

        nordetraCompany.TDmsDoctypeDataTable NewDoctype(string lstrName)
        {
            var dt = new nordetraCompany.TDmsDoctypeDataTable();
            var dr = dt.NewTDmsDoctypeRow();
            // The whole table is returned, not just the id, because callers need the row's ts to
            // update, check or delete it later.
            dr.Doctype_id = -1; dr.Doctype_name = lstrName; dr.namingExpr = ""; dr.exprAttachType = "N"; dr.isNameModifiable = true; dr.isActive = true;
            dt.AddTDmsDoctypeRow(dr);
            return Save("Doctype_InsertUpdateRecord", "dataTableDoctype", dt);
        }

        int NewDomain(out byte[] ts)
        {
            nordetraCompany.TCmnDmnDataTable dmn = new nordetraCompany.TCmnDmnDataTable();
            nordetraCompany.TCmnDmnRow r = dmn.NewTCmnDmnRow();
            // The name carries the run tag, so Dmn_GetDataByName in the same run finds exactly
            // this row.
            r.Dmn_id = -1; r.Dmn_name = "Colour" + mstrTag; r.Datatype_id = 2;
            dmn.AddTCmnDmnRow(r);
            nordetraCompany.TCmnDmnvalDataTable val = new nordetraCompany.TCmnDmnvalDataTable();
            foreach (string s in new[] { "red", "green" })
            {
                nordetraCompany.TCmnDmnvalRow v = val.NewTCmnDmnvalRow();
                // A Dmn_id of -1 ties each value to the new domain row posted in the same call,
                // before that row has a real id.
                v.Dmnval_id = -1; v.Dmn_id = -1; v.Datatype_id = 2; v.valGeneric = s;
                val.AddTCmnDmnvalRow(v);
            }
            // The header and its two values are saved in one call; the ts returned for the domain
            // row is the one that IsExisting and DeleteRecord must be given.
            XmlElement resp = DmsCall("VELTEVIKCmn", "Dmn_InsertUpdateRecordWithDetails", "dataTableDmn", dmn, "dataTableDmnval", val);
            Assert1((XmlElement)resp.GetElementsByTagName("X")[0]);
            nordetraCompany.TCmnDmnDataTable back = Ref<nordetraCompany.TCmnDmnDataTable>(resp, "dataTableDmn");
            ts = back[0].ts;
            return back[0].Dmn_id;
        }

        [Fact]
        public void Datatypes_And_Domains()
        {
            Assert.Contains("String", Dms("Datatype_GetData").Table().Rows.Cast<DataRow>().Select(r => r["Datatype_name"].ToString()));
            Assert1(Dms("Datatype_GetDataEligibleForDmn"));
            Assert1(Dms("Datatype_GetDataEligibleForAtr"));
            byte[] ts;
            int lintDmn = NewDomain(out ts);
            Assert.True(lintDmn > 0);
            Assert.Equal("Colour" + mstrTag, Dms("Dmn_GetDataByPk", "Dmn_id", lintDmn).Table().Rows[0]["Dmn_name"]);
            Assert.Equal(1, Dms("Dmn_GetDataByName", "Dmn_name", "Colour" + mstrTag).Table().Rows.Count);
            Assert.Equal(1, Dms("Dmn_GetDataByWhere", "whereCondition", "Dmn_id = " + lintDmn).Table().Rows.Count);
            Assert1(Dms("Dmn_GetData"));
            Assert1(Dms("Dmn_GetUsrData"));
            // Two values, red and green, as NewDomain posted them.
            Assert.Equal(2, Dms("Dmn_GetDmnval", "Dmn_id", lintDmn).Table().Rows.Count);
            // The domain has values but no attributes yet, so only the value reference check
            // returns "1".
            Assert.Equal("1", Dms("Dmn_IsReferredByAnyDmnval", "Dmn_id", lintDmn).C());
            Assert.Equal("0", Dms("Dmn_IsReferredByAnyAtr", "Dmn_id", lintDmn).C());
            Assert.Equal("0", Dms("Dmn_IsReferredByAnyMandAtr", "Dmn_id", lintDmn).C());
            // IsExisting takes both the id and the ts, so it confirms that this exact version of
            // the row is present.
            Assert.Equal("1", Dms("Dmn_IsExisting", "Dmn_id", lintDmn, "ts", ts).C());
            Assert1(Dms("Dmn_DeleteRecord", "Dmn_id", lintDmn, "ts", ts));
            // After the delete, a lookup by primary key returns an empty table rather than an
            // error.
            Assert.Equal(0, Dms("Dmn_GetDataByPk", "Dmn_id", lintDmn).Table().Rows.Count);
        }

        [Fact]
        public void Domain_DeleteWithStaleTs_ConcurrencyConflict()
        {
            byte[] ts;
            int lintDmn = NewDomain(out ts);
            // A ts different from the one the save returned is refused. T() gives "0" and C()
            // gives code 90002.
            XmlElement x = Dms("Dmn_DeleteRecord", "Dmn_id", lintDmn, "ts", new byte[8]);
            Assert.Equal("0", x.T());
            Assert.Equal("90002", x.C());
            // The refused delete left the row in place, so the real ts still deletes it.
            Assert1(Dms("Dmn_DeleteRecord", "Dmn_id", lintDmn, "ts", ts));
        }

        T Save<T>(string lstrOp, string lstrParam, T table, params object[] larrMore) where T : DataTable, new()
        {
            // The table goes in under the given parameter name, followed by any extra name/value
            // pairs; the response carries it back under the same name.
            object[] a = new object[] { lstrParam, table }.Concat(larrMore).ToArray();
            XmlElement resp = DmsCall("OITDms", lstrOp, a);
            // Fails the fact unless the X element reports success, before the echoed table is
            // read.
            Assert1((XmlElement)resp.GetElementsByTagName("X")[0]);
            return Ref<T>(resp, lstrParam);
        }

        [Fact]
        public void DocumentTypes_Attributes_ArchivingRules_Folders()
        {
            byte[] tsDmn;
            int lintDmn = NewDomain(out tsDmn);
            int lintAtr = NewAtr(lintDmn, "Invoice no " + mstrTag);
            Assert.Equal("Invoice no " + mstrTag, Dms("Atr_GetDataByPk", "Atr_id", lintAtr).Table().Rows[0]["Atr_name"]);
            Assert.Equal(1, Dms("Atr_GetDataByName", "Atr_name", "Invoice no " + mstrTag).Table().Rows.Count);
            Assert.Equal(1, Dms("Atr_GetDataByWhere", "whereCondition", "Atr_id = " + lintAtr).Table().Rows.Count);
            Assert1(Dms("Atr_GetData"));
            // The row's current ts is read back from the service, because NewAtr returns only the
            // id.
            Assert.Equal("1", Dms("Atr_IsExisting", "Dmn_id", lintAtr, "ts", Dms("Atr_GetDataByPk", "Atr_id", lintAtr).Table().Rows[0]["ts"]).C());

            var dt = NewDoctype("Invoice " + mstrTag);
            int lintDt = dt[0].Doctype_id;
            Assert.Equal("Invoice " + mstrTag, Dms("Doctype_GetDataByPk", "Doctype_id", lintDt).Table().Rows[0]["Doctype_name"]);
            Assert.Equal(1, Dms("Doctype_GetDataByName", "Doctype_name", "Invoice " + mstrTag).Table().Rows.Count);
            Assert.Equal(1, Dms("Doctype_GetDataByWhere", "whereCondition", "Doctype_id = " + lintDt).Table().Rows.Count);
            Assert.Equal(1, Dms("Doctype_GetDataByWhere", "whereCondition", "(isActive = 1)and(Doctype_name like 'Invoice " + mstrTag + "%')").Table().Rows.Count);
            Assert1(Dms("Doctype_GetData"));
            // The ts from the save response matches the stored row, while any other ts gives "0".
            Assert.Equal("1", Dms("Doctype_IsExisting", "Doctype_id", lintDt, "ts", dt[0].ts).C());
            Assert.Equal("0", Dms("Doctype_IsExisting", "Doctype_id", lintDt, "ts", new byte[8]).C());

            var da = new nordetraCompany.TDmsDoctypeAtrDataTable();
            var dar = da.NewTDmsDoctypeAtrRow();
            dar.DoctypeAtr_id = -1; dar.Doctype_id = lintDt; dar.Atr_id = lintAtr; dar.Datatype_id = 2; dar.orderNumber = 1;
            dar.valExpr = ""; dar.valGeneric = ""; dar.valInputType = "M"; dar.DoctypeAtr_hint = "";
            da.AddTDmsDoctypeAtrRow(dar);
            // The document type attribute links the new type to the new attribute, with input type
            // "M" and position 1.
            da = Save("DoctypeAtr_InsertUpdateRecord", "dataTableDoctypeAtr", da);
            int lintDa = da[0].DoctypeAtr_id;
            Assert.Equal(lintAtr, Dms("DoctypeAtr_GetDataByPk", "DoctypeAtr_id", lintDa).Table().Rows[0]["Atr_id"]);

            // The document type edited with its attributes; a second save of the old copy is a conflict.
            var stale = (nordetraCompany.TDmsDoctypeDataTable)dt.Copy();
            // Only the edited copy is posted next; stale keeps the ts from before this update.
            dt[0].isNameModifiable = false;
            XmlElement resp = DmsCall("OITDms", "Doctype_UpdateDetails", "dataTableDoctype", dt, "dataTableDoctypeAtr", da);
            Assert1((XmlElement)resp.GetElementsByTagName("X")[0]);
            // The echoed table replaces dt so that dt holds the ts produced by the update.
            dt = Ref<nordetraCompany.TDmsDoctypeDataTable>(resp, "dataTableDoctype");
            Assert.Equal(false, Dms("Doctype_GetDataByPk", "Doctype_id", lintDt).Table().Rows[0]["isNameModifiable"]);
            stale[0].isActive = false;
            // The stale copy's ts no longer matches the stored row, so the update is refused with
            // 90002 and nothing is written.
            Assert.Equal("90002", ((XmlElement)DmsCall("OITDms", "Doctype_UpdateDetails", "dataTableDoctype", stale, "dataTableDoctypeAtr", da).GetElementsByTagName("X")[0]).C());
            Assert.Equal(1, Dms("Doctype_GetDoctypeAtr", "Doctype_id", lintDt).Table().Rows.Count);
            // The last order number is 1, the only attribute added.
            Assert.Equal("1", Dms("Doctype_GetLastOrderNumber", "Doctype_id", lintDt).C());
            // The attribute is used by a document type but by no document or archive expression,
            // hence "1" followed by zeros.
            Assert.Equal("1", Dms("Atr_IsReferredByAnyDoctype", "Atr_id", lintAtr).C());
            Assert.Equal("0", Dms("Atr_IsReferredByAnyDoc", "Atr_id", lintAtr).C());
            Assert.Equal("0", Dms("Atr_IsReferredByAnyArchExpr", "Atr_id", lintAtr).C());
            Assert.Equal("0", Dms("DoctypeAtr_IsReferredByAnyDoc", "DoctypeAtr_id", lintDa).C());
            Assert.Equal("0", Dms("DoctypeAtr_IsReferredByArchExpr", "DoctypeAtr_id", lintDa).C());
            Assert.Equal("0", Dms("DoctypeAtr_IsReferredByNamingExpr", "DoctypeAtr_id", lintDa).C());
            Assert.Equal("0", Dms("DoctypeAtr_IsReferredByValExpr", "DoctypeAtr_id", lintDa).C());

            var arch = new nordetraCompany.TDmsDoctypeArchDataTable();
            var rr = arch.NewTDmsDoctypeArchRow();
            // A rule whose query "1 = 0" matches no row, so saving and reading it back leave no
            // documents to archive.
            rr.DoctypeArch_id = -1; rr.Doctype_id = lintDt; rr.SQLQuery = "1 = 0";
            arch.AddTDmsDoctypeArchRow(rr);
            arch = Save("DoctypeArch_InsertUpdateRecord", "dataTableDoctypeArch", arch);
            Assert.Equal("1 = 0", Dms("DoctypeArch_GetDataByPk", "DoctypeArch_id", arch[0].DoctypeArch_id).Table().Rows[0]["SQLQuery"]);
            Assert.Equal(1, Dms("DoctypeArch_GetDataByDoctype", "Doctype_id", lintDt).Table().Rows.Count);
            Assert.Equal(1, Dms("Doctype_GetDoctypeArch", "Doctype_id", lintDt).Table().Rows.Count);
            // DoArchive and StopArchive take the certification key rather than a session and
            // answer a plain "true".
            Assert.Equal("true", Text(Call("VELTEVIKDms", "DoArchive", "CertificationKey", Key)));
            Assert.Equal("true", Text(Call("OITDms", "StopArchive", "CertificationKey", Key)));

            // The root folder takes the document type.
            Assert.Equal("1", Dms("Fldr_AssociateDoctypes", "Fldr_id", 1, "listDoctype_id", new[] { lintDt }).C());
            // The root folder, Rec_ID 1, now lists the new document type.
            Assert.Contains(lintDt.ToString(), Ids(Dms("Fldr_GetAssociatedDoctypes", "Fldr_id", 1).Table()));
            Assert.Equal("1", Dms("Doctype_IsReferredByAnyFldr", "Doctype_id", lintDt).C());
            Assert.Equal("0", Dms("Doctype_IsReferredByAnyDoc", "Doctype_id", lintDt).C());
            Assert1(Dms("Fldr_GetFldrProspect", "Fldr_id", 1));
            Assert1(Dms("Doctype_GetDoctypeProspect", "Doctype_id", lintDt));
            // Disassociating reverses the link, which the following reference check shows as "0".
            Assert.Equal("1", Dms("Fldr_DisassociateDoctypes", "Fldr_id", 1, "listDoctype_id", new[] { lintDt }).C());
            Assert.Equal("0", Dms("Doctype_IsReferredByAnyFldr", "Doctype_id", lintDt).C());

            // Deletes run in reverse order of creation: the archiving rule, the document type
            // attribute, the document type, the attribute, then the domain. Document type and
            // attribute ts are re-read because the updates changed them.
            Assert1(Dms("DoctypeArch_DeleteRecord", "DoctypeArch_id", arch[0].DoctypeArch_id, "ts", arch[0].ts));
            Assert1(Dms("DoctypeAtr_DeleteRecord", "DoctypeAtr_id", lintDa, "ts", da[0].ts));
            Assert1(Dms("Doctype_DeleteRecord", "Doctype_id", lintDt, "ts", Dms("Doctype_GetDataByPk", "Doctype_id", lintDt).Table().Rows[0]["ts"]));
            Assert1(Dms("Atr_DeleteRecord", "Atr_id", lintAtr, "ts", Dms("Atr_GetDataByPk", "Atr_id", lintAtr).Table().Rows[0]["ts"]));
            Assert.Equal(0, Dms("Atr_GetDataByPk", "Atr_id", lintAtr).Table().Rows.Count);
            Assert1(Dms("Dmn_DeleteRecord", "Dmn_id", lintDmn, "ts", tsDmn));
        }

        static int NewFolder(int lintParent, string lstrName)
        {
            // Goes straight to company 1's database, outside SOAP. The folder is created inside a
            // transaction that is committed before the connection closes, and its record id is
            // returned.
            using (SqlConnection lcon = OITDatabase.GetComConnectionForWindows(null, null, 1))
            {
                SqlTransaction ltrans = lcon.BeginTransaction();
                int lintRec = TDmsFldr.CreateFolder(1, lcon, ltrans, 1, lintParent, lstrName, false, false, -1, null);
                ltrans.Commit();
                return lintRec;
            }
        }

        [Fact]
        public void XmlIntegration_EntityFolder_FileCapture_FolderBrowsing()
        {
            // A site and a cabinet under the root, as an administrator sets them up.
            int lintSite = NewFolder(1, "Erp" + mstrTag);
            // Site and cabinet are made directly in the database; the rest of this fact goes
            // through the services.
            int lintCab = NewFolder(lintSite, "Customers");
            // The administrator's operations on the company's folder root (the company comes with
            // them) reach the cabinet.
            Assert.Equal("true", X("OITSecurity", "IsOperationEnabledForCurrentUser", "AppSessionId", mstrSid, "Rec_id", lintCab, "Opr_id", 1).C());
            // The allowed operation list must include operation 1, the same operation checked just
            // above.
            Assert.Contains("1", X("OITSecurity", "GetAllowedOperationListForCurrentUser", "AppSessionId", mstrSid, "Rec_id", lintCab).C());
            // Creates the entity folder under the cabinet. A result containing "Error" fails the
            // fact and shows the text.
            string lstrRet = Text(Call("OITSecurity", "CreateModifyFolder_For_Entity", "CertificationKey", Key, "PullId", 7, "lintOITComId", 1,
                "loginusr_id", 1, "lintParentRecId", lintCab, "EntityId", "E" + mstrTag, "lstrFolderName", "Globex", "TemplateId", 0,
                "lintFolderColor", 1, "lbolMarkAsKeyword", false, "IsAuto", false));
            Assert.False(lstrRet.Contains("Error"), lstrRet);
            // The entity folder is not placed directly under the cabinet but under a letter folder
            // named by its first letter: "Globex" goes under "G".
            DataTable letters = Dms("Fldr_GetActiveChildrenByParentForUsr", "Usr_id", 1, "Fldr_id", lintCab, "columnNameForSorting", "Folder_Name", "orderForSorting", 'A').Table();
            Assert.Equal("G", letters.Rows[0]["Folder_Name"]);
            int lintLetter = Convert.ToInt32(letters.Rows[0]["Rec_ID"]);
            DataTable entity = Dms("Fldr_GetActiveChildrenByParentForUsr", "Usr_id", 1, "Fldr_id", lintLetter, "columnNameForSorting", "Folder_Name", "orderForSorting", 'A').Table();
            Assert.Equal("Globex", entity.Rows[0]["Folder_Name"]);
            int lintEntity = Convert.ToInt32(entity.Rows[0]["Rec_ID"]);
            // An entity with no siblings lists only itself.
            Assert.Equal("Globex", Dms("Fldr_GetActiveSiblings", "Usr_id", 1, "Fldr_id", lintEntity, "columnNameForSorting", "Folder_Name", "orderForSorting", 'A').Table().Rows[0]["Folder_Name"]);
            // The site appears among the site/cabinet folders under the root.
            Assert.Contains(lintSite.ToString(), Ids(Dms("Fldr_GetActiveSiteCabFldrByParentForUsr", "Usr_id", 1, "Fldr_id", 1).Table()));
            Assert.Contains(lintEntity.ToString(), Ids(Dms("Fldr_QuickFind", "Usr_id", 1, "Param_foldername", "Globex", "Param_isAdmin", 1).Table()));
            // Searching folders by exact name "Globex" within the site finds the entity two levels
            // down.
            Assert.Contains(lintEntity.ToString(), Ids(X("OITDms", "Fldr_Search", "AppSessionId", mstrSid, "Com_ID", 1, "User_ID", 1, "Search_For", "FOLDERS",
                "Having", "NAME", "Having_Operator", "EXACTLY AS", "Name_Value", "Globex", "Empty_Folder", "N", "LookInFolder_Rec_Id", lintSite,
                "SearchWithin", "N", "LookInArchive", "N", "isAdmin", "1", "SessionID", mstrSid).Table()));
            // Rights are the session's user's, whatever user and admin flag the call names.
            Assert.Equal("Globex", Dms("Fldr_GetActiveChildrenByParentForUsr", "Usr_id", 0, "Fldr_id", lintLetter, "columnNameForSorting", "Folder_Name", "orderForSorting", 'A').Table().Rows[0]["Folder_Name"]);
            // Usr_id 0 and admin flag 0 still find the folder, as the previous comment says.
            Assert.Contains(lintEntity.ToString(), Ids(Dms("Fldr_QuickFind", "Usr_id", 0, "Param_foldername", "Globex", "Param_isAdmin", 0).Table()));
            Assert.Contains(lintEntity.ToString(), Ids(X("OITDms", "Fldr_Search", "AppSessionId", mstrSid, "Com_ID", 1, "User_ID", 0, "Search_For", "FOLDERS",
                "Having", "NAME", "Having_Operator", "EXACTLY AS", "Name_Value", "Globex", "Empty_Folder", "N", "LookInFolder_Rec_Id", lintSite,
                "SearchWithin", "N", "LookInArchive", "N", "isAdmin", "N", "SessionID", mstrSid).Table()));
            // The path runs from the company root to the folder's parent, so the entity's path
            // ends at the letter folder "G"; the trailing backslash is trimmed before comparing.
            Assert.Equal("\\Erp" + mstrTag + "\\Customers\\G", X("OITSecurity", "GetLoggedCompanyFolderPath", "AppSessionId", mstrSid, "lintFldId", lintEntity).C().TrimEnd('\\'));

            // A file captured into the entity folder.
            string lstrFile = Path.Combine(Path.GetTempPath(), "note" + mstrTag + ".txt");
            // The file is created in the system temp folder with the run tag in its name.
            File.WriteAllText(lstrFile, "hello");
            lstrRet = Text(Call("OITSecurity", "OITInsertFile", "CertificationKey", Key, "loginusr_id", 1, "lintOITComId", 1, "lintOITRecId", lintEntity,
                "lstrFileNmPath", lstrFile, "lstrFileDesc", "Note", "IsAuto", true));
            Assert.False(lstrRet.Contains("Error"), lstrRet);
            // One category/keyword pair, Region/North, in a table named CtgKwd with Category and
            // Keyword columns.
            DataSet ctgKwd = new DataSet();
            ctgKwd.Tables.Add("CtgKwd");
            ctgKwd.Tables[0].Columns.Add("Category");
            ctgKwd.Tables[0].Columns.Add("Keyword");
            ctgKwd.Tables[0].Rows.Add("Region", "North");
            lstrRet = Text(Call("OITSecurity", "OITInsertFileWithCtgKwd", "CertificationKey", Key, "loginusr_id", 1, "lintOITComId", 1, "lintOITRecId", lintEntity,
                "lstrFileNmPath", lstrFile, "lstrFileDesc", "Note 2", "ldsCtgKwd", ctgKwd, "IsAuto", true));
            Assert.False(lstrRet.Contains("Error"), lstrRet);
            // A record id 100000 above the cabinet names no folder here, so the insert returns
            // text containing "Error".
            Assert.Contains("Error", Text(Call("OITSecurity", "OITInsertFile", "CertificationKey", Key, "loginusr_id", 1, "lintOITComId", 1, "lintOITRecId", lintCab + 100000,
                "lstrFileNmPath", lstrFile, "lstrFileDesc", "Note", "IsAuto", true)));
            // Folder id 0 and a bare OIT root element are still answered with "true".
            Assert.Equal("true", Text(Call("OITSecurity", "OITProcessNativeXml", "CertificationKey", Key, "WinFldr_id", 0, "strXml", "<OIT/>")));

            // The integration's other operations on the entity (as 010 calls them for its XML files).
            Func<string, object[], string> Integrate = (op, args) => Text(Call("OITSecurity", op,
                new object[] { "CertificationKey", Key, "PullId", 7, "lintOITComId", 1, "loginusr_id", 1 }.Concat(args).ToArray()));
            // The entity id changes from E to F here, and every later integration call names it as
            // F.
            Assert.Equal("true", Integrate("ChangeEntityId", new object[] { "EntityIdOld", "E" + mstrTag, "EntityIdNew", "F" + mstrTag, "IsAuto", false }));
            Assert.Equal("true", Integrate("AddKeywordToDomain", new object[] { "EntityId", "F" + mstrTag, "lstrAttributeId", "region", "lstrCategoryValue", "Region", "lstrKeywordValue", "North", "IsAuto", false }));
            Assert.Equal("true", Integrate("AttachModifyKeyword", new object[] { "EntityId", "F" + mstrTag, "lstrKeywordId", "region", "lstrCategoryValue", "Region", "lstrKeywordValue", "North", "IsAuto", false }));
            Assert.Equal("true", Integrate("CreateModifyFolder_For_Attribute", new object[] { "lintParentRecId", lintCab, "EntityId", "F" + mstrTag, "lstrAttributeIdPath", "orders",
                "lstrAttributeValuePath", "Orders", "lintFolderColor", 1, "lbolMarkAsKeyword", false, "IsAuto", false }));
            // The attribute folder "Orders" appears as the entity folder's child.
            Assert.Equal("Orders", Dms("Fldr_GetActiveChildrenByParentForUsr", "Usr_id", 1, "Fldr_id", lintEntity, "columnNameForSorting", "Folder_Name", "orderForSorting", 'A').Table().Rows[0]["Folder_Name"]);
            Assert.Equal("true", Integrate("ChangeSubFolderAttributeId", new object[] { "EntityId", "F" + mstrTag, "AttributeIdOld", "orders", "AttributeIdNew", "orders2" }));
            // The attribute id is renamed in steps, region to region2 and then region3; each step
            // names the id the previous one set.
            Assert.Equal("true", Integrate("ChangeAttributeId", new object[] { "EntityId", "F" + mstrTag, "Category", "Region", "AttributeIdOld", "region", "AttributeIdNew", "region2", "IsAuto", false }));
            Assert.Equal("true", Integrate("ChangeAttributeIdAndAddKeywordToDomain", new object[] { "EntityId", "F" + mstrTag, "Category", "Region", "AttributeIdOld", "region2",
                "AttributeIdNew", "region3", "Keyword", "South", "IsAuto", false }));

            // A deleted entity's folder moves into "_Deleted Clients" beside the letter folders.
            lstrRet = Text(Call("OITSecurity", "DeleteFolder_For_Entity", "CertificationKey", Key, "PullId", 7, "lintOITComId", 1,
                "loginusr_id", 1, "lintParentRecId", lintCab, "EntityId", "F" + mstrTag, "IsAuto", false));
            // Deleting the entity through the integration succeeds.
            Assert.False(lstrRet.Contains("Error"), lstrRet);
            // The entity's path now ends at "_Deleted Clients" under the cabinet instead of the
            // letter folder.
            Assert.Equal("\\Erp" + mstrTag + "\\Customers\\_Deleted Clients", X("OITSecurity", "GetLoggedCompanyFolderPath", "AppSessionId", mstrSid, "lintFldId", lintEntity).C().TrimEnd('\\'));
            // Once deleted, the entity id is no longer found, so a second delete reports that it
            // does not exist.
            Assert.Contains("Entity does-not exist", Text(Call("OITSecurity", "DeleteFolder_For_Entity", "CertificationKey", Key, "PullId", 7, "lintOITComId", 1,
                "loginusr_id", 1, "lintParentRecId", lintCab, "EntityId", "F" + mstrTag, "IsAuto", false)));
        }

        static int Insert(SqlConnection lcon, string lstrTable, string lstrColumns, params object[] larrValues)
        {
            // Builds one placeholder per value. With three values the text is "values (@p0, @p1,
            // @p2)", and the values are bound in the same order as the column list.
            SqlCommand lcmd = new SqlCommand("insert into oit_master.." + lstrTable + " (" + lstrColumns + ") values (@p0"
                + string.Concat(Enumerable.Range(1, larrValues.Length - 1).Select(i => ", @p" + i)) + ")", lcon);
            for (int i = 0; i < larrValues.Length; i++) lcmd.Parameters.AddWithValue("@p" + i, larrValues[i]);
            lcmd.ExecuteNonQuery();
            // @@IDENTITY gives the last identity value made on this connection, which is the new
            // row's id for tables that have one.
            return Convert.ToInt32(new SqlCommand("select @@IDENTITY", lcon).ExecuteScalar());
        }

        /// <summary>
        /// A monitored Windows folder as 005 TrdInfConfigurator stores it: a push for entity
        /// Customer / action Insert imports the customer as a folder attribute and keeps its folder
        /// under the site.
        /// </summary>
        static int ConfigureWindowsFolder(int lintSite)
        {
            using (SqlConnection lcon = OITDatabase.GetMasterConnectionForWindows())
            {
                // A random application id between 1000 and 999999 keeps this run's configuration
                // rows apart from earlier ones.
                int lintApp = new Random().Next(1000, 1000000);
                Insert(lcon, "InfApp_Application", "App_id, App_name", lintApp, "Crm" + lintApp);
                Insert(lcon, "InfAppVer_ApplicationVersion", "App_id, Version", lintApp, "1.0");
                int lintEty = Insert(lcon, "InfEtyType_EntityType", "App_id, Version, EtyType_name", lintApp, "1.0", "Customer");
                int lintActType = Insert(lcon, "InfActType_ActionType", "EtyType_id, ActType_name", lintEty, "Insert");
                int lintSrc = Insert(lcon, "InfSrcDb_SourceDb", "App_id, SrcDb_name", lintApp, "crm");
                int lintXsl = Insert(lcon, "InfXsl_Converter", "App_id, Version", lintApp, "1.0");
                // The monitored location is the system temp folder; the returned id is what
                // OITProcessXml takes as WinFldr_id.
                int lintWin = Insert(lcon, "InfWinFldr_WindowsFolder", "App_id, Com_id, Xsl_id, Location", lintApp, 1, lintXsl, Path.GetTempPath());
                int lintPsh = Insert(lcon, "InfPsh_Push", "Com_id, WinFldr_id", 1, lintWin);
                Insert(lcon, "InfPshSrcDb_PushSourceDb", "Psh_id, SrcDb_id, WinFldr_id", lintPsh, lintSrc, lintWin);
                int lintAct = Insert(lcon, "InfAct_Action", "Psh_id, ActType_id", lintPsh, lintActType);
                // Each row holds a reaction type name followed by its parameter expressions, in
                // order. The second row passes the site id so synchronized folders go under that
                // site.
                string[][] larrReactions = {
                    new[] { "InfImportAttribute", "", "1", "Customer", "Folder", "fetch(name)", "fetch(id)", "", "", "" },
                    new[] { "InfSynchronizeFolder", "", "1", "Customer", "fetch(id)", lintSite.ToString(), "", "1", "", "0" } };
                for (int i = 0; i < larrReactions.Length; i++)
                {
                    int lintType = Insert(lcon, "InfReactType_ReactionType", "ReactType_name", larrReactions[i][0]);
                    // OrderOfExecution i + 1 runs the attribute import first and the folder
                    // synchronization second.
                    int lintReact = Insert(lcon, "InfReact_Reaction", "Act_id, ReactType_id, OrderOfExecution", lintAct, lintType, i + 1);
                    // For each parameter, a new type parameter named p1, p2, and so on is inserted
                    // first, and its id links the reaction parameter, whose OrderOfParam is its
                    // position j.
                    for (int j = 1; j < larrReactions[i].Length; j++)
                        Insert(lcon, "InfReactParam_ReactionParameter", "React_id, ReactTypeParam_id, ParamExpr, OrderOfParam", lintReact,
                            Insert(lcon, "InfReactTypeParam_ReactionTypeParameter", "ReactType_id, ReactTypeParam_name", lintType, "p" + j), larrReactions[i][j], j);
                }
                return lintWin;
            }
        }

        [Fact]
        public void ProcessXml_CustomerFolderCreatedThenRenamed()
        {
            int lintSite = NewFolder(1, "Crm" + mstrTag);
            int lintWin = ConfigureWindowsFolder(lintSite);
            // The {0} slot takes the customer name, while the id attribute stays the same across
            // both pushes.
            string lstrXml = "<OIT><data><application database=\"crm\"/><entity type=\"Customer\" action=\"Insert\"/>"
                + "<attribute id=\"id\" value=\"C" + mstrTag + "\"/><attribute id=\"name\" value=\"{0}\"/></data></OIT>";
            Func<string, string> Process = lstrName => Text(Call("OITSecurity", "OITProcessXml", "CertificationKey", Key, "WinFldr_id", lintWin,
                "strXml", string.Format(lstrXml, lstrName), "XmlFileName", "c.xml.tmp.xml", "startFromOperation", 0));
            // The first push creates a folder named "Acme" under the site.
            Assert.Equal("true", Process("Acme"));
            using (SqlConnection lcon = OITDatabase.GetComConnectionForWindows(null, null, 1))
            {
                // The folder is found by name under the site, and its Rec_ID is kept to check the
                // rename.
                int lintFld = TDmsFldr.GetDataByPk(1, lcon, null, lintSite)[0].GetChildFoldersByName(1, lcon, null, "Acme")[0].Rec_ID;
                // The same customer under a new name: its folder is renamed, not made again.
                Assert.Equal("true", Process("Acme Ltd"));
                // The same Rec_ID now carries the new name, so the second push renamed the
                // existing folder.
                Assert.Equal("Acme Ltd", TDmsFldr.GetDataByPk(1, lcon, null, lintFld)[0].Folder_Name);
            }
        }

        [Fact]
        public void Companies_CreateArchiveAndExportIntoNewCompany()
        {
            byte[] ts;
            int lintDmn = NewDomain(out ts);
            int lintAtr = NewAtr(lintDmn, "Order no " + mstrTag);
            int lintDt = NewDoctype("Order " + mstrTag)[0].Doctype_id;
            // Abbreviations use the first four characters of the tag, and database names carry the
            // whole tag.
            Assert.Equal("true", X("OITSecurity", "CreateCompany", "AppSessionId", mstrSid, "Com_nm", "Co" + mstrTag, "Com_abr", "C" + mstrTag.Substring(0, 4),
                "Com_dbnm", "oit_co" + mstrTag, "Com_dbpath", "", "Com_logpath", "").C());
            Assert.Equal("true", X("OITSecurity", "CreateCompanyArchive", "AppSessionId", mstrSid, "live_com_id", 1, "Com_nm", "Ar" + mstrTag, "Com_abr", "A" + mstrTag.Substring(0, 4),
                "Com_dbnm", "oit_ar" + mstrTag, "Com_dbpath", "", "Com_logpath", "").C());
            DataTable coms = X("OITAdm", "Usr_GetAccessibleCompanies", "Usr_id", 1).Table();
            // The new company's id is read from the user's accessible company list by name.
            int lintCom = Convert.ToInt32(coms.Select("com_nm = 'Co" + mstrTag + "'")[0]["Com_id"]);
            Assert.Equal("oit_co" + mstrTag, X("OITSecurity", "GetCompanyDatabaseName", "AppSessionId", mstrSid, "ComId", lintCom).C());
            // The archive company's name is looked up through its database name.
            Assert.Equal("Ar" + mstrTag, X("OITSecurity", "GetCompanyName", "AppSessionId", mstrSid, "com_db", "oit_ar" + mstrTag).C());

            // The domain is copied from company 1 into the new company the session opens.
            Assert.Equal("true", X("OITSecurity", "ValidateCompanyAccess", "AppSessionId", mstrSid, "Com_nm", "Co" + mstrTag).C());
            // Export names the target company in Com_id and the source in Com_id_from. Domain,
            // attribute and document type are exported in the order they were built; the attribute
            // uses the domain.
            Assert1(X("VELTEVIKCmn", "Dmn_Export", "AppSessionId", mstrSid, "Com_id", lintCom, "Com_id_from", 1, "listDmn_id", new[] { lintDmn }));
            Assert.Equal(1, X("VELTEVIKCmn", "Dmn_GetDataByName", "AppSessionId", mstrSid, "Com_id", lintCom, "Dmn_name", "Colour" + mstrTag).Table().Rows.Count);
            Assert1(X("OITDms", "Atr_Export", "AppSessionId", mstrSid, "Com_id", lintCom, "Com_id_from", 1, "listAtr_id", new[] { lintAtr }));
            Assert.Equal(1, X("OITDms", "Atr_GetDataByName", "AppSessionId", mstrSid, "Com_id", lintCom, "Atr_name", "Order no " + mstrTag).Table().Rows.Count);
            Assert1(X("OITDms", "Doctype_Export", "AppSessionId", mstrSid, "Com_id", lintCom, "Com_id_from", 1, "listDoctype_id", new[] { lintDt }));
            Assert.Equal(1, X("OITDms", "Doctype_GetDataByName", "AppSessionId", mstrSid, "Com_id", lintCom, "Doctype_name", "Order " + mstrTag).Table().Rows.Count);
        }

        [Fact]
        public void SchemaExport_TypedDataSets()
        {
            // DummyToExportSchema carries no data: it puts the DataSets' tables into the WSDL.
            Assert.Null(Call("OITDms", "DummyToExportSchema").FirstChild);
            // The WSDL documents are fetched over plain HTTP to check which typed table schemas
            // they declare.
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                Assert.Contains("TDmsDoctypeArchDataTable", wc.DownloadString(Url("OITDms.asmx?WSDL")));
                Assert.Contains("TCmnDmnvalDataTable", wc.DownloadString(Url("VELTEVIKCmn.asmx?WSDL")));
                Assert.Contains("DummyToExportSchemaResult", wc.DownloadString(Url("OITAdm.asmx?WSDL")));
            }
        }

        [Fact]
        public void EmailCapture_StoredOnceAndListedUntilThen()
        {
            string lstrEml = Path.Combine(Path.GetTempPath(), "mail" + mstrTag + ".eml");
            // A minimal message with a Subject header and a body.
            File.WriteAllText(lstrEml, "Subject: hello\r\n\r\nbody\r\n");
            string[] larrIds = { "A" + mstrTag, "B" + mstrTag };
            // Before anything is stored, both ids come back as still to be fetched.
            Assert.Equal(larrIds, PrepareEmailList(larrIds));
            Assert.Equal("true", Text(Call("OITSecurity", "OITInsertEmail", "CertificationKey", Key, "loginusr_id", 1, "UsrEmlAc_id", 1,
                "lstrFileNmPath", lstrEml, "lstrFileDesc", "hello", "id", larrIds[0], "IsAuto", true)));
            // Once A is stored, only B is listed.
            Assert.Equal(new[] { larrIds[1] }, PrepareEmailList(larrIds));
            // The same message again is not stored twice.
            Assert.Equal("true", Text(Call("OITSecurity", "OITInsertEmail", "CertificationKey", Key, "loginusr_id", 1, "UsrEmlAc_id", 1,
                "lstrFileNmPath", lstrEml + ".gone", "lstrFileDesc", "hello", "id", larrIds[0], "IsAuto", true)));
        }

        static string[] PrepareEmailList(string[] larrIds)
        {
            // The ids still to fetch are the text of the child nodes of the response's first
            // child.
            return Call("OITSecurity", "PrepareEmailList", "CertificationKey", Key, "loginusr_id", 1, "UsrEmlAc_id", 1, "id", larrIds)
                .FirstChild.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        [Fact]
        public void WrongCertificationKey_Refused()
        {
            // For each of these operations, a wrong key gives exactly this text, with the
            // operation's name inserted.
            foreach (string lstrOp in new[] { "OITProcessNativeXml", "AddKeywordToDomain", "OITInsertFile", "OITInsertEmail", "ChangeEntityId" })
                Assert.Equal("Error: Call to " + lstrOp + " could not pass the Certification Test", Text(Call("OITSecurity", lstrOp, "CertificationKey", "SERVICE_PASSWORD_PLACEHOLDER")));
            // DoArchive is only checked for containing the refusal text.
            Assert.Contains("could not pass the Certification Test", Text(Call("OITDms", "DoArchive", "CertificationKey", "x")));
        }
    }
}
