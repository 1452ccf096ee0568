-- A company database: folders, files, keywords, document types and attributes, archiving and
-- import tables, and the company procedures. TAdmCom.CreateCompany runs this script (stored in
-- oit_master..db_database, one statement per row, in Db_seq order) in a new database; createdb.sh
-- loads it into the first company's database. Statements are separated by lines holding GO.
-- Rowversion columns (ts, TimeStamp) are BINARY(8) set by triggers from the sequence
-- oit_rowversion. Folders 0 (top), 1 (company root), 2 (recycle bin) and 3 (templates) are made here.
CREATE SEQUENCE oit_rowversion
GO
CREATE TABLE OIT_Icon (
  Rec_ID INT AUTO_INCREMENT PRIMARY KEY,
  icon_name VARCHAR(100) NOT NULL,
  Parent_Icon_Rec_ID INT NULL,
  icon_data LONGBLOB NULL,
  UNIQUE KEY IX_OIT_Icon_name (icon_name)
)
GO
CREATE TABLE OIT_Folder (
  Rec_ID INT AUTO_INCREMENT PRIMARY KEY,
  Folder_Name VARCHAR(255) NOT NULL,
  Folder_Parent INT NULL,
  Folder_Type VARCHAR(20) NOT NULL,
  Folder_CreationDate DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  Icon_Rec_id INT NULL DEFAULT 1,
  IsFolderName_Keyword TINYINT(1) NOT NULL DEFAULT 0,
  IsAdmin TINYINT(1) NOT NULL DEFAULT 0,
  IsTemplate TINYINT(1) NOT NULL DEFAULT 0,
  IsRecycle TINYINT(1) NOT NULL DEFAULT 0,
  Old_Parent_Folder INT NULL,
  Psh_id INT NULL,
  Atr_id VARCHAR(255) NULL,
  isarchived TINYINT(1) NOT NULL DEFAULT 0,
  archivedon DATETIME(3) NULL,
  archivedby INT NULL,
  Mark_For_Delete TINYINT(1) NOT NULL DEFAULT 0,
  Deleted_DateTime DATETIME(3) NULL,
  Deleted_By INT NULL,
  TimeStamp BINARY(8) NULL,
  KEY IX_OIT_Folder_parent (Folder_Parent),
  KEY IX_OIT_Folder_psh (Psh_id, Atr_id),
  CONSTRAINT FK_OIT_Folder_Icon FOREIGN KEY (Icon_Rec_id) REFERENCES OIT_Icon (Rec_ID)
)
GO
CREATE TABLE OIT_FolderLive (Rec_ID INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FolderLive_001 FOREIGN KEY (Rec_ID) REFERENCES OIT_Folder (Rec_ID) ON UPDATE CASCADE)
GO
CREATE TABLE OIT_FolderDeleted (Rec_ID INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FolderDeleted_001 FOREIGN KEY (Rec_ID) REFERENCES OIT_Folder (Rec_ID))
GO
CREATE TABLE OIT_FolderRecycled (Rec_ID INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FolderRecycled_001 FOREIGN KEY (Rec_ID) REFERENCES OIT_Folder (Rec_ID))
GO
CREATE TABLE OIT_FolderArchived (Rec_ID INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FolderArchived_001 FOREIGN KEY (Rec_ID) REFERENCES OIT_Folder (Rec_ID))
GO
CREATE TABLE oit_FolderForArchive (
  Folder_Rec_ID INT NOT NULL PRIMARY KEY,
  Usr_ID INT NOT NULL,
  Archive_DateTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  CONSTRAINT FK_oit_FolderForArchive_001 FOREIGN KEY (Folder_Rec_ID) REFERENCES OIT_Folder (Rec_ID)
)
GO
-- Transitive closure of the folder tree: one row per (ancestor, descendant), level 1 = child.
CREATE TABLE oit_folder_matrix (
  parent_rec_id INT NOT NULL,
  child_rec_id INT NOT NULL,
  relative_level_no INT NOT NULL,
  PRIMARY KEY (parent_rec_id, child_rec_id),
  KEY IX_oit_folder_matrix_child (child_rec_id)
)
GO
-- Path of each folder's parent, "\Site\Cabinet\" style (folders 0 and 1 are not named in it).
CREATE TABLE oit_folder_name_path (
  Rec_id INT NOT NULL PRIMARY KEY,
  Folder_Path VARCHAR(4000) NULL
)
GO
CREATE TABLE oit_folder_keyword (
  rec_id INT NOT NULL,
  folder_name VARCHAR(255) NOT NULL,
  PRIMARY KEY (rec_id)
)
GO
CREATE TABLE TDmsDoctype (
  Doctype_id INT AUTO_INCREMENT PRIMARY KEY,
  Doctype_name VARCHAR(100) NOT NULL,
  namingExpr VARCHAR(4000) NULL,
  exprAttachType VARCHAR(10) NULL,
  isNameModifiable TINYINT(1) NOT NULL DEFAULT 1,
  isActive TINYINT(1) NOT NULL DEFAULT 1,
  ts BINARY(8) NULL,
  UNIQUE KEY ADmsDoctype_name (Doctype_name)
)
GO
CREATE TABLE OIT_File (
  Rec_Id INT AUTO_INCREMENT PRIMARY KEY,
  Folder_Rec_ID INT NOT NULL,
  Old_Folder_Rec_ID INT NULL,
  Copy_of_File_Rec_ID INT NULL,
  Doctype_id INT NULL,
  DocType_Name VARCHAR(100) NULL,
  File_Path VARCHAR(1000) NULL,
  File_Name VARCHAR(255) NULL,
  File_Description VARCHAR(1000) NULL,
  File_Description_Pre VARCHAR(1000) NULL,
  File_Description_Middle VARCHAR(1000) NULL,
  File_Description_Post VARCHAR(1000) NULL,
  file_Totalbytes BIGINT NULL,
  File_DateUploaded DATETIME(3) NULL,
  File_UserUploaded INT NULL,
  File_Notes LONGTEXT NULL,
  File_searchWords LONGTEXT NULL,
  IsAdmin TINYINT(1) NOT NULL DEFAULT 0,
  IsPublic TINYINT(1) NOT NULL DEFAULT 1,
  IsCheckedOut TINYINT(1) NOT NULL DEFAULT 0,
  IsLocked TINYINT(1) NOT NULL DEFAULT 0,
  File_Data LONGBLOB NULL,
  isarchived TINYINT(1) NOT NULL DEFAULT 0,
  archivedon DATETIME(3) NULL,
  archivedby INT NULL,
  archive_com_id INT NULL,
  Mark_For_Delete TINYINT(1) NOT NULL DEFAULT 0,
  Deleted_DateTime DATETIME(3) NULL,
  Deleted_By INT NULL,
  TimeStamp BINARY(8) NULL,
  KEY IX_OIT_File_folder (Folder_Rec_ID),
  CONSTRAINT FK_OIT_File_Folder FOREIGN KEY (Folder_Rec_ID) REFERENCES OIT_Folder (Rec_ID),
  CONSTRAINT FK_OIT_File_TDmsDoctype FOREIGN KEY (Doctype_id) REFERENCES TDmsDoctype (Doctype_id)
)
GO
CREATE TABLE OIT_FileLive (Rec_Id INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FileLive_001 FOREIGN KEY (Rec_Id) REFERENCES OIT_File (Rec_Id))
GO
CREATE TABLE OIT_FileDeleted (Rec_Id INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FileDeleted_001 FOREIGN KEY (Rec_Id) REFERENCES OIT_File (Rec_Id))
GO
CREATE TABLE OIT_FileRecycled (Rec_Id INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FileRecycled_001 FOREIGN KEY (Rec_Id) REFERENCES OIT_File (Rec_Id))
GO
CREATE TABLE OIT_FileArchived (Rec_Id INT NOT NULL PRIMARY KEY, CONSTRAINT FK_OIT_FileArchived_001 FOREIGN KEY (Rec_Id) REFERENCES OIT_File (Rec_Id))
GO
CREATE TABLE oit_FileForArchive (
  File_Rec_Id INT NOT NULL PRIMARY KEY,
  Usr_ID INT NOT NULL,
  Archive_DateTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  CONSTRAINT FK_oit_FileForArchive_001 FOREIGN KEY (File_Rec_Id) REFERENCES OIT_File (Rec_Id)
)
GO
CREATE TABLE OIT_FavouriteFile (Usr_id INT NOT NULL, Rec_ID INT NOT NULL, PRIMARY KEY (Usr_id, Rec_ID))
GO
CREATE TABLE OIT_FavouriteFolder (Usr_id INT NOT NULL, Rec_ID INT NOT NULL, PRIMARY KEY (Usr_id, Rec_ID))
GO
CREATE TABLE OIT_KeywordCategory (
  Rec_Id INT AUTO_INCREMENT PRIMARY KEY,
  KeywordCategory VARCHAR(255) NOT NULL,
  UNIQUE KEY IX_OIT_KeywordCategory (KeywordCategory)
)
GO
CREATE TABLE OIT_Keyword (
  Rec_ID INT AUTO_INCREMENT PRIMARY KEY,
  Keyword VARCHAR(255) NOT NULL,
  Keyword_Category_Rec_Id INT NOT NULL,
  UNIQUE KEY IX_OIT_Keyword (Keyword_Category_Rec_Id, Keyword),
  CONSTRAINT FK_OIT_Keyword_Category FOREIGN KEY (Keyword_Category_Rec_Id) REFERENCES OIT_KeywordCategory (Rec_Id)
)
GO
CREATE TABLE oit_Archived_Keyword (
  ArchivedKeywordID INT AUTO_INCREMENT PRIMARY KEY,
  Category VARCHAR(255) NOT NULL,
  Keyword VARCHAR(255) NOT NULL
)
GO
CREATE TABLE OIT_Folder_File_Keywords (
  Rec_ID INT AUTO_INCREMENT PRIMARY KEY,
  Keyword_Rec_ID INT NOT NULL,
  Folder_Rec_Id INT NULL,
  File_Rec_Id INT NULL,
  IsAuto TINYINT(1) NOT NULL DEFAULT 0,
  Usr_id INT NULL,
  Attached_DateTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  ArchivedKeywordID INT NULL,
  KEY IX_OFFK_folder (Folder_Rec_Id),
  KEY IX_OFFK_file (File_Rec_Id),
  CONSTRAINT FK_OFFK_Keyword FOREIGN KEY (Keyword_Rec_ID) REFERENCES OIT_Keyword (Rec_ID),
  CONSTRAINT FK_OFFK_Folder FOREIGN KEY (Folder_Rec_Id) REFERENCES OIT_Folder (Rec_ID),
  CONSTRAINT FK_OFFK_File FOREIGN KEY (File_Rec_Id) REFERENCES OIT_File (Rec_Id)
)
GO
CREATE TABLE oit_archiveerrorlog (
  Error_id INT AUTO_INCREMENT PRIMARY KEY,
  Error_datetime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  File_Rec_id INT NULL,
  Folder_Rec_id INT NULL,
  Error_description VARCHAR(4000) NULL
)
GO
CREATE TABLE TCmnDatatype (
  Datatype_id INT NOT NULL PRIMARY KEY,
  Datatype_name VARCHAR(50) NOT NULL
)
GO
CREATE TABLE TCmnDmn (
  Dmn_id INT AUTO_INCREMENT PRIMARY KEY,
  Dmn_name VARCHAR(100) NOT NULL,
  Datatype_id INT NOT NULL,
  valGeneric VARCHAR(4000) NULL,
  ts BINARY(8) NULL,
  UNIQUE KEY IX_TCmnDmn_name (Dmn_name),
  CONSTRAINT FK_TCmnDmn_Datatype FOREIGN KEY (Datatype_id) REFERENCES TCmnDatatype (Datatype_id)
)
GO
CREATE TABLE TCmnDmnval (
  Dmnval_id INT AUTO_INCREMENT PRIMARY KEY,
  Dmn_id INT NOT NULL,
  Datatype_id INT NOT NULL,
  valGeneric VARCHAR(4000) NULL,
  ts BINARY(8) NULL,
  CONSTRAINT FK_TCmnDmnval_Dmn FOREIGN KEY (Dmn_id) REFERENCES TCmnDmn (Dmn_id)
)
GO
CREATE TABLE TDmsAtr (
  Atr_id INT AUTO_INCREMENT PRIMARY KEY,
  Atr_name VARCHAR(100) NOT NULL,
  Dmn_id INT NULL,
  Datatype_id INT NOT NULL,
  regExpr VARCHAR(1000) NULL,
  Atr_hint VARCHAR(1000) NULL,
  isActive TINYINT(1) NOT NULL DEFAULT 1,
  ts BINARY(8) NULL,
  UNIQUE KEY ADmsAtr_name (Atr_name),
  CONSTRAINT FK_TDmsAtr_Datatype FOREIGN KEY (Datatype_id) REFERENCES TCmnDatatype (Datatype_id),
  CONSTRAINT FK_TDmsAtr_Dmn FOREIGN KEY (Dmn_id) REFERENCES TCmnDmn (Dmn_id)
)
GO
CREATE TABLE TDmsDoctypeAtr (
  DoctypeAtr_id INT AUTO_INCREMENT PRIMARY KEY,
  Doctype_id INT NOT NULL,
  Atr_id INT NOT NULL,
  orderNumber INT NOT NULL DEFAULT 0,
  valExpr VARCHAR(4000) NULL,
  valGeneric VARCHAR(4000) NULL,
  valInputType VARCHAR(10) NULL,
  DoctypeAtr_hint VARCHAR(1000) NULL,
  ts BINARY(8) NULL,
  UNIQUE KEY ADmsDoctypeAtr_doctype_atr (Doctype_id, Atr_id),
  CONSTRAINT FK_TDmsDoctypeAtr_Doctype FOREIGN KEY (Doctype_id) REFERENCES TDmsDoctype (Doctype_id),
  CONSTRAINT FK_TDmsDoctypeAtr_Atr FOREIGN KEY (Atr_id) REFERENCES TDmsAtr (Atr_id)
)
GO
CREATE TABLE TDmsDoctypeArch (
  DoctypeArch_id INT AUTO_INCREMENT PRIMARY KEY,
  Doctype_id INT NOT NULL,
  SQLQuery LONGTEXT NULL,
  ts BINARY(8) NULL,
  CONSTRAINT FK_TDmsDoctypeArch_Doctype FOREIGN KEY (Doctype_id) REFERENCES TDmsDoctype (Doctype_id)
)
GO
CREATE TABLE TDmsFldrDoctype (
  Rec_ID INT NOT NULL,
  Doctype_id INT NOT NULL,
  PRIMARY KEY (Rec_ID, Doctype_id),
  CONSTRAINT FK_TDmsFldrDoctype_Folder FOREIGN KEY (Rec_ID) REFERENCES OIT_Folder (Rec_ID),
  CONSTRAINT FK_TDmsFldrDoctype_Doctype FOREIGN KEY (Doctype_id) REFERENCES TDmsDoctype (Doctype_id)
)
GO
CREATE TABLE TDmsDocAtr (
  DocAtr_id INT AUTO_INCREMENT PRIMARY KEY,
  Rec_id INT NOT NULL,
  Atr_id INT NOT NULL,
  Atr_name VARCHAR(100) NULL,
  UNIQUE KEY IX_TDmsDocAtr (Rec_id, Atr_id),
  CONSTRAINT FK_TDmsDocAtr_File FOREIGN KEY (Rec_id) REFERENCES OIT_File (Rec_Id),
  CONSTRAINT FK_TDmsDocAtr_Atr FOREIGN KEY (Atr_id) REFERENCES TDmsAtr (Atr_id)
)
GO
-- Attribute values by datatype (2 string, 3 numeric, 4 character, 6 date), keyed by the TDmsDocAtr row.
CREATE TABLE TDmsDocAtrValStr (
  DocAtr_id INT NOT NULL PRIMARY KEY,
  valString VARCHAR(4000) NULL,
  CONSTRAINT FK_TDmsDocAtrValStr FOREIGN KEY (DocAtr_id) REFERENCES TDmsDocAtr (DocAtr_id)
)
GO
CREATE TABLE TDmsDocAtrValNum (
  DocAtr_id INT NOT NULL PRIMARY KEY,
  valNumeric DECIMAL(28,8) NULL,
  CONSTRAINT FK_TDmsDocAtrValNum FOREIGN KEY (DocAtr_id) REFERENCES TDmsDocAtr (DocAtr_id)
)
GO
CREATE TABLE TDmsDocAtrValChar (
  DocAtr_id INT NOT NULL PRIMARY KEY,
  valChar VARCHAR(10) NULL,
  CONSTRAINT FK_TDmsDocAtrValChar FOREIGN KEY (DocAtr_id) REFERENCES TDmsDocAtr (DocAtr_id)
)
GO
CREATE TABLE TDmsDocAtrValDtti (
  DocAtr_id INT NOT NULL PRIMARY KEY,
  valDatetime DATETIME(3) NULL,
  CONSTRAINT FK_TDmsDocAtrValDtti FOREIGN KEY (DocAtr_id) REFERENCES TDmsDocAtr (DocAtr_id)
)
GO
-- Company-level application profile: var 39 = this company's guid, var 40 = the live company's
-- guid (archive databases), and the SlnVersion the data structure was made for.
CREATE TABLE AppProf_AppProfile (
  Var_id INT NOT NULL PRIMARY KEY,
  AppProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL
)
GO
-- Integration attributes of pushed entities (DraraRa).
CREATE TABLE InfAtr_Attribute (
  Psh_id INT NOT NULL,
  Atr_id VARCHAR(255) NOT NULL,
  AtrType_name VARCHAR(100) NOT NULL,
  Atr_id_p VARCHAR(255) NULL,
  AtrType_name_p VARCHAR(100) NULL,
  KEY IX_InfAtr_Attribute (Psh_id, Atr_id, AtrType_name)
)
GO
CREATE TABLE InfAtrMap_AttributeMap (
  Psh_id INT NOT NULL,
  Atr_id VARCHAR(255) NOT NULL,
  AtrType_name VARCHAR(100) NOT NULL,
  Atr_purpose VARCHAR(50) NOT NULL,
  Atr_value VARCHAR(4000) NULL,
  Psh_datetime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  folder_rec_id INT NULL,
  keyword_rec_id INT NULL,
  KEY IX_InfAtrMap_AttributeMap (Psh_id, Atr_id, AtrType_name, Atr_purpose)
)
GO
CREATE TABLE Archived_AttributeMap (
  ArchAtrMap_id INT AUTO_INCREMENT PRIMARY KEY,
  Psh_Id INT NOT NULL,
  Atr_Id VARCHAR(255) NOT NULL,
  AtrType_Name VARCHAR(100) NOT NULL,
  Atr_Purpose VARCHAR(50) NOT NULL,
  Atr_Value VARCHAR(4000) NULL,
  Psh_datetime DATETIME(3) NULL,
  folder_rec_id INT NULL,
  keyword_rec_id INT NULL
)
GO
-- Ancestor matrix of InfAtr_Attribute (level 0 = the attribute itself).
CREATE TABLE InfAtrMax_AttributeMatrix (
  Psh_id INT NOT NULL,
  Atr_id_p VARCHAR(255) NOT NULL,
  AtrType_name_p VARCHAR(100) NOT NULL,
  Atr_id_c VARCHAR(255) NOT NULL,
  AtrType_name_c VARCHAR(100) NOT NULL,
  Relative_level_no INT NOT NULL,
  KEY IX_InfAtrMax_p (Psh_id, Atr_id_p, AtrType_name_p),
  KEY IX_InfAtrMax_c (Psh_id, Atr_id_c, AtrType_name_c)
)
GO
-- Imports (DTS/SSIS packages load oit_imp_temp; Sp_OIT_IMP / oit_sp_imp_1 apply it).
CREATE TABLE oit_imp_temp (
  imp_temp_id INT AUTO_INCREMENT PRIMARY KEY,
  imp_rec_id INT NOT NULL,
  identity_col VARCHAR(255) NULL,
  att_type VARCHAR(50) NULL,
  att_catg VARCHAR(255) NULL,
  att_value VARCHAR(4000) NULL,
  att_id VARCHAR(255) NULL,
  KEY IX_oit_imp_temp (imp_rec_id)
)
GO
CREATE TABLE oit_imp_fld_other_attribute (
  imp_rec_id INT NOT NULL,
  identity_col VARCHAR(255) NOT NULL,
  att_type VARCHAR(50) NOT NULL,
  att_value VARCHAR(4000) NULL,
  folder_rec_id INT NULL,
  imp_datetime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  imp_flg VARCHAR(10) NULL,
  att_id VARCHAR(255) NULL,
  KEY IX_oit_imp_fld_other_attribute (imp_rec_id, identity_col, att_type),
  KEY IX_oit_imp_fld_other_attribute_fld (folder_rec_id)
)
GO
CREATE TABLE oit_imp_keyword (
  imp_rec_id INT NOT NULL,
  identity_col VARCHAR(255) NOT NULL,
  category VARCHAR(255) NOT NULL,
  keyword VARCHAR(255) NULL,
  keyword_rec_id INT NULL,
  cat_rec_id INT NULL,
  att_id VARCHAR(255) NULL,
  imp_datetime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  KEY IX_oit_imp_keyword (imp_rec_id, identity_col, category)
)
GO
-- Import set-ups (005 TrdInfConfigurator): imp_rec_id is the PullId of the imports, folder_rec_id
-- the folder the imported entities' folders go under.
CREATE TABLE oit_imp_setup_dtls (
  imp_rec_id INT AUTO_INCREMENT PRIMARY KEY,
  imp_description VARCHAR(255) NULL,
  folder_rec_id INT NULL,
  template_rec_id INT NULL,
  source_type VARCHAR(20) NULL,
  source_database_nm VARCHAR(255) NULL,
  fetch_type VARCHAR(10) NULL,
  created_by INT NULL,
  created_on DATETIME(3) NULL,
  status_flag VARCHAR(10) NULL,
  interface_type INT NULL,
  icon_rec_id INT NULL,
  imp_flg VARCHAR(10) NULL
)
GO
-- Rows a "search within" narrows down (oit_sp_SearchWithin_*).
CREATE TABLE oit_search_tmp (
  Session_Id VARCHAR(50) NOT NULL,
  Rec_ID INT NOT NULL,
  Flag VARCHAR(10) NOT NULL,
  PRIMARY KEY (Session_Id, Flag, Rec_ID)
)
GO
-- Rowversion and state triggers.
CREATE TRIGGER OIT_Folder_ts_i BEFORE INSERT ON OIT_Folder FOR EACH ROW SET NEW.TimeStamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER OIT_Folder_ts_u BEFORE UPDATE ON OIT_Folder FOR EACH ROW SET NEW.TimeStamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
-- A folder made under the templates folder (3) or under a template is a template.
CREATE TRIGGER OIT_Folder_template BEFORE INSERT ON OIT_Folder FOR EACH ROW
SET NEW.IsTemplate = IFNULL((SELECT CASE WHEN p.Rec_ID = 3 OR p.IsTemplate = 1 THEN 1 ELSE 0 END FROM OIT_Folder p WHERE p.Rec_ID = NEW.Folder_Parent), 0)
GO
-- A new folder is live.
CREATE TRIGGER OIT_Folder_live AFTER INSERT ON OIT_Folder FOR EACH ROW INSERT INTO OIT_FolderLive (Rec_ID) VALUES (NEW.Rec_ID)
GO
CREATE TRIGGER OIT_File_ts_i BEFORE INSERT ON OIT_File FOR EACH ROW SET NEW.TimeStamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER OIT_File_ts_u BEFORE UPDATE ON OIT_File FOR EACH ROW SET NEW.TimeStamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
-- A new file is live.
CREATE TRIGGER OIT_File_live AFTER INSERT ON OIT_File FOR EACH ROW INSERT INTO OIT_FileLive (Rec_Id) VALUES (NEW.Rec_Id)
GO
CREATE TRIGGER TDmsDoctype_ts_i BEFORE INSERT ON TDmsDoctype FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsDoctype_ts_u BEFORE UPDATE ON TDmsDoctype FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsAtr_ts_i BEFORE INSERT ON TDmsAtr FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsAtr_ts_u BEFORE UPDATE ON TDmsAtr FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsDoctypeAtr_ts_i BEFORE INSERT ON TDmsDoctypeAtr FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsDoctypeAtr_ts_u BEFORE UPDATE ON TDmsDoctypeAtr FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsDoctypeArch_ts_i BEFORE INSERT ON TDmsDoctypeArch FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TDmsDoctypeArch_ts_u BEFORE UPDATE ON TDmsDoctypeArch FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TCmnDmn_ts_i BEFORE INSERT ON TCmnDmn FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TCmnDmn_ts_u BEFORE UPDATE ON TCmnDmn FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TCmnDmnval_ts_i BEFORE INSERT ON TCmnDmnval FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER TCmnDmnval_ts_u BEFORE UPDATE ON TCmnDmnval FOR EACH ROW SET NEW.ts = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER AppProf_AppProfile_ts_i BEFORE INSERT ON AppProf_AppProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER AppProf_AppProfile_ts_u BEFORE UPDATE ON AppProf_AppProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
-- The template folders (everything below folder 3); the folders right under it are the groups.
CREATE VIEW oit_folder_template AS
SELECT f.Rec_ID, f.Folder_Name, f.Folder_Parent, CASE WHEN f.Folder_Parent = 3 THEN 'TEMPLATE_GROUP' ELSE 'TEMPLATE' END AS Folder_Type,
       f.Icon_Rec_id, f.IsFolderName_Keyword, f.IsAdmin
  FROM OIT_Folder f INNER JOIN oit_folder_matrix m ON m.child_rec_id = f.Rec_ID AND m.parent_rec_id = 3
