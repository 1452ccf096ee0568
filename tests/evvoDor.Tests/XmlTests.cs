/*
 * Feeds customer XML messages through the inbound processing and checks the folders it creates,
 * renames and deletes in the shared fixture company. Configure writes the whole configuration
 * chain into the master database by hand, from application down to the two reactions and their
 * parameters. It returns the monitored folder id that OITProcessXml is called with. The second
 * test calls the XMLType1 entity-folder routines directly and checks their letter-folder and
 * deleted-folder layout.
 */
using System;
using System.Data.SqlClient;
using Xunit;
using evvoDor;
using evvoDor.BLL.Dms;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Old;
using evvoDor.BLL.Xml;

public class XmlTests : IClassFixture<CompanyFixture>
{
    private readonly CompanyFixture mobjCom;

    public XmlTests(CompanyFixture lobjCom)
    {
        mobjCom = lobjCom;
    }

    private static int Insert(SqlConnection lcon, string lstrSql)
    {
        new SqlCommand(lstrSql, lcon).ExecuteNonQuery();
        return Convert.ToInt32(new SqlCommand("select @@IDENTITY", lcon).ExecuteScalar());
    }

    // A monitored Windows folder whose push, for entity Customer / action Insert, imports the
    // customer as a folder attribute and synchronizes its folder under the site (configured as
    // 005 TrdInfConfigurator stores it).
    private int Configure(string lstrApp, int lintSite)
    {
        // All rows go into oit_master through the master connection, using three-part names. Each
        // insert uses ids returned by earlier ones, which fixes the order: entity type before
        // action type, converter before folder, folder before push, push before action, action
        // before reactions.
        using (SqlConnection lcon = OITDatabase.GetMasterConnectionForWindows())
        {
            // An id of its own, clear of the ids other tests give their applications.
            int lintApp = new Random().Next(1000, 1000000);
            Insert(lcon, "insert into oit_master..InfApp_Application (App_id, App_name) values (" + lintApp + ", '" + lstrApp + "')");
            Insert(lcon, "insert into oit_master..InfAppVer_ApplicationVersion (App_id, Version) values (" + lintApp + ", '1.0')");
            int lintEty = Insert(lcon, "insert into oit_master..InfEtyType_EntityType (App_id, Version, EtyType_name) values (" + lintApp + ", '1.0', 'Customer')");
            int lintActType = Insert(lcon, "insert into oit_master..InfActType_ActionType (EtyType_id, ActType_name) values (" + lintEty + ", 'Insert')");
            int lintSrc = Insert(lcon, "insert into oit_master..InfSrcDb_SourceDb (App_id, SrcDb_name) values (" + lintApp + ", 'crm')");
            int lintXsl = Insert(lcon, "insert into oit_master..InfXsl_Converter (App_id, Version) values (" + lintApp + ", '1.0')");
            int lintWin = Insert(lcon, "insert into oit_master..InfWinFldr_WindowsFolder (App_id, Com_id, Xsl_id, Location) values (" + lintApp + ", " + mobjCom.Com_id + ", " + lintXsl + ", '/tmp')");
            int lintPsh = Insert(lcon, "insert into oit_master..InfPsh_Push (Com_id, WinFldr_id) values (" + mobjCom.Com_id + ", " + lintWin + ")");
            Insert(lcon, "insert into oit_master..InfPshSrcDb_PushSourceDb (Psh_id, SrcDb_id, WinFldr_id) values (" + lintPsh + ", " + lintSrc + ", " + lintWin + ")");
            int lintAct = Insert(lcon, "insert into oit_master..InfAct_Action (Psh_id, ActType_id) values (" + lintPsh + ", " + lintActType + ")");
            // Each array is one reaction: entry 0 names its reaction type and entries 1 to 9 are
            // its parameter expressions, in order. The fetch(...) entries name attributes of the
            // incoming XML.
            string[][] larrReactions = {
                new[] { "InfImportAttribute", "", mobjCom.Com_id.ToString(), "Customer", "Folder", "fetch(name)", "fetch(id)", "", "", "" },
                new[] { "InfSynchronizeFolder", "", mobjCom.Com_id.ToString(), "Customer", "fetch(id)", lintSite.ToString(), "", "1", "", "0" } };
            for (int i = 0; i < larrReactions.Length; i++)
            {
                // Every reaction gets a new reaction type plus one parameter type per parameter,
                // named p1, p2 and so on. OrderOfExecution i + 1 runs the import before the
                // synchronize.
                int lintType = Insert(lcon, "insert into oit_master..InfReactType_ReactionType (ReactType_name) values ('" + larrReactions[i][0] + "')");
                int lintReact = Insert(lcon, "insert into oit_master..InfReact_Reaction (Act_id, ReactType_id, OrderOfExecution) values (" + lintAct + ", " + lintType + ", " + (i + 1) + ")");
                for (int j = 1; j < larrReactions[i].Length; j++)
                {
                    int lintParam = Insert(lcon, "insert into oit_master..InfReactTypeParam_ReactionTypeParameter (ReactType_id, ReactTypeParam_name) values (" + lintType + ", 'p" + j + "')");
                    Insert(lcon, "insert into oit_master..InfReactParam_ReactionParameter (React_id, ReactTypeParam_id, ParamExpr, OrderOfParam) values ("
                        + lintReact + ", " + lintParam + ", '" + larrReactions[i][j] + "', " + j + ")");
                }
            }
            // The monitored folder's id is what OITProcessXml takes as its first argument.
            return lintWin;
        }
    }

