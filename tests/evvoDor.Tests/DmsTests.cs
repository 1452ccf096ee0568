/*
 * Integration tests for the document-management layer, run against a live database. CompanyFixture
 * builds one company, its archive company and a top folder once for each test class that uses it.
 * Each test then makes its own folders, files, attributes and document types in that company, with
 * names from AdmTests.Fresh. InCompany wraps work in a single committed transaction on the company
 * connection, and the New* helpers chain the business calls in the order they need. A link row,
 * for example, can only be written once the document type's generated id has been read back. Tests
 * check returned rows, raw SQL counts and the AppErrorCode of OITException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Xunit;
using evvoDor;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Dms;
using evvoDor.BLL.Msc;

// A fresh company with its archive, made once for the document tests (TAdmCom.CreateCompany).
public class CompanyFixture
{
    /// <summary>
    /// Id of the company CreateCompany made, looked up afterwards by its database name, because
    /// CreateCompany's result is not used.
    /// </summary>
    public int Com_id;
    /// <summary>
    /// Folder made directly under folder 1 of the company. Tests hang their cabinets under it, and
    /// a file inserted straight into it is refused as not being of type Folder.
    /// </summary>
    public int Site_id;

    /// <summary>
    /// Order matters here: the company must exist before its id can be looked up, and that id is
    /// needed both for the archive company and for the site folder. ArchivingByRuleStartAndStop
    /// later reaches the archive database through Archive_Com_ID.
    /// </summary>
    public CompanyFixture()
    {
        string lstrSession = AdmTests.Login();
        string lstrDb = AdmTests.Fresh("oit_d");
        // Substring(5) drops the first five characters, the length of the "oit_d" prefix passed to
        // Fresh.
        TAdmCom.CreateCompany(null, null, lstrSession, lstrDb, lstrDb.Substring(5), lstrDb, "/tmp", "/tmp");
        Com_id = TAdmCom.GetDataByDatabase(null, null, lstrDb)[0].Com_id;
        // The archive database is the company database name plus "a"; its short name is four
        // characters taken from position 5, plus "A". The fresh name therefore needs at least nine
        // characters, or Substring throws.
        TAdmCom.CreateCompanyArchive(null, null, lstrSession, Com_id, lstrDb + "a", lstrDb.Substring(5, 4) + "A", lstrDb + "a", "/tmp", "/tmp");
        // The fifth argument of CreateFolder is the parent folder (NewFolder passes lintParent
        // there), so the site sits directly under folder 1.
        Site_id = DmsTests.InCompany(Com_id, (cn, tx) => TDmsFldr.CreateFolder(Com_id, cn, tx, 1, 1, "Site", false, false, -1, null));
    }
}

/// <summary>
/// All facts in this class share the one CompanyFixture and its data. They keep apart by using
/// fresh names and by searching only for what they made themselves.
/// </summary>
public class DmsTests : IClassFixture<CompanyFixture>
{
    private readonly CompanyFixture mobjCom;

    public DmsTests(CompanyFixture lobjCom)
    {
        mobjCom = lobjCom;
    }

    // Runs lfnWork in one transaction on the company's connection, as the web methods do.
    internal static T InCompany<T>(int Com_id, Func<SqlConnection, SqlTransaction, T> lfnWork)
    {
        using (SqlConnection lcon = OITDatabase.GetComConnectionForWindows(null, null, Com_id))
        {
            SqlTransaction ltrans = lcon.BeginTransaction();
            T lobjRet = lfnWork(lcon, ltrans);
            ltrans.Commit();
            return lobjRet;
        }
    }

    /// <summary>
    /// Creates a folder under lintParent in its own committed transaction and returns the id
    /// CreateFolder gives back.
    /// </summary>
    private int NewFolder(int lintParent, string lstrName)
    {
        return InCompany(mobjCom.Com_id, (cn, tx) => TDmsFldr.CreateFolder(mobjCom.Com_id, cn, tx, 1, lintParent, lstrName, false, false, -1, null));
    }

    /// <summary>
    /// Writes a small temporary file and inserts it into lintFolder with one category/keyword row;
    /// the description is "File " plus the keyword. InsertFileWithCtgKwd reports failure in the
    /// returned string, so the string is checked for "Error" before it is parsed as the new file
    /// id.
    /// </summary>
    private int NewFile(int lintFolder, string lstrCategory, string lstrKeyword)
    {
        string lstrPath = Path.Combine(Path.GetTempPath(), AdmTests.Fresh("f") + ".txt");
        File.WriteAllText(lstrPath, "content");
        DataTable ldt = new DataTable();
        ldt.Columns.Add("Category");
        ldt.Columns.Add("Keyword");
        // A single row, so the file gets exactly one keyword, which the count query in
        // InsertFileWithCategoryAndKeyword expects.
        ldt.Rows.Add(lstrCategory, lstrKeyword);
        string lstrRet = TDmsFile.InsertFileWithCtgKwd(1, mobjCom.Com_id, lintFolder, lstrPath, "File " + lstrKeyword, ldt, false, null, null, "1");
        Assert.DoesNotContain("Error", lstrRet);
        return Convert.ToInt32(lstrRet);
    }

    /// <summary>
    /// Inserts an active attribute, then reads it back by name, because Atr_id and ts come from the
    /// database. A name already in use makes InsertUpdateRecord throw with 90001, before the
    /// read-back; ReferredRecordsAreNotDeleted relies on this.
    /// </summary>
    private nordetraCompany.TDmsAtrRow NewAttribute(string lstrName)
    {
        nordetraCompany.TDmsAtrDataTable ldt = new nordetraCompany.TDmsAtrDataTable();
        nordetraCompany.TDmsAtrRow lrow = ldt.NewTDmsAtrRow();
        lrow.Atr_name = lstrName;
        lrow.Dmn_id = 1;
        lrow.Datatype_id = 2;
        lrow.isActive = true;
        ldt.AddTDmsAtrRow(lrow);
        TDmsAtr.InsertUpdateRecord(mobjCom.Com_id, null, null, ldt, false);
        return TDmsAtr.GetDataByName(mobjCom.Com_id, null, null, lstrName)[0];
    }

    /// <summary>
    /// Inserts the document type, reads it back by name for its generated Doctype_id, then links
    /// lintAtr_id to it as attribute number 1. Having a linked attribute is what lets an archiving
    /// rule be stored for the type (see ArchivingRuleForADoctypeWithoutAttributesIsRefused).
    /// </summary>
    private nordetraCompany.TDmsDoctypeRow NewDoctype(string lstrName, int lintAtr_id)
    {
        nordetraCompany.TDmsDoctypeDataTable ldt = new nordetraCompany.TDmsDoctypeDataTable();
        nordetraCompany.TDmsDoctypeRow lrow = ldt.NewTDmsDoctypeRow();
        lrow.Doctype_name = lstrName;
        lrow.isNameModifiable = true;
        lrow.isActive = true;
        ldt.AddTDmsDoctypeRow(lrow);
        TDmsDoctype.InsertUpdateRecord(mobjCom.Com_id, null, null, ldt);
        nordetraCompany.TDmsDoctypeRow lrowNew = TDmsDoctype.GetDataByName(mobjCom.Com_id, null, null, lstrName)[0];

        nordetraCompany.TDmsDoctypeAtrDataTable ldtAtr = new nordetraCompany.TDmsDoctypeAtrDataTable();
        nordetraCompany.TDmsDoctypeAtrRow lrowAtr = ldtAtr.NewTDmsDoctypeAtrRow();
        lrowAtr.Doctype_id = lrowNew.Doctype_id;
        lrowAtr.Atr_id = lintAtr_id;
        lrowAtr.orderNumber = 1;
        ldtAtr.AddTDmsDoctypeAtrRow(lrowAtr);
        TDmsDoctypeAtr.InsertUpdateRecord(mobjCom.Com_id, null, null, ldtAtr);
        return lrowNew;
    }

    /// <summary>
    /// Builds Site &gt; Cab &gt; Fld and a second cabinet, moves Fld into the second cabinet, then
    /// checks quick search, the folder path and the rights on the moved folder.
    /// </summary>
    [Fact]
    public void FoldersCreateMoveSearchAndRights()
    {
        int lintCab = NewFolder(mobjCom.Site_id, AdmTests.Fresh("Cab"));
        string lstrName = AdmTests.Fresh("Fld");
        int lintFld = NewFolder(lintCab, lstrName);
        string lstrCab2 = AdmTests.Fresh("Cab");
        int lintCab2 = NewFolder(mobjCom.Site_id, lstrCab2);
        Assert.Equal("FOLDER", TDmsFldr.GetDataByPk(mobjCom.Com_id, null, null, lintFld)[0].Folder_Type);

        // The lambda returns 0 only to fit InCompany's Func signature.
        InCompany(mobjCom.Com_id, (cn, tx) => { TDmsFldr.MoveFolder(mobjCom.Com_id, cn, tx, 1, lintCab2, lintFld, lstrName, false, 1); return 0; });
        Assert.Equal(lintCab2, TDmsFldr.GetDataByPk(mobjCom.Com_id, null, null, lintFld)[0].Folder_Parent);

        // Fld's fresh name is unique, so the quick search must return exactly one row, whose
        // Rec_ID is Fld.
        DataSet lds = TDmsFldr.QuickFind(mobjCom.Com_id, 1, lstrName, 1);
        Assert.Equal(1, lds.Tables[0].Rows.Count);
        Assert.Equal(lintFld, Convert.ToInt32(lds.Tables[0].Rows[0]["Rec_ID"]));
        // The path lists ancestors only, from the root down, each followed by a backslash. For Fld
        // moved under Cab2 that gives \Site\<Cab2>\, without Fld's own name.
        Assert.Equal("\\Site\\" + lstrCab2 + "\\", TDmsFldr.GetFolderPath(mobjCom.Com_id, null, null, lintFld));

        // The administrator's operations on the company's folder root, which CreateCompany gives
        // him, reach every folder below it; another user has none.
        Assert.Contains("3", TDmsFldr.GetAllowedOperationList(mobjCom.Com_id, null, null, 1, lintFld).Split(','));
        // The allowed list is comma-separated, and Split(',') above makes "3" match a whole entry
        // rather than part of "13". The same operation is enabled for user 1 and refused for user
        // 2 on the same folder.
        Assert.True(TDmsFldr.IsOperationEnabled(mobjCom.Com_id, null, null, 1, lintFld, 6));
        Assert.False(TDmsFldr.IsOperationEnabled(mobjCom.Com_id, null, null, 2, lintFld, 6));
    }

    /// <summary>
    /// Inserts a file with a Customer keyword, then checks its description, the keyword link in the
    /// database, the refusal of a site as target and a keyword search.
    /// </summary>
    [Fact]
    public void InsertFileWithCategoryAndKeyword()
    {
        int lintFld = NewFolder(NewFolder(mobjCom.Site_id, AdmTests.Fresh("Cab")), "Docs");
        string lstrKey = AdmTests.Fresh("k");
        int lintFile = NewFile(lintFld, "Customer", lstrKey);

        nordetraCompany.OIT_FileDataTable ldtFile = TDmsFile.GetDataByPk(mobjCom.Com_id, null, null, lintFile);
        Assert.Equal("File " + lstrKey, ldtFile[0].File_Description);
        // Counts link rows joining this file to a keyword with exactly this text in category
        // Customer. A count of 1 shows that the link was made and that both values were stored as
        // given.
        Assert.Equal(1, InCompany(mobjCom.Com_id, (cn, tx) => Convert.ToInt32(new SqlCommand("select count(*) from OIT_Folder_File_Keywords fk inner join OIT_Keyword k on k.Rec_ID = fk.Keyword_Rec_ID "
            + "inner join OIT_KeywordCategory c on c.Rec_Id = k.Keyword_Category_Rec_Id where fk.File_Rec_ID = " + lintFile + " and k.Keyword = '" + lstrKey + "' and c.KeywordCategory = 'Customer'", cn, tx).ExecuteScalar())));

        // A site holds no files.
        string lstrPath = Path.Combine(Path.GetTempPath(), AdmTests.Fresh("f") + ".txt");
        File.WriteAllText(lstrPath, "content");
        // With the site's id as target, InsertFileWithCtgKwd returns a message instead of
        // throwing, so the check is on the returned string.
        Assert.Contains("is not of type <Folder>", TDmsFile.InsertFileWithCtgKwd(1, mobjCom.Com_id, mobjCom.Site_id, lstrPath, null, null, false, null, null, "1"));

        // Fldr_Search: files having the keyword.
        DataSet lds = TDmsFldr.Search("FILES", "KEYWORD", "EXACTLY AS", lstrKey, "", "", "", "N", "", 0, 0, 0, "", "", "", "N", "", 0, "N",
            mobjCom.Com_id, Guid.NewGuid().ToString(), 1, "1", 0, "N", "N", null);
        // The "EXACTLY AS" search is on this test's fresh keyword, so the one row must be the new
        // file.
        Assert.Equal(1, lds.Tables[0].Rows.Count);
        Assert.Equal(lintFile, Convert.ToInt32(lds.Tables[0].Rows[0]["Rec_id"]));
    }

    /// <summary>
    /// Creates a document type with one attribute and an archiving rule in the fixture company,
    /// plus a second attribute linked to nothing. It exports both into company 1 and checks that
    /// they arrive there.
    /// </summary>
    [Fact]
    public void DoctypesAttributesAndRulesExportToAnotherCompany()
    {
        nordetraCompany.TDmsAtrRow lrowAtr = NewAttribute(AdmTests.Fresh("Atr"));
        nordetraCompany.TDmsDoctypeRow lrowDoc = NewDoctype(AdmTests.Fresh("Doc"), lrowAtr.Atr_id);

        nordetraCompany.TDmsDoctypeArchDataTable ldtArch = new nordetraCompany.TDmsDoctypeArchDataTable();
        nordetraCompany.TDmsDoctypeArchRow lrowArch = ldtArch.NewTDmsDoctypeArchRow();
        lrowArch.Doctype_id = lrowDoc.Doctype_id;
        // The rule's query selects the ids of this type's files. It can be stored because
        // NewDoctype gave the type an attribute.
        lrowArch.SQLQuery = "select Rec_Id from oit_file where Doctype_id = " + lrowDoc.Doctype_id;
        ldtArch.AddTDmsDoctypeArchRow(lrowArch);
        TDmsDoctypeArch.InsertUpdateRecord(mobjCom.Com_id, null, null, ldtArch);
        Assert.Equal(1, TDmsDoctypeArch.GetDataByDoctype(mobjCom.Com_id, null, null, lrowDoc.Doctype_id).Count);

        // Export into the first company (1) as Doctype_Export / Atr_Export do.
        nordetraCompany.TDmsAtrRow lrowAtr2 = NewAttribute(AdmTests.Fresh("Atr"));
        // Both exports run in one transaction on company 1's connection and take the source
        // company id and the ids to copy. The doctype export brings its linked attribute along, as
        // the Atr_name check shows; lrowAtr2 belongs to no doctype and is exported on its own.
        InCompany(1, (cn, tx) =>
        {
            TDmsDoctype.Export(1, cn, tx, mobjCom.Com_id, new List<int> { lrowDoc.Doctype_id });
            TDmsAtr.Export(1, cn, tx, mobjCom.Com_id, new List<int> { lrowAtr2.Atr_id });
            return 0;
        });
        nordetraCompany.TDmsDoctypeDataTable ldtDoc1 = TDmsDoctype.GetDataByName(1, null, null, lrowDoc.Doctype_name);
        Assert.Equal(1, ldtDoc1.Count);
        // The link is read from the copy in company 1, so its attribute name must equal the one
        // linked in the source company.
        nordetraCompany.TDmsDoctypeAtrDataTable ldtDocAtr1 = ldtDoc1[0].GetDoctypeAtr(1, null, null);
        Assert.Equal(lrowAtr.Atr_name, ldtDocAtr1[0].Atr_name);
        Assert.Equal(1, TDmsAtr.GetDataByName(1, null, null, lrowAtr2.Atr_name).Count);
    }

    /// <summary>
    /// A save or delete carrying a ts older than the stored row throws 90002 and leaves the row as
    /// the earlier save left it.
    /// </summary>
    [Fact]
    public void StaleTimestampIsRefused()
    {
        nordetraCompany.TDmsAtrRow lrowAtr = NewAttribute(AdmTests.Fresh("Atr"));
        nordetraCompany.TDmsDoctypeRow lrowDoc = NewDoctype(AdmTests.Fresh("Doc"), lrowAtr.Atr_id);

        // Two clients read the same document type; the first saves, the second's ts is stale.
        nordetraCompany.TDmsDoctypeDataTable ldt1 = TDmsDoctype.GetDataByPk(mobjCom.Com_id, null, null, lrowDoc.Doctype_id);
        nordetraCompany.TDmsDoctypeDataTable ldt2 = TDmsDoctype.GetDataByPk(mobjCom.Com_id, null, null, lrowDoc.Doctype_id);
        ldt1[0].namingExpr = "first";
        // This save moves the stored row past the ts that ldt2 still holds.
        TDmsDoctype.InsertUpdateRecord(mobjCom.Com_id, null, null, ldt1);
        ldt2[0].namingExpr = "second";
        OITException e = Assert.Throws<OITException>(() => TDmsDoctype.InsertUpdateRecord(mobjCom.Com_id, null, null, ldt2));
        Assert.Equal("90002", e.AppErrorCode);
        // The refused save left the first client's value in place.
        Assert.Equal("first", TDmsDoctype.GetDataByPk(mobjCom.Com_id, null, null, lrowDoc.Doctype_id)[0].namingExpr);

        // The same for deleting an archiving rule that another client has changed since.
        nordetraCompany.TDmsDoctypeArchDataTable ldtArch = new nordetraCompany.TDmsDoctypeArchDataTable();
        nordetraCompany.TDmsDoctypeArchRow lrowArch = ldtArch.NewTDmsDoctypeArchRow();
        lrowArch.Doctype_id = lrowDoc.Doctype_id;
        lrowArch.SQLQuery = "1 = 0";
        ldtArch.AddTDmsDoctypeArchRow(lrowArch);
        TDmsDoctypeArch.InsertUpdateRecord(mobjCom.Com_id, null, null, ldtArch);
        // ldtArch1 and lrowStale are two separate reads of the same rule. Only ldtArch1 is edited
        // and saved, which leaves lrowStale's ts behind.
        nordetraCompany.TDmsDoctypeArchDataTable ldtArch1 = TDmsDoctypeArch.GetDataByDoctype(mobjCom.Com_id, null, null, lrowDoc.Doctype_id);
        nordetraCompany.TDmsDoctypeArchRow lrowStale = TDmsDoctypeArch.GetDataByDoctype(mobjCom.Com_id, null, null, lrowDoc.Doctype_id)[0];
        ldtArch1[0].SQLQuery = "1 = 1";
        TDmsDoctypeArch.InsertUpdateRecord(mobjCom.Com_id, null, null, ldtArch1);
        // DeleteRecord takes the id with the ts the caller read. The stale ts makes it throw
        // 90002, so the rule is still there and the count stays 1.
        e = Assert.Throws<OITException>(() => TDmsDoctypeArch.DeleteRecord(mobjCom.Com_id, null, null, lrowStale.DoctypeArch_id, lrowStale.ts));
        Assert.Equal("90002", e.AppErrorCode);
        Assert.Equal(1, TDmsDoctypeArch.GetDataByDoctype(mobjCom.Com_id, null, null, lrowDoc.Doctype_id).Count);
    }

    /// <summary>
    /// A document type made without NewDoctype has no linked attribute, and storing an archiving
    /// rule for it throws 90003.
    /// </summary>
    [Fact]
    public void ArchivingRuleForADoctypeWithoutAttributesIsRefused()
    {
        nordetraCompany.TDmsDoctypeDataTable ldt = new nordetraCompany.TDmsDoctypeDataTable();
        nordetraCompany.TDmsDoctypeRow lrow = ldt.NewTDmsDoctypeRow();
        lrow.Doctype_name = AdmTests.Fresh("Doc");
        lrow.isNameModifiable = true;
        lrow.isActive = true;
        ldt.AddTDmsDoctypeRow(lrow);
        TDmsDoctype.InsertUpdateRecord(mobjCom.Com_id, null, null, ldt);
        nordetraCompany.TDmsDoctypeArchDataTable ldtArch = new nordetraCompany.TDmsDoctypeArchDataTable();
        nordetraCompany.TDmsDoctypeArchRow lrowArch = ldtArch.NewTDmsDoctypeArchRow();
        lrowArch.Doctype_id = TDmsDoctype.GetDataByName(mobjCom.Com_id, null, null, lrow.Doctype_name)[0].Doctype_id;
        lrowArch.SQLQuery = "select 1";
        ldtArch.AddTDmsDoctypeArchRow(lrowArch);
        OITException e = Assert.Throws<OITException>(() => TDmsDoctypeArch.InsertUpdateRecord(mobjCom.Com_id, null, null, ldtArch));
        Assert.Equal("90003", e.AppErrorCode);
    }

    /// <summary>
    /// Deletes are refused with 90004 while something refers to the record, and a duplicate
    /// attribute name is refused with 90001. Setting a file's attribute value twice replaces the
    /// value.
    /// </summary>
    [Fact]
    public void ReferredRecordsAreNotDeleted()
    {
        nordetraCompany.TDmsAtrRow lrowAtr = NewAttribute(AdmTests.Fresh("Atr"));
        nordetraCompany.TDmsDoctypeRow lrowDoc = NewDoctype(AdmTests.Fresh("Doc"), lrowAtr.Atr_id);

        // Referred by a document type: the attribute stays.
        OITException e = Assert.Throws<OITException>(() => TDmsAtr.DeleteRecord(mobjCom.Com_id, null, null, lrowAtr.Atr_id, lrowAtr.ts));
        Assert.Equal("90004", e.AppErrorCode);
        Assert.Equal(1, TDmsAtr.GetDataByPk(mobjCom.Com_id, null, null, lrowAtr.Atr_id).Count);

        // Referred by a file: the document type stays.
        int lintFld = NewFolder(NewFolder(mobjCom.Site_id, AdmTests.Fresh("Cab")), "Docs");
        int lintFile = NewFile(lintFld, "Customer", AdmTests.Fresh("k"));
        // NewFile gives the file no document type, so Doctype_id is set with plain SQL. From here
        // the file refers to lrowDoc.
        InCompany(mobjCom.Com_id, (cn, tx) => new SqlCommand("update oit_file set Doctype_id = " + lrowDoc.Doctype_id + " where Rec_Id = " + lintFile, cn, tx).ExecuteNonQuery());
        // The file's value of the attribute, set and then changed.
        Assert.Equal("true", TDmsFile.FileSetAttributeValue(1, mobjCom.Com_id, lintFile, lrowAtr.Atr_name, "first", false, null, null));
        Assert.Equal("true", TDmsFile.FileSetAttributeValue(1, mobjCom.Com_id, lintFile, lrowAtr.Atr_name, "second", false, null, null));
        // ExecuteScalar reads the value stored for this file through TDmsDocAtr. It is "second"
        // after the second call, so that call changed the value the first call set.
        Assert.Equal("second", InCompany(mobjCom.Com_id, (cn, tx) => new SqlCommand("select v.valString from TDmsDocAtrValStr v inner join TDmsDocAtr d on d.DocAtr_id = v.DocAtr_id where d.Rec_id = " + lintFile, cn, tx).ExecuteScalar()));
        // The document type is now used by the file, and that reference makes its delete fail.
        e = Assert.Throws<OITException>(() => TDmsDoctype.DeleteRecord(mobjCom.Com_id, null, null, lrowDoc.Doctype_id, lrowDoc.ts));
        Assert.Equal("90004", e.AppErrorCode);

        // A duplicate name is reported as such.
        e = Assert.Throws<OITException>(() => NewAttribute(lrowAtr.Atr_name));
        Assert.Equal("90001", e.AppErrorCode);
    }

    /// <summary>
    /// Gives a file a document type with an archiving rule, runs one archiving pass and checks that
    /// the file's content moved to the archive database.
    /// </summary>
    [Fact]
    public void ArchivingByRuleStartAndStop()
    {
        nordetraCompany.TDmsAtrRow lrowAtr = NewAttribute(AdmTests.Fresh("Atr"));
        nordetraCompany.TDmsDoctypeRow lrowDoc = NewDoctype(AdmTests.Fresh("Doc"), lrowAtr.Atr_id);
        int lintFld = NewFolder(NewFolder(mobjCom.Site_id, AdmTests.Fresh("Cab")), "Docs");
        int lintFile = NewFile(lintFld, "Customer", AdmTests.Fresh("k"));
        InCompany(mobjCom.Com_id, (cn, tx) => new SqlCommand("update oit_file set Doctype_id = " + lrowDoc.Doctype_id + " where Rec_Id = " + lintFile, cn, tx).ExecuteNonQuery());

        nordetraCompany.TDmsDoctypeArchDataTable ldtArch = new nordetraCompany.TDmsDoctypeArchDataTable();
        nordetraCompany.TDmsDoctypeArchRow lrowArch = ldtArch.NewTDmsDoctypeArchRow();
        lrowArch.Doctype_id = lrowDoc.Doctype_id;
        // The rule selects this type's files that are not yet archived; once the pass has run, the
        // file carries isarchived = 1.
        lrowArch.SQLQuery = "select Rec_Id from oit_file where isarchived = 0 and Doctype_id = " + lrowDoc.Doctype_id;
        ldtArch.AddTDmsDoctypeArchRow(lrowArch);
        TDmsDoctypeArch.InsertUpdateRecord(mobjCom.Com_id, null, null, ldtArch);

        // DoArchive: one pass over the companies (no ConsiderStartTime setting); StopArchive ends it.
        TDmsArchiving.StartArchiving();
        Assert.True(TDmsArchiving.thread.Join(120000));
        TDmsArchiving.StopArchiving();
        Assert.Null(TDmsArchiving.thread);

        // Two lookups: the company's Archive_Com_ID, then that company's Com_db.
        string lstrArchDb = TAdmCom.GetDataByPk(null, null, TAdmCom.GetDataByPk(null, null, mobjCom.Com_id)[0].Archive_Com_ID)[0].Com_db;
        // The file counts when it is marked archived, its File_Data in the company database is
        // null, and the archive database's oit_FileArchive, reached by a three-part name, holds a
        // row with its id. The result 1 means the content was moved rather than copied.
        Assert.Equal(1, InCompany(mobjCom.Com_id, (cn, tx) => Convert.ToInt32(new SqlCommand("select count(*) from oit_file f inner join " + lstrArchDb
            + "..oit_FileArchive a on a.FileID = f.Rec_Id where f.isarchived = 1 and f.File_Data is null and f.Rec_Id = " + lintFile, cn, tx).ExecuteScalar())));
    }
}