GO
-- Company procedures. Parameter names are the code's (@x -> x); columns are always qualified
-- because a parameter hides a column of the same name. A last OUT parameter RETURN_VALUE is the
-- return status the stand-in sends back.
-- Rebuilds oit_folder_matrix from the folder tree (called after a folder is created or moved).
CREATE PROCEDURE sp_oit_update_folder_matrix (IN rec_id INT)
BEGIN
  DELETE FROM oit_folder_matrix;
  INSERT INTO oit_folder_matrix (parent_rec_id, child_rec_id, relative_level_no)
  WITH RECURSIVE m (parent_rec_id, child_rec_id, relative_level_no) AS (
    SELECT f.Folder_Parent, f.Rec_ID, 1 FROM OIT_Folder f WHERE f.Folder_Parent IS NOT NULL AND f.Rec_ID <> 0
    UNION ALL
    SELECT p.Folder_Parent, m.child_rec_id, m.relative_level_no + 1
      FROM m INNER JOIN OIT_Folder p ON p.Rec_ID = m.parent_rec_id
     WHERE p.Folder_Parent IS NOT NULL AND p.Rec_ID <> 0 AND m.relative_level_no < 1000)
  SELECT m.parent_rec_id, m.child_rec_id, m.relative_level_no FROM m;
  -- A moved folder (TDmsFldr.MoveFolder) has a new path too.
  CALL sp_set_folder_path(rec_id);
