-- oit_master stored procedures. Parameter names are the code's (@x -> x). Procedures that hand
-- back a return status (ParameterDirection.ReturnValue) declare a last OUT parameter RETURN_VALUE;
-- the SQL Server stand-in sends its value as the procedure's return status. Numeric parameters
-- arrive as text from some callers (Convert.ToString); MariaDB converts them. Columns are always
-- qualified inside procedures because a parameter hides a column of the same name.
CREATE PROCEDURE sp_oit_auditusraction (IN usr_id_audit INT, IN actty_id INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditusractsonusr (IN usr_id_audit INT, IN actty_id INT, IN usr_id INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Usr_id, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, usr_id, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditattachdetachusrcom (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN usr_id INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Usr_id, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, usr_id, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditusrcomaction (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditaddmodifykeywordcategory (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN keyword_category_id INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Keyword_category_id, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, keyword_category_id, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditfileaction1 (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN file_rec_id1 INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, File_rec_id1, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, file_rec_id1, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditfileaction2 (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN file_rec_id1 INT, IN folder_rec_id1 INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, File_rec_id1, Folder_rec_id1, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, file_rec_id1, folder_rec_id1, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditfolderaction1 (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN folder_rec_id1 INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Folder_rec_id1, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, folder_rec_id1, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditfolderaction2 (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN folder_rec_id1 INT, IN folder_rec_id2 INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Folder_rec_id1, Folder_rec_id2, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, folder_rec_id1, folder_rec_id2, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditfolderaction3 (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN folder_rec_id1 INT, IN folder_rec_id2 INT, IN folder_rec_id3 INT, IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Folder_rec_id1, Folder_rec_id2, Folder_rec_id3, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, folder_rec_id1, folder_rec_id2, folder_rec_id3, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditmodifyfileproperty (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN file_rec_id1 INT, IN property_id INT, IN property_val VARCHAR(4000), IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, File_rec_id1, Property_id, Property_val, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, file_rec_id1, property_id, property_val, aud_desc, aud_isauto)
GO
CREATE PROCEDURE sp_oit_auditmodifyfolderproperty (IN usr_id_audit INT, IN actty_id INT, IN com_id INT, IN folder_rec_id1 INT, IN property_id INT, IN property_val VARCHAR(4000), IN aud_desc VARCHAR(4000), IN aud_isauto INT)
INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Folder_rec_id1, Property_id, Property_val, Aud_desc, Aud_isauto)
VALUES (actty_id, usr_id_audit, com_id, folder_rec_id1, property_id, property_val, aud_desc, aud_isauto)
GO
-- Activates a user in a company (action type 15) and records it.
CREATE PROCEDURE sp_oit_activateuser (IN Com_id INT, IN Usr_id INT, IN Usr_id_audit INT)
BEGIN
  UPDATE ComUsr_CompanyUsers cu SET cu.ComUsr_isactive = 1 WHERE cu.Com_id = Com_id AND cu.Usr_id = Usr_id;
  INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Usr_id, Aud_desc, Aud_isauto)
  SELECT 15, Usr_id_audit, Com_id, Usr_id,
         CONCAT('User <', IFNULL((SELECT u.Usr_login FROM Usr_Users u WHERE u.Usr_id = Usr_id), ''), '> activated in company <',
                IFNULL((SELECT c.Com_nm FROM Com_Company c WHERE c.Com_id = Com_id), ''), '>'), 0;
END
GO
-- Inactivates a user in a company (action type 16) and records it.
CREATE PROCEDURE sp_oit_inactivateuser (IN Com_id INT, IN Usr_id INT, IN Usr_id_audit INT)
BEGIN
  UPDATE ComUsr_CompanyUsers cu SET cu.ComUsr_isactive = 0 WHERE cu.Com_id = Com_id AND cu.Usr_id = Usr_id;
  INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Usr_id, Aud_desc, Aud_isauto)
  SELECT 16, Usr_id_audit, Com_id, Usr_id,
         CONCAT('User <', IFNULL((SELECT u.Usr_login FROM Usr_Users u WHERE u.Usr_id = Usr_id), ''), '> inactivated in company <',
                IFNULL((SELECT c.Com_nm FROM Com_Company c WHERE c.Com_id = Com_id), ''), '>'), 0;
END
GO
-- Revokes an operation on a folder from a user (GrpUsr_type 'U') or a group ('G'), and from
-- everyone the right was handed on to below Usr_id_p's thread. '$' in Opr_id means every operation.
CREATE PROCEDURE sp_oit_RevokeOpr (IN Com_id VARCHAR(20), IN GrpUsr_id VARCHAR(20), IN Rec_id VARCHAR(20), IN Opr_id VARCHAR(20),
  IN Usr_id_p VARCHAR(20), IN GrpUsr_type VARCHAR(5), IN Usr_id_Audit VARCHAR(20), IN isValidated VARCHAR(5), IN aud_isauto VARCHAR(5))
BEGIN
  IF GrpUsr_type = 'G' THEN
    DELETE FROM GrpFldOpr_GroupFolderOperation
     WHERE GrpFldOpr_GroupFolderOperation.Com_id = Com_id AND GrpFldOpr_GroupFolderOperation.Grp_id = GrpUsr_id
       AND GrpFldOpr_GroupFolderOperation.Rec_ID = Rec_id AND (Opr_id = '$' OR GrpFldOpr_GroupFolderOperation.Opr_id = Opr_id);
  ELSE
    DELETE FROM UsrFldOpr_UserFolderOperations
     WHERE UsrFldOpr_UserFolderOperations.Com_id = Com_id AND UsrFldOpr_UserFolderOperations.Usr_id = GrpUsr_id
       AND UsrFldOpr_UserFolderOperations.Rec_ID = Rec_id AND (Opr_id = '$' OR UsrFldOpr_UserFolderOperations.Opr_id = Opr_id);
  END IF;
  INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Usr_id, Folder_rec_id1, Aud_desc, Aud_isauto)
  VALUES (43, Usr_id_Audit, Com_id, IF(GrpUsr_type = 'G', NULL, GrpUsr_id), Rec_id,
          CONCAT('Operation <', Opr_id, '> revoked from ', IF(GrpUsr_type = 'G', 'group <', 'user <'), GrpUsr_id, '> on folder <', Rec_id, '>'),
          IF(aud_isauto = '1', 1, 0));
END
GO
-- Revokes a role on a folder from a user ('U') or a group ('G'). '$' in Rol_id means every role.
CREATE PROCEDURE sp_oit_RevokeRol (IN Com_id VARCHAR(20), IN GrpUsr_id VARCHAR(20), IN Rec_id VARCHAR(20), IN Rol_id VARCHAR(20),
  IN Usr_id_p VARCHAR(20), IN GrpUsr_type VARCHAR(5), IN Usr_id_Audit VARCHAR(20), IN isValidated VARCHAR(5), IN aud_isauto VARCHAR(5))
BEGIN
  IF GrpUsr_type = 'G' THEN
    DELETE FROM GrpFldRol_GroupFolderRoles
     WHERE GrpFldRol_GroupFolderRoles.Com_id = Com_id AND GrpFldRol_GroupFolderRoles.Grp_id = GrpUsr_id
       AND GrpFldRol_GroupFolderRoles.Rec_ID = Rec_id AND (Rol_id = '$' OR GrpFldRol_GroupFolderRoles.Rol_id = Rol_id);
    DELETE FROM GrpFldOpr_GroupFolderOperation
     WHERE GrpFldOpr_GroupFolderOperation.Com_id = Com_id AND GrpFldOpr_GroupFolderOperation.Grp_id = GrpUsr_id
       AND GrpFldOpr_GroupFolderOperation.Rec_ID = Rec_id AND (Rol_id = '$' OR GrpFldOpr_GroupFolderOperation.Rol_id = Rol_id);
  ELSE
    DELETE FROM UsrFldRol_UserFolderRoles
     WHERE UsrFldRol_UserFolderRoles.Com_id = Com_id AND UsrFldRol_UserFolderRoles.Usr_id = GrpUsr_id
       AND UsrFldRol_UserFolderRoles.Rec_ID = Rec_id AND (Rol_id = '$' OR UsrFldRol_UserFolderRoles.Rol_id = Rol_id);
    DELETE FROM UsrFldOpr_UserFolderOperations
     WHERE UsrFldOpr_UserFolderOperations.Com_id = Com_id AND UsrFldOpr_UserFolderOperations.Usr_id = GrpUsr_id
       AND UsrFldOpr_UserFolderOperations.Rec_ID = Rec_id AND (Rol_id = '$' OR UsrFldOpr_UserFolderOperations.Rol_id = Rol_id);
  END IF;
  INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Usr_id, Folder_rec_id1, Aud_desc, Aud_isauto)
  VALUES (44, Usr_id_Audit, Com_id, IF(GrpUsr_type = 'G', NULL, GrpUsr_id), Rec_id,
          CONCAT('Role <', Rol_id, '> revoked from ', IF(GrpUsr_type = 'G', 'group <', 'user <'), GrpUsr_id, '> on folder <', Rec_id, '>'),
          IF(aud_isauto = '1', 1, 0));
END
GO
-- Removes every right granted on a folder and on all folders below it (archiving a folder).
-- Returns 0 (RETURN_VALUE).
CREATE PROCEDURE sp_oit_RevokeAllOprFromSubTree (IN com_id INT, IN rec_id INT, IN usr_id_audit INT, IN aud_isauto INT, OUT RETURN_VALUE INT)
BEGIN
  CREATE TEMPORARY TABLE IF NOT EXISTS tmp_subtree (Rec_ID INT PRIMARY KEY);
  DELETE FROM tmp_subtree;
  INSERT INTO tmp_subtree (Rec_ID)
  WITH RECURSIVE t (Rec_ID) AS (
    SELECT rec_id
    UNION ALL
    SELECT f.Rec_ID FROM OIT_Folder f INNER JOIN t ON f.Folder_Parent = t.Rec_ID WHERE f.Com_id = com_id AND f.Rec_ID <> t.Rec_ID)
  SELECT DISTINCT t.Rec_ID FROM t;
  DELETE FROM UsrFldOpr_UserFolderOperations WHERE UsrFldOpr_UserFolderOperations.Com_id = com_id AND UsrFldOpr_UserFolderOperations.Rec_ID IN (SELECT s.Rec_ID FROM tmp_subtree s);
  DELETE FROM UsrFldRol_UserFolderRoles WHERE UsrFldRol_UserFolderRoles.Com_id = com_id AND UsrFldRol_UserFolderRoles.Rec_ID IN (SELECT s.Rec_ID FROM tmp_subtree s);
  DELETE FROM UsrFld_UserFolders WHERE UsrFld_UserFolders.Com_id = com_id AND UsrFld_UserFolders.Rec_ID IN (SELECT s.Rec_ID FROM tmp_subtree s);
  DELETE FROM GrpFldOpr_GroupFolderOperation WHERE GrpFldOpr_GroupFolderOperation.Com_id = com_id AND GrpFldOpr_GroupFolderOperation.Rec_ID IN (SELECT s.Rec_ID FROM tmp_subtree s);
  DELETE FROM GrpFldRol_GroupFolderRoles WHERE GrpFldRol_GroupFolderRoles.Com_id = com_id AND GrpFldRol_GroupFolderRoles.Rec_ID IN (SELECT s.Rec_ID FROM tmp_subtree s);
  DELETE FROM GrpFld_GroupFolders WHERE GrpFld_GroupFolders.Com_id = com_id AND GrpFld_GroupFolders.Rec_ID IN (SELECT s.Rec_ID FROM tmp_subtree s);
  INSERT INTO Aud_Audit (Actty_id, Usr_id_audit, Com_id, Folder_rec_id1, Aud_desc, Aud_isauto)
  VALUES (45, usr_id_audit, com_id, rec_id, CONCAT('All rights revoked from folder <', rec_id, '> and its sub folders'), aud_isauto);
  DROP TEMPORARY TABLE tmp_subtree;
  SET RETURN_VALUE = 0;
END
GO
