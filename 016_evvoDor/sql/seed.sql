-- oit_master seed rows: variables the code reads, versions for OITLicense.IDeclare, action types,
-- operations, the default role and group, the administrator (usr_id 1, type SU, empty password: his
-- first login gives it the default oit123, TAdmUsr.ResetEmptyPassword), the default application. No licence key is seeded: LicenseKey stays
-- empty, so OITLicense refuses what needs a licence.
-- Var_proftype is written as TAdmVar.SetProfileVariable compares it: App, Com, Usr, ComUsr.
-- Profile values are stored as varbinary of their text (the code casts them back to varchar).
INSERT INTO Var_Variables (Var_id, Var_nm, Var_proftype, Var_default, Var_desc) VALUES
  (1, 'AuthenticationType', 'App', CAST('Windows' AS BINARY), 'Windows or SQLServer: how client connection strings log in'),
  (2, 'OITDbUser', 'App', CAST('oitwebuser' AS BINARY), 'Database login of the web application'),
  (3, 'OITDbPassword', 'App', CAST('oitwebuser' AS BINARY), 'Password of OITDbUser (SQLServer authentication)'),
  (4, 'LicenseKey', 'App', CAST('' AS BINARY), 'Licence key (qty-seed-code)'),
  (5, 'SlnVersion', 'App', CAST('1.0.0.0' AS BINARY), 'Solution (data structure) version'),
  (6, 'LastError', 'App', NULL, 'Last licence error'),
  (7, 'OITDmnGroup', 'App', CAST(CONCAT('NORDETRA', CHAR(92), 'OITUsers') AS BINARY), 'Windows group of the product''s users'),
  (39, 'ComGuid', 'App', NULL, 'Guid of the company a company database belongs to'),
  (40, 'LiveComGuid', 'App', NULL, 'Guid of the live company an archive database belongs to')
GO
INSERT INTO AppProf_AppProfile (Var_id, AppProf_val)
SELECT v.Var_id, v.Var_default FROM Var_Variables v WHERE v.Var_proftype = 'app' AND v.Var_id < 39
GO
INSERT INTO SlnVer_SolutionVersion (SlnVer_num, SlnVer_desc) VALUES ('1.0.0.0', 'Solution version 1.0.0.0')
GO
INSERT INTO App_Application (AppExeNm, App_nm, App_type) VALUES
  ('OITWeb', 'Web services', 'WEB'),
  ('MineNor', 'Main application', 'WIN'),
  ('TrdInfConfigurator', 'Third party integration configurator', 'WIN'),
  ('MonitoringService', 'Folder monitoring service', 'SVC'),
  ('dorbeRen', 'Archiving service', 'SVC'),
  ('TelvaLin', 'Scan suite', 'WIN')
GO
INSERT INTO SlnApp_SolutionApplication (SlnVer_num, AppExeNm, AppVerMin, AppVerMax)
SELECT '1.0.0.0', a.AppExeNm, '1.0.0.0', NULL FROM App_Application a
GO
INSERT INTO Actty_ActionType (Actty_id, Actty_nm) VALUES
  (3, 'User logged in'), (6, 'User created'), (8, 'Company created'), (9, 'Company login'), (10, 'Company logout'),
  (11, 'User attached to company'), (15, 'User activated in company'), (16, 'User inactivated in company'),
  (24, 'Folder created'), (25, 'Folder moved'), (26, 'Folder moved to recycle bin'), (31, 'File inserted'), (33, 'Category added'), (34, 'Keyword added'),
  (36, 'Folder property modified'), (37, 'File property modified'), (38, 'Keyword attached to folder'),
  (39, 'Keyword attached to file'), (41, 'User password changed'), (42, 'User modified'),
  (43, 'Operation revoked'), (44, 'Role revoked'), (45, 'All rights revoked from sub tree'), (72, 'Archived')
GO
INSERT INTO Opr_Operations (Opr_id, Opr_nm) VALUES
  (1, 'View folder'), (2, 'Create folder'), (3, 'Full control'), (4, 'Rename folder'), (5, 'Insert file'),
  (6, 'View file'), (7, 'Modify file'), (8, 'Delete file'), (9, 'Delete folder'), (10, 'Move folder'),
  (11, 'Attach keyword'), (12, 'Grant rights'), (13, 'Modify folder properties'), (14, 'Check out file'), (15, 'Archive')
GO
INSERT INTO ParOpr_ParentOperations (Opr_id, Opr_id_p) SELECT o.Opr_id, 3 FROM Opr_Operations o WHERE o.Opr_id <> 3
GO
INSERT INTO Rol_Roles (Rol_id, Rol_nm, Rol_type, Rol_desc) VALUES (1, 'Administrator', 'DE', 'Default role: every operation')
GO
INSERT INTO RolOpr_RoleOperations (Rol_id, Opr_id) SELECT 1, o.Opr_id FROM Opr_Operations o
GO
INSERT INTO Grp_Groups (Grp_id, Grp_nm, Grp_type, Grp_desc) VALUES (1, 'Everyone', 'DE', 'Default group of every company user')
GO
INSERT INTO Usr_Users (Usr_id, Usr_login, Usr_nm, Usr_pwd, Usr_desc, Usr_type) VALUES (1, 'admin', 'Administrator', NULL, 'Built-in administrator', 'SU')
GO
INSERT INTO UsrProf_UsrProfile (Usr_id, Var_id, UsrProf_val) SELECT 1, v.Var_id, v.Var_default FROM Var_Variables v WHERE v.Var_proftype = 'usr'
GO
-- Application 1 is the default application, which 005 keeps from being modified or given entity types.
INSERT INTO TrdApp_TrdApplication (TrdApp_id, TrdApp_nm, TrdApp_isnative) VALUES (1, 'Default-Application', 1)
GO
INSERT INTO MsgType_MessageType (MsgType_id, MsgType_nm) VALUES (1, 'Error'), (2, 'Warning'), (3, 'Information')
GO