END
GO
-- Rebuilds oit_folder_name_path: each folder's parent path, "\" for sites and the system folders,
-- "\Site\" for a cabinet, "\Site\Cabinet\" for a folder in it, and so on.
CREATE PROCEDURE sp_set_folder_path (IN rec_id INT)
BEGIN
  DELETE FROM oit_folder_name_path;
  INSERT INTO oit_folder_name_path (Rec_id, Folder_Path)
  WITH RECURSIVE p (Rec_id, Folder_Path, lvl) AS (
    SELECT f.Rec_ID, CAST(CHAR(92) AS VARCHAR(4000)), 0 FROM OIT_Folder f WHERE f.Folder_Parent IS NULL OR f.Folder_Parent IN (0, 1)
    UNION ALL
    SELECT c.Rec_ID, CAST(CONCAT(p.Folder_Path, pf.Folder_Name, CHAR(92)) AS VARCHAR(4000)), p.lvl + 1
      FROM p INNER JOIN OIT_Folder pf ON pf.Rec_ID = p.Rec_id
             INNER JOIN OIT_Folder c ON c.Folder_Parent = pf.Rec_ID
     WHERE pf.Rec_ID NOT IN (0, 1) AND p.lvl < 1000)
  SELECT p.Rec_id, p.Folder_Path FROM p;
