-- oit_master: the product's master database (companies, users, rights, profile variables,
-- sessions, versions, integration set-up). MariaDB SQL run behind the SQL Server stand-in
-- (sql_mode=MSSQL, lower_case_table_names=1). Statements are separated by lines holding GO.
-- Rowversion columns (ts, Timestamp) are BINARY(8), set on every insert and update by the
-- triggers at the end of this file from the sequence oit_rowversion (big-endian counter).
CREATE SEQUENCE oit_rowversion
GO
CREATE TABLE Com_Company (
  Com_id INT AUTO_INCREMENT PRIMARY KEY,
  Com_nm VARCHAR(100) NOT NULL,
  Com_abr VARCHAR(20) NULL,
  Com_db VARCHAR(128) NOT NULL,
  Com_guid CHAR(36) NOT NULL DEFAULT (UUID()),
  Com_isactive TINYINT(1) NOT NULL DEFAULT 1,
  Com_type VARCHAR(10) NOT NULL DEFAULT 'L',
  IsOffLine TINYINT(1) NOT NULL DEFAULT 0,
  Archive_Com_ID INT NULL,
  Live_Com_ID INT NULL,
  Timestamp BINARY(8) NULL,
  UNIQUE KEY IX_Com_Company_nm (Com_nm),
  UNIQUE KEY IX_Com_Company_db (Com_db)
)
GO
CREATE TABLE Usr_Users (
  Usr_id INT AUTO_INCREMENT PRIMARY KEY,
  Usr_login VARCHAR(100) NOT NULL,
  Usr_nm VARCHAR(100) NULL,
  Usr_pwd VARBINARY(255) NULL,
  Usr_desc VARCHAR(255) NULL,
  Usr_type VARCHAR(10) NULL,
  Timestamp BINARY(8) NULL,
  UNIQUE KEY IX_Usr_Users_login (Usr_login)
)
GO
CREATE TABLE ComUsr_CompanyUsers (
  Com_id INT NOT NULL,
  Usr_id INT NOT NULL,
  ComUsr_isactive TINYINT(1) NOT NULL DEFAULT 1,
  Timestamp BINARY(8) NULL,
  PRIMARY KEY (Com_id, Usr_id),
  CONSTRAINT FK_ComUsr_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_ComUsr_Usr FOREIGN KEY (Usr_id) REFERENCES Usr_Users (Usr_id)
)
GO
CREATE TABLE Var_Variables (
  Var_id INT NOT NULL PRIMARY KEY,
  Var_nm VARCHAR(50) NOT NULL,
  Var_proftype VARCHAR(10) NOT NULL,
  Var_default VARBINARY(8000) NULL,
  Var_desc VARCHAR(255) NULL,
  Timestamp BINARY(8) NULL,
  UNIQUE KEY IX_Var_Variables_nm (Var_nm)
)
GO
CREATE TABLE VarVals_VariableValues (
  Var_id INT NOT NULL,
  VarVals_val VARCHAR(255) NOT NULL,
  VarVals_desc VARCHAR(255) NULL,
  PRIMARY KEY (Var_id, VarVals_val),
  CONSTRAINT FK_VarVals_Var FOREIGN KEY (Var_id) REFERENCES Var_Variables (Var_id)
)
GO
CREATE TABLE AppProf_AppProfile (
  Var_id INT NOT NULL PRIMARY KEY,
  AppProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL,
  CONSTRAINT FK_AppProf_Var FOREIGN KEY (Var_id) REFERENCES Var_Variables (Var_id)
)
GO
CREATE TABLE ComProf_ComProfile (
  Com_id INT NOT NULL,
  Var_id INT NOT NULL,
  ComProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL,
  PRIMARY KEY (Com_id, Var_id),
  CONSTRAINT FK_ComProf_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_ComProf_Var FOREIGN KEY (Var_id) REFERENCES Var_Variables (Var_id)
)
GO
CREATE TABLE UsrProf_UsrProfile (
  Usr_id INT NOT NULL,
  Var_id INT NOT NULL,
  UsrProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL,
  PRIMARY KEY (Usr_id, Var_id),
  CONSTRAINT FK_UsrProf_Usr FOREIGN KEY (Usr_id) REFERENCES Usr_Users (Usr_id),
  CONSTRAINT FK_UsrProf_Var FOREIGN KEY (Var_id) REFERENCES Var_Variables (Var_id)
)
GO
CREATE TABLE ComUsrProf_ComUsrProfile (
  Com_id INT NOT NULL,
  Usr_id INT NOT NULL,
  Var_id INT NOT NULL,
  ComUsrProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL,
  PRIMARY KEY (Com_id, Usr_id, Var_id),
  CONSTRAINT FK_ComUsrProf_ComUsr FOREIGN KEY (Com_id, Usr_id) REFERENCES ComUsr_CompanyUsers (Com_id, Usr_id),
  CONSTRAINT FK_ComUsrProf_Var FOREIGN KEY (Var_id) REFERENCES Var_Variables (Var_id)
)
GO
CREATE TABLE Mac_Machines (
  Mac_id INT AUTO_INCREMENT PRIMARY KEY,
  Mac_nm VARCHAR(255) NOT NULL,
  Timestamp BINARY(8) NULL
)
GO
CREATE TABLE MacProf_MacProfile (
  Mac_id INT NOT NULL,
  Var_id INT NOT NULL,
  MacProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL,
  PRIMARY KEY (Mac_id, Var_id),
  CONSTRAINT FK_MacProf_Mac FOREIGN KEY (Mac_id) REFERENCES Mac_Machines (Mac_id),
  CONSTRAINT FK_MacProf_Var FOREIGN KEY (Var_id) REFERENCES Var_Variables (Var_id)
)
GO
CREATE TABLE AppSess_AppSession (
  AppSess_id VARCHAR(50) NOT NULL,
  AppSess_var VARCHAR(50) NOT NULL,
  AppSess_val VARCHAR(4000) NULL,
  AppSess_dt DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (AppSess_id, AppSess_var)
)
GO
CREATE TABLE SlnVer_SolutionVersion (
  SlnVer_num VARCHAR(20) NOT NULL PRIMARY KEY,
  SlnVer_desc VARCHAR(255) NULL
)
GO
CREATE TABLE App_Application (
  AppExeNm VARCHAR(100) NOT NULL PRIMARY KEY,
  App_nm VARCHAR(100) NULL,
  App_type VARCHAR(10) NULL
)
GO
CREATE TABLE SlnApp_SolutionApplication (
  SlnVer_num VARCHAR(20) NOT NULL,
  AppExeNm VARCHAR(100) NOT NULL,
  AppVerMin VARCHAR(20) NOT NULL,
  AppVerMax VARCHAR(20) NULL,
  PRIMARY KEY (SlnVer_num, AppExeNm),
  CONSTRAINT FK_SlnApp_SlnVer FOREIGN KEY (SlnVer_num) REFERENCES SlnVer_SolutionVersion (SlnVer_num),
  CONSTRAINT FK_SlnApp_App FOREIGN KEY (AppExeNm) REFERENCES App_Application (AppExeNm)
)
GO
CREATE TABLE Actty_ActionType (
  Actty_id INT NOT NULL PRIMARY KEY,
  Actty_nm VARCHAR(100) NOT NULL
)
GO
CREATE TABLE Aud_Audit (
  Aud_id INT AUTO_INCREMENT PRIMARY KEY,
  Aud_datetime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  Actty_id INT NOT NULL,
  Usr_id_audit INT NULL,
  Usr_id INT NULL,
  Com_id INT NULL,
  File_rec_id1 INT NULL,
  Folder_rec_id1 INT NULL,
  Folder_rec_id2 INT NULL,
  Folder_rec_id3 INT NULL,
  Keyword_category_id INT NULL,
  Property_id INT NULL,
  Property_val VARCHAR(4000) NULL,
  Aud_desc VARCHAR(4000) NULL,
  Aud_isauto TINYINT(1) NOT NULL DEFAULT 0,
  KEY IX_Aud_Actty (Actty_id)
)
GO
CREATE TABLE MsgType_MessageType (
  MsgType_id INT NOT NULL PRIMARY KEY,
  MsgType_nm VARCHAR(50) NOT NULL
)
GO
CREATE TABLE Msg_Message (
  Msg_id INT AUTO_INCREMENT PRIMARY KEY,
  MsgType_id INT NOT NULL,
  Msg_code VARCHAR(10) NOT NULL,
  Msg_desc VARCHAR(4000) NULL,
  CONSTRAINT FK_Msg_MsgType FOREIGN KEY (MsgType_id) REFERENCES MsgType_MessageType (MsgType_id)
)
GO
CREATE TABLE Grp_Groups (
  Grp_id INT AUTO_INCREMENT PRIMARY KEY,
  Grp_nm VARCHAR(100) NOT NULL,
  Grp_type VARCHAR(10) NULL,
  Grp_desc VARCHAR(255) NULL,
  Timestamp BINARY(8) NULL
)
GO
CREATE TABLE Rol_Roles (
  Rol_id INT AUTO_INCREMENT PRIMARY KEY,
  Rol_nm VARCHAR(100) NOT NULL,
  Rol_type VARCHAR(10) NULL,
  Rol_desc VARCHAR(255) NULL,
  Timestamp BINARY(8) NULL
)
GO
CREATE TABLE Opr_Operations (
  Opr_id INT NOT NULL PRIMARY KEY,
  Opr_nm VARCHAR(100) NOT NULL,
  Opr_desc VARCHAR(255) NULL
)
GO
CREATE TABLE ParOpr_ParentOperations (
  Opr_id INT NOT NULL,
  Opr_id_p INT NOT NULL,
  PRIMARY KEY (Opr_id, Opr_id_p),
  CONSTRAINT FK_ParOpr_Opr FOREIGN KEY (Opr_id) REFERENCES Opr_Operations (Opr_id),
  CONSTRAINT FK_ParOpr_Opr_p FOREIGN KEY (Opr_id_p) REFERENCES Opr_Operations (Opr_id)
)
GO
CREATE TABLE RolOpr_RoleOperations (
  Rol_id INT NOT NULL,
  Opr_id INT NOT NULL,
  PRIMARY KEY (Rol_id, Opr_id),
  CONSTRAINT FK_RolOpr_Rol FOREIGN KEY (Rol_id) REFERENCES Rol_Roles (Rol_id),
  CONSTRAINT FK_RolOpr_Opr FOREIGN KEY (Opr_id) REFERENCES Opr_Operations (Opr_id)
)
GO
CREATE TABLE ComGrp_CompanyGroups (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL,
  Usr_id_p INT NULL,
  ComGrp_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id),
  CONSTRAINT FK_ComGrp_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_ComGrp_Grp FOREIGN KEY (Grp_id) REFERENCES Grp_Groups (Grp_id)
)
GO
CREATE TABLE ComRol_CompanyRoles (
  Com_id INT NOT NULL,
  Rol_id INT NOT NULL,
  ComRol_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Rol_id),
  CONSTRAINT FK_ComRol_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_ComRol_Rol FOREIGN KEY (Rol_id) REFERENCES Rol_Roles (Rol_id)
)
GO
CREATE TABLE GrpUsr_GroupUsers (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL,
  Usr_id INT NOT NULL,
  GrpUsr_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Usr_id),
  CONSTRAINT FK_GrpUsr_ComGrp FOREIGN KEY (Com_id, Grp_id) REFERENCES ComGrp_CompanyGroups (Com_id, Grp_id),
  CONSTRAINT FK_GrpUsr_ComUsr FOREIGN KEY (Com_id, Usr_id) REFERENCES ComUsr_CompanyUsers (Com_id, Usr_id)
)
GO
-- Master copy of each company's folder tree (rec_id, parent), kept by TDmsFldr and TAdmCom.
CREATE TABLE OIT_Folder (
  Com_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  Folder_Parent INT NULL,
  PRIMARY KEY (Com_id, Rec_ID),
  CONSTRAINT FK_OIT_Folder_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id)
)
GO
-- The thread matrix: which user or group a right was handed to, from whom (p = parent).
CREATE TABLE UsrGrpMax_UserGroupMatrix (
  Com_id INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL,
  UsrGrpMax_p INT NULL,
  UsrGrpMax_ptype VARCHAR(10) NULL,
  UsrGrpMax_c INT NOT NULL,
  UsrGrpMax_ctype VARCHAR(10) NOT NULL,
  UsrGrpMax_thread_id_p INT NULL,
  UsrGrpMax_issource TINYINT(1) NOT NULL DEFAULT 0,
  UsrGrpMax_level INT NOT NULL DEFAULT 0,
  PRIMARY KEY (Com_id, UsrGrpMax_thread_id)
)
GO
CREATE TABLE GrpFld_GroupFolders (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL DEFAULT 0,
  GrpFld_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Rec_ID, UsrGrpMax_thread_id)
)
GO
CREATE TABLE GrpFldOpr_GroupFolderOperation (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL DEFAULT 0,
  Rol_id INT NOT NULL,
  Opr_id INT NOT NULL,
  GrpFldOpr_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Rec_ID, UsrGrpMax_thread_id, Rol_id, Opr_id)
)
GO
CREATE TABLE GrpFldRol_GroupFolderRoles (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL DEFAULT 0,
  Rol_id INT NOT NULL,
  GrpFldRol_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Rec_ID, UsrGrpMax_thread_id, Rol_id)
)
GO
CREATE TABLE UsrFld_UserFolders (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL DEFAULT 0,
  Usr_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL DEFAULT 0,
  UsrFld_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Usr_id, Rec_ID, UsrGrpMax_thread_id)
)
GO
CREATE TABLE UsrFldOpr_UserFolderOperations (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL DEFAULT 0,
  Usr_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL DEFAULT 0,
  Rol_id INT NOT NULL,
  Opr_id INT NOT NULL,
  UsrFldOpr_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Usr_id, Rec_ID, UsrGrpMax_thread_id, Rol_id, Opr_id),
  KEY IX_UsrFldOpr_usr (Com_id, Usr_id, Rec_ID)
)
GO
CREATE TABLE UsrFldRol_UserFolderRoles (
  Com_id INT NOT NULL,
  Grp_id INT NOT NULL DEFAULT 0,
  Usr_id INT NOT NULL,
  Rec_ID INT NOT NULL,
  UsrGrpMax_thread_id INT NOT NULL DEFAULT 0,
  Rol_id INT NOT NULL,
  UsrFldRol_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Com_id, Grp_id, Usr_id, Rec_ID, UsrGrpMax_thread_id, Rol_id)
)
GO
-- Scripts TAdmCom.CreateCompany / CreateCompanyArchive run, in Db_seq order, in a new database.
CREATE TABLE db_database (
  Db_id INT AUTO_INCREMENT PRIMARY KEY,
  Db_seq INT NOT NULL,
  Db_script LONGTEXT NOT NULL
)
GO
CREATE TABLE archdb_archivedatabase (
  Db_id INT AUTO_INCREMENT PRIMARY KEY,
  Db_seq INT NOT NULL,
  Db_script LONGTEXT NOT NULL
)
GO
-- Third-party integration (005 TrdInfConfigurator, 010 MonitoringService).
CREATE TABLE TrdApp_TrdApplication (
  TrdApp_id INT AUTO_INCREMENT PRIMARY KEY,
  TrdApp_nm VARCHAR(100) NOT NULL,
  TrdApp_xslt LONGTEXT NULL,
  TrdApp_isnative TINYINT(1) NOT NULL DEFAULT 0,
  TrdApp_isdata TINYINT(1) NOT NULL DEFAULT 0
)
GO
CREATE TABLE TrdEty_TrdEntity (
  TrdEty_id INT AUTO_INCREMENT PRIMARY KEY,
  TrdApp_id INT NULL,
  TrdEty_nm VARCHAR(100) NOT NULL,
  CONSTRAINT FK_TrdEty_TrdApp FOREIGN KEY (TrdApp_id) REFERENCES TrdApp_TrdApplication (TrdApp_id)
)
GO
CREATE TABLE TrdPrtyDb_DbMappings (
  TrdPrtyDb_id INT AUTO_INCREMENT,
  TrdApp_id INT NOT NULL,
  TrdPrtyDb_nm VARCHAR(255) NOT NULL,
  PRIMARY KEY (TrdApp_id, TrdPrtyDb_id),
  KEY IX_TrdPrtyDb_id (TrdPrtyDb_id),
  UNIQUE KEY IX_TrdPrtyDb_nm (TrdApp_id, TrdPrtyDb_nm),
  CONSTRAINT FK_TrdPrtyDb_TrdApp FOREIGN KEY (TrdApp_id) REFERENCES TrdApp_TrdApplication (TrdApp_id)
)
GO
-- Every application comes with its default database mapping "Any Database" (005 keeps it from being
-- modified; its push details and 010 use it for XML that names no database).
CREATE TRIGGER TrdApp_AnyDatabase AFTER INSERT ON TrdApp_TrdApplication FOR EACH ROW
INSERT INTO TrdPrtyDb_DbMappings (TrdApp_id, TrdPrtyDb_nm) VALUES (NEW.TrdApp_id, 'Any Database')
GO
CREATE TABLE WinFld_WindowsFolders (
  WinFld_id INT AUTO_INCREMENT PRIMARY KEY,
  WinFld_nmpath LONGTEXT NOT NULL,
  Com_id INT NULL,
  Usr_id INT NULL,
  Rec_ID INT NULL,
  TrdApp_id INT NULL,
  WinFld_dbfromxml INT NULL,
  WinFld_isdata TINYINT(1) NOT NULL DEFAULT 0,
  WinFld_xslt LONGTEXT NULL,
  WinFld_isactive TINYINT(1) NOT NULL DEFAULT 1,
  CONSTRAINT FK_WinFld_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_WinFld_TrdApp FOREIGN KEY (TrdApp_id) REFERENCES TrdApp_TrdApplication (TrdApp_id)
)
GO
CREATE TABLE PshDtls_PushDetails (
  WinFld_id INT NOT NULL,
  TrdApp_id INT NOT NULL,
  TrdEty_id INT NOT NULL,
  TrdPrtyDb_id INT NOT NULL,
  Com_id INT NULL,
  Rec_ID INT NULL,
  PshDtls_rec_id_tmplt INT NULL,
  PshDtls_fldclr INT NULL,
  Imp_rec_id INT NULL,
  PshDtls_isactive TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (WinFld_id, TrdApp_id, TrdEty_id, TrdPrtyDb_id),
  CONSTRAINT FK_PshDtls_WinFld FOREIGN KEY (WinFld_id) REFERENCES WinFld_WindowsFolders (WinFld_id),
  CONSTRAINT FK_PshDtls_TrdEty FOREIGN KEY (TrdEty_id) REFERENCES TrdEty_TrdEntity (TrdEty_id),
  CONSTRAINT FK_PshDtls_TrdPrtyDb FOREIGN KEY (TrdApp_id, TrdPrtyDb_id) REFERENCES TrdPrtyDb_DbMappings (TrdApp_id, TrdPrtyDb_id)
)
GO
-- Integration (Inf*): applications, their XML entity/action types, pushes and reactions.
CREATE TABLE InfApp_Application (
  App_id INT AUTO_INCREMENT PRIMARY KEY,
  App_name VARCHAR(100) NOT NULL,
  App_type VARCHAR(20) NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
)
GO
CREATE TABLE InfAppVer_ApplicationVersion (
  App_id INT NOT NULL,
  Version VARCHAR(20) NOT NULL,
  PRIMARY KEY (Version, App_id),
  CONSTRAINT FK_InfAppVer_App FOREIGN KEY (App_id) REFERENCES InfApp_Application (App_id)
)
GO
CREATE TABLE InfEtyType_EntityType (
  EtyType_id INT AUTO_INCREMENT PRIMARY KEY,
  App_id INT NOT NULL,
  Version VARCHAR(20) NOT NULL,
  EtyType_name VARCHAR(100) NOT NULL,
  CONSTRAINT FK_InfEtyType_AppVer FOREIGN KEY (Version, App_id) REFERENCES InfAppVer_ApplicationVersion (Version, App_id)
)
GO
CREATE TABLE InfActType_ActionType (
  ActType_id INT AUTO_INCREMENT PRIMARY KEY,
  EtyType_id INT NOT NULL,
  ActType_name VARCHAR(100) NOT NULL,
  CONSTRAINT FK_InfActType_EtyType FOREIGN KEY (EtyType_id) REFERENCES InfEtyType_EntityType (EtyType_id)
)
GO
CREATE TABLE InfAtrType_AttributeType (
  AtrType_id INT AUTO_INCREMENT PRIMARY KEY,
  ActType_id INT NOT NULL,
  AtrType_name VARCHAR(100) NOT NULL,
  CONSTRAINT FK_InfAtrType_ActType FOREIGN KEY (ActType_id) REFERENCES InfActType_ActionType (ActType_id)
)
GO
CREATE TABLE InfXsl_Converter (
  Xsl_id INT AUTO_INCREMENT PRIMARY KEY,
  App_id INT NOT NULL,
  Version VARCHAR(20) NOT NULL,
  Xsl_file LONGTEXT NULL,
  CONSTRAINT FK_InfXsl_AppVer FOREIGN KEY (Version, App_id) REFERENCES InfAppVer_ApplicationVersion (Version, App_id)
)
GO
CREATE TABLE InfWinFldr_WindowsFolder (
  WinFldr_id INT AUTO_INCREMENT PRIMARY KEY,
  App_id INT NOT NULL,
  Com_id INT NULL,
  OIT_Folder INT NULL,
  Usr_id INT NULL,
  Xsl_id INT NULL,
  Location LONGTEXT NOT NULL,
  WinFldr_dbfromxml TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CONSTRAINT FK_InfWinFldr_App FOREIGN KEY (App_id) REFERENCES InfApp_Application (App_id),
  CONSTRAINT FK_InfWinFldr_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_InfWinFldr_Usr FOREIGN KEY (Usr_id) REFERENCES Usr_Users (Usr_id),
  CONSTRAINT FK_InfWinFldr_Xsl FOREIGN KEY (Xsl_id) REFERENCES InfXsl_Converter (Xsl_id)
)
GO
CREATE TABLE InfSrcDb_SourceDb (
  SrcDb_id INT AUTO_INCREMENT PRIMARY KEY,
  App_id INT NOT NULL,
  SrcDb_name VARCHAR(255) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CONSTRAINT FK_InfSrcDb_App FOREIGN KEY (App_id) REFERENCES InfApp_Application (App_id)
)
GO
CREATE TABLE InfPsh_Push (
  Psh_id INT AUTO_INCREMENT PRIMARY KEY,
  Com_id INT NOT NULL,
  WinFldr_id INT NULL,
  Psh_name VARCHAR(100) NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CONSTRAINT FK_InfPsh_Com FOREIGN KEY (Com_id) REFERENCES Com_Company (Com_id),
  CONSTRAINT FK_InfPsh_WinFldr FOREIGN KEY (WinFldr_id) REFERENCES InfWinFldr_WindowsFolder (WinFldr_id)
)
GO
CREATE TABLE InfPshSrcDb_PushSourceDb (
  Psh_id INT NOT NULL,
  SrcDb_id INT NOT NULL,
  WinFldr_id INT NOT NULL,
  PRIMARY KEY (WinFldr_id, SrcDb_id),
  CONSTRAINT FK_InfPshSrcDb_Psh FOREIGN KEY (Psh_id) REFERENCES InfPsh_Push (Psh_id),
  CONSTRAINT FK_InfPshSrcDb_SrcDb FOREIGN KEY (SrcDb_id) REFERENCES InfSrcDb_SourceDb (SrcDb_id),
  CONSTRAINT FK_InfPshSrcDb_WinFldr FOREIGN KEY (WinFldr_id) REFERENCES InfWinFldr_WindowsFolder (WinFldr_id)
)
GO
CREATE TABLE InfOITFldrAlias_OITFolderAlias (
  Psh_id INT NOT NULL,
  Alias VARCHAR(255) NOT NULL,
  Com_id INT NOT NULL,
  OIT_Folder INT NOT NULL,
  PRIMARY KEY (Psh_id, Alias),
  CONSTRAINT FK_InfOITFldrAlias_Psh FOREIGN KEY (Psh_id) REFERENCES InfPsh_Push (Psh_id)
)
GO
CREATE TABLE InfAct_Action (
  Act_id INT AUTO_INCREMENT PRIMARY KEY,
  Psh_id INT NOT NULL,
  ActType_id INT NOT NULL,
  CONSTRAINT FK_InfAct_Psh FOREIGN KEY (Psh_id) REFERENCES InfPsh_Push (Psh_id),
  CONSTRAINT FK_InfAct_ActType FOREIGN KEY (ActType_id) REFERENCES InfActType_ActionType (ActType_id)
)
GO
CREATE TABLE InfReactType_ReactionType (
  ReactType_id INT AUTO_INCREMENT PRIMARY KEY,
  ReactType_name VARCHAR(100) NOT NULL
)
GO
CREATE TABLE InfParamType_ParameterType (
  ParamType_id INT AUTO_INCREMENT PRIMARY KEY,
  ParamType_name VARCHAR(100) NOT NULL
)
GO
CREATE TABLE InfParamTypeLOV_ParameterTypeLOV (
  ParamType_id INT NOT NULL,
  LOV_value VARCHAR(255) NOT NULL,
  PRIMARY KEY (ParamType_id, LOV_value),
  CONSTRAINT FK_InfParamTypeLOV_ParamType FOREIGN KEY (ParamType_id) REFERENCES InfParamType_ParameterType (ParamType_id)
)
GO
CREATE TABLE InfReactTypeParam_ReactionTypeParameter (
  ReactTypeParam_id INT AUTO_INCREMENT PRIMARY KEY,
  ReactType_id INT NOT NULL,
  ParamType_id INT NULL,
  ReactTypeParam_name VARCHAR(100) NOT NULL,
  CONSTRAINT FK_InfReactTypeParam_ReactType FOREIGN KEY (ReactType_id) REFERENCES InfReactType_ReactionType (ReactType_id),
  CONSTRAINT FK_InfReactTypeParam_ParamType FOREIGN KEY (ParamType_id) REFERENCES InfParamType_ParameterType (ParamType_id)
)
GO
CREATE TABLE InfReact_Reaction (
  React_id INT AUTO_INCREMENT PRIMARY KEY,
  Act_id INT NOT NULL,
  ReactType_id INT NOT NULL,
  OrderOfExecution INT NOT NULL DEFAULT 1,
  ProceedOnFailure TINYINT(1) NOT NULL DEFAULT 0,
  PreExecute VARCHAR(4000) NULL,
  CONSTRAINT FK_InfReact_Act FOREIGN KEY (Act_id) REFERENCES InfAct_Action (Act_id),
  CONSTRAINT FK_InfReact_ReactType FOREIGN KEY (ReactType_id) REFERENCES InfReactType_ReactionType (ReactType_id)
)
GO
CREATE TABLE InfReactParam_ReactionParameter (
  ReactParam_id INT AUTO_INCREMENT PRIMARY KEY,
  React_id INT NOT NULL,
  ReactTypeParam_id INT NOT NULL,
  ParamExpr VARCHAR(4000) NULL,
  OrderOfParam INT NOT NULL DEFAULT 1,
  CONSTRAINT FK_InfReactParam_React FOREIGN KEY (React_id) REFERENCES InfReact_Reaction (React_id),
  CONSTRAINT FK_InfReactParam_ReactTypeParam FOREIGN KEY (ReactTypeParam_id) REFERENCES InfReactTypeParam_ReactionTypeParameter (ReactTypeParam_id)
)
GO
-- E-mail import (001 OITSecurity.OITInsertEmail).
CREATE TABLE UsrEml_UsrEmail (
  UsrEml_id INT AUTO_INCREMENT PRIMARY KEY,
  UsrEmlAc_id INT NOT NULL,
  UsrEml_email LONGTEXT NULL,
  UsrEml_datetime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3)
)
GO
CREATE TABLE UsrEmlAcMsgLog_MsgLog (
  UsrEmlAc_id INT NOT NULL,
  DownloadedMsgId VARCHAR(255) NOT NULL,
  PRIMARY KEY (UsrEmlAc_id, DownloadedMsgId)
)
GO
CREATE TRIGGER Com_Company_ts_i BEFORE INSERT ON Com_Company FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Com_Company_ts_u BEFORE UPDATE ON Com_Company FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Usr_Users_ts_i BEFORE INSERT ON Usr_Users FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Usr_Users_ts_u BEFORE UPDATE ON Usr_Users FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER ComUsr_CompanyUsers_ts_i BEFORE INSERT ON ComUsr_CompanyUsers FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER ComUsr_CompanyUsers_ts_u BEFORE UPDATE ON ComUsr_CompanyUsers FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Var_Variables_ts_i BEFORE INSERT ON Var_Variables FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Var_Variables_ts_u BEFORE UPDATE ON Var_Variables FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER AppProf_AppProfile_ts_i BEFORE INSERT ON AppProf_AppProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER AppProf_AppProfile_ts_u BEFORE UPDATE ON AppProf_AppProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER ComProf_ComProfile_ts_i BEFORE INSERT ON ComProf_ComProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER ComProf_ComProfile_ts_u BEFORE UPDATE ON ComProf_ComProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER UsrProf_UsrProfile_ts_i BEFORE INSERT ON UsrProf_UsrProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER UsrProf_UsrProfile_ts_u BEFORE UPDATE ON UsrProf_UsrProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER ComUsrProf_ComUsrProfile_ts_i BEFORE INSERT ON ComUsrProf_ComUsrProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER ComUsrProf_ComUsrProfile_ts_u BEFORE UPDATE ON ComUsrProf_ComUsrProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Mac_Machines_ts_i BEFORE INSERT ON Mac_Machines FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Mac_Machines_ts_u BEFORE UPDATE ON Mac_Machines FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER MacProf_MacProfile_ts_i BEFORE INSERT ON MacProf_MacProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER MacProf_MacProfile_ts_u BEFORE UPDATE ON MacProf_MacProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Grp_Groups_ts_i BEFORE INSERT ON Grp_Groups FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Grp_Groups_ts_u BEFORE UPDATE ON Grp_Groups FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Rol_Roles_ts_i BEFORE INSERT ON Rol_Roles FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER Rol_Roles_ts_u BEFORE UPDATE ON Rol_Roles FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
