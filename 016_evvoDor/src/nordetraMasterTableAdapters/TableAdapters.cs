/*
 * Supplies the read queries for the master company, company-user, user and variable tables. Each
 * adapter overrides SelectCommandText with a base SELECT that aliases its table as mt. Each getter
 * hands the inherited Fill a new typed table, a WHERE or ORDER BY clause written against mt, and
 * name/value parameter pairs. Renaming the alias in a SELECT therefore requires changing every
 * clause of that adapter.
 */
namespace evvoDor.nordetraMasterTableAdapters {
    using System;

    public partial class Com_CompanyTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Com_id, mt.Com_nm, mt.Com_db, mt.Com_guid, mt.Com_isactive, mt.Com_type, mt.IsOffLine, mt.Archive_Com_ID FROM oit_master..com_company AS mt"; }
        }

        public virtual nordetraMaster.Com_CompanyDataTable GetData() {
            return this.Fill(new nordetraMaster.Com_CompanyDataTable(), "ORDER BY mt.Com_nm");
        }

        public virtual nordetraMaster.Com_CompanyDataTable GetDataByPk(int Com_id) {
            return this.Fill(new nordetraMaster.Com_CompanyDataTable(), "WHERE (mt.Com_id = @Com_id)", "@Com_id", Com_id);
        }

        public virtual nordetraMaster.Com_CompanyDataTable GetDataByName(string Com_nm) {
            // Com_nm is matched exactly, so the table may come back empty or, when names repeat,
            // with several rows.
            return this.Fill(new nordetraMaster.Com_CompanyDataTable(), "WHERE (mt.Com_nm = @Com_nm)", "@Com_nm", Com_nm);
        }

        public virtual nordetraMaster.Com_CompanyDataTable GetDataByDatabase(string Com_db) {
            return this.Fill(new nordetraMaster.Com_CompanyDataTable(), "WHERE (mt.Com_db = @Com_db)", "@Com_db", Com_db);
        }
    }

    public partial class ComUsr_CompanyUsersTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            // The inner join adds the company name and drops any link whose company row is missing
            // from com_company.
            get { return "SELECT mt.Com_id, mt.Usr_id, mt.comusr_isactive, com.com_nm FROM oit_master..comusr_companyusers AS mt INNER JOIN oit_master..com_company AS com ON com.Com_id = mt.Com_id"; }
        }

        public virtual nordetraMaster.ComUsr_CompanyUsersDataTable GetDataByUsr(int Usr_id) {
            return this.Fill(new nordetraMaster.ComUsr_CompanyUsersDataTable(), "WHERE (mt.Usr_id = @Usr_id)", "@Usr_id", Usr_id);
        }
    }

    public partial class Usr_UsersTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            get { return "SELECT mt.Usr_id, mt.Usr_login, mt.Usr_nm, mt.Usr_desc, mt.Usr_type FROM oit_master..usr_users AS mt"; }
        }

        public virtual nordetraMaster.Usr_UsersDataTable GetData() {
            return this.Fill(new nordetraMaster.Usr_UsersDataTable(), "ORDER BY mt.Usr_login");
        }

        public virtual nordetraMaster.Usr_UsersDataTable GetDataByPk(int Usr_id) {
            return this.Fill(new nordetraMaster.Usr_UsersDataTable(), "WHERE (mt.Usr_id = @Usr_id)", "@Usr_id", Usr_id);
        }

        public virtual nordetraMaster.Usr_UsersDataTable GetDataByLogin(string Usr_login) {
            return this.Fill(new nordetraMaster.Usr_UsersDataTable(), "WHERE (mt.Usr_login = @Usr_login)", "@Usr_login", Usr_login);
        }
    }

    public partial class Var_VariablesTableAdapter : OITTableAdapter {
        protected override string SelectCommandText {
            // Var_proftype read here is the level that Var_VariablesRow.GetValue switches on.
            get { return "SELECT mt.Var_id, mt.Var_nm, mt.Var_proftype, mt.Var_default FROM oit_master..var_variables AS mt"; }
        }

        public virtual nordetraMaster.Var_VariablesDataTable GetDataByName(string Var_nm) {
            return this.Fill(new nordetraMaster.Var_VariablesDataTable(), "WHERE (mt.Var_nm = @Var_nm)", "@Var_nm", Var_nm);
        }
    }
}