END
GO
CREATE PROCEDURE oit_sp_FolderAttachKeyword (IN ComId INT, IN LoginId INT, IN IsAuto INT, IN FolderRecId INT, IN KeywordRecId INT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM OIT_Folder_File_Keywords k WHERE k.Folder_Rec_Id = FolderRecId AND k.Keyword_Rec_ID = KeywordRecId) THEN
    INSERT INTO OIT_Folder_File_Keywords (Keyword_Rec_ID, Folder_Rec_Id, IsAuto, Usr_id) VALUES (KeywordRecId, FolderRecId, IsAuto, LoginId);
    CALL oit_master.sp_oit_auditfolderaction1(LoginId, 38, ComId, FolderRecId,
      CONCAT('Keyword <', (SELECT k.Keyword FROM OIT_Keyword k WHERE k.Rec_ID = KeywordRecId), '> attached to folder <',
             (SELECT f.Folder_Name FROM OIT_Folder f WHERE f.Rec_ID = FolderRecId), '>'), IsAuto);
  END IF;
END
GO
CREATE PROCEDURE oit_sp_FileAttachKeyword (IN ComId INT, IN LoginId INT, IN IsAuto INT, IN FileRecId INT, IN KeywordRecId INT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM OIT_Folder_File_Keywords k WHERE k.File_Rec_Id = FileRecId AND k.Keyword_Rec_ID = KeywordRecId) THEN
    INSERT INTO OIT_Folder_File_Keywords (Keyword_Rec_ID, File_Rec_Id, IsAuto, Usr_id) VALUES (KeywordRecId, FileRecId, IsAuto, LoginId);
    CALL oit_master.sp_oit_auditfileaction1(LoginId, 39, ComId, FileRecId,
      CONCAT('Keyword <', (SELECT k.Keyword FROM OIT_Keyword k WHERE k.Rec_ID = KeywordRecId), '> attached to file <',
             (SELECT f.File_Description FROM OIT_File f WHERE f.Rec_Id = FileRecId), '>'), IsAuto);
  END IF;
END
GO
-- Replaces a folder's keyword KeywordRecIdOld (0 = none) by KeywordRecIdNew.
CREATE PROCEDURE oit_sp_AttachKeyword (IN ComId INT, IN LoginId INT, IN IsAuto INT, IN FolderRecId INT, IN KeywordRecIdOld INT, IN KeywordRecIdNew INT)
BEGIN
  IF KeywordRecIdOld IS NOT NULL AND KeywordRecIdOld <> 0 AND KeywordRecIdOld <> KeywordRecIdNew THEN
    DELETE FROM OIT_Folder_File_Keywords WHERE OIT_Folder_File_Keywords.Folder_Rec_Id = FolderRecId AND OIT_Folder_File_Keywords.Keyword_Rec_ID = KeywordRecIdOld;
  END IF;
  CALL oit_sp_FolderAttachKeyword(ComId, LoginId, IsAuto, FolderRecId, KeywordRecIdNew);
END
GO
-- RETURN_VALUE 1 when the folder, a folder below it, or a file in any of them is archived; else 0.
CREATE PROCEDURE oit_sp_Check_AnyObj_Archived (IN Current_Folder_ID INT, OUT RETURN_VALUE INT)
BEGIN
  SET RETURN_VALUE = 0;
  IF EXISTS (SELECT 1 FROM OIT_Folder f WHERE f.isarchived = 1 AND (f.Rec_ID = Current_Folder_ID
               OR f.Rec_ID IN (SELECT m.child_rec_id FROM oit_folder_matrix m WHERE m.parent_rec_id = Current_Folder_ID)))
     OR EXISTS (SELECT 1 FROM OIT_File fi WHERE fi.isarchived = 1 AND (fi.Folder_Rec_ID = Current_Folder_ID
               OR fi.Folder_Rec_ID IN (SELECT m.child_rec_id FROM oit_folder_matrix m WHERE m.parent_rec_id = Current_Folder_ID))) THEN
    SET RETURN_VALUE = 1;
  END IF;
END
GO
-- Removes the integration (push) data that points at a folder or the folders below it.
-- RETURN_VALUE 0 on success.
CREATE PROCEDURE oit_sp_del_push_data1 (IN folder_rec_id INT, OUT RETURN_VALUE INT)
BEGIN
  DELETE FROM InfAtrMap_AttributeMap WHERE InfAtrMap_AttributeMap.folder_rec_id = folder_rec_id
     OR InfAtrMap_AttributeMap.folder_rec_id IN (SELECT m.child_rec_id FROM oit_folder_matrix m WHERE m.parent_rec_id = folder_rec_id);
  DELETE FROM oit_imp_fld_other_attribute WHERE oit_imp_fld_other_attribute.folder_rec_id = folder_rec_id
     OR oit_imp_fld_other_attribute.folder_rec_id IN (SELECT m.child_rec_id FROM oit_folder_matrix m WHERE m.parent_rec_id = folder_rec_id);
  SET RETURN_VALUE = 0;
