-- Stands in for SQL Server's system databases: master (empty), msdb (SQL Agent job tables and
-- procedures, SSIS/DTS package store) and sqlserver_sys (database users and logins of the stand-in).
-- Parts are separated by "-- go" lines; each part is one MariaDB statement.
CREATE DATABASE IF NOT EXISTS master
-- go
CREATE DATABASE IF NOT EXISTS sqlserver_sys
-- go
CREATE TABLE IF NOT EXISTS sqlserver_sys.logins (name VARCHAR(128) NOT NULL PRIMARY KEY, createdate DATETIME DEFAULT CURRENT_TIMESTAMP)
-- go
CREATE TABLE IF NOT EXISTS sqlserver_sys.principals (principal_id INT AUTO_INCREMENT PRIMARY KEY, db VARCHAR(128) NOT NULL,
  name VARCHAR(128) NOT NULL, login VARCHAR(128), type CHAR(1) NOT NULL DEFAULT 'S', type_desc VARCHAR(60) NOT NULL DEFAULT 'SQL_USER',
  default_schema_name VARCHAR(128), sid VARBINARY(85), UNIQUE KEY UQ_principals (db, name)) AUTO_INCREMENT = 5
-- go
CREATE TABLE IF NOT EXISTS sqlserver_sys.rolemembers (db VARCHAR(128) NOT NULL, role VARCHAR(128) NOT NULL, member VARCHAR(128) NOT NULL,
  PRIMARY KEY (db, role, member))
-- go
CREATE DATABASE IF NOT EXISTS msdb
-- go
CREATE TABLE IF NOT EXISTS msdb.sysjobs (job_id CHAR(36) NOT NULL PRIMARY KEY, originating_server_id INT NOT NULL DEFAULT 0,
  name VARCHAR(128) NOT NULL, enabled TINYINT NOT NULL DEFAULT 1, description VARCHAR(512), start_step_id INT NOT NULL DEFAULT 1,
  category_id INT NOT NULL DEFAULT 0, category_name VARCHAR(128), owner_login_name VARCHAR(128), notify_level_eventlog INT NOT NULL DEFAULT 2,
  delete_level INT NOT NULL DEFAULT 0, date_created DATETIME NOT NULL, date_modified DATETIME NOT NULL, version_number INT NOT NULL DEFAULT 1,
  UNIQUE KEY UQ_sysjobs_name (name))
-- go
CREATE TABLE IF NOT EXISTS msdb.sysjobsteps (job_id CHAR(36) NOT NULL, step_id INT NOT NULL, step_name VARCHAR(128) NOT NULL,
  subsystem VARCHAR(40) NOT NULL DEFAULT 'TSQL', command LONGTEXT, flags INT NOT NULL DEFAULT 0, database_name VARCHAR(128),
  on_success_action TINYINT NOT NULL DEFAULT 1, on_success_step_id INT NOT NULL DEFAULT 0, on_fail_action TINYINT NOT NULL DEFAULT 2,
  on_fail_step_id INT NOT NULL DEFAULT 0, retry_attempts INT NOT NULL DEFAULT 0, retry_interval INT NOT NULL DEFAULT 0,
  output_file_name VARCHAR(200), last_run_outcome INT NOT NULL DEFAULT 0, last_run_date INT NOT NULL DEFAULT 0, last_run_time INT NOT NULL DEFAULT 0,
  PRIMARY KEY (job_id, step_id))
-- go
CREATE TABLE IF NOT EXISTS msdb.sysschedules (schedule_id INT AUTO_INCREMENT PRIMARY KEY, schedule_uid CHAR(36), name VARCHAR(128) NOT NULL,
  enabled INT NOT NULL DEFAULT 1, freq_type INT NOT NULL DEFAULT 1, freq_interval INT NOT NULL DEFAULT 0, freq_subday_type INT NOT NULL DEFAULT 0,
  freq_subday_interval INT NOT NULL DEFAULT 0, freq_relative_interval INT NOT NULL DEFAULT 0, freq_recurrence_factor INT NOT NULL DEFAULT 0,
  active_start_date INT NOT NULL DEFAULT 0, active_end_date INT NOT NULL DEFAULT 99991231, active_start_time INT NOT NULL DEFAULT 0,
  active_end_time INT NOT NULL DEFAULT 235959, date_created DATETIME NOT NULL, date_modified DATETIME NOT NULL, version_number INT NOT NULL DEFAULT 1)
