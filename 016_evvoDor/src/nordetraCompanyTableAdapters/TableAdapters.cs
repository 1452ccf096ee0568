/*
 * Typed data-access adapters over a set of tables and views. Each partial class names one source's
 * base SELECT, always with the alias mt and never with a WHERE of its own. Its methods pass a
 * trailing SQL clause plus alternating name/value parameter pairs to the inherited Fill,
 * ExecuteScalar, ExecuteNonQuery and Update helpers. Those clauses begin with WHERE, ORDER BY or
 * INNER JOIN and refer to mt, so they only fit after that FROM part. The TDms and TCmn adapters
 * carry a ts column: Delete and IsExisting match both the id and a ts read earlier, and Update
 * names ts right after the key column.
 */
namespace evvoDor.nordetraCompanyTableAdapters {
    using System;

    public partial class OIT_FolderTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Rec_ID, mt.Folder_Name, mt.Folder_Parent, mt.Folder_Type, mt.Icon_Rec_id, mt.Folder_CreationDate, mt.IsFolderName_Keyword, mt.Old_Parent_Folder, mt.Psh_id, mt.Atr_id, mt.TimeStamp FROM OIT_Folder AS mt"; }
        }

        public virtual nordetraCompany.OIT_FolderDataTable GetDataByPk(int Rec_ID) {
            // The name in the clause and the first item of each pair must match exactly, since the
            // values follow the clause as name, value, name, value.
            return this.Fill(new nordetraCompany.OIT_FolderDataTable(), "WHERE (mt.Rec_ID = @Rec_ID)", "@Rec_ID", Rec_ID);
        }

        public virtual nordetraCompany.OIT_FolderDataTable GetDataByPshAndAtr(int Psh_id, string Atr_id) {
            // Both conditions must hold, so a folder that matches only Psh_id or only Atr_id is
            // not returned.
            return this.Fill(new nordetraCompany.OIT_FolderDataTable(), "WHERE ((mt.Psh_id = @Psh_id) AND (mt.Atr_id = @Atr_id))", "@Psh_id", Psh_id, "@Atr_id", Atr_id);
        }

        // Live (not deleted, recycled or archived) sites, cabinets and folders of that name.
        public virtual nordetraCompany.OIT_FolderDataTable GetDataByActiveSiteCabFldrName(string Folder_Name) {
            // The join goes before the WHERE because SQL needs every join ahead of the filter. A
            // folder with no row in OIT_FolderLive is dropped, and a Rec_ID listed there twice
            // would return the folder twice.
            return this.Fill(new nordetraCompany.OIT_FolderDataTable(), "INNER JOIN OIT_FolderLive AS FolderLive ON FolderLive.Rec_ID = mt.Rec_ID WHERE (mt.Folder_Name = @Folder_Name)", "@Folder_Name", Folder_Name);
        }
    }

    public partial class OIT_FileTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Rec_Id, mt.Folder_Rec_ID, mt.Old_Folder_Rec_ID, mt.Copy_of_File_Rec_ID, mt.Doctype_id, mt.File_Description, mt.IsCheckedOut, mt.IsLocked, mt.TimeStamp FROM OIT_File AS mt"; }
        }

        public virtual nordetraCompany.OIT_FileDataTable GetDataByPk(int Rec_Id) {
            return this.Fill(new nordetraCompany.OIT_FileDataTable(), "WHERE (mt.Rec_Id = @Rec_Id)", "@Rec_Id", Rec_Id);
        }

        // Live files of a folder with that description.
        public virtual nordetraCompany.OIT_FileDataTable GetFilesByParentAndDescription(int Folder_Rec_ID, string File_Description) {
            // Both the folder id and the exact description must match, and nothing in the query
            // limits the result to one row.
            return this.Fill(new nordetraCompany.OIT_FileDataTable(), "INNER JOIN OIT_FileLive AS FileLive ON FileLive.Rec_Id = mt.Rec_Id WHERE ((mt.Folder_Rec_ID = @Folder_Rec_ID) AND (mt.File_Description = @File_Description))", "@Folder_Rec_ID", Folder_Rec_ID, "@File_Description", File_Description);
        }
    }

    public partial class TDmsAtrTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Atr_id, mt.Atr_name, mt.Dmn_id, mt.Datatype_id, mt.regExpr, mt.Atr_hint, mt.isActive, mt.ts FROM TDmsAtr AS mt"; }
        }

        public virtual nordetraCompany.TDmsAtrDataTable GetData() {
            // No filter is applied, so rows with isActive off are returned too, sorted by
            // Atr_name.
            return this.Fill(new nordetraCompany.TDmsAtrDataTable(), "ORDER BY mt.Atr_name");
        }

        public virtual nordetraCompany.TDmsAtrDataTable GetDataByPk(int Atr_id) {
            return this.Fill(new nordetraCompany.TDmsAtrDataTable(), "WHERE (mt.Atr_id = @Atr_id)", "@Atr_id", Atr_id);
        }

        public virtual nordetraCompany.TDmsAtrDataTable GetDataByName(string Atr_name) {
            // The name is compared under the column's collation, and nothing here restricts the
            // result to one row, so duplicate names all come back.
            return this.Fill(new nordetraCompany.TDmsAtrDataTable(), "WHERE (mt.Atr_name = @Atr_name)", "@Atr_name", Atr_name);
        }

        public virtual object IsExisting(int Atr_id, byte[] ts) {
            // Counts rows with this id whose ts still equals the one given. A result of 0 means
            // the row is gone or has changed since it was read, and the count comes back as an
            // untyped object that the caller must convert.
            return this.ExecuteScalar("SELECT COUNT(*) FROM TDmsAtr WHERE ((Atr_id = @Atr_id) AND (ts = @ts))", "@Atr_id", Atr_id, "@ts", ts);
        }

        public virtual int Update(nordetraCompany.TDmsAtrDataTable dataTable) {
            // Every Update here uses the same argument order: table name, id column, ts column,
            // then the remaining data columns of the select.
            return this.Update(dataTable, "TDmsAtr", "Atr_id", "ts", "Atr_name", "Dmn_id", "Datatype_id", "regExpr", "Atr_hint", "isActive");
        }

        public virtual int Delete(int Original_Atr_id, byte[] Original_ts) {
            // The row is removed only while both the id and the ts read earlier still match, so a
            // row edited by someone else after it was read stays in place.
            return this.ExecuteNonQuery("DELETE FROM TDmsAtr WHERE ((Atr_id = @Original_Atr_id) AND (ts = @Original_ts))", "@Original_Atr_id", Original_Atr_id, "@Original_ts", Original_ts);
        }
    }

    public partial class TDmsDoctypeTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Doctype_id, mt.Doctype_name, mt.namingExpr, mt.exprAttachType, mt.isNameModifiable, mt.isActive, mt.ts FROM TDmsDoctype AS mt"; }
        }

        public virtual nordetraCompany.TDmsDoctypeDataTable GetData() {
            // Like the attribute list, this includes inactive doctypes and is sorted by name.
            return this.Fill(new nordetraCompany.TDmsDoctypeDataTable(), "ORDER BY mt.Doctype_name");
        }

        public virtual nordetraCompany.TDmsDoctypeDataTable GetDataByPk(int Doctype_id) {
            return this.Fill(new nordetraCompany.TDmsDoctypeDataTable(), "WHERE (mt.Doctype_id = @Doctype_id)", "@Doctype_id", Doctype_id);
        }

        public virtual nordetraCompany.TDmsDoctypeDataTable GetDataByName(string Doctype_name) {
            return this.Fill(new nordetraCompany.TDmsDoctypeDataTable(), "WHERE (mt.Doctype_name = @Doctype_name)", "@Doctype_name", Doctype_name);
        }

        public virtual object IsExisting(int Doctype_id, byte[] ts) {
            return this.ExecuteScalar("SELECT COUNT(*) FROM TDmsDoctype WHERE ((Doctype_id = @Doctype_id) AND (ts = @ts))", "@Doctype_id", Doctype_id, "@ts", ts);
        }

        public virtual int Update(nordetraCompany.TDmsDoctypeDataTable dataTable) {
            return this.Update(dataTable, "TDmsDoctype", "Doctype_id", "ts", "Doctype_name", "namingExpr", "exprAttachType", "isNameModifiable", "isActive");
        }

        public virtual int Delete(int Original_Doctype_id, byte[] Original_ts) {
            return this.ExecuteNonQuery("DELETE FROM TDmsDoctype WHERE ((Doctype_id = @Original_Doctype_id) AND (ts = @Original_ts))", "@Original_Doctype_id", Original_Doctype_id, "@Original_ts", Original_ts);
        }
    }

    public partial class TDmsDoctypeAtrTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            // Because the join is an INNER JOIN, a link whose Atr_id has no TDmsAtr row is left
            // out of every query on this adapter.
            get { return "SELECT mt.DoctypeAtr_id, mt.Doctype_id, mt.Atr_id, atr.Atr_name, atr.Datatype_id, mt.orderNumber, mt.valExpr, mt.valGeneric, mt.valInputType, mt.DoctypeAtr_hint, mt.ts FROM TDmsDoctypeAtr AS mt INNER JOIN TDmsAtr AS atr ON atr.Atr_id = mt.Atr_id"; }
        }

        public virtual nordetraCompany.TDmsDoctypeAtrDataTable GetDataByPk(int DoctypeAtr_id) {
            return this.Fill(new nordetraCompany.TDmsDoctypeAtrDataTable(), "WHERE (mt.DoctypeAtr_id = @DoctypeAtr_id)", "@DoctypeAtr_id", DoctypeAtr_id);
        }

        public virtual nordetraCompany.TDmsDoctypeAtrDataTable GetDataByDoctypeAtr(int Doctype_id, int Atr_id) {
            // The mt prefix is required here: TDmsAtr, joined as atr, also has an Atr_id column,
            // so an unqualified Atr_id would be ambiguous.
            return this.Fill(new nordetraCompany.TDmsDoctypeAtrDataTable(), "WHERE ((mt.Doctype_id = @Doctype_id) AND (mt.Atr_id = @Atr_id))", "@Doctype_id", Doctype_id, "@Atr_id", Atr_id);
        }

        public virtual int Update(nordetraCompany.TDmsDoctypeAtrDataTable dataTable) {
            // Atr_name and Datatype_id come from the joined TDmsAtr and are not among the columns
            // named here, all of which belong to TDmsDoctypeAtr.
            return this.Update(dataTable, "TDmsDoctypeAtr", "DoctypeAtr_id", "ts", "Doctype_id", "Atr_id", "orderNumber", "valExpr", "valGeneric", "valInputType", "DoctypeAtr_hint");
        }

        public virtual int Delete(int Original_DoctypeAtr_id, byte[] Original_ts) {
            return this.ExecuteNonQuery("DELETE FROM TDmsDoctypeAtr WHERE ((DoctypeAtr_id = @Original_DoctypeAtr_id) AND (ts = @Original_ts))", "@Original_DoctypeAtr_id", Original_DoctypeAtr_id, "@Original_ts", Original_ts);
        }
    }

    public partial class TDmsDoctypeArchTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.DoctypeArch_id, mt.Doctype_id, mt.SQLQuery, mt.ts FROM TDmsDoctypeArch AS mt"; }
        }

        public virtual nordetraCompany.TDmsDoctypeArchDataTable GetData() {
            // There is no name column in this select, so rows are ordered by id.
            return this.Fill(new nordetraCompany.TDmsDoctypeArchDataTable(), "ORDER BY mt.DoctypeArch_id");
        }

        public virtual nordetraCompany.TDmsDoctypeArchDataTable GetDataByPk(int DoctypeArch_id) {
            return this.Fill(new nordetraCompany.TDmsDoctypeArchDataTable(), "WHERE (mt.DoctypeArch_id = @DoctypeArch_id)", "@DoctypeArch_id", DoctypeArch_id);
        }

        public virtual nordetraCompany.TDmsDoctypeArchDataTable GetDataByDoctype(int Doctype_id) {
            // No ORDER BY is given, so the rows of one doctype come back in whatever order the
            // database yields.
            return this.Fill(new nordetraCompany.TDmsDoctypeArchDataTable(), "WHERE (mt.Doctype_id = @Doctype_id)", "@Doctype_id", Doctype_id);
        }

        public virtual int Update(nordetraCompany.TDmsDoctypeArchDataTable dataTable) {
            // SQLQuery is passed as an ordinary data column, the same way as Doctype_id.
            return this.Update(dataTable, "TDmsDoctypeArch", "DoctypeArch_id", "ts", "Doctype_id", "SQLQuery");
        }

        public virtual int Delete(int Original_DoctypeArch_id, byte[] Original_ts) {
            return this.ExecuteNonQuery("DELETE FROM TDmsDoctypeArch WHERE ((DoctypeArch_id = @Original_DoctypeArch_id) AND (ts = @Original_ts))", "@Original_DoctypeArch_id", Original_DoctypeArch_id, "@Original_ts", Original_ts);
        }
    }

    public partial class TDmsDocAtrTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            // Unlike the other TDms adapters above, this one selects no ts column and defines no
            // Update or Delete of its own.
            get { return "SELECT mt.DocAtr_id, mt.Rec_id, mt.Atr_id FROM TDmsDocAtr AS mt"; }
        }

        public virtual nordetraCompany.TDmsDocAtrDataTable GetData() {
            return this.Fill(new nordetraCompany.TDmsDocAtrDataTable(), "ORDER BY mt.DocAtr_id");
        }

        public virtual nordetraCompany.TDmsDocAtrDataTable GetDataByDoc(int Rec_id) {
            return this.Fill(new nordetraCompany.TDmsDocAtrDataTable(), "WHERE (mt.Rec_id = @Rec_id)", "@Rec_id", Rec_id);
        }

        public virtual nordetraCompany.TDmsDocAtrDataTable GetDataByDocAtr(int Rec_id, int Atr_id) {
            // Matches a single document/attribute pair. An empty result means no TDmsDocAtr row
            // holds both values.
            return this.Fill(new nordetraCompany.TDmsDocAtrDataTable(), "WHERE ((mt.Rec_id = @Rec_id) AND (mt.Atr_id = @Atr_id))", "@Rec_id", Rec_id, "@Atr_id", Atr_id);
        }
    }

    public partial class OIT_KeywordTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Rec_ID, mt.Keyword, mt.Keyword_Category_Rec_Id FROM OIT_Keyword AS mt"; }
        }

        public virtual nordetraCompany.OIT_KeywordDataTable GetDataByPk(int Rec_ID) {
            return this.Fill(new nordetraCompany.OIT_KeywordDataTable(), "WHERE (mt.Rec_ID = @Rec_ID)", "@Rec_ID", Rec_ID);
        }
    }

    public partial class OIT_KeywordCategoryTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Rec_Id, mt.KeywordCategory FROM OIT_KeywordCategory AS mt"; }
        }

        public virtual nordetraCompany.OIT_KeywordCategoryDataTable GetDataByPk(int Rec_Id) {
            return this.Fill(new nordetraCompany.OIT_KeywordCategoryDataTable(), "WHERE (mt.Rec_Id = @Rec_Id)", "@Rec_Id", Rec_Id);
        }

        public virtual nordetraCompany.OIT_KeywordCategoryDataTable GetDataByVal(string KeywordCategory) {
            // Looks a category up by its text rather than its id. All rows with that text are
            // returned.
            return this.Fill(new nordetraCompany.OIT_KeywordCategoryDataTable(), "WHERE (mt.KeywordCategory = @KeywordCategory)", "@KeywordCategory", KeywordCategory);
        }
    }

    public partial class OIT_IconTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Rec_ID, mt.icon_name, mt.Parent_Icon_Rec_ID FROM OIT_Icon AS mt"; }
        }

        public virtual nordetraCompany.OIT_IconDataTable GetDataByPk(int Rec_ID) {
            return this.Fill(new nordetraCompany.OIT_IconDataTable(), "WHERE (mt.Rec_ID = @Rec_ID)", "@Rec_ID", Rec_ID);
        }

        public virtual nordetraCompany.OIT_IconDataTable GetDataByName(string icon_name) {
            // Only icon_name is matched. Parent_Icon_Rec_ID plays no part in the filter.
            return this.Fill(new nordetraCompany.OIT_IconDataTable(), "WHERE (mt.icon_name = @icon_name)", "@icon_name", icon_name);
        }
    }

    // Files and folders whose archiving time has come.
    public partial class oit_FileForArchiveTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.File_Rec_Id, mt.Usr_ID, mt.Archive_DateTime FROM oit_FileForArchive AS mt"; }
        }

        public virtual nordetraCompany.oit_FileForArchiveDataTable GetDataByArchiveDateTime() {
            // GETDATE() reads the database server's clock, not the caller's. Rows with a NULL
            // Archive_DateTime fail the <= test and are never returned, and the earliest due
            // entries come first. For example, with the server at 10:00, entries due at 09:00 and
            // 09:30 come back in that order, while one due at 10:05 is left out.
            return this.Fill(new nordetraCompany.oit_FileForArchiveDataTable(), "WHERE (mt.Archive_DateTime <= GETDATE()) ORDER BY mt.Archive_DateTime");
        }
    }

    public partial class oit_FolderForArchiveTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Folder_Rec_ID, mt.Usr_ID, mt.Archive_DateTime FROM oit_FolderForArchive AS mt"; }
        }

        public virtual nordetraCompany.oit_FolderForArchiveDataTable GetDataByArchiveDateTime() {
            // The same due-time rule and ordering as the file query, applied to the folder list.
            return this.Fill(new nordetraCompany.oit_FolderForArchiveDataTable(), "WHERE (mt.Archive_DateTime <= GETDATE()) ORDER BY mt.Archive_DateTime");
        }
    }
}

namespace evvoDor.nordetraCompanyTableAdapters {
    public partial class TCmnDmnTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Dmn_id, mt.Dmn_name, mt.Datatype_id, mt.ts FROM TCmnDmn AS mt"; }
        }

        public virtual int Update(nordetraCompany.TCmnDmnDataTable dataTable) {
            // This adapter defines only an Update, with Dmn_id as the key, ts as the version
            // column, and Dmn_name and Datatype_id as the data columns.
            return this.Update(dataTable, "TCmnDmn", "Dmn_id", "ts", "Dmn_name", "Datatype_id");
        }
    }

    public partial class TCmnDmnvalTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Dmnval_id, mt.Dmn_id, mt.Datatype_id, mt.valGeneric, mt.ts FROM TCmnDmnval AS mt"; }
        }

        public virtual int Update(nordetraCompany.TCmnDmnvalDataTable dataTable) {
            // Datatype_id is stored both on the domain and on each of its values, and each is
            // written on its own, so nothing in this call keeps the two in agreement.
            return this.Update(dataTable, "TCmnDmnval", "Dmnval_id", "ts", "Dmn_id", "Datatype_id", "valGeneric");
        }
    }
}