END
GO
-- The attributes of a document type with a file's current values, in attribute order.
CREATE PROCEDURE oit_sp_Get_Attributes (IN DocType_id INT, IN File_Rec_Id INT)
SELECT a.Atr_id, a.Atr_name AS Atr_Name, a.Datatype_id, da.valExpr AS ValExpr,
       COALESCE(vs.valString, CAST(vn.valNumeric AS VARCHAR(50)), vc.valChar, DATE_FORMAT(vd.valDatetime, '%Y%m%d')) AS Atr_Value
  FROM TDmsDoctypeAtr da
  INNER JOIN TDmsAtr a ON a.Atr_id = da.Atr_id
  LEFT JOIN TDmsDocAtr d ON d.Rec_id = File_Rec_Id AND d.Atr_id = a.Atr_id
  LEFT JOIN TDmsDocAtrValStr vs ON vs.DocAtr_id = d.DocAtr_id
  LEFT JOIN TDmsDocAtrValNum vn ON vn.DocAtr_id = d.DocAtr_id
  LEFT JOIN TDmsDocAtrValChar vc ON vc.DocAtr_id = d.DocAtr_id
  LEFT JOIN TDmsDocAtrValDtti vd ON vd.DocAtr_id = d.DocAtr_id
 WHERE da.Doctype_id = DocType_id
 ORDER BY da.orderNumber, da.DoctypeAtr_id
GO
-- Rebuilds a push's attribute matrix from InfAtr_Attribute; 'D' leaves out the attribute named.
CREATE PROCEDURE oit_sp_update_attribute_matrix (IN Psh_Id INT, IN atr_id VARCHAR(255), IN atrtype_name VARCHAR(100), IN action_flg CHAR(1))
BEGIN
  DELETE FROM InfAtrMax_AttributeMatrix WHERE InfAtrMax_AttributeMatrix.Psh_id = Psh_Id;
  INSERT INTO InfAtrMax_AttributeMatrix (Psh_id, Atr_id_p, AtrType_name_p, Atr_id_c, AtrType_name_c, Relative_level_no)
  WITH RECURSIVE m (Atr_id_p, AtrType_name_p, Atr_id_c, AtrType_name_c, lvl) AS (
    SELECT a.Atr_id, a.AtrType_name, a.Atr_id, a.AtrType_name, 0 FROM InfAtr_Attribute a
     WHERE a.Psh_id = Psh_Id AND NOT (action_flg = 'D' AND a.Atr_id = atr_id AND a.AtrType_name = atrtype_name)
    UNION ALL
    SELECT a.Atr_id_p, a.AtrType_name_p, m.Atr_id_c, m.AtrType_name_c, m.lvl + 1
      FROM m INNER JOIN InfAtr_Attribute a ON a.Psh_id = Psh_Id AND a.Atr_id = m.Atr_id_p AND a.AtrType_name = m.AtrType_name_p
     WHERE a.Atr_id_p IS NOT NULL AND m.lvl < 100
       AND NOT (action_flg = 'D' AND a.Atr_id_p = atr_id AND a.AtrType_name_p = atrtype_name))
  SELECT DISTINCT Psh_Id, m.Atr_id_p, m.AtrType_name_p, m.Atr_id_c, m.AtrType_name_c, m.lvl FROM m;
END
GO
-- SQL Server granted EXECUTE on the procedures to the database roles; MariaDB users reach them
-- through the stand-in's one login, so there is nothing to grant.
CREATE PROCEDURE oit_sp_grantexec_on_sp ()
DO 0
GO
-- Copies the template folder Templat_ID and everything below it under Fld_Rec_id. The copy's
-- type follows its new parent (root -> SITE, SITE -> CABINET, else FOLDER). Its id is returned in
-- New_Folder_Id.
CREATE PROCEDURE oit_sp_InsertTemplate (IN Templat_ID INT, IN Fld_Rec_id INT, IN Com_id INT, IN User_id INT, IN usr_login VARCHAR(100),
  IN IsAuto INT, IN InsertTemplate CHAR(1), OUT New_Folder_Id INT)
BEGIN
  DECLARE v_old INT;
  DECLARE v_newparent INT;
  DECLARE v_new INT;
  CREATE TEMPORARY TABLE IF NOT EXISTS tmp_tpl_map (old_id INT PRIMARY KEY, new_id INT NOT NULL);
  CREATE TEMPORARY TABLE IF NOT EXISTS tmp_tpl_done (old_id INT PRIMARY KEY);
  DELETE FROM tmp_tpl_map;
  DELETE FROM tmp_tpl_done;
  SET v_old = Templat_ID;
  SET v_newparent = Fld_Rec_id;
  WHILE v_old IS NOT NULL DO
    INSERT INTO OIT_Folder (Folder_Name, Folder_Parent, Folder_Type, Icon_Rec_id, IsFolderName_Keyword, IsAdmin)
    SELECT t.Folder_Name, v_newparent,
           CASE WHEN v_newparent = 1 THEN 'SITE'
                WHEN (SELECT p.Folder_Type FROM OIT_Folder p WHERE p.Rec_ID = v_newparent) = 'SITE' THEN 'CABINET'
                ELSE 'FOLDER' END,
           t.Icon_Rec_id, t.IsFolderName_Keyword, t.IsAdmin
      FROM OIT_Folder t WHERE t.Rec_ID = v_old;
    SET v_new = LAST_INSERT_ID();
    IF v_old = Templat_ID THEN
      SET New_Folder_Id = v_new;
    END IF;
    INSERT INTO tmp_tpl_map (old_id, new_id) VALUES (v_old, v_new);
    INSERT INTO tmp_tpl_done (old_id) VALUES (v_old);
    INSERT INTO oit_master.OIT_Folder (Com_id, Rec_ID, Folder_Parent) VALUES (Com_id, v_new, v_newparent);
    SET v_old = NULL;
    SELECT f.Rec_ID, mp.new_id INTO v_old, v_newparent
      FROM OIT_Folder f INNER JOIN tmp_tpl_map mp ON f.Folder_Parent = mp.old_id
      LEFT JOIN tmp_tpl_done d ON d.old_id = f.Rec_ID
     WHERE d.old_id IS NULL AND f.Mark_For_Delete = 0
     ORDER BY f.Rec_ID LIMIT 1;
  END WHILE;
  DROP TEMPORARY TABLE tmp_tpl_map;
  DROP TEMPORARY TABLE tmp_tpl_done;
  CALL sp_oit_update_folder_matrix(New_Folder_Id);
  CALL sp_set_folder_path(New_Folder_Id);
  CALL oit_master.sp_oit_auditfolderaction2(User_id, 24, Com_id, New_Folder_Id, Fld_Rec_id,
    CONCAT('Template <', Templat_ID, '> inserted as folder <', New_Folder_Id, '> under <', Fld_Rec_id, '> By User <', usr_login, '>.'), IsAuto);
END
GO
-- Live folders whose name contains Param_foldername that the user may see (an administrator, or
-- an active operation on the folder or on a folder above it).
CREATE PROCEDURE oit_sp_QuickFind (IN Param_foldername VARCHAR(255), IN Param_userID INT, IN Param_CompID INT, IN Param_isAdmin INT)
SELECT f.Rec_ID, f.Folder_Name, f.Folder_Parent, f.Folder_Type, f.Folder_CreationDate, f.IsFolderName_Keyword, f.Icon_Rec_id,
       CONCAT(IFNULL(np.Folder_Path, ''), f.Folder_Name) AS Fullpath
  FROM OIT_Folder f
  INNER JOIN OIT_FolderLive l ON l.Rec_ID = f.Rec_ID
  LEFT JOIN oit_folder_name_path np ON np.Rec_id = f.Rec_ID
 WHERE f.Rec_ID > 3 AND f.Folder_Type <> 'TEMPLATE' AND f.Folder_Name LIKE CONCAT('%', Param_foldername, '%')
   AND (Param_isAdmin = 1 OR EXISTS (SELECT 1 FROM oit_master.UsrFldOpr_UserFolderOperations o
          WHERE o.Com_id = Param_CompID AND o.Usr_id = Param_userID AND o.UsrFldOpr_isactive = 1
            AND (o.Rec_ID = f.Rec_ID OR o.Rec_ID IN (SELECT m.parent_rec_id FROM oit_folder_matrix m WHERE m.child_rec_id = f.Rec_ID))))
 ORDER BY f.Folder_Name