-- go
CREATE TABLE IF NOT EXISTS msdb.sysjobschedules (schedule_id INT NOT NULL, job_id CHAR(36) NOT NULL, name VARCHAR(128), enabled INT NOT NULL DEFAULT 1,
  next_run_date INT NOT NULL DEFAULT 0, next_run_time INT NOT NULL DEFAULT 0, PRIMARY KEY (schedule_id, job_id))
-- go
CREATE TABLE IF NOT EXISTS msdb.sysjobservers (job_id CHAR(36) NOT NULL, server_id INT NOT NULL DEFAULT 0, server_name VARCHAR(128),
  enlist_date DATETIME, last_poll_date DATETIME, last_run_outcome TINYINT NOT NULL DEFAULT 5, last_outcome_message VARCHAR(4000),
  last_run_date INT NOT NULL DEFAULT 0, last_run_time INT NOT NULL DEFAULT 0, last_run_duration INT NOT NULL DEFAULT 0, PRIMARY KEY (job_id, server_id))
-- go
CREATE TABLE IF NOT EXISTS msdb.sysjobhistory (instance_id INT AUTO_INCREMENT PRIMARY KEY, job_id CHAR(36) NOT NULL, step_id INT NOT NULL,
  step_name VARCHAR(128), message VARCHAR(4000), run_status INT NOT NULL, run_date INT NOT NULL, run_time INT NOT NULL, run_duration INT NOT NULL DEFAULT 0,
  server VARCHAR(128))
-- go
CREATE TABLE IF NOT EXISTS msdb.sysssispackagefolders (folderid CHAR(36) NOT NULL PRIMARY KEY, parentfolderid CHAR(36), foldername VARCHAR(128) NOT NULL)
-- go
INSERT IGNORE INTO msdb.sysssispackagefolders VALUES ('00000000-0000-0000-0000-000000000000', NULL, '')
-- go
CREATE TABLE IF NOT EXISTS msdb.sysssispackages (id CHAR(36) NOT NULL PRIMARY KEY, name VARCHAR(128) NOT NULL, description VARCHAR(1024),
  createdate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, folderid CHAR(36) NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
  ownersid VARBINARY(85), packagedata LONGBLOB, packageformat INT NOT NULL DEFAULT 1, packagetype INT NOT NULL DEFAULT 0,
  vermajor INT NOT NULL DEFAULT 1, verminor INT NOT NULL DEFAULT 0, verbuild INT NOT NULL DEFAULT 0, vercomments VARCHAR(1024), verid CHAR(36),
  isencrypted TINYINT(1) NOT NULL DEFAULT 0, readrolesid VARBINARY(85), writerolesid VARBINARY(85), UNIQUE KEY UQ_sysssispackages (name, folderid))
-- go
CREATE TABLE IF NOT EXISTS msdb.sysdtspackages (name VARCHAR(128) NOT NULL, id CHAR(36) NOT NULL, versionid CHAR(36) NOT NULL,
  description VARCHAR(1024), categoryid CHAR(36), createdate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, owner VARCHAR(128),
  packagedata LONGBLOB, owner_sid VARBINARY(85), packagetype INT NOT NULL DEFAULT 0, PRIMARY KEY (id, versionid))