    /// <summary>
    /// The XML is a template whose {0} is the customer name. The id attribute C42 stays the same in
    /// both messages.
    /// </summary>
    [Fact]
    public void ProcessXmlCreatesAndRenamesTheEntityFolder()
    {
        int lintSite = DmsTests.InCompany(mobjCom.Com_id, (cn, tx) => TDmsFldr.CreateFolder(mobjCom.Com_id, cn, tx, 1, 1, AdmTests.Fresh("Crm"), false, false, -1, null));
        int lintWin = Configure(AdmTests.Fresh("App"), lintSite);
        string lstrXml = "<OIT><data><application database=\"crm\"/><entity type=\"Customer\" action=\"Insert\"/>"
            + "<attribute id=\"id\" value=\"C42\"/><attribute id=\"name\" value=\"{0}\"/></data></OIT>";

        // The first message creates a folder named after the customer directly under lintSite; it
        // is then found there by that name.
        Assert.Equal("true", DraraRa.OITProcessXml(lintWin, string.Format(lstrXml, "Acme"), "c.xml.tmp.xml", 0));
        int lintFld = TDmsFldr.GetDataByPk(mobjCom.Com_id, null, null, lintSite)[0].GetChildFoldersByName(mobjCom.Com_id, null, null, "Acme")[0].Rec_ID;

        // The same customer under a new name: its folder is renamed, not created again.
        Assert.Equal("true", DraraRa.OITProcessXml(lintWin, string.Format(lstrXml, "Acme Ltd"), "c.xml.tmp.xml", 0));
        // lintFld, found after the first message, keeps its id and now has the new name. The
        // folder is therefore matched by the id attribute, not by the name.
        Assert.Equal("Acme Ltd", TDmsFldr.GetDataByPk(mobjCom.Com_id, null, null, lintFld)[0].Folder_Name);
    }

    /// <summary>
    /// Uses its own site and cabinet, so the letter folder and _Deleted Clients folder it checks
    /// hold only what this test made.
    /// </summary>
    [Fact]
    public void EntityFolderThroughXmlType1()
    {
        int lintSite = DmsTests.InCompany(mobjCom.Com_id, (cn, tx) => TDmsFldr.CreateFolder(mobjCom.Com_id, cn, tx, 1, 1, AdmTests.Fresh("Erp"), false, false, -1, null));
        int lintCab = DmsTests.InCompany(mobjCom.Com_id, (cn, tx) => TDmsFldr.CreateFolder(mobjCom.Com_id, cn, tx, 1, lintSite, "Customers", false, false, -1, null));
        string lstrRet = XMLType1.CreateModifyFolder_For_Entity(7, mobjCom.Com_id, 1, lintCab, "E1", "Globex", 0, 1, false, false);
        Assert.DoesNotContain("Error", lstrRet);
        // Entity folders sit in a folder named by their first letter.
        nordetraCompany.OIT_FolderRow lrowLetter = TDmsFldr.GetDataByPk(mobjCom.Com_id, null, null, lintCab)[0].GetChildFoldersByName(mobjCom.Com_id, null, null, "G")[0];
        Assert.Equal(1, lrowLetter.GetChildFoldersByName(mobjCom.Com_id, null, null, "Globex").Count);

        // Deleted entities' folders go to one "_Deleted Clients" beside the letter folders; an
        // older folder of the same name there gets a timestamp.
        Assert.Equal("true", XMLType1.DeleteFolder_For_Entity(7, mobjCom.Com_id, 1, lintCab, "E1", false));
        Assert.DoesNotContain("Error", XMLType1.CreateModifyFolder_For_Entity(7, mobjCom.Com_id, 1, lintCab, "E1", "Globex", 0, 1, false, false));
        Assert.Equal("true", XMLType1.DeleteFolder_For_Entity(7, mobjCom.Com_id, 1, lintCab, "E1", false));
        nordetraCompany.OIT_FolderDataTable ldtDeleted = TDmsFldr.GetDataByPk(mobjCom.Com_id, null, null, lintCab)[0].GetChildFoldersByName(mobjCom.Com_id, null, null, "_Deleted Clients");
        // There is one _Deleted Clients under the cabinet, not one per deletion.
        Assert.Equal(1, ldtDeleted.Count);
        Assert.Equal(1, ldtDeleted[0].GetChildFoldersByName(mobjCom.Com_id, null, null, "Globex").Count);
    }
}