GO
CREATE PROCEDURE oit_sp_SearchWithin_LoadTmpTable_File (IN Param_Session_Id VARCHAR(50), IN Param_Rec_ID INT, IN Param_Flag VARCHAR(10))
INSERT IGNORE INTO oit_search_tmp (Session_Id, Rec_ID, Flag) VALUES (Param_Session_Id, Param_Rec_ID, Param_Flag)
GO
CREATE PROCEDURE oit_sp_SearchWithin_LoadTmpTable_Folder (IN Param_Session_Id VARCHAR(50), IN Param_Rec_ID INT, IN Param_Flag VARCHAR(10))
INSERT IGNORE INTO oit_search_tmp (Session_Id, Rec_ID, Flag) VALUES (Param_Session_Id, Param_Rec_ID, Param_Flag)
GO
CREATE PROCEDURE oit_sp_SearchWithin_ClearTmpTable (IN Param_SessionID VARCHAR(50))
DELETE FROM oit_search_tmp WHERE oit_search_tmp.Session_Id = Param_SessionID
GO
-- Search for folders and/or files (Search_For FOLDERS, FILES or BOTH).
--   Having: KEYWORD, NAME or CREATION DATE; HavingOperator: CONTAINING, STARTING WITH, EXACTLY AS
--   (BETWEEN for dates, FromDate/ToDate as yyyyMMdd). DocumentClass 'Y' keeps files of type DocID;
--   AttributeID > 0 compares that attribute (AttributeOperator =, <, >, <=, >=, <>, BETWEEN,
--   CONTAINING). Extension 'Y' keeps files ending in ExtensionValue. CreatedBy > 0 keeps files
--   that user uploaded. EmptyFolder 'Y' keeps folders with no live file or folder below them.
--   LookIn > 0 searches that folder's subtree only; SearchWithin 'Y' only the rows loaded for
--   SessionID; LookInArchive 'Y' includes archived objects. Non-administrators see what they have
--   an active operation on (on the object's folder or above it). RETURN_VALUE -1 for an unknown
--   Search_For, else 0. Files come back with icon_rec_id 0.
CREATE PROCEDURE oit_sp_Search (IN Search_For VARCHAR(20), IN `Having` VARCHAR(50), IN HavingOperator VARCHAR(50), IN KeywordValue VARCHAR(255),
  IN NameValue VARCHAR(255), IN FromDate VARCHAR(20), IN ToDate VARCHAR(20), IN DocumentClass VARCHAR(10), IN DocClassCriteria VARCHAR(50),
  IN DocID INT, IN AttributeID INT, IN AttributeDataType INT, IN AttributeOperator VARCHAR(20), IN AttributeFromValue VARCHAR(4000),
  IN AttributeToValue VARCHAR(4000), IN Extension VARCHAR(10), IN ExtensionValue VARCHAR(50), IN CreatedBy INT, IN EmptyFolder VARCHAR(10),
  IN ComID INT, IN SessionID VARCHAR(50), IN UserID INT, IN isAdmin VARCHAR(10), IN LookIn INT, IN SearchWithin VARCHAR(10),
  IN LookInArchive VARCHAR(10), OUT RETURN_VALUE INT)
BEGIN
  DECLARE v_pattern VARCHAR(300);
  SET RETURN_VALUE = 0;
  IF IFNULL(Search_For, '') NOT IN ('FOLDERS', 'FILES', 'BOTH') THEN
    SET RETURN_VALUE = -1;
  ELSE
    SET v_pattern = CASE
      WHEN HavingOperator = 'EXACTLY AS' THEN IFNULL(CASE WHEN `Having` = 'KEYWORD' THEN KeywordValue ELSE NameValue END, '')
      WHEN HavingOperator = 'STARTING WITH' THEN CONCAT(IFNULL(CASE WHEN `Having` = 'KEYWORD' THEN KeywordValue ELSE NameValue END, ''), '%')
      ELSE CONCAT('%', IFNULL(CASE WHEN `Having` = 'KEYWORD' THEN KeywordValue ELSE NameValue END, ''), '%') END;
    SELECT r.Rec_ID, r.Folder_Name, r.File_Name, r.Folder_Type, r.icon_rec_id, r.Folder_Rec_ID, r.Doctype_id,
           r.Folder_CreationDate, r.File_DateUploaded, r.IsFolderName_Keyword, r.Fullpath, r.KWFlag
      FROM (
        SELECT f.Rec_ID, f.Folder_Name, NULL AS File_Name, f.Folder_Type, IFNULL(f.Icon_Rec_id, 1) AS icon_rec_id,
               f.Folder_Parent AS Folder_Rec_ID, NULL AS Doctype_id, f.Folder_CreationDate, NULL AS File_DateUploaded,
               f.IsFolderName_Keyword, CONCAT(IFNULL(np.Folder_Path, ''), f.Folder_Name) AS Fullpath,
               (SELECT COUNT(*) FROM OIT_Folder_File_Keywords k WHERE k.Folder_Rec_Id = f.Rec_ID) AS KWFlag,
               f.Folder_CreationDate AS SortDate, 'FOLDER' AS Kind
          FROM OIT_Folder f
          LEFT JOIN oit_folder_name_path np ON np.Rec_id = f.Rec_ID
         WHERE Search_For IN ('FOLDERS', 'BOTH') AND f.Rec_ID > 3 AND f.Folder_Type IN ('SITE', 'CABINET', 'FOLDER')
           AND (EXISTS (SELECT 1 FROM OIT_FolderLive l WHERE l.Rec_ID = f.Rec_ID) OR (LookInArchive = 'Y' AND f.isarchived = 1))
           AND (IFNULL(`Having`, '') = '' OR EmptyFolder = 'Y'
                OR (`Having` = 'NAME' AND f.Folder_Name LIKE v_pattern)
                OR (`Having` = 'KEYWORD' AND EXISTS (SELECT 1 FROM OIT_Folder_File_Keywords k INNER JOIN OIT_Keyword kw ON kw.Rec_ID = k.Keyword_Rec_ID
                                                    WHERE k.Folder_Rec_Id = f.Rec_ID AND kw.Keyword LIKE v_pattern))
                OR (`Having` = 'CREATION DATE' AND DATE(f.Folder_CreationDate) BETWEEN STR_TO_DATE(FromDate, '%Y%m%d') AND STR_TO_DATE(ToDate, '%Y%m%d')))
           AND (EmptyFolder <> 'Y' OR (NOT EXISTS (SELECT 1 FROM OIT_Folder c INNER JOIN OIT_FolderLive cl ON cl.Rec_ID = c.Rec_ID WHERE c.Folder_Parent = f.Rec_ID)
                                       AND NOT EXISTS (SELECT 1 FROM OIT_File fi INNER JOIN OIT_FileLive fl ON fl.Rec_Id = fi.Rec_Id WHERE fi.Folder_Rec_ID = f.Rec_ID)))
           AND (IFNULL(LookIn, 0) = 0 OR f.Rec_ID = LookIn OR f.Rec_ID IN (SELECT m.child_rec_id FROM oit_folder_matrix m WHERE m.parent_rec_id = LookIn))
           AND (IFNULL(SearchWithin, 'N') <> 'Y' OR f.Rec_ID IN (SELECT t.Rec_ID FROM oit_search_tmp t WHERE t.Session_Id = SessionID AND t.Flag = 'FOLDER'))
           AND (isAdmin IN ('1', 'Y', 'True') OR EXISTS (SELECT 1 FROM oit_master.UsrFldOpr_UserFolderOperations o
                  WHERE o.Com_id = ComID AND o.Usr_id = UserID AND o.UsrFldOpr_isactive = 1
                    AND (o.Rec_ID = f.Rec_ID OR o.Rec_ID IN (SELECT m.parent_rec_id FROM oit_folder_matrix m WHERE m.child_rec_id = f.Rec_ID))))
        UNION ALL
        SELECT fi.Rec_Id, fi.File_Description, fi.File_Name, NULL, 0, fi.Folder_Rec_ID, fi.Doctype_id, NULL, fi.File_DateUploaded,
               0, CONCAT(IFNULL(np.Folder_Path, ''), pf.Folder_Name, CHAR(92), fi.File_Description),
               (SELECT COUNT(*) FROM OIT_Folder_File_Keywords k WHERE k.File_Rec_Id = fi.Rec_Id),
               fi.File_DateUploaded, 'FILE'
          FROM OIT_File fi
          INNER JOIN OIT_Folder pf ON pf.Rec_ID = fi.Folder_Rec_ID
          LEFT JOIN oit_folder_name_path np ON np.Rec_id = pf.Rec_ID
         WHERE Search_For IN ('FILES', 'BOTH') AND IFNULL(EmptyFolder, 'N') <> 'Y'
           AND (EXISTS (SELECT 1 FROM OIT_FileLive l WHERE l.Rec_Id = fi.Rec_Id) OR (LookInArchive = 'Y' AND fi.isarchived = 1))
           AND (IFNULL(`Having`, '') = ''
                OR (`Having` = 'NAME' AND (fi.File_Description LIKE v_pattern OR fi.File_Name LIKE v_pattern))
                OR (`Having` = 'KEYWORD' AND EXISTS (SELECT 1 FROM OIT_Folder_File_Keywords k INNER JOIN OIT_Keyword kw ON kw.Rec_ID = k.Keyword_Rec_ID
                                                    WHERE k.File_Rec_Id = fi.Rec_Id AND kw.Keyword LIKE v_pattern))
                OR (`Having` = 'CREATION DATE' AND DATE(fi.File_DateUploaded) BETWEEN STR_TO_DATE(FromDate, '%Y%m%d') AND STR_TO_DATE(ToDate, '%Y%m%d')))
           AND (IFNULL(DocumentClass, 'N') <> 'Y' OR fi.Doctype_id = DocID)
           AND (IFNULL(AttributeID, 0) = 0 OR EXISTS (
                SELECT 1 FROM TDmsDocAtr d
                  LEFT JOIN TDmsDocAtrValStr vs ON vs.DocAtr_id = d.DocAtr_id
                  LEFT JOIN TDmsDocAtrValNum vn ON vn.DocAtr_id = d.DocAtr_id
                  LEFT JOIN TDmsDocAtrValChar vc ON vc.DocAtr_id = d.DocAtr_id
                  LEFT JOIN TDmsDocAtrValDtti vd ON vd.DocAtr_id = d.DocAtr_id
                 WHERE d.Rec_id = fi.Rec_Id AND d.Atr_id = AttributeID
                   AND CASE
                     WHEN AttributeDataType = 3 THEN
                       CASE AttributeOperator WHEN '=' THEN vn.valNumeric = AttributeFromValue WHEN '<' THEN vn.valNumeric < AttributeFromValue
                         WHEN '>' THEN vn.valNumeric > AttributeFromValue WHEN '<=' THEN vn.valNumeric <= AttributeFromValue
                         WHEN '>=' THEN vn.valNumeric >= AttributeFromValue WHEN '<>' THEN vn.valNumeric <> AttributeFromValue
                         WHEN 'BETWEEN' THEN vn.valNumeric BETWEEN AttributeFromValue AND AttributeToValue ELSE 0 END
                     WHEN AttributeDataType = 6 THEN
                       CASE AttributeOperator WHEN '=' THEN DATE(vd.valDatetime) = STR_TO_DATE(AttributeFromValue, '%Y%m%d')
                         WHEN '<' THEN DATE(vd.valDatetime) < STR_TO_DATE(AttributeFromValue, '%Y%m%d')
                         WHEN '>' THEN DATE(vd.valDatetime) > STR_TO_DATE(AttributeFromValue, '%Y%m%d')
                         WHEN '<=' THEN DATE(vd.valDatetime) <= STR_TO_DATE(AttributeFromValue, '%Y%m%d')
                         WHEN '>=' THEN DATE(vd.valDatetime) >= STR_TO_DATE(AttributeFromValue, '%Y%m%d')
                         WHEN '<>' THEN DATE(vd.valDatetime) <> STR_TO_DATE(AttributeFromValue, '%Y%m%d')
                         WHEN 'BETWEEN' THEN DATE(vd.valDatetime) BETWEEN STR_TO_DATE(AttributeFromValue, '%Y%m%d') AND STR_TO_DATE(AttributeToValue, '%Y%m%d') ELSE 0 END
                     ELSE
                       CASE AttributeOperator WHEN '=' THEN IFNULL(vs.valString, vc.valChar) = AttributeFromValue
                         WHEN '<>' THEN IFNULL(vs.valString, vc.valChar) <> AttributeFromValue
                         WHEN '<' THEN IFNULL(vs.valString, vc.valChar) < AttributeFromValue
                         WHEN '>' THEN IFNULL(vs.valString, vc.valChar) > AttributeFromValue
                         WHEN 'BETWEEN' THEN IFNULL(vs.valString, vc.valChar) BETWEEN AttributeFromValue AND AttributeToValue
                         ELSE IFNULL(vs.valString, vc.valChar) LIKE CONCAT('%', AttributeFromValue, '%') END
                   END))
           AND (IFNULL(Extension, 'N') <> 'Y' OR fi.File_Name LIKE CONCAT('%', ExtensionValue))
           AND (IFNULL(CreatedBy, 0) = 0 OR fi.File_UserUploaded = CreatedBy)
           AND (IFNULL(LookIn, 0) = 0 OR fi.Folder_Rec_ID = LookIn OR fi.Folder_Rec_ID IN (SELECT m.child_rec_id FROM oit_folder_matrix m WHERE m.parent_rec_id = LookIn))
           AND (IFNULL(SearchWithin, 'N') <> 'Y' OR fi.Rec_Id IN (SELECT t.Rec_ID FROM oit_search_tmp t WHERE t.Session_Id = SessionID AND t.Flag = 'FILE'))
           AND (isAdmin IN ('1', 'Y', 'True') OR EXISTS (SELECT 1 FROM oit_master.UsrFldOpr_UserFolderOperations o
                  WHERE o.Com_id = ComID AND o.Usr_id = UserID AND o.UsrFldOpr_isactive = 1
                    AND (o.Rec_ID = fi.Folder_Rec_ID OR o.Rec_ID IN (SELECT m.parent_rec_id FROM oit_folder_matrix m WHERE m.child_rec_id = fi.Folder_Rec_ID))))
      ) r
     ORDER BY r.Kind DESC, r.Rec_ID;
  END IF;
END
GO
-- Applies an import batch (the oit_imp_temp rows of imp_rec_id) to the folder tree, in passes:
-- 0) a FOLDER_NAME row without att_id creates (or renames) the folder of entity identity_col under
--    the import's folder (oit_imp_setup_dtls.folder_rec_id, else the folder whose Psh_id is
--    imp_rec_id and whose Atr_id is empty, else folder 1), recorded in oit_imp_fld_other_attribute as FOLDER_NAME;
-- 1) (only when with_sub = 1) a FOLDER_NAME row with att_id creates the sub-folder att_id under
--    the entity's folder, recorded as FOLDER_NAME_1;
-- 2) a KEYWORD row puts keyword att_value of category att_catg on the entity's folder, creating
--    the category and keyword when needed, recorded in oit_imp_keyword.
-- The batch's rows are removed afterwards.
CREATE PROCEDURE oit_imp_apply (IN imp_rec_id INT, IN with_sub INT)
BEGIN
  DECLARE v_root INT;
  DECLARE v_pass INT;
  DECLARE v_id INT;
  DECLARE v_ident VARCHAR(255);
  DECLARE v_catg VARCHAR(255);
  DECLARE v_value VARCHAR(4000);
  DECLARE v_attid VARCHAR(255);
  DECLARE v_entity INT;
  DECLARE v_folder INT;
  DECLARE v_cat INT;
  DECLARE v_kwd INT;
  DECLARE v_roottype VARCHAR(20);
  SET v_root = NULL;
  SELECT s.folder_rec_id INTO v_root FROM oit_imp_setup_dtls s WHERE s.imp_rec_id = imp_rec_id;
  IF v_root IS NULL THEN
    SELECT MIN(f.Rec_ID) INTO v_root FROM OIT_Folder f WHERE f.Psh_id = imp_rec_id AND IFNULL(f.Atr_id, '') = '' AND f.Mark_For_Delete = 0;
  END IF;
  SET v_root = IFNULL(v_root, 1);
  SELECT f.Folder_Type INTO v_roottype FROM OIT_Folder f WHERE f.Rec_ID = v_root;
  SET v_pass = 0;
  WHILE v_pass <= 2 DO
    SET v_id = 0;
    l: LOOP
      SET v_ident = NULL;
      SELECT t.imp_temp_id, t.identity_col, TRIM(t.att_catg), TRIM(t.att_value), IFNULL(TRIM(t.att_id), '')
        INTO v_id, v_ident, v_catg, v_value, v_attid
        FROM oit_imp_temp t
       WHERE t.imp_rec_id = imp_rec_id AND t.imp_temp_id > v_id AND IFNULL(t.identity_col, '') <> ''
         AND ((v_pass = 0 AND UPPER(TRIM(t.att_type)) = 'FOLDER_NAME' AND (with_sub = 0 OR IFNULL(TRIM(t.att_id), '') = ''))
           OR (v_pass = 1 AND with_sub = 1 AND UPPER(TRIM(t.att_type)) = 'FOLDER_NAME' AND IFNULL(TRIM(t.att_id), '') <> '')
           OR (v_pass = 2 AND UPPER(TRIM(t.att_type)) = 'KEYWORD'))
       ORDER BY t.imp_temp_id LIMIT 1;
      IF v_ident IS NULL THEN
        LEAVE l;
      END IF;
      SET v_entity = NULL;
      SELECT a.folder_rec_id INTO v_entity FROM oit_imp_fld_other_attribute a
       WHERE a.imp_rec_id = imp_rec_id AND a.identity_col = v_ident AND a.att_type = 'FOLDER_NAME' AND IFNULL(a.att_id, '') = '';
      IF v_pass = 0 AND IFNULL(v_value, '') <> '' THEN
        IF v_entity IS NULL THEN
          INSERT INTO OIT_Folder (Folder_Name, Folder_Parent, Folder_Type, Psh_id, Atr_id)
          VALUES (v_value, v_root, CASE WHEN v_root = 1 THEN 'SITE' WHEN v_roottype = 'SITE' THEN 'CABINET' ELSE 'FOLDER' END, imp_rec_id, v_ident);
          SET v_folder = LAST_INSERT_ID();
          INSERT INTO oit_master.OIT_Folder (Com_id, Rec_ID, Folder_Parent)
          SELECT c.Com_id, v_folder, v_root FROM oit_master.Com_Company c WHERE c.Com_db = DATABASE();
          INSERT INTO oit_imp_fld_other_attribute (imp_rec_id, identity_col, att_type, att_value, folder_rec_id, imp_flg, att_id)
          VALUES (imp_rec_id, v_ident, 'FOLDER_NAME', v_value, v_folder, 'I', NULL);
        ELSE
          UPDATE OIT_Folder SET OIT_Folder.Folder_Name = v_value WHERE OIT_Folder.Rec_ID = v_entity;
          UPDATE oit_imp_fld_other_attribute a SET a.att_value = v_value, a.imp_flg = 'U'
           WHERE a.imp_rec_id = imp_rec_id AND a.identity_col = v_ident AND a.att_type = 'FOLDER_NAME' AND IFNULL(a.att_id, '') = '';
        END IF;
      ELSEIF v_pass = 1 AND v_entity IS NOT NULL AND IFNULL(v_value, '') <> '' THEN
        SET v_folder = NULL;
        SELECT a.folder_rec_id INTO v_folder FROM oit_imp_fld_other_attribute a
         WHERE a.imp_rec_id = imp_rec_id AND a.identity_col = v_ident AND a.att_type = 'FOLDER_NAME_1' AND a.att_id = v_attid;
        IF v_folder IS NULL THEN
          INSERT INTO OIT_Folder (Folder_Name, Folder_Parent, Folder_Type, Psh_id, Atr_id)
          SELECT v_value, v_entity, CASE WHEN p.Folder_Type = 'SITE' THEN 'CABINET' ELSE 'FOLDER' END, imp_rec_id, v_attid
            FROM OIT_Folder p WHERE p.Rec_ID = v_entity;
          SET v_folder = LAST_INSERT_ID();
          INSERT INTO oit_master.OIT_Folder (Com_id, Rec_ID, Folder_Parent)
          SELECT c.Com_id, v_folder, v_entity FROM oit_master.Com_Company c WHERE c.Com_db = DATABASE();
          INSERT INTO oit_imp_fld_other_attribute (imp_rec_id, identity_col, att_type, att_value, folder_rec_id, imp_flg, att_id)
          VALUES (imp_rec_id, v_ident, 'FOLDER_NAME_1', v_value, v_folder, 'I', v_attid);
        ELSE
          UPDATE OIT_Folder SET OIT_Folder.Folder_Name = v_value WHERE OIT_Folder.Rec_ID = v_folder;
        END IF;
      ELSEIF v_pass = 2 AND v_entity IS NOT NULL AND IFNULL(v_catg, '') <> '' AND IFNULL(v_value, '') <> '' THEN
        SET v_cat = NULL;
        SELECT c.Rec_Id INTO v_cat FROM OIT_KeywordCategory c WHERE c.KeywordCategory = v_catg;
        IF v_cat IS NULL THEN
          INSERT INTO OIT_KeywordCategory (KeywordCategory) VALUES (v_catg);
          SET v_cat = LAST_INSERT_ID();
        END IF;
        SET v_kwd = NULL;
        SELECT k.Rec_ID INTO v_kwd FROM OIT_Keyword k WHERE k.Keyword_Category_Rec_Id = v_cat AND k.Keyword = v_value;
        IF v_kwd IS NULL THEN
          INSERT INTO OIT_Keyword (Keyword, Keyword_Category_Rec_Id) VALUES (v_value, v_cat);
          SET v_kwd = LAST_INSERT_ID();
        END IF;
        IF NOT EXISTS (SELECT 1 FROM OIT_Folder_File_Keywords k WHERE k.Folder_Rec_Id = v_entity AND k.Keyword_Rec_ID = v_kwd) THEN
          INSERT INTO OIT_Folder_File_Keywords (Keyword_Rec_ID, Folder_Rec_Id, IsAuto, Usr_id) VALUES (v_kwd, v_entity, 1, 1);
        END IF;
        DELETE FROM oit_imp_keyword WHERE oit_imp_keyword.imp_rec_id = imp_rec_id AND oit_imp_keyword.identity_col = v_ident
           AND oit_imp_keyword.category = v_catg AND IFNULL(oit_imp_keyword.att_id, '') = '';
        INSERT INTO oit_imp_keyword (imp_rec_id, identity_col, category, keyword, keyword_rec_id, cat_rec_id, att_id)
        VALUES (imp_rec_id, v_ident, v_catg, v_value, v_kwd, v_cat, NULL);
      END IF;
    END LOOP;
    SET v_pass = v_pass + 1;
  END WHILE;
  DELETE FROM oit_imp_temp WHERE oit_imp_temp.imp_rec_id = imp_rec_id;
  CALL sp_oit_update_folder_matrix(v_root);
  CALL sp_set_folder_path(v_root);