-- go
CREATE OR REPLACE FUNCTION msdb.fn_job_id(p_job_id CHAR(36), p_job_name VARCHAR(128)) RETURNS CHAR(36)
  RETURN IFNULL(p_job_id, (SELECT j.job_id FROM msdb.sysjobs j WHERE j.name = p_job_name))
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_add_job(IN job_name VARCHAR(128), IN enabled INT, IN description VARCHAR(512), IN start_step_id INT,
  IN category_name VARCHAR(128), IN owner_login_name VARCHAR(128), IN notify_level_eventlog INT, IN delete_level INT,
  INOUT job_id CHAR(36), OUT return_value INT)
BEGIN
  IF EXISTS (SELECT 1 FROM msdb.sysjobs j WHERE j.name = job_name) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name already exists.', MYSQL_ERRNO = 14261;
  END IF;
  SET job_id = IFNULL(job_id, UUID());
  INSERT INTO msdb.sysjobs (job_id, name, enabled, description, start_step_id, category_name, owner_login_name, notify_level_eventlog,
    delete_level, date_created, date_modified)
  VALUES (job_id, job_name, IFNULL(enabled, 1), description, IFNULL(start_step_id, 1), category_name, IFNULL(owner_login_name, 'sa'),
    IFNULL(notify_level_eventlog, 2), IFNULL(delete_level, 0), NOW(), NOW());
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_update_job(IN job_id CHAR(36), IN job_name VARCHAR(128), IN new_name VARCHAR(128), IN enabled INT,
  IN description VARCHAR(512), IN start_step_id INT, IN category_name VARCHAR(128), IN owner_login_name VARCHAR(128), OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  UPDATE msdb.sysjobs j SET j.name = IFNULL(new_name, j.name), j.enabled = IFNULL(enabled, j.enabled),
    j.description = IFNULL(description, j.description), j.start_step_id = IFNULL(start_step_id, j.start_step_id),
    j.category_name = IFNULL(category_name, j.category_name), j.owner_login_name = IFNULL(owner_login_name, j.owner_login_name),
    j.date_modified = NOW(), j.version_number = j.version_number + 1
  WHERE j.job_id = v_job;
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_add_jobstep(IN job_id CHAR(36), IN job_name VARCHAR(128), IN step_id INT, IN step_name VARCHAR(128),
  IN subsystem VARCHAR(40), IN command LONGTEXT, IN database_name VARCHAR(128), IN on_success_action INT, IN on_success_step_id INT,
  IN on_fail_action INT, IN on_fail_step_id INT, IN retry_attempts INT, IN retry_interval INT, IN output_file_name VARCHAR(200),
  IN flags INT, OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  INSERT INTO msdb.sysjobsteps (job_id, step_id, step_name, subsystem, command, database_name, on_success_action, on_success_step_id,
    on_fail_action, on_fail_step_id, retry_attempts, retry_interval, output_file_name, flags)
  VALUES (v_job, IFNULL(step_id, (SELECT IFNULL(MAX(s.step_id), 0) + 1 FROM msdb.sysjobsteps s WHERE s.job_id = v_job)), step_name,
    IFNULL(subsystem, 'TSQL'), command, database_name, IFNULL(on_success_action, 1), IFNULL(on_success_step_id, 0), IFNULL(on_fail_action, 2),
    IFNULL(on_fail_step_id, 0), IFNULL(retry_attempts, 0), IFNULL(retry_interval, 0), output_file_name, IFNULL(flags, 0));
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_add_schedule(IN schedule_name VARCHAR(128), IN enabled INT, IN freq_type INT, IN freq_interval INT,
  IN freq_subday_type INT, IN freq_subday_interval INT, IN freq_relative_interval INT, IN freq_recurrence_factor INT,
  IN active_start_date INT, IN active_end_date INT, IN active_start_time INT, IN active_end_time INT, INOUT schedule_id INT, OUT return_value INT)
BEGIN
  INSERT INTO msdb.sysschedules (schedule_uid, name, enabled, freq_type, freq_interval, freq_subday_type, freq_subday_interval,
    freq_relative_interval, freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time, date_created, date_modified)
  VALUES (UUID(), schedule_name, IFNULL(enabled, 1), IFNULL(freq_type, 1), IFNULL(freq_interval, 0), IFNULL(freq_subday_type, 0),
    IFNULL(freq_subday_interval, 0), IFNULL(freq_relative_interval, 0), IFNULL(freq_recurrence_factor, 0),
    IFNULL(active_start_date, DATE_FORMAT(NOW(), '%Y%m%d') + 0), IFNULL(active_end_date, 99991231), IFNULL(active_start_time, 0),
    IFNULL(active_end_time, 235959), NOW(), NOW());
  SET schedule_id = LAST_INSERT_ID();
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_attach_schedule(IN job_id CHAR(36), IN job_name VARCHAR(128), IN schedule_id INT, IN schedule_name VARCHAR(128),
  OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  DECLARE v_sch INT DEFAULT IFNULL(schedule_id, (SELECT MAX(s.schedule_id) FROM msdb.sysschedules s WHERE s.name = schedule_name));
  IF v_job IS NULL OR v_sch IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified job or schedule does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  INSERT INTO msdb.sysjobschedules (schedule_id, job_id, name, enabled)
  SELECT s.schedule_id, v_job, s.name, s.enabled FROM msdb.sysschedules s WHERE s.schedule_id = v_sch;
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_add_jobschedule(IN job_id CHAR(36), IN job_name VARCHAR(128), IN name VARCHAR(128), IN enabled INT,
  IN freq_type INT, IN freq_interval INT, IN freq_subday_type INT, IN freq_subday_interval INT, IN freq_relative_interval INT,
  IN freq_recurrence_factor INT, IN active_start_date INT, IN active_end_date INT, IN active_start_time INT, IN active_end_time INT,
  INOUT schedule_id INT, OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  DECLARE v_rv INT;
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  CALL msdb.sp_add_schedule(name, enabled, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval,
    freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time, schedule_id, v_rv);
  CALL msdb.sp_attach_schedule(v_job, NULL, schedule_id, NULL, v_rv);
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_add_jobserver(IN job_id CHAR(36), IN job_name VARCHAR(128), IN server_name VARCHAR(128), OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  INSERT INTO msdb.sysjobservers (job_id, server_id, server_name, enlist_date) VALUES (v_job, 0, IFNULL(server_name, '(local)'), NOW());
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_help_jobserver(IN job_id CHAR(36), IN job_name VARCHAR(128), IN show_last_run_details INT, OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  IF IFNULL(show_last_run_details, 0) = 1 THEN
    SELECT s.server_id, s.server_name, s.enlist_date, s.last_poll_date, s.last_run_date, s.last_run_time, s.last_run_duration,
      s.last_run_outcome, s.last_outcome_message FROM msdb.sysjobservers s WHERE s.job_id = v_job;
  ELSE
    SELECT s.server_id, s.server_name, s.enlist_date, s.last_poll_date FROM msdb.sysjobservers s WHERE s.job_id = v_job;
  END IF;
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_delete_job(IN job_id CHAR(36), IN job_name VARCHAR(128), OUT return_value INT)
BEGIN
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  DELETE s FROM msdb.sysschedules s JOIN msdb.sysjobschedules js ON js.schedule_id = s.schedule_id
    WHERE js.job_id = v_job AND NOT EXISTS (SELECT 1 FROM msdb.sysjobschedules o WHERE o.schedule_id = s.schedule_id AND o.job_id <> v_job);
  DELETE FROM msdb.sysjobschedules WHERE sysjobschedules.job_id = v_job;
  DELETE FROM msdb.sysjobservers WHERE sysjobservers.job_id = v_job;
  DELETE FROM msdb.sysjobsteps WHERE sysjobsteps.job_id = v_job;
  DELETE FROM msdb.sysjobhistory WHERE sysjobhistory.job_id = v_job;
  DELETE FROM msdb.sysjobs WHERE sysjobs.job_id = v_job;
  SET return_value = 0;
END
-- go
CREATE OR REPLACE PROCEDURE msdb.sp_start_job(IN job_id CHAR(36), IN job_name VARCHAR(128), OUT return_value INT)
BEGIN
  -- Runs the job's steps in order: TSQL steps are run by MariaDB; a step of another subsystem
  -- (CmdExec, SSIS, DTS) cannot be run here and fails with that message.
  DECLARE v_job CHAR(36) DEFAULT msdb.fn_job_id(job_id, job_name);
  DECLARE v_step INT;
  DECLARE v_sub VARCHAR(40);
  DECLARE v_cmd LONGTEXT;
  DECLARE v_name VARCHAR(128);
  DECLARE v_ok INT;
  DECLARE v_msg VARCHAR(4000);
  DECLARE v_date INT;
  DECLARE v_time INT;
  DECLARE v_jobok INT DEFAULT 1;
  DECLARE v_jobmsg VARCHAR(4000) DEFAULT 'The job succeeded.';
  IF v_job IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The specified @job_name does not exist.', MYSQL_ERRNO = 14262;
  END IF;
  SET v_date = DATE_FORMAT(NOW(), '%Y%m%d') + 0, v_time = DATE_FORMAT(NOW(), '%H%i%s') + 0;
  SELECT j.start_step_id INTO v_step FROM msdb.sysjobs j WHERE j.job_id = v_job;
  steps: WHILE v_step > 0 DO
    SET v_sub = NULL;
    SELECT s.subsystem, s.command, s.step_name INTO v_sub, v_cmd, v_name FROM msdb.sysjobsteps s WHERE s.job_id = v_job AND s.step_id = v_step;
    IF v_sub IS NULL THEN LEAVE steps; END IF;
    SET v_ok = 1, v_msg = 'The step succeeded.';
    IF v_sub = 'TSQL' THEN
      BEGIN
        DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN GET DIAGNOSTICS CONDITION 1 v_msg = MESSAGE_TEXT; SET v_ok = 0; END;
        SET @msdb_step_sql = v_cmd;
        PREPARE msdb_step FROM @msdb_step_sql;
        EXECUTE msdb_step;
        DEALLOCATE PREPARE msdb_step;
      END;
    ELSE
      SET v_ok = 0, v_msg = CONCAT('The step ''', v_name, ''' of subsystem ', v_sub, ' cannot be run by this SQL Server stand-in.');
    END IF;
    INSERT INTO msdb.sysjobhistory (job_id, step_id, step_name, message, run_status, run_date, run_time, server)
      VALUES (v_job, v_step, v_name, v_msg, v_ok, v_date, v_time, @@hostname);
    UPDATE msdb.sysjobsteps s SET s.last_run_outcome = v_ok, s.last_run_date = v_date, s.last_run_time = v_time WHERE s.job_id = v_job AND s.step_id = v_step;
    SELECT CASE WHEN v_ok = 1 THEN IF(s.on_success_action = 3, v_step + 1, IF(s.on_success_action = 4, s.on_success_step_id, 0))
                ELSE IF(s.on_fail_action = 3, v_step + 1, IF(s.on_fail_action = 4, s.on_fail_step_id, 0)) END
      INTO v_step FROM msdb.sysjobsteps s WHERE s.job_id = v_job AND s.step_id = v_step;
    IF v_ok = 0 THEN SET v_jobok = 0, v_jobmsg = CONCAT('The job failed. ', v_msg); END IF;
  END WHILE;
  INSERT INTO msdb.sysjobhistory (job_id, step_id, step_name, message, run_status, run_date, run_time, server)
    VALUES (v_job, 0, '(Job outcome)', v_jobmsg, v_jobok, v_date, v_time, @@hostname);
  UPDATE msdb.sysjobservers s SET s.last_run_outcome = v_jobok, s.last_outcome_message = v_jobmsg, s.last_run_date = v_date,
    s.last_run_time = v_time, s.last_poll_date = NOW() WHERE s.job_id = v_job;
  SET return_value = 0;
END
-- go
CREATE TABLE IF NOT EXISTS msdb.sysdtspackages90 LIKE msdb.sysssispackages
