-- InfoSendSystem for the SQL Server stand-in (MariaDB): the tables the pages read and the
-- package dbo with the functions they call. Loading it again keeps the data.
SET sql_mode = 'ORACLE,MSSQL';
CREATE DATABASE IF NOT EXISTS InfoSendSystem CHARACTER SET utf8mb4;
USE InfoSendSystem;
CREATE TABLE IF NOT EXISTS channel (id int PRIMARY KEY, fatherid int, name varchar(100));
CREATE TABLE IF NOT EXISTS department (id int PRIMARY KEY, fatherId int, Name varchar(100), depth int);
CREATE TABLE IF NOT EXISTS document (id int PRIMARY KEY, chanid int, deptid int, ChanName varchar(100),
  title varchar(500), keywords varchar(500), publisher varchar(100), field6 varchar(100), times datetime, pubtime datetime);
CREATE TABLE IF NOT EXISTS template02 (id int PRIMARY KEY, Field4 varchar(200), Field5 varchar(200), Field6 text,
  Field7 text, Field8 varchar(50), Field9 varchar(50), Field10 varchar(50));
CREATE TABLE IF NOT EXISTS documentaccessory (id int AUTO_INCREMENT PRIMARY KEY, fatherid int, filename varchar(200),
  showname varchar(200), relpath varchar(200), edittype int);
DELIMITER //
CREATE OR REPLACE PACKAGE dbo AS
  FUNCTION getFullChannelName(chanid int) RETURN varchar;
  FUNCTION getFullCateGory(chanid int) RETURN varchar;
END;
//
CREATE OR REPLACE PACKAGE BODY dbo AS
  -- the channel's names from the top channel down, joined by sep
  FUNCTION fullPath(chanid int, sep varchar) RETURN varchar AS
    path varchar(2000);
    cur int := chanid;
    n varchar(100);
  BEGIN
    LOOP
      SELECT name, fatherid INTO n, cur FROM channel WHERE id = cur;
      path := CASE WHEN path IS NULL THEN n ELSE n || sep || path END;
    END LOOP;
  EXCEPTION WHEN NO_DATA_FOUND THEN RETURN path;
  END;
  FUNCTION getFullChannelName(chanid int) RETURN varchar AS BEGIN RETURN fullPath(chanid, '>'); END;
  FUNCTION getFullCateGory(chanid int) RETURN varchar AS BEGIN RETURN fullPath(chanid, '/'); END;
END;
//
DELIMITER ;
