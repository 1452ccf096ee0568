using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using evvoDor;
using evvoDor.BLL.Dms;
using evvoDor.BLL.Msc;
using Xunit;
using static veltevikWeb.Tests.Soap;

namespace veltevikWeb.Tests
{
    /// <summary>An archiving rule as MineNor's screen saves it (an expression over the class's attributes), run by DoArchive as 008 calls it.</summary>
    public class ArchiveRuleTests
    {
        readonly string mstrSid = Login();
        readonly string mstrTag = Guid.NewGuid().ToString("N").Substring(0, 8);
        int mintCom;

        T Save<T>(string lstrOp, string lstrParam, T table, params object[] larrMore) where T : DataTable, new()
        {
            XmlElement resp = Call("OITDms", lstrOp, new object[] { "AppSessionId", mstrSid, "Com_id", mintCom, lstrParam, table }.Concat(larrMore).ToArray());
            Assert1((XmlElement)resp.GetElementsByTagName("X")[0]);
            return Ref<T>(resp, lstrParam);
        }

        int NewClass(string lstrName, int lintAtr)
        {
            var dt = new nordetraCompany.TDmsDoctypeDataTable();
            dt.AddTDmsDoctypeRow(dt.NewTDmsDoctypeRow());
            dt[0].Doctype_id = -1; dt[0].Doctype_name = lstrName; dt[0].namingExpr = ""; dt[0].exprAttachType = "N"; dt[0].isNameModifiable = true; dt[0].isActive = true;
            int lintDt = Save("Doctype_InsertUpdateRecord", "dataTableDoctype", dt)[0].Doctype_id;
            var da = new nordetraCompany.TDmsDoctypeAtrDataTable();
            da.AddTDmsDoctypeAtrRow(da.NewTDmsDoctypeAtrRow());
            da[0].DoctypeAtr_id = -1; da[0].Doctype_id = lintDt; da[0].Atr_id = lintAtr; da[0].Datatype_id = 6; da[0].orderNumber = 1;
            da[0].valExpr = ""; da[0].valGeneric = ""; da[0].valInputType = "O"; da[0].DoctypeAtr_hint = "";
            Save("DoctypeAtr_InsertUpdateRecord", "dataTableDoctypeAtr", da);
            return lintDt;
        }

        /// <summary>A file of the class in the folder, its date attribute set (none for null), as 016 captures and describes files.</summary>
        int NewFile(int lintFld, string lstrClass, string lstrAtr, DateTime? ldtDue)
        {
            string lstrPath = Path.Combine(Path.GetTempPath(), "inv" + mstrTag + ".txt");
            File.WriteAllText(lstrPath, "invoice");
            string lstrRec = TDmsFile.InsertFile(1, mintCom, lintFld, lstrPath, "Invoice " + Guid.NewGuid().ToString("N"), lstrClass, false);
            int lintRec = Convert.ToInt32(lstrRec);
            if (ldtDue != null)
                Assert.Equal("true", TDmsFile.FileSetAttributeValue(1, mintCom, lintRec, lstrAtr, ldtDue.Value.ToString("yyyy-MM-dd"), false, null, null));
            return lintRec;
        }

        object Scalar(string lstrSql, int lintRec)
        {
            using (SqlConnection lcon = OITDatabase.GetComConnectionForWindows(null, null, mintCom))
            {
                SqlCommand lcmd = new SqlCommand(lstrSql, lcon);
                lcmd.Parameters.AddWithValue("@Rec_Id", lintRec);
                return lcmd.ExecuteScalar();
            }
        }