END
GO
-- Import kind 1: entity folders and keywords (att_id is not used).
CREATE PROCEDURE Sp_OIT_IMP (IN imp_rec_id INT)
CALL oit_imp_apply(imp_rec_id, 0)
GO
-- Other import kinds: entity folders, their sub-folders named by att_id, and keywords.
CREATE PROCEDURE oit_sp_imp_1 (IN imp_rec_id INT)
CALL oit_imp_apply(imp_rec_id, 1)
GO
-- Seed rows of every company database.
INSERT INTO TCmnDatatype (Datatype_id, Datatype_name) VALUES (2, 'String'), (3, 'Numeric'), (4, 'Character'), (6, 'Date')
GO
-- Domain 1 is the system domain 'Undefined' (any datatype), the domain of a plain attribute.
INSERT INTO TCmnDmn (Dmn_id, Dmn_name, Datatype_id) VALUES (1, 'Undefined', 2)
GO
-- Document type 1 'Unknown': files inserted without a document type (TDmsFile.InsertFileWithCtgKwd, InsertFile "Unknown").
INSERT INTO TDmsDoctype (Doctype_id, Doctype_name) VALUES (1, 'Unknown')
GO
-- Folder colours as MineNor draws them (icon n: image 2n+1 of its folder image list); 7 (black) marks "_Deleted Clients".
INSERT INTO OIT_Icon (Rec_ID, icon_name) VALUES (1, 'Default'), (2, 'Red'), (3, 'Pink'), (4, 'Green'), (5, 'Grey'), (6, 'Blue'),
  (7, 'Black'), (8, 'Aqua'), (9, 'Orange'), (10, 'Purple'), (11, 'Brown')
