-- The database of the dispatch job list; safe to run again.
CREATE DATABASE IF NOT EXISTS RENRILIACargo CHARACTER SET utf8mb4;
USE RENRILIACargo;

CREATE TABLE IF NOT EXISTS PublicJob (
  PublicJobID VARCHAR(20) NOT NULL PRIMARY KEY,
  PublicStatusID VARCHAR(10) NOT NULL DEFAULT 'Normal',
  TransitTypeID VARCHAR(10) NOT NULL,
  JobModeID VARCHAR(10) NOT NULL
);

CREATE TABLE IF NOT EXISTS Job (
  JobID INT AUTO_INCREMENT PRIMARY KEY,
  PublicJobID VARCHAR(20) NOT NULL,
  TransitTypeID VARCHAR(10) NOT NULL,
  JobModeID VARCHAR(10) NOT NULL
);

CREATE TABLE IF NOT EXISTS ExceptionLog (
  id INT AUTO_INCREMENT PRIMARY KEY,
  time DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  text TEXT NOT NULL
);

-- The program builds its conditions with quotes doubled; backslashes stay plain text, as on the original server.
SET sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES');
DELIMITER //
CREATE OR REPLACE PROCEDURE GetFPublicJobList(IN queryCondition TEXT)
BEGIN
  SET @sql = CONCAT('SELECT PublicJobID, PublicStatusID, TransitTypeID, JobModeID FROM PublicJob WHERE PublicStatusID<>''Disable'' AND (', queryCondition, ')');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //
DELIMITER ;

CREATE USER IF NOT EXISTS 'renrilia'@'localhost' IDENTIFIED BY 'renrilia';
GRANT ALL PRIVILEGES ON RENRILIACargo.* TO 'renrilia'@'localhost';
