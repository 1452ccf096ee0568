-- An archive database: the file contents moved out of a live company by TDmsArchiving, and the
-- company-level profile (var 39 = this archive's guid, var 40 = the live company's guid).
-- TAdmCom.CreateCompanyArchive runs it from oit_master..archdb_archivedatabase, one statement per
-- row in Db_seq order. Statements are separated by lines holding GO.
CREATE SEQUENCE oit_rowversion
GO
CREATE TABLE oit_FileArchive (
  FileID INT NOT NULL,
  SrNo INT NOT NULL,
  FileData LONGBLOB NULL,
  ArchivedOn DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (FileID, SrNo)
)
GO
CREATE TABLE AppProf_AppProfile (
  Var_id INT NOT NULL PRIMARY KEY,
  AppProf_val VARBINARY(8000) NULL,
  Timestamp BINARY(8) NULL
)
GO
CREATE TRIGGER AppProf_AppProfile_ts_i BEFORE INSERT ON AppProf_AppProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
CREATE TRIGGER AppProf_AppProfile_ts_u BEFORE UPDATE ON AppProf_AppProfile FOR EACH ROW SET NEW.Timestamp = UNHEX(LPAD(HEX(NEXTVAL(oit_rowversion)), 16, '0'))
GO
-- The data structure version this archive was made for (TAdmCom.ValidateCompanyAccess compares it).
INSERT INTO AppProf_AppProfile (Var_id, AppProf_val)
SELECT a.Var_id, a.AppProf_val FROM oit_master.AppProf_AppProfile a INNER JOIN oit_master.Var_Variables v ON v.Var_id = a.Var_id
 WHERE v.Var_nm = 'SlnVersion'
GO