        [Fact]
        public void DoArchive_ArchivesTheClassFilesWhoseRuleDateHasCome()
        {
            // A company with its archive, as the administrator makes them.
            Assert.Equal("true", X("OITSecurity", "CreateCompany", "AppSessionId", mstrSid, "Com_nm", "Rc" + mstrTag, "Com_abr", "R" + mstrTag.Substring(0, 4),
                "Com_dbnm", "oit_rc" + mstrTag, "Com_dbpath", "", "Com_logpath", "").C());
            mintCom = Convert.ToInt32(X("OITAdm", "Usr_GetAccessibleCompanies", "Usr_id", 1).Table().Select("com_nm = 'Rc" + mstrTag + "'")[0]["Com_id"]);
            Assert.Equal("true", X("OITSecurity", "CreateCompanyArchive", "AppSessionId", mstrSid, "live_com_id", mintCom, "Com_nm", "Ra" + mstrTag,
                "Com_abr", "Q" + mstrTag.Substring(0, 4), "Com_dbnm", "oit_ra" + mstrTag, "Com_dbpath", "", "Com_logpath", "").C());

            // Classes Invoice and Receipt with the date attribute Due; the rule: Invoices go 30 days after their Due date.
            var atr = new nordetraCompany.TDmsAtrDataTable();
            atr.AddTDmsAtrRow(atr.NewTDmsAtrRow());
            atr[0].Atr_id = -1; atr[0].Atr_name = "Due " + mstrTag; atr[0].Datatype_id = 6; atr[0].Dmn_id = 1; atr[0].isActive = true; atr[0].Atr_hint = "";
            int lintAtr = Save("Atr_InsertUpdateRecord", "dataTableAtr", atr, "unMapIt", false)[0].Atr_id;
            int lintInvoice = NewClass("Invoice " + mstrTag, lintAtr);
            NewClass("Receipt " + mstrTag, lintAtr);
            var arch = new nordetraCompany.TDmsDoctypeArchDataTable();
            arch.AddTDmsDoctypeArchRow(arch.NewTDmsDoctypeArchRow());
            arch[0].DoctypeArch_id = -1; arch[0].Doctype_id = lintInvoice; arch[0].SQLQuery = "AddDays($Due " + mstrTag + ", 30)";
            Save("DoctypeArch_InsertUpdateRecord", "dataTableDoctypeArch", arch);

            int lintFld;
            using (SqlConnection lcon = OITDatabase.GetComConnectionForWindows(null, null, mintCom))
            {
                SqlTransaction ltrans = lcon.BeginTransaction();
                lintFld = TDmsFldr.CreateFolder(mintCom, lcon, ltrans, 1, TDmsFldr.CreateFolder(mintCom, lcon, ltrans, 1,
                    TDmsFldr.CreateFolder(mintCom, lcon, ltrans, 1, 1, "Site", false, false, -1, null), "Accounts", false, false, -1, null), "Invoices", false, false, -1, null);
                ltrans.Commit();
            }
            int lintNotYet = NewFile(lintFld, "Invoice " + mstrTag, "Due " + mstrTag, DateTime.Today.AddDays(-29));
            int lintNoDate = NewFile(lintFld, "Invoice " + mstrTag, "Due " + mstrTag, null);
            int lintReceipt = NewFile(lintFld, "Receipt " + mstrTag, "Due " + mstrTag, DateTime.Today.AddDays(-60));
            int lintDue = NewFile(lintFld, "Invoice " + mstrTag, "Due " + mstrTag, DateTime.Today.AddDays(-30));

            Assert.Equal("true", Text(Call("VELTEVIKDms", "DoArchive", "CertificationKey", Key)));
            // The rule's files are taken in order, so the last one archived ends its pass.
            for (int i = 0; i < 240 && Convert.ToInt32(Scalar("select isarchived from oit_file where Rec_Id = @Rec_Id", lintDue)) == 0; i++)
                Thread.Sleep(500);
            Assert.Equal(1, Convert.ToInt32(Scalar("select isarchived from oit_file where Rec_Id = @Rec_Id", lintDue)));
            foreach (int lintRec in new[] { lintNotYet, lintNoDate, lintReceipt })
                Assert.Equal(0, Convert.ToInt32(Scalar("select isarchived from oit_file where Rec_Id = @Rec_Id", lintRec)));
            Assert.Contains("gives the file no date", Convert.ToString(Scalar("select Error_description from oit_archiveerrorlog where File_Rec_id = @Rec_Id", lintNoDate)));
        }
    }
}
