-- The first company (name COMPANY_NAME, database COMPANY_DB; createdb.sh fills both in), set up in
-- oit_master the way TAdmCom.CreateCompany sets up a new one: company row, its guid in the company
-- database (var 39), its root folders in the master copy, the default role and group, the
-- administrator as company user with the default role's operations on the folder root, and the
-- company / company-user profiles.
INSERT INTO Com_Company (Com_nm, Com_abr, Com_db, Com_isactive, Com_type) VALUES ('COMPANY_NAME', 'COMPANY_ABR', 'COMPANY_DB', 1, 'L')
GO
INSERT INTO COMPANY_DB.AppProf_AppProfile (Var_id, AppProf_val)
SELECT 39, CAST(c.Com_guid AS BINARY) FROM Com_Company c WHERE c.Com_db = 'COMPANY_DB'
GO
INSERT INTO OIT_Folder (Com_id, Rec_ID, Folder_Parent)
SELECT c.Com_id, f.Rec_ID, f.Folder_Parent FROM Com_Company c, COMPANY_DB.OIT_Folder f WHERE c.Com_db = 'COMPANY_DB' AND f.Rec_ID IN (0, 1, 2, 3)
GO
INSERT INTO ComRol_CompanyRoles (Com_id, Rol_id, ComRol_isactive)
SELECT c.Com_id, r.Rol_id, 1 FROM Com_Company c, Rol_Roles r WHERE c.Com_db = 'COMPANY_DB' AND r.Rol_type = 'DE'
GO
INSERT INTO ComGrp_CompanyGroups (Com_id, Grp_id, ComGrp_isactive)
SELECT c.Com_id, g.Grp_id, 1 FROM Com_Company c, Grp_Groups g WHERE c.Com_db = 'COMPANY_DB' AND g.Grp_type = 'DE'
GO
INSERT INTO ComUsr_CompanyUsers (Com_id, Usr_id, ComUsr_isactive)
SELECT c.Com_id, u.Usr_id, 1 FROM Com_Company c, Usr_Users u WHERE c.Com_db = 'COMPANY_DB' AND u.Usr_type = 'SU'
GO
INSERT INTO UsrFldOpr_UserFolderOperations (Com_id, Usr_id, Rec_ID, Rol_id, Opr_id)
SELECT c.Com_id, u.Usr_id, 1, r.Rol_id, ro.Opr_id FROM Com_Company c, Usr_Users u, Rol_Roles r INNER JOIN RolOpr_RoleOperations ro ON ro.Rol_id = r.Rol_id
 WHERE c.Com_db = 'COMPANY_DB' AND u.Usr_type = 'SU' AND r.Rol_type = 'DE'
GO
INSERT INTO ComProf_ComProfile (Com_id, Var_id, ComProf_val)
SELECT c.Com_id, v.Var_id, v.Var_default FROM Com_Company c, Var_Variables v WHERE c.Com_db = 'COMPANY_DB' AND v.Var_proftype = 'com'
GO
INSERT INTO ComUsrProf_ComUsrProfile (Com_id, Usr_id, Var_id, ComUsrProf_val)
SELECT cu.Com_id, cu.Usr_id, v.Var_id, v.Var_default FROM Com_Company c INNER JOIN ComUsr_CompanyUsers cu ON cu.Com_id = c.Com_id, Var_Variables v
 WHERE c.Com_db = 'COMPANY_DB' AND v.Var_proftype = 'comusr'
GO