GO
-- Folder 0 is inserted as 4 and renumbered, because an explicit 0 makes AUTO_INCREMENT number it.
INSERT INTO OIT_Folder (Rec_ID, Folder_Name, Folder_Parent, Folder_Type, IsAdmin, IsRecycle) VALUES
  (1, 'nordetra', 0, 'ROOT', 1, 0), (2, 'Recycle Bin', 0, 'RECYCLE', 1, 1), (3, 'Templates', 0, 'TEMPLATES', 1, 0), (4, 'Top', NULL, 'TOP', 1, 0)
GO
UPDATE OIT_Folder SET IsTemplate = 1 WHERE Rec_ID = 3
GO
UPDATE OIT_Folder SET Rec_ID = 0 WHERE Rec_ID = 4
GO
INSERT INTO oit_folder_matrix (parent_rec_id, child_rec_id, relative_level_no) VALUES (0, 1, 1), (0, 2, 1), (0, 3, 1)
GO
INSERT INTO oit_folder_name_path (Rec_id, Folder_Path) VALUES (0, CHAR(92)), (1, CHAR(92)), (2, CHAR(92)), (3, CHAR(92))
GO
-- The data structure version this company was made for (TAdmCom.ValidateCompanyAccess compares it).
INSERT INTO AppProf_AppProfile (Var_id, AppProf_val)
SELECT a.Var_id, a.AppProf_val FROM oit_master.AppProf_AppProfile a INNER JOIN oit_master.Var_Variables v ON v.Var_id = a.Var_id
 WHERE v.Var_nm = 'SlnVersion'
GO
