-- The program's database, in MariaDB's dialect. Login.aspx creates the database "exbace" on the
-- first visit and runs this script against it (through SQLCMD.exe).
USE exbace;

CREATE TABLE tblVersion (
  Version varchar(20) NOT NULL PRIMARY KEY,
  Flag int NULL DEFAULT 0
);

CREATE TABLE tblCompany (
  uCompID uuid NOT NULL PRIMARY KEY,
  sCompanyId varchar(50) NOT NULL UNIQUE,
  sCompanyName varchar(200),
  sPhone varchar(50),
  sMobile varchar(50),
  sEmail varchar(100),
  sOfficeNo varchar(50),
  sBuildingName varchar(200),
  sBuildingNo varchar(50),
  sArea varchar(200),
  nCityID int,
  nStateID int,
  nCountryID int,
  sPIN varchar(20),
  FID varchar(50),
  MID varchar(50),
  CompanyType varchar(50),
  dCreatedDate datetime
);

CREATE TABLE tblUser (
  nUserId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  sLoginId varchar(50) NOT NULL,
  sPassword varchar(100) NOT NULL,
  sUserFirstName varchar(100),
  sUserLastName varchar(100),
  sEmail varchar(100),
  sMobile varchar(50),
  nScrQestionId int,
  sScrAnswer varchar(200)
);

CREATE TABLE tblLoginHistory (
  nLoginHistoryId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nUserID int NOT NULL,
  sIPAddress varchar(50),
  dLoginTime datetime,
  dLogoutTime datetime NULL,
  sLastPageName varchar(200)
);

CREATE TABLE tblContactDetails (
  uCompID uuid NOT NULL,
  sItemName varchar(50) NOT NULL,
  sItemValue varchar(500),
  PRIMARY KEY (uCompID, sItemName)
);

CREATE TABLE tblLastInformation (
  nLoginId int NOT NULL PRIMARY KEY,
  nLastClientId int NULL,
  sFInYear varchar(20) NULL,
  nIsConsolidate int NULL,
  dLastChangeDate datetime NOT NULL
);

CREATE TABLE tblState (
  nStateID int NOT NULL PRIMARY KEY,
  nCountryID int NOT NULL,
  sStateName varchar(100) NOT NULL
);

CREATE TABLE tblCity (
  nCityID int NOT NULL PRIMARY KEY,
  nStateID int NOT NULL,
  sCityName varchar(100) NOT NULL
);

INSERT INTO tblState (nStateID, nCountryID, sStateName) VALUES
  (1, 1, 'Delhi'), (2, 1, 'Gujarat'), (3, 1, 'Karnataka'), (4, 1, 'Maharashtra'),
  (5, 1, 'Tamil Nadu'), (6, 1, 'Uttar Pradesh'), (7, 1, 'West Bengal');

INSERT INTO tblCity (nCityID, nStateID, sCityName) VALUES
  (1, 1, 'New Delhi'),
  (2, 2, 'Ahmedabad'), (3, 2, 'Surat'), (4, 2, 'Vadodara'),
  (5, 3, 'Bengaluru'), (6, 3, 'Mysuru'),
  (7, 4, 'Mumbai'), (8, 4, 'Pune'), (9, 4, 'Nagpur'),
  (10, 5, 'Chennai'), (11, 5, 'Coimbatore'),
  (12, 6, 'Lucknow'), (13, 6, 'Kanpur'), (14, 6, 'Noida'),
  (15, 7, 'Kolkata'), (16, 7, 'Howrah');

CREATE TABLE tblClientMaster (
  nClientId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  sClientCode varchar(50),
  sCIN varchar(50),
  sCompanyName varchar(200),
  sAddress1 varchar(200),
  sAddress2 varchar(200),
  nCountryId int NOT NULL DEFAULT 0,
  nStateId int NOT NULL DEFAULT 0,
  sCityName varchar(100),
  nDistrictId int NOT NULL DEFAULT 0,
  sPinCode varchar(20),
  sEmailId varchar(100),
  sPermanentAccountNo varchar(20),
  nTaxonomyId int NOT NULL DEFAULT 0,
  nCompanyType int NOT NULL DEFAULT 0,
  nStatus int NOT NULL DEFAULT 1,
  nTypeofCompany int NOT NULL DEFAULT 0,
  nHavingShareCapital int NOT NULL DEFAULT 0,
  nClassofCompany int NOT NULL DEFAULT 0,
  dDateofIncorporation datetime NOT NULL DEFAULT '1900-01-01'
);

CREATE TABLE tblClientDetail (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nPId int NOT NULL,
  sCinNumber varchar(50),
  sCompName varchar(200)
);

CREATE VIEW vwClientMaster AS
  SELECT nClientId, uCompID, sClientCode, sCIN, sCompanyName, nCompanyType, nStatus FROM tblClientMaster;

-- The program's menu. A page that works on a client (bNeedClient) is disabled while none is
-- selected.
CREATE TABLE tblMenu (
  nMenuId int NOT NULL PRIMARY KEY,
  nParentId int NULL,
  sMenuName varchar(100) NOT NULL,
  sUrlPath varchar(200) NOT NULL DEFAULT '',
  bNeedClient int NOT NULL DEFAULT 0,
  nOrder int NOT NULL DEFAULT 0
);

-- Favourite pages of each user; nUserId 0 marks a favourite of every user.
CREATE TABLE tblFavorites (
  nUserId int NOT NULL,
  nMenuId int NOT NULL,
  PRIMARY KEY (nUserId, nMenuId)
);

-- The messages Mesage.aspx shows for each MessageId.
CREATE TABLE tblMessages (
  sMessageId varchar(100) NOT NULL PRIMARY KEY,
  sMessage varchar(500) NOT NULL
);

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (1, NULL, 'Home', '~/Forms/Home.aspx', 0, 1),
  (2, NULL, 'Settings', '', 0, 2),
  (3, 2, 'Change Password', '~/Forms/frmChangePassword.aspx', 0, 1);

INSERT INTO tblFavorites (nUserId, nMenuId) VALUES (0, 1), (0, 3);

INSERT INTO tblMessages (sMessageId, sMessage) VALUES
  ('Registration', 'This feature is not available in your edition. Please register the product to use it.'),
  ('AccessPermission', 'The program has no permission to write to its folder. Grant the permission and try again.'),
  ('NoRights', 'You have no rights for this page.'),
  ('Insert', 'You have no rights to add records here.'),
  ('Edit', 'You have no rights to modify records here.'),
  ('Delete', 'You have no rights to delete records here.'),
  ('Invalid', 'Invalid request.'),
  ('companyuse', 'This company is in use and cannot be deleted.'),
  ('notinsaas', 'This feature is not available in the online edition.'),
  ('wrong XML file selected or Tag is not valid of this XML!', 'Wrong XML file selected, or a tag of this XML is not valid.');

DELIMITER //

-- Companies and their logins. Columns are always named through their table's alias, since a
-- bare name means the parameter of the same name.
CREATE PROCEDURE spSignUp(
  Action varchar(50), sCompanyId varchar(50), sCompanyName varchar(200),
  sUserFirstName varchar(100), sUserLastName varchar(100), sPhone varchar(50),
  sMobile varchar(50), sEmail varchar(100), sOfficeNo varchar(50), sBuildingName varchar(200),
  sBuildingNo varchar(50), sArea varchar(200), nCityID int, nStateID int, nCountryID int,
  sPIN varchar(20), sLoginId varchar(50), sPassword varchar(100), nScrQestionId int,
  sScrAnswer varchar(200), FID varchar(50), CompanyType varchar(50), MID varchar(50),
  uCompID uuid, nUserId int)
BEGIN
  DECLARE uNewCompID uuid;
  IF Action = 'CheckAvailability' OR Action = 'GetCompanyId' THEN
    SELECT c.uCompID FROM tblCompany c WHERE c.sCompanyId = sCompanyId;
  ELSEIF Action = 'GetUserId' THEN
    SELECT u.nUserId FROM tblUser u JOIN tblCompany c ON c.uCompID = u.uCompID
    WHERE c.sCompanyId = sCompanyId AND u.sLoginId = sLoginId;
  ELSEIF Action = 'CheckValidUser' THEN
    SELECT u.nUserId FROM tblUser u JOIN tblCompany c ON c.uCompID = u.uCompID
    WHERE c.sCompanyId = sCompanyId AND u.sLoginId = sLoginId AND u.sPassword = BINARY sPassword;
  ELSEIF Action = 'GetCompanyName' THEN
    SELECT c.sCompanyName FROM tblCompany c WHERE c.uCompID = uCompID;
  ELSEIF Action = 'GetUser' THEN
    SELECT TRIM(CONCAT(IFNULL(u.sUserFirstName, ''), ' ', IFNULL(u.sUserLastName, '')))
    FROM tblUser u WHERE u.uCompID = uCompID AND u.nUserId = nUserId;
  ELSEIF Action = 'Save' THEN
    SET uNewCompID = UUID();
    INSERT INTO tblCompany (uCompID, sCompanyId, sCompanyName, sPhone, sMobile, sEmail, sOfficeNo,
      sBuildingName, sBuildingNo, sArea, nCityID, nStateID, nCountryID, sPIN, FID, MID,
      CompanyType, dCreatedDate)
    VALUES (uNewCompID, sCompanyId, sCompanyName, sPhone, sMobile, sEmail, sOfficeNo,
      sBuildingName, sBuildingNo, sArea, nCityID, nStateID, nCountryID, sPIN, FID, MID,
      CompanyType, NOW());
    INSERT INTO tblUser (uCompID, sLoginId, sPassword, sUserFirstName, sUserLastName, sEmail,
      sMobile, nScrQestionId, sScrAnswer)
    VALUES (uNewCompID, sLoginId, sPassword, sUserFirstName, sUserLastName, sEmail,
      sMobile, nScrQestionId, sScrAnswer);
  END IF;
END //

-- The company's stored settings, such as its registration key ("RegKey").
CREATE PROCEDURE spContactDetails(Action varchar(50), uCompID uuid, sItemName varchar(50),
  sItemValue varchar(500))
BEGIN
  IF Action = 'Get' THEN
    SELECT t.sItemName, t.sItemValue FROM tblContactDetails t
    WHERE t.uCompID = uCompID AND t.sItemName = sItemName;
  END IF;
END //

-- Logins and logouts of the users.
CREATE PROCEDURE spLoginHistory(Action varchar(50), nUserID int, sIPAddress varchar(50),
  sLastPageName varchar(200), nLoginHistoryId int)
BEGIN
  IF Action = 'Login' THEN
    INSERT INTO tblLoginHistory (nUserID, sIPAddress, dLoginTime) VALUES (nUserID, sIPAddress, NOW());
    SELECT LAST_INSERT_ID() AS nLoginHistoryId;
  ELSEIF Action = 'Logout' OR Action = 'LogoutUserWithUserId' THEN
    UPDATE tblLoginHistory h SET h.dLogoutTime = NOW()
    WHERE h.nUserID = nUserID AND h.dLogoutTime IS NULL;
  ELSEIF Action = 'SetLastPage' THEN
    UPDATE tblLoginHistory h SET h.sLastPageName = sLastPageName
    WHERE h.nUserID = nUserID AND (h.nLoginHistoryId = nLoginHistoryId
      OR (nLoginHistoryId IS NULL AND h.dLogoutTime IS NULL));
  ELSEIF Action = 'CheckAlreadyLogin' THEN
    SELECT h.nLoginHistoryId FROM tblLoginHistory h
    WHERE h.nUserID = nUserID AND h.dLogoutTime IS NULL;
  END IF;
END //

-- The program's lists: states of a country, cities of a state.
CREATE PROCEDURE spFillControl(Action varchar(50), nCountryID int, nStateID int)
BEGIN
  IF Action = 'States' THEN
    SELECT s.nStateID AS nId, s.sStateName AS sName FROM tblState s
    WHERE s.nCountryID = nCountryID ORDER BY s.sStateName;
  ELSEIF Action = 'Cities' THEN
    SELECT c.nCityID AS nId, c.sCityName AS sName FROM tblCity c
    WHERE c.nStateID = nStateID ORDER BY c.sCityName;
  END IF;
END //

-- The menu, and the favourites of a user. nDisplayMode is 0 for a page that needs a client
-- while none is selected (nClientId -1).
CREATE PROCEDURE spMenu(Action varchar(50), nUserId int, nClientId int)
BEGIN
  IF Action = 'Menu' THEN
    SELECT m.nMenuId, m.nParentId, m.sMenuName, m.sUrlPath,
      CASE WHEN m.bNeedClient = 1 AND nClientId = -1 THEN 0 ELSE 1 END AS nDisplayMode
    FROM tblMenu m ORDER BY m.nParentId IS NOT NULL, m.nParentId, m.nOrder;
  ELSEIF Action = 'Favorites' THEN
    SELECT DISTINCT m.nMenuId, m.sMenuName, m.sUrlPath, '_self' AS DisplayTarget,
      CASE WHEN m.bNeedClient = 1 AND nClientId = -1 THEN 0 ELSE 1 END AS nDisplayMode, m.nOrder
    FROM tblFavorites f JOIN tblMenu m ON m.nMenuId = f.nMenuId
    WHERE f.nUserId = nUserId OR f.nUserId = 0 ORDER BY m.nOrder, m.nMenuId;
  END IF;
END //

CREATE PROCEDURE spMessage(Action varchar(50), sMessageId varchar(100))
BEGIN
  IF Action = 'Get' THEN
    SELECT m.sMessage FROM tblMessages m WHERE m.sMessageId = sMessageId;
  END IF;
END //

-- Checks and changes a user's password.
CREATE PROCEDURE spForgetPassword(Action varchar(50), uCompID uuid, nUserId int, sPassword varchar(100))
BEGIN
  IF Action = 'CheckPassword' THEN
    SELECT u.nUserId FROM tblUser u
    WHERE u.uCompID = uCompID AND u.nUserId = nUserId AND u.sPassword = BINARY sPassword;
  ELSEIF Action = 'UpdatePassword' THEN
    UPDATE tblUser u SET u.sPassword = sPassword WHERE u.uCompID = uCompID AND u.nUserId = nUserId;
  END IF;
END //

DELIMITER ;

-- Directors and auditors
-- The directors of a client, one row per director and financial year; the auditors of a company.
CREATE TABLE tblDirectorMaster (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  nClientId int NOT NULL,
  nUserId int NOT NULL DEFAULT 0,
  sFinYear varchar(20) NOT NULL,
  DIN varchar(20),
  DirectorFirstName varchar(100),
  DirectorMiddleName varchar(100),
  DirectorLastName varchar(100),
  DOB datetime NULL,
  Designation varchar(100),
  Qualification varchar(100)
);

CREATE TABLE tblAuditorMaster (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  MembershipNo varchar(50),
  AuditorName varchar(200),
  NameOfAuditFirm varchar(200),
  PAN varchar(20),
  AddressAuditor varchar(500)
);

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (101, 80, 'Directors', '~/Forms/DirectorMaster.aspx', 1, 3),
  (102, 80, 'Auditors', '~/Forms/AuditorMaster.aspx', 1, 4);

-- Users, groups and their rights
-- A group's users, its rights (nAllow 1 allowed, 0 refused; no row: not set), the clients it
-- may work on (nClientId 0: all) and its access to the pages that work on a client (nAccess 1
-- read, 2 edit). tblAdminMenuClient: the administration menu rows of each admin user.
CREATE TABLE tblGroup (
  nGroupId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  sGroupName varchar(100) NOT NULL,
  sGroupDesc varchar(500)
);

CREATE TABLE tblUserGroup (
  nUserId int NOT NULL,
  nGroupId int NOT NULL,
  PRIMARY KEY (nUserId, nGroupId)
);

CREATE TABLE tblRights (
  nRightId int NOT NULL PRIMARY KEY,
  sRightName varchar(100) NOT NULL
);

CREATE TABLE tblGroupRights (
  nGroupId int NOT NULL,
  nRightId int NOT NULL,
  nAllow int NOT NULL,
  PRIMARY KEY (nGroupId, nRightId)
);

CREATE TABLE tblGroupClient (
  nGroupId int NOT NULL,
  nClientId int NOT NULL,
  PRIMARY KEY (nGroupId, nClientId)
);

CREATE TABLE tblGroupMenu (
  nGroupId int NOT NULL,
  nMenuId int NOT NULL,
  nAccess int NOT NULL,
  PRIMARY KEY (nGroupId, nMenuId)
);

CREATE TABLE tblAdminMenuClient (
  nUserID int NOT NULL,
  nMenuId int NOT NULL,
  PRIMARY KEY (nUserID, nMenuId)
);

INSERT INTO tblRights (nRightId, sRightName) VALUES
  (1, 'Create User'), (2, 'Modify User'), (3, 'Delete User'), (4, 'Create Group'),
  (5, 'Create Company'), (6, 'Modify Company'), (7, 'Delete Company'),
  (8, 'Data Import from other Company');

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (901, 2, 'Users', '~/Forms/frmViewUsers.aspx', 0, 901),
  (902, 2, 'Add User', '~/Forms/frmAddNewUser.aspx', 0, 902);

DELIMITER //

-- The logins of a company and the groups each belongs to.
CREATE PROCEDURE spUser(Action varchar(50), uCompID uuid, nUserId int, sLoginId varchar(50),
  sPassword varchar(100), sUserFirstName varchar(100), sUserLastName varchar(100),
  sGroupName varchar(100))
BEGIN
  IF Action = 'CheckAvailability' THEN
    SELECT u.nUserId FROM tblUser u WHERE u.uCompID = uCompID AND u.sLoginId = sLoginId;
  ELSEIF Action = 'Save' THEN
    INSERT INTO tblUser (uCompID, sLoginId, sPassword, sUserFirstName, sUserLastName)
    VALUES (uCompID, sLoginId, sPassword, sUserFirstName, sUserLastName);
    SELECT LAST_INSERT_ID() AS nUserId;
  ELSEIF Action = 'Update' THEN
    UPDATE tblUser u SET u.sLoginId = sLoginId, u.sPassword = sPassword,
      u.sUserFirstName = sUserFirstName, u.sUserLastName = sUserLastName
    WHERE u.uCompID = uCompID AND u.nUserId = nUserId;
    DELETE FROM tblUserGroup WHERE tblUserGroup.nUserId = nUserId;
  ELSEIF Action = 'AddGroup' THEN
    INSERT INTO tblUserGroup (nUserId, nGroupId)
    SELECT nUserId, g.nGroupId FROM tblGroup g WHERE g.uCompID = uCompID AND g.sGroupName = sGroupName;
  ELSEIF Action = 'Get' THEN
    SELECT u.sLoginId, u.sPassword, u.sUserFirstName, u.sUserLastName FROM tblUser u
    WHERE u.nUserId = nUserId AND (uCompID IS NULL OR u.uCompID = uCompID);
  ELSEIF Action = 'List' THEN
    SELECT u.nUserId, u.sLoginId, u.sUserFirstName, u.sUserLastName FROM tblUser u
    WHERE u.uCompID = uCompID ORDER BY u.sLoginId;
  ELSEIF Action = 'Delete' THEN
    DELETE FROM tblUserGroup WHERE tblUserGroup.nUserId = nUserId;
    DELETE FROM tblUser WHERE tblUser.nUserId = nUserId;
  END IF;
END //

-- Groups, their users and permissions; a user's rights.
CREATE PROCEDURE spGroupPermission(Action varchar(50), uCompID uuid, nGroupId int, nUserId int,
  sGroupName varchar(100), sGroupDesc varchar(500), sLoginId varchar(50), sRightName varchar(100),
  nId int, nValue int)
BEGIN
  IF Action = 'UserRights' THEN
    SELECT MAX(gr.nAllow) AS nAllow FROM tblUserGroup ug
    JOIN tblGroupRights gr ON gr.nGroupId = ug.nGroupId
    JOIN tblRights r ON r.nRightId = gr.nRightId
    WHERE ug.nUserId = nUserId AND r.sRightName = sRightName;
  ELSEIF Action = 'GroupExist' THEN
    SELECT g.nGroupId FROM tblGroup g WHERE g.uCompID = uCompID AND g.sGroupName = sGroupName
      AND (nGroupId IS NULL OR g.nGroupId <> nGroupId);
  ELSEIF Action = 'Get' THEN
    SELECT g.sGroupName, g.sGroupDesc FROM tblGroup g WHERE g.uCompID = uCompID AND g.nGroupId = nGroupId;
  ELSEIF Action = 'Save' THEN
    INSERT INTO tblGroup (uCompID, sGroupName, sGroupDesc) VALUES (uCompID, sGroupName, sGroupDesc);
    SELECT LAST_INSERT_ID() AS nGroupId;
  ELSEIF Action = 'Update' THEN
    UPDATE tblGroup g SET g.sGroupName = sGroupName, g.sGroupDesc = sGroupDesc
    WHERE g.uCompID = uCompID AND g.nGroupId = nGroupId;
    DELETE FROM tblUserGroup WHERE tblUserGroup.nGroupId = nGroupId;
    DELETE FROM tblGroupRights WHERE tblGroupRights.nGroupId = nGroupId;
    DELETE FROM tblGroupClient WHERE tblGroupClient.nGroupId = nGroupId;
    DELETE FROM tblGroupMenu WHERE tblGroupMenu.nGroupId = nGroupId;
  ELSEIF Action = 'AddUser' THEN
    INSERT INTO tblUserGroup (nUserId, nGroupId)
    SELECT u.nUserId, nGroupId FROM tblUser u WHERE u.uCompID = uCompID AND u.sLoginId = sLoginId;
  ELSEIF Action = 'AddRight' THEN
    INSERT INTO tblGroupRights (nGroupId, nRightId, nAllow) VALUES (nGroupId, nId, nValue);
  ELSEIF Action = 'AddClient' THEN
    INSERT INTO tblGroupClient (nGroupId, nClientId) VALUES (nGroupId, nId);
  ELSEIF Action = 'AddMenu' THEN
    INSERT INTO tblGroupMenu (nGroupId, nMenuId, nAccess) VALUES (nGroupId, nId, nValue);
  ELSEIF Action = 'Groups' THEN
    SELECT g.nGroupId, g.sGroupName FROM tblGroup g WHERE g.uCompID = uCompID
      AND (nUserId IS NULL OR g.nGroupId IN (SELECT ug.nGroupId FROM tblUserGroup ug WHERE ug.nUserId = nUserId))
    ORDER BY g.sGroupName;
  ELSEIF Action = 'Users' THEN
    SELECT u.nUserId, u.sLoginId FROM tblUser u WHERE u.uCompID = uCompID
      AND (nGroupId IS NULL OR u.nUserId IN (SELECT ug.nUserId FROM tblUserGroup ug WHERE ug.nGroupId = nGroupId))
    ORDER BY u.sLoginId;
  ELSEIF Action = 'Rights' THEN
    SELECT r.nRightId, r.sRightName, IFNULL(gr.nAllow = 1, 0) AS bAllow, IFNULL(gr.nAllow = 0, 0) AS bDeny
    FROM tblRights r LEFT JOIN tblGroupRights gr ON gr.nRightId = r.nRightId AND gr.nGroupId = nGroupId
    ORDER BY r.nRightId;
  ELSEIF Action = 'Clients' THEN
    SELECT c.nClientId, c.sClientCode, c.sCompanyName, c.sCIN,
      EXISTS (SELECT 1 FROM tblGroupClient gc WHERE gc.nGroupId = nGroupId AND gc.nClientId = c.nClientId) AS bCheck
    FROM (SELECT 0 AS nClientId, '' AS sClientCode, '' AS sCompanyName, '' AS sCIN
      UNION ALL SELECT m.nClientId, m.sClientCode, m.sCompanyName, m.sCIN FROM tblClientMaster m
      WHERE m.uCompID = uCompID AND m.nStatus = 1) c
    ORDER BY c.nClientId;
  ELSEIF Action = 'Menus' THEN
    SELECT m.nMenuId, m.sMenuName, IFNULL(gm.nAccess = 1, 0) AS bRead, IFNULL(gm.nAccess = 2, 0) AS bEdit
    FROM tblMenu m LEFT JOIN tblGroupMenu gm ON gm.nMenuId = m.nMenuId AND gm.nGroupId = nGroupId
    WHERE m.bNeedClient = 1 ORDER BY m.nOrder;
  END IF;
END //

DELIMITER ;

-- Backup and restore, mail configurations, the admin frame, the company sign-up and the CMS pages
CREATE TABLE tblCountry (
  nCountryID int NOT NULL PRIMARY KEY,
  sCountryName varchar(100) NOT NULL
);

INSERT INTO tblCountry (nCountryID, sCountryName) VALUES (1, 'India');

CREATE TABLE tblSecretQuestion (
  nScrQestionId int NOT NULL PRIMARY KEY,
  sQuestion varchar(200) NOT NULL
);

INSERT INTO tblSecretQuestion (nScrQestionId, sQuestion) VALUES
  (1, 'What is your mother''s maiden name?'), (2, 'What was the name of your first school?'),
  (3, 'What is the name of your first pet?');

-- The mail servers a company sends its mail through.
CREATE TABLE tblMailConfig (
  nMailConfigId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  sSmtpServer varchar(100),
  nPort int,
  sFromEmail varchar(100),
  sUserName varchar(100),
  sPassword varchar(100)
);

-- Advertisement images of the companies (the files are in ~/CMS/Image/).
CREATE TABLE tblAdvertise (
  nAdvertiseId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sCompanyId varchar(50),
  sImageName varchar(200),
  sImageDes varchar(200)
);

-- The administration's pages, and those each of its users may open.
CREATE TABLE tblAdminMenu (
  nMenuId int NOT NULL PRIMARY KEY,
  sUrlPath varchar(200) NOT NULL
);

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (1401, 2, 'Backup', '~/Forms/BackupRestore.aspx?Type=Backup', 0, 14),
  (1402, 2, 'Restore', '~/Forms/BackupRestore.aspx?Type=Restore', 0, 15),
  (1403, 2, 'Mail Configurations', '~/Forms/FrmMailConfigrationView.aspx', 0, 16);

DELIMITER //

CREATE PROCEDURE spMailConfig(Action varchar(50), uCompID uuid, nMailConfigId int)
BEGIN
  IF Action = 'GetByCompany' THEN
    SELECT m.nMailConfigId, m.sSmtpServer, m.nPort, m.sFromEmail, m.sUserName FROM tblMailConfig m
    WHERE m.uCompID = uCompID ORDER BY m.nMailConfigId;
  ELSEIF Action = 'Delete' THEN
    DELETE FROM tblMailConfig WHERE tblMailConfig.nMailConfigId = nMailConfigId;
  END IF;
END //

-- Companies added in the CMS: by the ids of their city, state and country ('Save'), or by
-- their names, answering 1 when added and -1 when the company id is taken ('Insert').
CREATE PROCEDURE spNewCompany(Action varchar(50), sCompanyId varchar(50), sCompanyName varchar(200),
  sOfficeNo varchar(50), sBuildingName varchar(200), sBuildingNo varchar(50), sArea varchar(200),
  nCityID int, nStateID int, nCountryID int, sCountry varchar(100), sState varchar(100),
  sCity varchar(100), sPIN varchar(20), sCreatedBy varchar(50))
BEGIN
  IF Action = 'Save' THEN
    INSERT INTO tblCompany (uCompID, sCompanyId, sCompanyName, sBuildingName, sBuildingNo, sArea,
      nCityID, nStateID, nCountryID, sPIN, dCreatedDate)
    VALUES (UUID(), sCompanyId, sCompanyName, sBuildingName, sBuildingNo, sArea,
      nCityID, nStateID, nCountryID, sPIN, NOW());
  ELSEIF Action = 'Insert' THEN
    IF EXISTS (SELECT 1 FROM tblCompany c WHERE c.sCompanyId = sCompanyId) THEN
      SELECT -1;
    ELSE
      INSERT INTO tblCompany (uCompID, sCompanyId, sCompanyName, sOfficeNo, sBuildingName,
        sBuildingNo, sArea, nCityID, nStateID, nCountryID, sPIN, dCreatedDate)
      VALUES (UUID(), sCompanyId, sCompanyName, sOfficeNo, sBuildingName, sBuildingNo, sArea,
        (SELECT t.nCityID FROM tblCity t WHERE t.sCityName = sCity LIMIT 1),
        (SELECT t.nStateID FROM tblState t WHERE t.sStateName = sState LIMIT 1),
        (SELECT t.nCountryID FROM tblCountry t WHERE t.sCountryName = sCountry LIMIT 1),
        sPIN, NOW());
      SELECT 1;
    END IF;
  END IF;
END //

-- The administration's check of a page for one of its users.
CREATE PROCEDURE spAdminLogin(Action varchar(50), sUrlPath varchar(200), nUserID int)
BEGIN
  IF Action = 'CheckPermission' THEN
    SELECT EXISTS (SELECT 1 FROM tblAdminMenuClient c JOIN tblAdminMenu m ON m.nMenuId = c.nMenuId
      WHERE c.nUserID = nUserID AND m.sUrlPath = sUrlPath) AS IsCheck;
  END IF;
END //

DELIMITER ;

-- Taxonomies, their plans and features, and plans given to companies. A deleted taxonomy, plan
-- or company's plan keeps its row with nStatus 0.
CREATE TABLE tblTaxonomyMaster (
  nTaxonomyID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sTaxonomyShortName varchar(75) NOT NULL,
  sTaxonomyFullName varchar(75) NOT NULL,
  nStatus int NOT NULL DEFAULT 1
);

CREATE TABLE tblTaxonomyPlan (
  nPlanID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nTaxonomyID int NOT NULL,
  sPlanFullName varchar(75) NOT NULL,
  nStatus int NOT NULL DEFAULT 1
);

-- The features a plan can give; no page keeps this list.
CREATE TABLE tblTaxonomyFeatures (
  nFeaturesID int NOT NULL PRIMARY KEY,
  sFeaturesFullName varchar(100) NOT NULL
);

CREATE TABLE tblTaxonomyAssignFeature (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nPlanID int NOT NULL,
  nFeaturesID int NOT NULL,
  sPlanName varchar(100),
  sPlanValue varchar(100)
);

CREATE TABLE tblTaxonomyAssignCompany (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nTaxonomyID int NOT NULL,
  nPlanID int NOT NULL,
  uCompID uuid NOT NULL,
  nStatus int NOT NULL DEFAULT 1
);

INSERT INTO tblTaxonomyFeatures (nFeaturesID, sFeaturesFullName) VALUES
  (1, 'Clients'), (2, 'Users'), (3, 'Financial years'), (4, 'Import from Excel'),
  (5, 'Export to PDF and Word'), (6, 'Backup and restore');

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (110, NULL, 'Taxonomy', '', 0, 11),
  (111, 110, 'Taxonomies', '~/Forms/FrmTaxonomyMaster.aspx', 0, 1),
  (112, 110, 'Plans', '~/Forms/FrmTaxonomyPlan.aspx', 0, 2),
  (113, 110, 'Plan Features', '~/Forms/FrmTaxonomyAssignFeature.aspx', 0, 3),
  (114, 110, 'Plans of Companies', '~/Forms/FrmTaxonomyPlanToCompany.aspx', 0, 4);

DELIMITER //

CREATE PROCEDURE spTaxonomy(Action varchar(50), nId int, nTaxonomyID int,
  sTaxonomyShortName varchar(75), sTaxonomyFullName varchar(75), nStatus int, nPlanID int,
  sPlanFullName varchar(75), nFeaturesID int, sPlanName varchar(100), sPlanValue varchar(100),
  uCompID uuid)
BEGIN
  IF Action = 'GetTaxonomy' THEN
    SELECT t.nTaxonomyID, t.sTaxonomyShortName, t.sTaxonomyFullName FROM tblTaxonomyMaster t
    WHERE t.nStatus = 1 ORDER BY t.nTaxonomyID;
  ELSEIF Action = 'GetTaxonomyByID' THEN
    SELECT t.* FROM tblTaxonomyMaster t WHERE t.nTaxonomyID = nTaxonomyID;
  ELSEIF Action = 'InsertTaxonomy' THEN
    INSERT INTO tblTaxonomyMaster (sTaxonomyShortName, sTaxonomyFullName, nStatus)
    VALUES (sTaxonomyShortName, sTaxonomyFullName, nStatus);
  ELSEIF Action = 'UpdateTaxonomy' THEN
    UPDATE tblTaxonomyMaster t SET t.sTaxonomyShortName = sTaxonomyShortName,
      t.sTaxonomyFullName = sTaxonomyFullName, t.nStatus = nStatus WHERE t.nTaxonomyID = nTaxonomyID;
  ELSEIF Action = 'DeleteTaxonomy' THEN
    UPDATE tblTaxonomyMaster t SET t.nStatus = 0 WHERE t.nTaxonomyID = nTaxonomyID;
  ELSEIF Action = 'GetPlan' THEN
    SELECT p.nPlanID, p.sPlanFullName FROM tblTaxonomyPlan p
    WHERE p.nTaxonomyID = nTaxonomyID AND p.nStatus = 1 ORDER BY p.nPlanID;
  ELSEIF Action = 'GetPlanByID' THEN
    SELECT p.* FROM tblTaxonomyPlan p WHERE p.nPlanID = nPlanID;
  ELSEIF Action = 'InsertPlan' THEN
    INSERT INTO tblTaxonomyPlan (nTaxonomyID, sPlanFullName, nStatus) VALUES (nTaxonomyID, sPlanFullName, nStatus);
  ELSEIF Action = 'UpdatePlan' THEN
    UPDATE tblTaxonomyPlan p SET p.nTaxonomyID = nTaxonomyID, p.sPlanFullName = sPlanFullName,
      p.nStatus = nStatus WHERE p.nPlanID = nPlanID;
  ELSEIF Action = 'DeletePlan' THEN
    UPDATE tblTaxonomyPlan p SET p.nStatus = 0 WHERE p.nPlanID = nPlanID;
  ELSEIF Action = 'GetAssignFeature' THEN
    SELECT IFNULL(a.nId, 0) AS nId, f.nFeaturesID, f.sFeaturesFullName, a.sPlanName, a.sPlanValue
    FROM tblTaxonomyFeatures f
    LEFT JOIN tblTaxonomyAssignFeature a ON a.nFeaturesID = f.nFeaturesID AND a.nPlanID = nPlanID
    ORDER BY f.nFeaturesID;
  ELSEIF Action = 'GetAssignFeatureByID' THEN
    SELECT a.* FROM tblTaxonomyAssignFeature a WHERE a.nId = nId;
  ELSEIF Action = 'InsertAssignFeature' THEN
    INSERT INTO tblTaxonomyAssignFeature (nPlanID, nFeaturesID, sPlanName, sPlanValue)
    VALUES (nPlanID, nFeaturesID, sPlanName, sPlanValue);
  ELSEIF Action = 'UpdateAssignFeature' THEN
    UPDATE tblTaxonomyAssignFeature a SET a.nPlanID = nPlanID, a.nFeaturesID = nFeaturesID,
      a.sPlanName = sPlanName, a.sPlanValue = sPlanValue WHERE a.nId = nId;
  ELSEIF Action = 'DeleteAssignFeature' THEN
    DELETE FROM tblTaxonomyAssignFeature WHERE tblTaxonomyAssignFeature.nId = nId;
  ELSEIF Action = 'GetAssignCompany' THEN
    SELECT a.nId, a.nPlanID, a.uCompID, c.sCompanyName, p.sPlanFullName
    FROM tblTaxonomyAssignCompany a JOIN tblCompany c ON c.uCompID = a.uCompID
    JOIN tblTaxonomyPlan p ON p.nPlanID = a.nPlanID
    WHERE a.nTaxonomyID = nTaxonomyID AND a.nStatus = 1 ORDER BY c.sCompanyName;
  ELSEIF Action = 'GetAssignCompanyByID' THEN
    SELECT a.* FROM tblTaxonomyAssignCompany a WHERE a.nId = nId;
  ELSEIF Action = 'GetAssignCompanyByCompany' THEN
    SELECT a.* FROM tblTaxonomyAssignCompany a
    WHERE a.uCompID = uCompID AND a.nStatus = 1 AND a.nId <> nId;
  ELSEIF Action = 'InsertAssignCompany' THEN
    INSERT INTO tblTaxonomyAssignCompany (nTaxonomyID, nPlanID, uCompID, nStatus)
    VALUES (nTaxonomyID, nPlanID, uCompID, nStatus);
  ELSEIF Action = 'UpdateAssignCompany' THEN
    UPDATE tblTaxonomyAssignCompany a SET a.nTaxonomyID = nTaxonomyID, a.nPlanID = nPlanID,
      a.uCompID = uCompID, a.nStatus = nStatus WHERE a.nId = nId;
  ELSEIF Action = 'DeleteAssignCompany' THEN
    UPDATE tblTaxonomyAssignCompany a SET a.nStatus = 0 WHERE a.nId = nId;
  END IF;
END //

DELIMITER ;

-- Clients and financial years
-- The program's lists (clsFillControl.FillItemList): 1 taxonomies, 2 company types, 3 types of
-- company, 4 share capital, 5 classes of company.
CREATE TABLE tblItemList (
  nListId int NOT NULL,
  nItemId int NOT NULL,
  sItemName varchar(200) NOT NULL,
  PRIMARY KEY (nListId, nItemId)
);

INSERT INTO tblItemList (nListId, nItemId, sItemName) VALUES
  (1, 1, 'Commercial and Industrial'), (1, 2, 'Banking'), (1, 3, 'Insurance'), (1, 4, 'Power'),
  (1, 5, 'Non-Banking Financial Company'),
  (2, 1, 'Company limited by shares'), (2, 2, 'Company limited by guarantee'), (2, 3, 'Unlimited company'),
  (3, 1, 'Non-government company'), (3, 2, 'Union government company'), (3, 3, 'State government company'),
  (3, 4, 'Subsidiary of foreign company'), (3, 5, 'Guarantee and association company'),
  (4, 1, 'Having share capital'), (4, 2, 'Not having share capital'),
  (5, 1, 'Public'), (5, 2, 'Private');

-- General information of a client's filing for a year.
CREATE TABLE tblMCA610000 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  nClientId int NOT NULL,
  sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0,
  NameOfCompany varchar(200),
  CorporateIdentityNumber varchar(50),
  PermanentAccountNumberOfEntity varchar(20),
  AddressOfRegisteredOfficeOfCompany varchar(700),
  TypeOfIndustry varchar(200),
  NatureOfReportStandaloneConsolidated varchar(50)
);

CREATE OR REPLACE VIEW vwClientMaster AS
  SELECT c.nClientId, c.uCompID, c.sClientCode, c.sCIN, c.sCompanyName, c.nCompanyType, c.nStatus,
    c.sPermanentAccountNo,
    CONCAT_WS(', ', NULLIF(c.sAddress1, ''), NULLIF(c.sAddress2, ''), NULLIF(c.sCityName, ''),
      s.sStateName, NULLIF(c.sPinCode, '')) AS FullAddress,
    t.sItemName AS TaxonomyType
  FROM tblClientMaster c
  LEFT JOIN tblState s ON s.nStateID = c.nStateId
  LEFT JOIN tblItemList t ON t.nListId = 1 AND t.nItemId = c.nTaxonomyId;

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (80, NULL, 'Company', '', 0, 80),
  (81, 80, 'Select Company', '~/Forms/frmSelectClientMaster.aspx', 0, 1),
  (82, 80, 'Select Year', '~/Forms/frmSelectYear.aspx', 0, 2);

DELIMITER //

-- The lists of clsFillControl: items of a list, countries, states of a country (in capitals),
-- districts of a state.
CREATE PROCEDURE spFillTxControl(Action varchar(50), nId int)
BEGIN
  IF Action = 'ItemList' THEN
    SELECT i.nItemId AS nId, i.sItemName AS sName FROM tblItemList i
    WHERE i.nListId = nId ORDER BY i.nItemId;
  ELSEIF Action = 'Countries' THEN
    SELECT c.nCountryID AS nId, c.sCountryName AS sName FROM tblCountry c ORDER BY c.sCountryName;
  ELSEIF Action = 'States' THEN
    SELECT s.nStateID AS nId, UPPER(s.sStateName) AS sName FROM tblState s
    WHERE s.nCountryID = nId ORDER BY s.sStateName;
  ELSEIF Action = 'Districts' THEN
    SELECT c.nCityID AS nId, c.sCityName AS sName FROM tblCity c
    WHERE c.nStateID = nId ORDER BY c.sCityName;
  END IF;
END //

-- A client's filed data: 'Check' for the year (its CIN can no longer change), 'Get' for any year
-- (it can no longer be deleted).
CREATE PROCEDURE spCIN(Action varchar(50), uCompID uuid, nClientId int, sFinYear varchar(20))
BEGIN
  IF Action = 'Check' THEN
    SELECT g.nId FROM tblMCA610000 g
    WHERE g.uCompID = uCompID AND g.nClientId = nClientId AND g.sFinYear = sFinYear;
  ELSEIF Action = 'Get' THEN
    SELECT g.nId FROM tblMCA610000 g WHERE g.uCompID = uCompID AND g.nClientId = nClientId;
  END IF;
END //

DELIMITER ;

-- Imports and viewers
-- When a client was added (XMLImport).
ALTER TABLE tblClientMaster ADD dInsertDate datetime NULL;

-- The rows of the financial-statement forms that grid.aspx draws, in nOrder; formulas refer to
-- the grid's cells (column B current year, C previous year).
CREATE TABLE tblSYFormsDetail (
  FormNumber varchar(20) NOT NULL,
  nOrder int NOT NULL,
  DataType varchar(20) NOT NULL,
  Label varchar(500) NOT NULL,
  TagName varchar(200) NOT NULL DEFAULT '',
  cYearCal varchar(500) NOT NULL DEFAULT '',
  pYearCal varchar(500) NOT NULL DEFAULT '',
  ApplyYear varchar(5) NOT NULL DEFAULT '',
  PRIMARY KEY (FormNumber, nOrder)
);

INSERT INTO tblSYFormsDetail (FormNumber, nOrder, DataType, Label, TagName, cYearCal, pYearCal, ApplyYear) VALUES
  ('100100', 1, 'h2', 'Share capital', '', '', '', ''),
  ('100100', 2, 'list', 'Type of share', 'TypeOfShare', '', '', ''),
  ('100100', 3, 'monetary', 'Authorised share capital', 'AuthorisedShareCapital', '', '', 'B'),
  ('100100', 4, 'monetary', 'Subscribed and fully paid up share capital', 'SubscribedAndFullyPaidUpShareCapital', '', '', 'B'),
  ('100100', 5, 'monetary', 'Subscribed but not fully paid up share capital', 'SubscribedButNotFullyPaidUpShareCapital', '', '', 'B'),
  ('100100', 6, 'monetary', 'Total subscribed share capital', 'SubscribedShareCapital', '=B4+B5', '=C4+C5', 'B');

-- Files downloaded through clsDBOperation.DownloadableProduct_Tracking.
CREATE TABLE tblDownloadTracking (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sFileName varchar(200) NOT NULL,
  uCompID uuid NULL,
  nUserId int NULL,
  sIPAddress varchar(50),
  dDownloadDate datetime NOT NULL
);

INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (130, NULL, 'Import', '', 0, 130),
  (131, 130, 'Import from other Company', '~/Forms/FrmImportClient.aspx', 1, 1),
  (132, 130, 'XML Import', '~/Forms/XMLImport.aspx', 0, 2),
  (133, 130, 'XML Viewer', '~/Forms/FrmXmlViewer.aspx', 0, 3),
  (134, 130, 'Financial Statement Grid', '~/Forms/grid.aspx', 0, 4),
  (135, 130, 'Download SOAP Toolkit', '~/Forms/frmImportExcelNew.aspx', 0, 5),
  (136, 130, 'Text Boxes (example)', '~/Forms/frmTextBoxExample.aspx', 0, 6);

DELIMITER //

-- The firm's active clients, after the empty choice (0) that the lists' validators refuse.
CREATE PROCEDURE SP_GETCLIENT(uCompID uuid)
BEGIN
  SELECT 0 AS nClientId, 'Select One' AS sCompanyName
  UNION ALL
  SELECT c.nClientId, c.sCompanyName FROM tblClientMaster c WHERE c.uCompID = uCompID AND c.nStatus = 1
  ORDER BY nClientId <> 0, sCompanyName;
END //

-- The financial year before the given one ("2011-2012" gives "2010-2011").
CREATE FUNCTION fnPreviousYear(sYear varchar(20)) RETURNS varchar(20)
  RETURN CONCAT(SUBSTRING_INDEX(sYear, '-', 1) - 1, '-', SUBSTRING_INDEX(sYear, '-', -1) - 1) //

-- Copies what the program stores for the named forms ("tblMCA620000,tblMCA630000"): their text
-- blocks and the auditors' (620000) and directors' (630000) details, of one client and report
-- type for the year and the year before into another, in place of that client's rows.
CREATE PROCEDURE SP_ImportOneClientToAnother(FromClientId int, FromConsolidated int, ToClientId int,
  ToConsolidated int, CYear varchar(20), InsertBy int, TableName varchar(500))
BEGIN
  DECLARE sList varchar(501) DEFAULT CONCAT(TableName, ',');
  DECLARE sForm varchar(100);
  DECLARE PYear varchar(20) DEFAULT fnPreviousYear(CYear);
  WHILE sList <> '' DO
    SET sForm = SUBSTRING(SUBSTRING_INDEX(sList, ',', 1), 7);
    SET sList = SUBSTRING(sList, LENGTH(SUBSTRING_INDEX(sList, ',', 1)) + 2);
    DELETE b FROM tblMCATextBlock b
    WHERE b.nClientId = ToClientId AND b.nIsConsolidate = ToConsolidated AND b.FormId = sForm AND b.sFinYear IN (CYear, PYear);
    INSERT INTO tblMCATextBlock (uCompID, nClientId, sFinYear, nIsConsolidate, uInsertBy, FormId, TagName, TagValue)
    SELECT b.uCompID, ToClientId, b.sFinYear, ToConsolidated, InsertBy, b.FormId, b.TagName, b.TagValue FROM tblMCATextBlock b
    WHERE b.nClientId = FromClientId AND b.nIsConsolidate = FromConsolidated AND b.FormId = sForm AND b.sFinYear IN (CYear, PYear)
    ORDER BY b.nId;
    IF sForm = '620000' THEN
      DELETE t FROM tblMCA620000_DetailsRegardingAuditors t
      WHERE t.nClientId = ToClientId AND t.nIsConsolidate = ToConsolidated AND t.sFinYear IN (CYear, PYear);
      INSERT INTO tblMCA620000_DetailsRegardingAuditors (uCompID, nClientId, sFinYear, nIsConsolidate, uInsertBy, dInsertDate,
        MembershipNo, SRNOfForm23B, DateOfSigningAuditReportByAuditors, DateOfSigningOfBalanceSheetByAuditors)
      SELECT t.uCompID, ToClientId, t.sFinYear, ToConsolidated, InsertBy, NOW(), t.MembershipNo, t.SRNOfForm23B,
        t.DateOfSigningAuditReportByAuditors, t.DateOfSigningOfBalanceSheetByAuditors FROM tblMCA620000_DetailsRegardingAuditors t
      WHERE t.nClientId = FromClientId AND t.nIsConsolidate = FromConsolidated AND t.sFinYear IN (CYear, PYear) ORDER BY t.nId;
    ELSEIF sForm = '630000' THEN
      DELETE t FROM tblMCA630000_DetailsofDirectorsSigningBoardReport t
      WHERE t.nClientId = ToClientId AND t.nIsConsolidate = ToConsolidated AND t.sFinYear IN (CYear, PYear);
      INSERT INTO tblMCA630000_DetailsofDirectorsSigningBoardReport (uCompID, nClientId, sFinYear, nIsConsolidate, uInsertBy,
        dInsertDate, DIN, DateOfSigningBoardReport)
      SELECT t.uCompID, ToClientId, t.sFinYear, ToConsolidated, InsertBy, NOW(), t.DIN, t.DateOfSigningBoardReport
      FROM tblMCA630000_DetailsofDirectorsSigningBoardReport t
      WHERE t.nClientId = FromClientId AND t.nIsConsolidate = FromConsolidated AND t.sFinYear IN (CYear, PYear) ORDER BY t.nId;
    END IF;
  END WHILE;
END //

-- The rows of a financial-statement form.
CREATE PROCEDURE spSYFormsDetail(Action varchar(50), FormNumber varchar(20))
BEGIN
  IF Action = 'GetControl' THEN
    SELECT f.DataType, f.Label, f.cYearCal, f.pYearCal, f.TagName, f.ApplyYear FROM tblSYFormsDetail f
    WHERE f.FormNumber = FormNumber ORDER BY f.nOrder;
  END IF;
END //

CREATE PROCEDURE spDownloadTracking(Action varchar(50), sFileName varchar(200), uCompID uuid,
  nUserId int, sIPAddress varchar(50))
BEGIN
  IF Action = 'Insert' THEN
    INSERT INTO tblDownloadTracking (sFileName, uCompID, nUserId, sIPAddress, dDownloadDate)
    VALUES (sFileName, uCompID, nUserId, sIPAddress, NOW());
  END IF;
END //

DELIMITER ;

-- Financial statements: the forms and their figures, the Excel web service, report settings,
-- validation and exports

-- The lines of each form, in order; the first is the form's title. A line with a FieldName is
-- that column of the form's table; Abstract 1 marks a heading.
CREATE TABLE tblMCAStracture (
  nID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FormName varchar(20) NOT NULL,
  TableName varchar(128) NOT NULL,
  Label varchar(500) NOT NULL,
  FieldName varchar(128) NOT NULL DEFAULT '',
  Abstract int NOT NULL DEFAULT 0,
  DataType varchar(20) NOT NULL DEFAULT 'Monetary',
  CalculatedField int NOT NULL DEFAULT 0
);

-- The sheets of the Excel add-in and the table each fills. IsTupple: 0 one row a year, 1 any
-- number of rows a year, 2 a master table.
CREATE TABLE tblMCAExcelSheet (
  ExcelSheetName varchar(100) NOT NULL PRIMARY KEY,
  FormId varchar(20) NOT NULL,
  TableName varchar(128) NOT NULL,
  IsTupple int NOT NULL
);

CREATE TABLE tblMCAFootNote (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL,
  FormId varchar(128) NOT NULL, TagName varchar(128) NOT NULL, TagValue text
);

CREATE TABLE tblMCATextBlock (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL,
  FormId varchar(20) NOT NULL, TagName varchar(128) NOT NULL, TagValue longtext
);

-- Options of a client's year; AutoUpdateStates 1 stops the refresh of calculated figures.
CREATE TABLE tblMCAOption (
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, AutoUpdateStates int NOT NULL DEFAULT 0
);

-- The forms' tables: one row per client, year and report nature (nIsConsolidate), or any
-- number of them for the tuple forms. The general information (tblMCA610000, of the clients'
-- block) gets the fields the reports read.
ALTER TABLE tblMCA610000
  ADD uInsertBy int NULL, ADD dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ADD DateOfStartOfReportingPeriod datetime, ADD DateOfEndOfReportingPeriod datetime,
  ADD TypeofBalancesheet varchar(100), ADD TypeOfIncomeStatement varchar(50),
  ADD TypeofCashFlowStatement varchar(50), ADD LevelOfRoundingUsedInFinancialStatements varchar(50);

CREATE TABLE tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ProductOrServiceCategoryITCCode varchar(50), DescriptionOfProductOrServiceCategory varchar(500),
  TurnoverOfProductOrServiceCategory decimal(18,2)
);

CREATE TABLE tblMCA100000 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ShareCapital decimal(18,2), ReservesAndSurplus decimal(18,2), LoanFunds decimal(18,2),
  TotalSourcesOfFunds decimal(18,2), FixedAssets decimal(18,2), NetCurrentAssets decimal(18,2),
  TotalApplicationOfFunds decimal(18,2)
);

CREATE TABLE tblMCA100100_DetailsOfEveryClassOfShareCapital (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ClassOfShareCapital varchar(200), NumberOfSharesAuthorised decimal(18,0),
  NominalValuePerShare decimal(18,2), ValueOfSharesIssued decimal(18,2)
);

CREATE TABLE tblMCA200000 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  RevenueFromOperations decimal(18,2), OtherIncome decimal(18,2), TotalRevenue decimal(18,2),
  TotalExpenses decimal(18,2), ProfitBeforeTax decimal(18,2), TaxExpense decimal(18,2),
  ProfitForPeriod decimal(18,2)
);

-- Names longer than MariaDB's 64 characters are shortened; the export gives the full ones.
CREATE TABLE tblMCA401000_DetailsOfRelatedPartyTransactions (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfRelatedParty varchar(200), CINOfRelatedParty varchar(50),
  CountryOfIncorporationOrResidenceOfRelatedParty varchar(100), PermanentAccountNumberOfRelatedParty varchar(20),
  DescriptionOfNatureOfRelatedPartyRelationship varchar(500),
  OutstandingBalancesForRelatedPartyTransaction decimal(18,2),
  ProvisionsForDoubtfulDebtsOfRelatedPartyTransaction decimal(18,2),
  ExpenseForBadAndDoubtfulDebtsForRelatedPartyTransaction decimal(18,2),
  IdentificationNumberOfForeignRelatedParty varchar(100),
  NatureOfIssuingAuthorityInCountryOfIncorporationOrResidence varchar(200),
  ExplanationOfTermsOfOutstandingBalancesForRelatedParty varchar(1000),
  ExplanationOfGuaranteesOfOutstandingBalancesForRelatedParty varchar(1000)
);

-- The amounts of each related party (nMasterId).
CREATE TABLE tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nMasterId int NOT NULL, uCompID uuid NOT NULL, nClientId int NOT NULL,
  DescriptionOfRelatedPartyTransaction varchar(500), AmountOfRelatedPartyTransaction decimal(18,2)
);

CREATE VIEW vwDetailsofamountandnatureofrelatedpartytransactions AS
  SELECT a.nId, r.uCompID, r.nClientId, r.sFinYear, r.nIsConsolidate, r.NameOfRelatedParty,
    a.DescriptionOfRelatedPartyTransaction, a.AmountOfRelatedPartyTransaction
  FROM tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions a
  JOIN tblMCA401000_DetailsOfRelatedPartyTransactions r ON r.nId = a.nMasterId;

-- The forms a report can hold (ReportType BS or PL, '' both) and whether they show by default
-- (Status 1 shows, 0 hides); a client's own choice for a year is kept in tblCustomClientData.
CREATE TABLE tblCustomMaster (
  FormId varchar(20) NOT NULL,
  FormName varchar(200) NOT NULL,
  TableName varchar(128) NOT NULL,
  ReportType varchar(5) NOT NULL DEFAULT '',
  Status varchar(5) NOT NULL DEFAULT '1'
);

CREATE TABLE tblCustomClientData (
  nCompId varchar(50) NOT NULL, nClientId int NOT NULL, nFinYear varchar(20) NOT NULL,
  IsConsolidated int NOT NULL DEFAULT 0,
  FormId varchar(20) NOT NULL, FormName varchar(200) NOT NULL, TableName varchar(128) NOT NULL,
  ReportType varchar(5) NOT NULL DEFAULT '', Status varchar(5) NOT NULL DEFAULT '1'
);

INSERT INTO tblCustomMaster (FormId, FormName, TableName, ReportType, Status) VALUES
  ('100000', 'Balance sheet', 'tblMCA100000', 'BS', '1'),
  ('100100', 'Details of every class of share capital', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 'BS', '1'),
  ('200000', 'Statement of profit and loss', 'tblMCA200000', 'PL', '1'),
  ('401000', 'Related party transactions', 'tblMCA401000_DetailsOfRelatedPartyTransactions', '', '1'),
  ('401000', 'Related party transactions', 'vwDetailsofamountandnatureofrelatedpartytransactions', '', '1');

INSERT INTO tblMCAExcelSheet (ExcelSheetName, FormId, TableName, IsTupple) VALUES
  ('610000', '610000', 'tblMCA610000', 0),
  ('610000_DisclosureOfPrincipalProductOrServicesAbstract', '610000', 'tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract', 1),
  ('100000', '100000', 'tblMCA100000', 0),
  ('100100_DetailsOfEveryClassOfShareCapital', '100100', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 1),
  ('200000', '200000', 'tblMCA200000', 0),
  ('401000_DetailsOfRelatedPartyTransactions', '401000', 'tblMCA401000_DetailsOfRelatedPartyTransactions', 1);

INSERT INTO tblMCAStracture (FormName, TableName, Label, FieldName, Abstract, DataType, CalculatedField) VALUES
  ('610000', 'tblMCA610000', 'General information about financial statements [Abstract]', '', 1, 'Text', 0),
  ('610000', 'tblMCA610000', 'Name of company', 'NameOfCompany', 0, 'Text', 0),
  ('610000', 'tblMCA610000', 'Corporate identity number', 'CorporateIdentityNumber', 0, 'Text', 0),
  ('610000', 'tblMCA610000', 'Date of start of reporting period', 'DateOfStartOfReportingPeriod', 0, 'Date', 0),
  ('610000', 'tblMCA610000', 'Date of end of reporting period', 'DateOfEndOfReportingPeriod', 0, 'Date', 0),
  ('610000', 'tblMCA610000', 'Nature of report standalone consolidated', 'NatureOfReportStandaloneConsolidated', 0, 'Text', 0),
  ('610000', 'tblMCA610000', 'Type of balance sheet', 'TypeofBalancesheet', 0, 'Text', 0),
  ('610000', 'tblMCA610000', 'Type of income statement', 'TypeOfIncomeStatement', 0, 'Text', 0),
  ('610000', 'tblMCA610000', 'Type of cash flow statement', 'TypeofCashFlowStatement', 0, 'Text', 0),
  ('610000', 'tblMCA610000', 'Level of rounding used in financial statements', 'LevelOfRoundingUsedInFinancialStatements', 0, 'Text', 0),
  ('610000', 'tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract', 'Disclosure of principal product or services [Abstract]', '', 1, 'Text', 0),
  ('610000', 'tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract', 'Product or service category (ITC 4 digit) code', 'ProductOrServiceCategoryITCCode', 0, 'Text', 0),
  ('610000', 'tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract', 'Description of product or service category', 'DescriptionOfProductOrServiceCategory', 0, 'Text', 0),
  ('610000', 'tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract', 'Turnover of product or service category', 'TurnoverOfProductOrServiceCategory', 0, 'Monetary', 0),
  ('100000', 'tblMCA100000', 'Balance sheet [Abstract]', '', 1, 'Text', 0),
  ('100000', 'tblMCA100000', 'Sources of funds [Abstract]', '', 1, 'Text', 0),
  ('100000', 'tblMCA100000', '  Share capital', 'ShareCapital', 0, 'Monetary', 0),
  ('100000', 'tblMCA100000', '  Reserves and surplus', 'ReservesAndSurplus', 0, 'Monetary', 0),
  ('100000', 'tblMCA100000', '  Loan funds', 'LoanFunds', 0, 'Monetary', 0),
  ('100000', 'tblMCA100000', '  Total sources of funds', 'TotalSourcesOfFunds', 0, 'Monetary', 1),
  ('100000', 'tblMCA100000', 'Application of funds [Abstract]', '', 1, 'Text', 0),
  ('100000', 'tblMCA100000', '  Fixed assets', 'FixedAssets', 0, 'Monetary', 0),
  ('100000', 'tblMCA100000', '  Net current assets', 'NetCurrentAssets', 0, 'Monetary', 0),
  ('100000', 'tblMCA100000', '  Total application of funds', 'TotalApplicationOfFunds', 0, 'Monetary', 1),
  ('100100', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 'Details of every class of share capital [Abstract]', '', 1, 'Text', 0),
  ('100100', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 'Class of share capital', 'ClassOfShareCapital', 0, 'Text', 0),
  ('100100', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 'Number of shares authorised', 'NumberOfSharesAuthorised', 0, 'Shares', 0),
  ('100100', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 'Nominal value per share', 'NominalValuePerShare', 0, 'perShare', 0),
  ('100100', 'tblMCA100100_DetailsOfEveryClassOfShareCapital', 'Value of shares issued', 'ValueOfSharesIssued', 0, 'Monetary', 0),
  ('200000', 'tblMCA200000', 'Statement of profit and loss [Abstract]', '', 1, 'Text', 0),
  ('200000', 'tblMCA200000', 'Revenue from operations', 'RevenueFromOperations', 0, 'Monetary', 0),
  ('200000', 'tblMCA200000', 'Other income', 'OtherIncome', 0, 'Monetary', 0),
  ('200000', 'tblMCA200000', 'Total revenue', 'TotalRevenue', 0, 'Monetary', 1),
  ('200000', 'tblMCA200000', 'Total expenses', 'TotalExpenses', 0, 'Monetary', 0),
  ('200000', 'tblMCA200000', 'Profit before tax', 'ProfitBeforeTax', 0, 'Monetary', 1),
  ('200000', 'tblMCA200000', 'Tax expense', 'TaxExpense', 0, 'Monetary', 0),
  ('200000', 'tblMCA200000', 'Profit for the period', 'ProfitForPeriod', 0, 'Monetary', 1),
  ('401000', 'tblMCA401000_DetailsOfRelatedPartyTransactions', 'Details of related party transactions [Abstract]', '', 1, 'Text', 0),
  ('401000', 'tblMCA401000_DetailsOfRelatedPartyTransactions', 'Name of related party', 'NameOfRelatedParty', 0, 'Text', 0),
  ('401000', 'tblMCA401000_DetailsOfRelatedPartyTransactions', 'Country of incorporation or residence of related party', 'CountryOfIncorporationOrResidenceOfRelatedParty', 0, 'Text', 0),
  ('401000', 'tblMCA401000_DetailsOfRelatedPartyTransactions', 'Description of nature of related party relationship', 'DescriptionOfNatureOfRelatedPartyRelationship', 0, 'Text', 0),
  ('401000', 'tblMCA401000_DetailsOfRelatedPartyTransactions', 'Outstanding balances for related party transaction', 'OutstandingBalancesForRelatedPartyTransaction', 0, 'Monetary', 0),
  ('401000', 'vwDetailsofamountandnatureofrelatedpartytransactions', 'Details of amount and nature of related party transactions [Abstract]', '', 1, 'Text', 0),
  ('401000', 'vwDetailsofamountandnatureofrelatedpartytransactions', 'Name of related party', 'NameOfRelatedParty', 0, 'Text', 0),
  ('401000', 'vwDetailsofamountandnatureofrelatedpartytransactions', 'Description of related party transaction', 'DescriptionOfRelatedPartyTransaction', 0, 'Text', 0),
  ('401000', 'vwDetailsofamountandnatureofrelatedpartytransactions', 'Amount of related party transaction', 'AmountOfRelatedPartyTransaction', 0, 'Monetary', 0);

-- The other forms of the reports, a few fields each.
CREATE TABLE tblMCA100010 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ShareCapital decimal(18,2), ReservesAndSurplus decimal(18,2), CurrentLiabilities decimal(18,2), EquityAndLiabilities decimal(18,2), FixedAssets decimal(18,2), CurrentAssets decimal(18,2), Assets decimal(18,2)
);
CREATE TABLE tblMCA200010 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  Revenue decimal(18,2), Expenses decimal(18,2), ProfitLoss decimal(18,2)
);
CREATE TABLE tblMCA300000 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  CashFlowsFromOperatingActivities decimal(18,2), CashFlowsFromInvestingActivities decimal(18,2), CashFlowsFromFinancingActivities decimal(18,2)
);
CREATE TABLE tblMCA300010 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ReceiptsFromCustomers decimal(18,2), PaymentsToSuppliersAndEmployees decimal(18,2), CashFlowsFromOperatingActivities decimal(18,2)
);
CREATE TABLE tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ClassOfShareCapital varchar(200), NumberOfSharesIssued decimal(18,0)
);
CREATE TABLE tblMCA101600_DetailsOfEveryClassOfDebenture (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  ClassOfDebenture varchar(200), ValueOfDebentures decimal(18,2)
);
CREATE TABLE tblMCA200300_DetailsOfGoods (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  DescriptionOfGoods varchar(200), ValueOfGoodsSold decimal(18,2)
);
CREATE TABLE tblMCA200300_DetailsOfRawMaterialsConsumed (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  DescriptionOfRawMaterial varchar(200), ValueOfRawMaterialsConsumed decimal(18,2)
);
CREATE TABLE tblMCA400700_DetailsOfAmalgamation (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfTransferorCompany varchar(200), DateOfAmalgamation datetime
);
CREATE TABLE tblMCA400900_DetailsOfPrimarySegments (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfSegment varchar(200), SegmentRevenue decimal(18,2)
);
CREATE TABLE tblMCA400900_DetailsOfSecondarySegments (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfSegment varchar(200), SegmentRevenue decimal(18,2)
);
CREATE TABLE tblMCA401300_DetailsOfSubsidiaries (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfSubsidiary varchar(200), CINOfSubsidiary varchar(200), ShareholdingInSubsidiary decimal(9,2)
);
CREATE TABLE tblMCA401500_DetailsOfInvestmentsInAssociates (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfAssociate varchar(200), InvestmentInAssociate decimal(18,2)
);
CREATE TABLE tblMCA401600_DetailsOfInvestmentsInJointVentures (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfJointVenture varchar(200), InvestmentInJointVenture decimal(18,2)
);
CREATE TABLE tblMCA402100_DetailsOfBalancesWithForeignBanks (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfForeignBank varchar(200), BalanceWithForeignBank decimal(18,2)
);
CREATE TABLE tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfEnterprise varchar(200), AmountDue decimal(18,2)
);
CREATE TABLE tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  DescriptionOfInvestment varchar(200), ValueOfAcquisition decimal(18,2), ValueOfDisposal decimal(18,2)
);
CREATE TABLE tblMCA640000_DetailsOfManagerSigningBalanceSheet (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  NameOfManager varchar(200), DateOfSigningOfBalanceSheetByManager datetime
);

INSERT INTO tblCustomMaster (FormId, FormName, TableName, ReportType, Status) VALUES
  ('100010', 'Balance sheet', 'tblMCA100010', 'BS', '1'),
  ('200010', 'Statement of profit and loss', 'tblMCA200010', 'PL', '1'),
  ('300000', 'Cash flow statement, indirect method', 'tblMCA300000', 'BS', '1'),
  ('300010', 'Cash flow statement, direct method', 'tblMCA300010', 'BS', '1'),
  ('101600', 'Details of every class of share capital issued during period', 'tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod', 'BS', '1'),
  ('101600', 'Details of every class of debenture', 'tblMCA101600_DetailsOfEveryClassOfDebenture', 'BS', '1'),
  ('200300', 'Details of goods', 'tblMCA200300_DetailsOfGoods', 'PL', '1'),
  ('200300', 'Details of raw materials consumed', 'tblMCA200300_DetailsOfRawMaterialsConsumed', 'PL', '1'),
  ('400700', 'Details of amalgamation', 'tblMCA400700_DetailsOfAmalgamation', '', '1'),
  ('400900', 'Details of primary segments', 'tblMCA400900_DetailsOfPrimarySegments', '', '1'),
  ('400900', 'Details of secondary segments', 'tblMCA400900_DetailsOfSecondarySegments', '', '1'),
  ('401300', 'Details of subsidiaries', 'tblMCA401300_DetailsOfSubsidiaries', '', '1'),
  ('401500', 'Details of investments in associates', 'tblMCA401500_DetailsOfInvestmentsInAssociates', '', '1'),
  ('401600', 'Details of investments in joint ventures', 'tblMCA401600_DetailsOfInvestmentsInJointVentures', '', '1'),
  ('402100', 'Details of balances with foreign banks', 'tblMCA402100_DetailsOfBalancesWithForeignBanks', '', '1'),
  ('402200', 'Details of amounts due to micro, small and medium enterprises', 'tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises', '', '1'),
  ('402500', 'Acquisition and disposal of current investments', 'tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments', '', '1'),
  ('640000', 'Details of manager signing balance sheet', 'tblMCA640000_DetailsOfManagerSigningBalanceSheet', '', '1');

INSERT INTO tblMCAExcelSheet (ExcelSheetName, FormId, TableName, IsTupple) VALUES
  ('100010', '100010', 'tblMCA100010', 0),
  ('200010', '200010', 'tblMCA200010', 0),
  ('300000', '300000', 'tblMCA300000', 0),
  ('300010', '300010', 'tblMCA300010', 0),
  ('101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod', '101600', 'tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod', 1),
  ('101600_DetailsOfEveryClassOfDebenture', '101600', 'tblMCA101600_DetailsOfEveryClassOfDebenture', 1),
  ('200300_DetailsOfGoods', '200300', 'tblMCA200300_DetailsOfGoods', 1),
  ('200300_DetailsOfRawMaterialsConsumed', '200300', 'tblMCA200300_DetailsOfRawMaterialsConsumed', 1),
  ('400700_DetailsOfAmalgamation', '400700', 'tblMCA400700_DetailsOfAmalgamation', 1),
  ('400900_DetailsOfPrimarySegments', '400900', 'tblMCA400900_DetailsOfPrimarySegments', 1),
  ('400900_DetailsOfSecondarySegments', '400900', 'tblMCA400900_DetailsOfSecondarySegments', 1),
  ('401300_DetailsOfSubsidiaries', '401300', 'tblMCA401300_DetailsOfSubsidiaries', 1),
  ('401500_DetailsOfInvestmentsInAssociates', '401500', 'tblMCA401500_DetailsOfInvestmentsInAssociates', 1),
  ('401600_DetailsOfInvestmentsInJointVentures', '401600', 'tblMCA401600_DetailsOfInvestmentsInJointVentures', 1),
  ('402100_DetailsOfBalancesWithForeignBanks', '402100', 'tblMCA402100_DetailsOfBalancesWithForeignBanks', 1),
  ('402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises', '402200', 'tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises', 1),
  ('402500_AcquisitionAndDisposalOfCurrentInvestments', '402500', 'tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments', 1),
  ('640000_DetailsOfManagerSigningBalanceSheet', '640000', 'tblMCA640000_DetailsOfManagerSigningBalanceSheet', 1);

INSERT INTO tblMCAStracture (FormName, TableName, Label, FieldName, Abstract, DataType, CalculatedField) VALUES
  ('100010', 'tblMCA100010', 'Balance sheet [Abstract]', '', 1, 'Text', 0),
  ('100010', 'tblMCA100010', 'Share capital', 'ShareCapital', 0, 'Monetary', 0),
  ('100010', 'tblMCA100010', 'Reserves and surplus', 'ReservesAndSurplus', 0, 'Monetary', 0),
  ('100010', 'tblMCA100010', 'Current liabilities', 'CurrentLiabilities', 0, 'Monetary', 0),
  ('100010', 'tblMCA100010', 'Total equity and liabilities', 'EquityAndLiabilities', 0, 'Monetary', 0),
  ('100010', 'tblMCA100010', 'Fixed assets', 'FixedAssets', 0, 'Monetary', 0),
  ('100010', 'tblMCA100010', 'Current assets', 'CurrentAssets', 0, 'Monetary', 0),
  ('100010', 'tblMCA100010', 'Total assets', 'Assets', 0, 'Monetary', 0),
  ('200010', 'tblMCA200010', 'Statement of profit and loss [Abstract]', '', 1, 'Text', 0),
  ('200010', 'tblMCA200010', 'Revenue', 'Revenue', 0, 'Monetary', 0),
  ('200010', 'tblMCA200010', 'Expenses', 'Expenses', 0, 'Monetary', 0),
  ('200010', 'tblMCA200010', 'Profit or loss for the period', 'ProfitLoss', 0, 'Monetary', 0),
  ('300000', 'tblMCA300000', 'Cash flow statement, indirect method [Abstract]', '', 1, 'Text', 0),
  ('300000', 'tblMCA300000', 'Net cash flows from operating activities', 'CashFlowsFromOperatingActivities', 0, 'Monetary', 0),
  ('300000', 'tblMCA300000', 'Net cash flows from investing activities', 'CashFlowsFromInvestingActivities', 0, 'Monetary', 0),
  ('300000', 'tblMCA300000', 'Net cash flows from financing activities', 'CashFlowsFromFinancingActivities', 0, 'Monetary', 0),
  ('300010', 'tblMCA300010', 'Cash flow statement, direct method [Abstract]', '', 1, 'Text', 0),
  ('300010', 'tblMCA300010', 'Receipts from customers', 'ReceiptsFromCustomers', 0, 'Monetary', 0),
  ('300010', 'tblMCA300010', 'Payments to suppliers and employees', 'PaymentsToSuppliersAndEmployees', 0, 'Monetary', 0),
  ('300010', 'tblMCA300010', 'Net cash flows from operating activities', 'CashFlowsFromOperatingActivities', 0, 'Monetary', 0),
  ('101600', 'tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod', 'Details of every class of share capital issued during period [Abstract]', '', 1, 'Text', 0),
  ('101600', 'tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod', 'Class of share capital', 'ClassOfShareCapital', 0, 'Text', 0),
  ('101600', 'tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod', 'Number of shares issued', 'NumberOfSharesIssued', 0, 'Shares', 0),
  ('101600', 'tblMCA101600_DetailsOfEveryClassOfDebenture', 'Details of every class of debenture [Abstract]', '', 1, 'Text', 0),
  ('101600', 'tblMCA101600_DetailsOfEveryClassOfDebenture', 'Class of debenture', 'ClassOfDebenture', 0, 'Text', 0),
  ('101600', 'tblMCA101600_DetailsOfEveryClassOfDebenture', 'Value of debentures', 'ValueOfDebentures', 0, 'Monetary', 0),
  ('200300', 'tblMCA200300_DetailsOfGoods', 'Details of goods [Abstract]', '', 1, 'Text', 0),
  ('200300', 'tblMCA200300_DetailsOfGoods', 'Description of goods', 'DescriptionOfGoods', 0, 'Text', 0),
  ('200300', 'tblMCA200300_DetailsOfGoods', 'Value of goods sold', 'ValueOfGoodsSold', 0, 'Monetary', 0),
  ('200300', 'tblMCA200300_DetailsOfRawMaterialsConsumed', 'Details of raw materials consumed [Abstract]', '', 1, 'Text', 0),
  ('200300', 'tblMCA200300_DetailsOfRawMaterialsConsumed', 'Description of raw material', 'DescriptionOfRawMaterial', 0, 'Text', 0),
  ('200300', 'tblMCA200300_DetailsOfRawMaterialsConsumed', 'Value of raw materials consumed', 'ValueOfRawMaterialsConsumed', 0, 'Monetary', 0),
  ('400700', 'tblMCA400700_DetailsOfAmalgamation', 'Details of amalgamation [Abstract]', '', 1, 'Text', 0),
  ('400700', 'tblMCA400700_DetailsOfAmalgamation', 'Name of transferor company', 'NameOfTransferorCompany', 0, 'Text', 0),
  ('400700', 'tblMCA400700_DetailsOfAmalgamation', 'Date of amalgamation', 'DateOfAmalgamation', 0, 'Date', 0),
  ('400900', 'tblMCA400900_DetailsOfPrimarySegments', 'Details of primary segments [Abstract]', '', 1, 'Text', 0),
  ('400900', 'tblMCA400900_DetailsOfPrimarySegments', 'Name of segment', 'NameOfSegment', 0, 'Text', 0),
  ('400900', 'tblMCA400900_DetailsOfPrimarySegments', 'Segment revenue', 'SegmentRevenue', 0, 'Monetary', 0),
  ('400900', 'tblMCA400900_DetailsOfSecondarySegments', 'Details of secondary segments [Abstract]', '', 1, 'Text', 0),
  ('400900', 'tblMCA400900_DetailsOfSecondarySegments', 'Name of segment', 'NameOfSegment', 0, 'Text', 0),
  ('400900', 'tblMCA400900_DetailsOfSecondarySegments', 'Segment revenue', 'SegmentRevenue', 0, 'Monetary', 0),
  ('401300', 'tblMCA401300_DetailsOfSubsidiaries', 'Details of subsidiaries [Abstract]', '', 1, 'Text', 0),
  ('401300', 'tblMCA401300_DetailsOfSubsidiaries', 'Name of subsidiary', 'NameOfSubsidiary', 0, 'Text', 0),
  ('401300', 'tblMCA401300_DetailsOfSubsidiaries', 'CIN of subsidiary', 'CINOfSubsidiary', 0, 'Text', 0),
  ('401300', 'tblMCA401300_DetailsOfSubsidiaries', 'Percentage of shareholding in subsidiary', 'ShareholdingInSubsidiary', 0, 'Pure', 0),
  ('401500', 'tblMCA401500_DetailsOfInvestmentsInAssociates', 'Details of investments in associates [Abstract]', '', 1, 'Text', 0),
  ('401500', 'tblMCA401500_DetailsOfInvestmentsInAssociates', 'Name of associate', 'NameOfAssociate', 0, 'Text', 0),
  ('401500', 'tblMCA401500_DetailsOfInvestmentsInAssociates', 'Investment in associate', 'InvestmentInAssociate', 0, 'Monetary', 0),
  ('401600', 'tblMCA401600_DetailsOfInvestmentsInJointVentures', 'Details of investments in joint ventures [Abstract]', '', 1, 'Text', 0),
  ('401600', 'tblMCA401600_DetailsOfInvestmentsInJointVentures', 'Name of joint venture', 'NameOfJointVenture', 0, 'Text', 0),
  ('401600', 'tblMCA401600_DetailsOfInvestmentsInJointVentures', 'Investment in joint venture', 'InvestmentInJointVenture', 0, 'Monetary', 0),
  ('402100', 'tblMCA402100_DetailsOfBalancesWithForeignBanks', 'Details of balances with foreign banks [Abstract]', '', 1, 'Text', 0),
  ('402100', 'tblMCA402100_DetailsOfBalancesWithForeignBanks', 'Name of foreign bank', 'NameOfForeignBank', 0, 'Text', 0),
  ('402100', 'tblMCA402100_DetailsOfBalancesWithForeignBanks', 'Balance with foreign bank', 'BalanceWithForeignBank', 0, 'Monetary', 0),
  ('402200', 'tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises', 'Details of amounts due to micro, small and medium enterprises [Abstract]', '', 1, 'Text', 0),
  ('402200', 'tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises', 'Name of enterprise', 'NameOfEnterprise', 0, 'Text', 0),
  ('402200', 'tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises', 'Amount due', 'AmountDue', 0, 'Monetary', 0),
  ('402500', 'tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments', 'Acquisition and disposal of current investments [Abstract]', '', 1, 'Text', 0),
  ('402500', 'tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments', 'Description of investment', 'DescriptionOfInvestment', 0, 'Text', 0),
  ('402500', 'tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments', 'Value of acquisition', 'ValueOfAcquisition', 0, 'Monetary', 0),
  ('402500', 'tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments', 'Value of disposal', 'ValueOfDisposal', 0, 'Monetary', 0),
  ('640000', 'tblMCA640000_DetailsOfManagerSigningBalanceSheet', 'Details of manager signing balance sheet [Abstract]', '', 1, 'Text', 0),
  ('640000', 'tblMCA640000_DetailsOfManagerSigningBalanceSheet', 'Name of manager', 'NameOfManager', 0, 'Text', 0),
  ('640000', 'tblMCA640000_DetailsOfManagerSigningBalanceSheet', 'Date of signing of balance sheet by manager', 'DateOfSigningOfBalanceSheetByManager', 0, 'Date', 0);

-- The directors and auditors of a client's year as the reports show them (with the names from
-- the director and auditor masters).
CREATE TABLE tblMCA402300_DetailsOfDirectors (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  DIN varchar(20), SharesHeldByDirector decimal(18,0), TotalSalarytoDirector decimal(18,2), BasicPayDirector decimal(18,2),
  AllowancesDirector decimal(18,2), PerquisitesDirector decimal(18,2), CommissionDirector decimal(18,2),
  SittingFeesDirector decimal(18,2), StockCompensationDirector decimal(18,2), PostRetirementBenefitsDirector decimal(18,2),
  OtherCompensationDirector decimal(18,2), DirectorRemuneration decimal(18,2)
);

CREATE TABLE tblMCA630000_DetailsofDirectorsSigningBoardReport (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  DIN varchar(20), DateOfSigningBoardReport datetime
);

CREATE TABLE tblMCA640000_DetailsofDirectorsSigningBalanceSheet (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  DIN varchar(20), DateOfSigningOfBalanceSheetByDirector datetime
);

CREATE TABLE tblMCA620000_DetailsRegardingAuditors (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY, uCompID uuid NOT NULL, nClientId int NOT NULL, sFinYear varchar(20) NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0, uInsertBy int NULL, dInsertDate datetime DEFAULT CURRENT_TIMESTAMP,
  MembershipNo varchar(50), SRNOfForm23B varchar(20), DateOfSigningAuditReportByAuditors datetime,
  DateOfSigningOfBalanceSheetByAuditors datetime
);

-- A director whose DIN these tables hold for the client (in any year: the views below name it from
-- any year's row), or an auditor whose membership number form 620000 holds for the company, is
-- not deleted: the delete fails as against a foreign key, and the master pages say it is in use.
DELIMITER //
CREATE TRIGGER trgDirectorMasterDelete BEFORE DELETE ON tblDirectorMaster FOR EACH ROW
  IF EXISTS (SELECT 1 FROM tblMCA402300_DetailsOfDirectors t WHERE t.uCompID = OLD.uCompID AND t.nClientId = OLD.nClientId AND t.DIN = OLD.DIN)
    OR EXISTS (SELECT 1 FROM tblMCA630000_DetailsofDirectorsSigningBoardReport t WHERE t.uCompID = OLD.uCompID AND t.nClientId = OLD.nClientId AND t.DIN = OLD.DIN)
    OR EXISTS (SELECT 1 FROM tblMCA640000_DetailsofDirectorsSigningBalanceSheet t WHERE t.uCompID = OLD.uCompID AND t.nClientId = OLD.nClientId AND t.DIN = OLD.DIN) THEN
    SIGNAL SQLSTATE '23000' SET MYSQL_ERRNO = 1451, MESSAGE_TEXT = 'The director is named in the forms of the client.';
  END IF //

CREATE TRIGGER trgAuditorMasterDelete BEFORE DELETE ON tblAuditorMaster FOR EACH ROW
  IF EXISTS (SELECT 1 FROM tblMCA620000_DetailsRegardingAuditors t WHERE t.uCompID = OLD.uCompID AND t.MembershipNo = OLD.MembershipNo) THEN
    SIGNAL SQLSTATE '23000' SET MYSQL_ERRNO = 1451, MESSAGE_TEXT = 'The auditor is named in form 620000.';
  END IF //
DELIMITER ;

CREATE VIEW vwDirector402300 AS
  SELECT t.nId, t.uCompID, t.nClientId, t.sFinYear, t.nIsConsolidate, t.DIN, d.DirectorFirstName, d.DirectorMiddleName,
    d.DirectorLastName, d.Designation, t.SharesHeldByDirector, t.TotalSalarytoDirector, t.BasicPayDirector,
    t.AllowancesDirector, t.PerquisitesDirector, t.CommissionDirector, t.SittingFeesDirector, t.StockCompensationDirector,
    t.PostRetirementBenefitsDirector, t.OtherCompensationDirector, t.DirectorRemuneration
  FROM tblMCA402300_DetailsOfDirectors t LEFT JOIN tblDirectorMaster d ON d.nId = (SELECT m.nId FROM tblDirectorMaster m
    WHERE m.uCompID = t.uCompID AND m.nClientId = t.nClientId AND m.DIN = t.DIN ORDER BY m.sFinYear = t.sFinYear DESC, m.nId LIMIT 1);

CREATE VIEW vwDirector630000 AS
  SELECT t.nId, t.uCompID, t.nClientId, t.sFinYear, t.nIsConsolidate, t.DIN, d.DirectorFirstName, d.DirectorMiddleName,
    d.DirectorLastName, d.Designation, t.DateOfSigningBoardReport
  FROM tblMCA630000_DetailsofDirectorsSigningBoardReport t LEFT JOIN tblDirectorMaster d ON d.nId = (SELECT m.nId FROM tblDirectorMaster m
    WHERE m.uCompID = t.uCompID AND m.nClientId = t.nClientId AND m.DIN = t.DIN ORDER BY m.sFinYear = t.sFinYear DESC, m.nId LIMIT 1);

CREATE VIEW vwDirector640000 AS
  SELECT t.nId, t.uCompID, t.nClientId, t.sFinYear, t.nIsConsolidate, t.DIN, d.DirectorFirstName, d.DirectorMiddleName,
    d.DirectorLastName, d.Designation, t.DateOfSigningOfBalanceSheetByDirector
  FROM tblMCA640000_DetailsofDirectorsSigningBalanceSheet t LEFT JOIN tblDirectorMaster d ON d.nId = (SELECT m.nId FROM tblDirectorMaster m
    WHERE m.uCompID = t.uCompID AND m.nClientId = t.nClientId AND m.DIN = t.DIN ORDER BY m.sFinYear = t.sFinYear DESC, m.nId LIMIT 1);

CREATE VIEW vwAuditor AS
  SELECT t.nId, t.uCompID, t.nClientId, t.sFinYear, t.nIsConsolidate, t.MembershipNo, a.AuditorName, a.NameOfAuditFirm,
    a.PAN, a.AddressAuditor, t.SRNOfForm23B, t.DateOfSigningAuditReportByAuditors, t.DateOfSigningOfBalanceSheetByAuditors
  FROM tblMCA620000_DetailsRegardingAuditors t LEFT JOIN tblAuditorMaster a ON a.nId = (SELECT m.nId FROM tblAuditorMaster m
    WHERE m.uCompID = t.uCompID AND m.MembershipNo = t.MembershipNo ORDER BY m.nId LIMIT 1);

INSERT INTO tblCustomMaster (FormId, FormName, TableName, ReportType, Status) VALUES
  ('402300', 'Details of directors', 'vwDirector402300', '', '1'),
  ('620000', 'Details regarding auditors', 'vwAuditor', '', '1'),
  ('630000', 'Details of directors signing board report', 'vwDirector630000', '', '1'),
  ('640000', 'Details of directors signing balance sheet', 'vwDirector640000', '', '1');

INSERT INTO tblMCAExcelSheet (ExcelSheetName, FormId, TableName, IsTupple) VALUES
  ('CompanyMaster', 'CompanyMaster', 'vwClientMaster', 2),
  ('DirectorMaster', 'DirectorMaster', 'tblDirectorMaster', 2),
  ('AuditorMaster', 'AuditorMaster', 'tblAuditorMaster', 2),
  ('402300', '402300', 'vwDirector402300', 1),
  ('620000', '620000', 'vwAuditor', 1),
  ('630000', '630000', 'vwDirector630000', 1),
  ('640000', '640000', 'vwDirector640000', 1);

INSERT INTO tblMCAStracture (FormName, TableName, Label, FieldName, Abstract, DataType, CalculatedField) VALUES
  ('402300', 'vwDirector402300', 'Details of directors [Abstract]', '', 1, 'Text', 0),
  ('402300', 'vwDirector402300', 'Director identification number', 'DIN', 0, 'Text', 0),
  ('402300', 'vwDirector402300', 'First name of director', 'DirectorFirstName', 0, 'Text', 0),
  ('402300', 'vwDirector402300', 'Last name of director', 'DirectorLastName', 0, 'Text', 0),
  ('402300', 'vwDirector402300', 'Shares held by director', 'SharesHeldByDirector', 0, 'Shares', 0),
  ('402300', 'vwDirector402300', 'Remuneration of director', 'DirectorRemuneration', 0, 'Monetary', 0),
  ('620000', 'vwAuditor', 'Details regarding auditors [Abstract]', '', 1, 'Text', 0),
  ('620000', 'vwAuditor', 'Membership number of auditor', 'MembershipNo', 0, 'Text', 0),
  ('620000', 'vwAuditor', 'Name of auditor', 'AuditorName', 0, 'Text', 0),
  ('620000', 'vwAuditor', 'Name of audit firm', 'NameOfAuditFirm', 0, 'Text', 0),
  ('620000', 'vwAuditor', 'Date of signing audit report by auditors', 'DateOfSigningAuditReportByAuditors', 0, 'Date', 0),
  ('630000', 'vwDirector630000', 'Details of directors signing board report [Abstract]', '', 1, 'Text', 0),
  ('630000', 'vwDirector630000', 'Director identification number', 'DIN', 0, 'Text', 0),
  ('630000', 'vwDirector630000', 'First name of director', 'DirectorFirstName', 0, 'Text', 0),
  ('630000', 'vwDirector630000', 'Last name of director', 'DirectorLastName', 0, 'Text', 0),
  ('630000', 'vwDirector630000', 'Date of signing board report', 'DateOfSigningBoardReport', 0, 'Date', 0),
  ('640000', 'vwDirector640000', 'Details of directors signing balance sheet [Abstract]', '', 1, 'Text', 0),
  ('640000', 'vwDirector640000', 'Director identification number', 'DIN', 0, 'Text', 0),
  ('640000', 'vwDirector640000', 'First name of director', 'DirectorFirstName', 0, 'Text', 0),
  ('640000', 'vwDirector640000', 'Last name of director', 'DirectorLastName', 0, 'Text', 0),
  ('640000', 'vwDirector640000', 'Date of signing of balance sheet by director', 'DateOfSigningOfBalanceSheetByDirector', 0, 'Date', 0);

-- Their pages in the menu.
INSERT INTO tblMenu (nMenuId, nParentId, sMenuName, sUrlPath, bNeedClient, nOrder) VALUES
  (1201, 2, 'Custom Report Settings', '~/Forms/CustomUserMaster.aspx', 1, 12),
  (1202, 2, 'Export (example)', '~/Forms/frmExportExample.aspx', 1, 13);

DELIMITER //

-- Runs a T-SQL batch. Its T-SQL body, EXEC(@Query), is in its comment: the SQL Server
-- stand-in runs the batch.
CREATE PROCEDURE spRunQuery(Query longtext) COMMENT 'EXEC(@Query)'
BEGIN
END //

-- The lines of a form with the figures of a client's year and the year before, their
-- footnotes and text blocks (the lines in ParentChildList left out; with bFieldsOnly
-- only the lines with a field).
CREATE PROCEDURE spMCAFormValues(TableName varchar(128), FormName varchar(20), uCompID uuid,
  nClientId int, sCYear varchar(20), nIsConsolidate int, ParentChildList varchar(4000), bFieldsOnly int)
BEGIN
  SET SESSION group_concat_max_len = 1000000;
  SET @fvComp = uCompID, @fvClient = nClientId, @fvCons = nIsConsolidate, @fvForm = FormName,
    @fvFoot = SUBSTRING(TableName, 7), @fvCY = sCYear,
    @fvPY = fnPreviousYear(sCYear);
  SELECT GROUP_CONCAT(CONCAT('SELECT ', s.nID, ' AS nID, ', QUOTE(s.Label), ' AS Label',
      IF(s.FieldName = '', ', NULL AS cYear, NULL AS pYear, NULL AS CFootNote, NULL AS PFootNote, NULL AS CTextBlock, NULL AS PTextBlock', CONCAT(
        ', (SELECT CAST(`', s.FieldName, '` AS CHAR) FROM `', REPLACE(TableName, '`', '``'), '` t WHERE t.uCompID = @fvComp AND t.nClientId = @fvClient AND t.nIsConsolidate = @fvCons AND t.sFinYear = @fvCY LIMIT 1) AS cYear',
        ', (SELECT CAST(`', s.FieldName, '` AS CHAR) FROM `', REPLACE(TableName, '`', '``'), '` t WHERE t.uCompID = @fvComp AND t.nClientId = @fvClient AND t.nIsConsolidate = @fvCons AND t.sFinYear = @fvPY LIMIT 1) AS pYear',
        ', (SELECT f.TagValue FROM tblMCAFootNote f WHERE f.uCompID = @fvComp AND f.nClientId = @fvClient AND f.nIsConsolidate = @fvCons AND f.FormId = @fvFoot AND f.sFinYear = @fvCY AND f.TagName = ', QUOTE(s.FieldName), ' LIMIT 1) AS CFootNote',
        ', (SELECT f.TagValue FROM tblMCAFootNote f WHERE f.uCompID = @fvComp AND f.nClientId = @fvClient AND f.nIsConsolidate = @fvCons AND f.FormId = @fvFoot AND f.sFinYear = @fvPY AND f.TagName = ', QUOTE(s.FieldName), ' LIMIT 1) AS PFootNote',
        ', (SELECT b.TagValue FROM tblMCATextBlock b WHERE b.uCompID = @fvComp AND b.nClientId = @fvClient AND b.nIsConsolidate = @fvCons AND b.FormId = @fvForm AND b.sFinYear = @fvCY AND b.TagName = ', QUOTE(s.FieldName), ' LIMIT 1) AS CTextBlock',
        ', (SELECT b.TagValue FROM tblMCATextBlock b WHERE b.uCompID = @fvComp AND b.nClientId = @fvClient AND b.nIsConsolidate = @fvCons AND b.FormId = @fvForm AND b.sFinYear = @fvPY AND b.TagName = ', QUOTE(s.FieldName), ' LIMIT 1) AS PTextBlock')),
      ', ', QUOTE(s.FieldName), ' AS FieldName, ', QUOTE(s.DataType), ' AS DataType, ', s.CalculatedField, ' AS CalculatedField')
    ORDER BY s.nID SEPARATOR ' UNION ALL ') INTO @fvQuery
  FROM tblMCAStracture s
  WHERE s.FormName = FormName AND s.TableName = TableName
    AND FIND_IN_SET(s.nID, IFNULL(ParentChildList, '')) = 0 AND (bFieldsOnly = 0 OR s.FieldName <> '');
  SET @fvQuery = CONCAT('SELECT Label, cYear, pYear, CFootNote, PFootNote, CTextBlock, PTextBlock, FieldName, DataType, CalculatedField FROM (',
    IFNULL(@fvQuery, 'SELECT 0 AS nID, NULL AS Label, NULL AS cYear, NULL AS pYear, NULL AS CFootNote, NULL AS PFootNote, NULL AS CTextBlock, NULL AS PTextBlock, NULL AS FieldName, NULL AS DataType, NULL AS CalculatedField FROM DUAL WHERE 1 = 0'),
    ') x ORDER BY nID');
  PREPARE fvStmt FROM @fvQuery;
  EXECUTE fvStmt;
  DEALLOCATE PREPARE fvStmt;
END //

-- What the Excel add-in's web service reads and writes. (A uuid is given to EXECUTE as text: MariaDB
-- matches nothing with the uuid itself.)
CREATE PROCEDURE spExcelImportServices(Action varchar(50), SheetName varchar(100), uCompID uuid,
  nClientId int, nIsConsolidate int, TableName varchar(128), sCYear varchar(20),
  COLUMNNAME varchar(128), FormName varchar(20), TagName varchar(128), TagValue longtext, InsertId int)
BEGIN
  DECLARE sTable varchar(260) DEFAULT CONCAT('`', REPLACE(IFNULL(TableName, ''), '`', '``'), '`');
  DECLARE sPYear varchar(20) DEFAULT fnPreviousYear(sCYear);
  IF Action = 'GetCompanysId' THEN
    SELECT c.sCompanyId FROM tblCompany c ORDER BY c.dCreatedDate LIMIT 1;
  ELSEIF Action = 'GetTablesName' THEN
    SELECT e.ExcelSheetName, e.TableName, e.IsTupple, e.FormId FROM tblMCAExcelSheet e
    WHERE SheetName = 'ALL' OR e.ExcelSheetName = SheetName;
  ELSEIF Action = 'RemoveRecord' THEN
    SET @esQuery = CONCAT('DELETE FROM ', sTable, ' WHERE uCompID = ? AND nClientId = ? AND nIsConsolidate = ?');
    PREPARE esStmt FROM @esQuery;
    EXECUTE esStmt USING CAST(uCompID AS CHAR), nClientId, nIsConsolidate;
  ELSEIF Action = 'GetAnyRecord' AND COLUMNNAME IS NOT NULL THEN
    SET @esQuery = CONCAT('SELECT nId FROM ', sTable, ' WHERE uCompID = ? AND nClientId = ? AND nIsConsolidate = ? AND sFinYear = ? LIMIT 1');
    PREPARE esStmt FROM @esQuery;
    EXECUTE esStmt USING CAST(uCompID AS CHAR), nClientId, nIsConsolidate, sCYear;
  ELSEIF Action = 'GetAnyRecord' AND TableName = 'tblDirectorMaster' THEN
    -- the columns in the order the director master's import reads them
    SELECT d.nId, d.uCompID, d.nClientId, d.nUserId, d.sFinYear, d.DIN, d.DirectorFirstName, d.DirectorMiddleName,
      d.DirectorLastName, d.DOB, d.Qualification, d.Designation
    FROM tblDirectorMaster d WHERE d.uCompID = uCompID AND d.nClientId = nClientId ORDER BY d.nId;
  ELSEIF Action = 'GetAnyRecord' AND nClientId IS NULL THEN
    SET @esQuery = CONCAT('SELECT * FROM ', sTable, ' WHERE uCompID = ?');
    PREPARE esStmt FROM @esQuery;
    EXECUTE esStmt USING CAST(uCompID AS CHAR);
  ELSEIF Action = 'GetAnyRecord' THEN
    SET @esQuery = CONCAT('SELECT * FROM ', sTable, ' WHERE uCompID = ? AND nClientId = ?');
    PREPARE esStmt FROM @esQuery;
    EXECUTE esStmt USING CAST(uCompID AS CHAR), nClientId;
  ELSEIF Action = 'GetRecord' THEN
    CALL spMCAFormValues(TableName, FormName, uCompID, nClientId, sCYear, nIsConsolidate, '', 1);
  ELSEIF Action = 'GettuppleRecord' THEN
    SET @esQuery = CONCAT('SELECT * FROM ', sTable, ' WHERE uCompID = ? AND nClientId = ? AND nIsConsolidate = ? AND sFinYear IN (?, ?) ORDER BY sFinYear DESC, nId');
    PREPARE esStmt FROM @esQuery;
    EXECUTE esStmt USING CAST(uCompID AS CHAR), nClientId, nIsConsolidate, sCYear, sPYear;
  ELSEIF Action = 'GettuppleRecordWithNasted' THEN
    -- the amounts of each party as "description|amount!description|amount"
    SELECT r.nId, r.uCompID, r.nClientId, r.sFinYear, r.nIsConsolidate, r.uInsertBy, r.dInsertDate,
      r.NameOfRelatedParty, r.CINOfRelatedParty, r.CountryOfIncorporationOrResidenceOfRelatedParty,
      r.PermanentAccountNumberOfRelatedParty, r.DescriptionOfNatureOfRelatedPartyRelationship,
      r.OutstandingBalancesForRelatedPartyTransaction,
      r.ProvisionsForDoubtfulDebtsOfRelatedPartyTransaction AS ProvisionsForDoubtfulDebtsRelatedToOutstandingBalancesOfRelatedPartyTransaction,
      r.ExpenseForBadAndDoubtfulDebtsForRelatedPartyTransaction AS ExpenseRecognisedDuringPeriodForBadAndDoubtfulDebtsForRelatedPartyTransaction,
      r.IdentificationNumberOfForeignRelatedParty AS IdentificationNumberOfForeignRelatedPartyInCountryOfIncorporationOrResidence,
      r.ExplanationOfTermsOfOutstandingBalancesForRelatedParty AS ExplanationOfTermsAndConditionsOfOutstandingBalancesForRelatedPartyTransaction,
      r.ExplanationOfGuaranteesOfOutstandingBalancesForRelatedParty AS ExplanationOfDetailsOfGuaranteesGivenOrReceivedOfOutstandingBalancesForRelatedPartyTransaction,
      r.NatureOfIssuingAuthorityInCountryOfIncorporationOrResidence,
      (SELECT GROUP_CONCAT(CONCAT(a.DescriptionOfRelatedPartyTransaction, '|', a.AmountOfRelatedPartyTransaction) ORDER BY a.nId SEPARATOR '!')
      FROM tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions a WHERE a.nMasterId = r.nId) AS NestedValue
    FROM tblMCA401000_DetailsOfRelatedPartyTransactions r
    WHERE r.uCompID = uCompID AND r.nClientId = nClientId AND r.nIsConsolidate = nIsConsolidate AND r.sFinYear IN (sCYear, sPYear)
    ORDER BY r.sFinYear DESC, r.nId;
  ELSEIF Action = 'GetTextBlcok' THEN
    SELECT DISTINCT e.FormId FROM tblMCAExcelSheet e WHERE SheetName = 'ALL' OR e.ExcelSheetName = SheetName OR e.FormId = SheetName;
    SELECT b.FormId, b.sFinYear, b.TagName, b.TagValue FROM tblMCATextBlock b
    WHERE b.uCompID = uCompID AND b.nClientId = nClientId AND b.nIsConsolidate = nIsConsolidate ORDER BY b.nId;
  ELSEIF Action = 'SaveTextBlock' THEN
    DELETE b FROM tblMCATextBlock b WHERE b.uCompID = uCompID AND b.nClientId = nClientId
      AND b.nIsConsolidate = nIsConsolidate AND b.sFinYear = sCYear AND b.FormId = FormName AND b.TagName = TagName;
    INSERT INTO tblMCATextBlock (uCompID, nClientId, sFinYear, nIsConsolidate, uInsertBy, FormId, TagName, TagValue)
    VALUES (uCompID, nClientId, sCYear, nIsConsolidate, InsertId, FormName, TagName, TagValue);
  END IF;
END //

-- The related-party amounts of a client, before its related parties are imported again.
CREATE PROCEDURE spImportXML(Action varchar(50), uCompID uuid, nClientId int, IsConsolidated int)
BEGIN
  IF Action = 'DeleteRelatedPartyTuppleRecord' THEN
    DELETE a FROM tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions a
      JOIN tblMCA401000_DetailsOfRelatedPartyTransactions r ON r.nId = a.nMasterId
    WHERE r.uCompID = uCompID AND r.nClientId = nClientId AND r.nIsConsolidate = IsConsolidated;
  END IF;
END //

-- The forms of a report of the client's year: its own choice where it made one, else the
-- default.
CREATE PROCEDURE spCustomReportlist(ReportType varchar(5), CompId uuid, ClientId int,
  FinYear varchar(20), IsConsolidated int)
BEGIN
  SELECT m.TableName, m.FormId AS FormID FROM tblCustomMaster m
  LEFT JOIN tblCustomClientData c ON c.FormId = m.FormId AND c.TableName = m.TableName
    AND c.nCompId = CompId AND c.nClientId = ClientId AND c.nFinYear = FinYear AND c.IsConsolidated = IsConsolidated
  WHERE (m.ReportType = ReportType OR m.ReportType = '') AND IFNULL(c.Status, m.Status) = '1'
  ORDER BY m.FormId, m.TableName;
END //

-- The lines of the forms a report leaves out: those that are neither a heading nor a field.
CREATE PROCEDURE spMCAPreChildExe(Action varchar(50), CompID uuid, ClientId int, FinYear varchar(20),
  nIsConsolidate int)
BEGIN
  IF Action = 'Report' THEN
    SELECT IFNULL(GROUP_CONCAT(s.nID), '') AS ParentChildList FROM tblMCAStracture s
    WHERE s.Abstract = 0 AND s.FieldName = '';
  END IF;
END //

-- A form of a report: its title, then a line per row of its structure.
CREATE PROCEDURE spDocExport(uCompID uuid, nClientId int, sCYear varchar(20), ParentChildList varchar(4000),
  nIsConsolidate int, FormName varchar(20), Tablename varchar(128))
BEGIN
  CALL spMCAFormValues(Tablename, FormName, uCompID, nClientId, sCYear, nIsConsolidate, ParentChildList, 0);
END //

-- Refreshes the calculated figures of a client's year.
CREATE PROCEDURE spAutoUpdate(uCompID uuid, nClientId int, sFinYear varchar(20), nIsConsolidate int,
  uInsertBy int, ReportType varchar(5))
BEGIN
  UPDATE tblMCA100000 t SET
    t.TotalSourcesOfFunds = IFNULL(t.ShareCapital, 0) + IFNULL(t.ReservesAndSurplus, 0) + IFNULL(t.LoanFunds, 0),
    t.TotalApplicationOfFunds = IFNULL(t.FixedAssets, 0) + IFNULL(t.NetCurrentAssets, 0), t.uInsertBy = uInsertBy
  WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sFinYear AND t.nIsConsolidate = nIsConsolidate;
  UPDATE tblMCA200000 t SET
    t.TotalRevenue = IFNULL(t.RevenueFromOperations, 0) + IFNULL(t.OtherIncome, 0),
    t.ProfitBeforeTax = IFNULL(t.RevenueFromOperations, 0) + IFNULL(t.OtherIncome, 0) - IFNULL(t.TotalExpenses, 0),
    t.ProfitForPeriod = IFNULL(t.RevenueFromOperations, 0) + IFNULL(t.OtherIncome, 0) - IFNULL(t.TotalExpenses, 0) - IFNULL(t.TaxExpense, 0),
    t.uInsertBy = uInsertBy
  WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sFinYear AND t.nIsConsolidate = nIsConsolidate;
END //

CREATE PROCEDURE spMCAOption(Action varchar(50), uCompID uuid, nClientId int, sFinYear varchar(20),
  nIsConsolidate int, ReportType varchar(5))
BEGIN
  IF Action = 'AutoUpdateStates' THEN
    SELECT o.AutoUpdateStates FROM tblMCAOption o WHERE o.uCompID = uCompID AND o.nClientId = nClientId
      AND o.sFinYear = sFinYear AND o.nIsConsolidate = nIsConsolidate;
  END IF;
END //

-- The form a report of the type shows for the client's year, as the exports choose it from the
-- general information (one row a year, for standalone and consolidated): 100010 for the horizontal
-- balance sheet, 200010 for an income statement other than "Main"; 100000 or 200000 otherwise.
CREATE FUNCTION fnStatementForm(uCompID uuid, nClientId int, sCYear varchar(20), ReportType varchar(5)) RETURNS varchar(6)
  RETURN IFNULL((SELECT IF(ReportType = 'BS', IF(g.TypeofBalancesheet = 'Total assets and liabilities [horizontal format]', '100010', '100000'),
    IF(g.TypeOfIncomeStatement = 'Main', '200000', '200010')) FROM tblMCA610000 g
    WHERE g.uCompID = uCompID AND g.nClientId = nClientId AND g.sFinYear = sCYear LIMIT 1), IF(ReportType = 'BS', '100000', '200000')) //

-- The forms a report needs that hold no figures for the year.
CREATE PROCEDURE spValidationCheckForms(uCompID uuid, nClientId int, sCYear varchar(20),
  nIsConsolidate int, ReportType varchar(5))
BEGIN
  DECLARE Form varchar(6) DEFAULT fnStatementForm(uCompID, nClientId, sCYear, ReportType);
  SELECT '610000' AS FormId, 'General information about financial statements has no figures for the year' AS ErrorMessage
  FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblMCA610000 t WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear)
  UNION ALL
  SELECT '100000', 'Balance sheet has no figures for the year' FROM DUAL WHERE Form = '100000'
    AND NOT EXISTS (SELECT 1 FROM tblMCA100000 t WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear AND t.nIsConsolidate = nIsConsolidate)
  UNION ALL
  SELECT '100010', 'Balance sheet has no figures for the year' FROM DUAL WHERE Form = '100010'
    AND NOT EXISTS (SELECT 1 FROM tblMCA100010 t WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear AND t.nIsConsolidate = nIsConsolidate)
  UNION ALL
  SELECT '200000', 'Statement of profit and loss has no figures for the year' FROM DUAL WHERE Form = '200000'
    AND NOT EXISTS (SELECT 1 FROM tblMCA200000 t WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear AND t.nIsConsolidate = nIsConsolidate)
  UNION ALL
  SELECT '200010', 'Statement of profit and loss has no figures for the year' FROM DUAL WHERE Form = '200010'
    AND NOT EXISTS (SELECT 1 FROM tblMCA200010 t WHERE t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear AND t.nIsConsolidate = nIsConsolidate);
END //

-- The figures of the year, in the form the report shows, that break a rule of that form.
CREATE PROCEDURE spValidationError(uCompID uuid, nClientId int, sCYear varchar(20),
  nIsConsolidate int, ReportType varchar(5))
BEGIN
  DECLARE Form varchar(6) DEFAULT fnStatementForm(uCompID, nClientId, sCYear, ReportType);
  SELECT '100000' AS FormId, 'Total sources of funds do not equal total application of funds' AS ErrorMessage
  FROM tblMCA100000 t WHERE Form = '100000' AND t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear
    AND t.nIsConsolidate = nIsConsolidate AND IFNULL(t.TotalSourcesOfFunds, 0) <> IFNULL(t.TotalApplicationOfFunds, 0)
  UNION ALL
  SELECT '200000', 'Total expenses are negative'
  FROM tblMCA200000 t WHERE Form = '200000' AND t.uCompID = uCompID AND t.nClientId = nClientId AND t.sFinYear = sCYear
    AND t.nIsConsolidate = nIsConsolidate AND t.TotalExpenses < 0;
END //

-- The director master sent by the Excel add-in: the director of the DIN is updated in every
-- year of the client; a new one is added with no year, since the service gives none.
CREATE PROCEDURE spDirectorMaster(Action varchar(50), uCompID uuid, nClientId int, InsertId int,
  DirDIN varchar(20), DirFN varchar(100), DirMN varchar(100), DirLN varchar(100), DirDob datetime,
  DirQua varchar(100), DirDes varchar(100))
BEGIN
  IF Action = 'SaveDirecter' THEN
    IF EXISTS (SELECT 1 FROM tblDirectorMaster d WHERE d.uCompID = uCompID AND d.nClientId = nClientId AND d.DIN = DirDIN) THEN
      UPDATE tblDirectorMaster d SET d.DirectorFirstName = DirFN, d.DirectorMiddleName = DirMN, d.DirectorLastName = DirLN,
        d.DOB = DirDob, d.Qualification = DirQua, d.Designation = DirDes, d.nUserId = InsertId
      WHERE d.uCompID = uCompID AND d.nClientId = nClientId AND d.DIN = DirDIN;
    ELSE
      INSERT INTO tblDirectorMaster (uCompID, nClientId, nUserId, sFinYear, DIN, DirectorFirstName, DirectorMiddleName,
        DirectorLastName, DOB, Designation, Qualification)
      VALUES (uCompID, nClientId, InsertId, '', DirDIN, DirFN, DirMN, DirLN, DirDob, DirDes, DirQua);
    END IF;
  END IF;
END //

-- The auditor master sent by the Excel add-in: the company's auditor of the membership number.
CREATE PROCEDURE spAuditorMaster(Action varchar(50), uCompID uuid, nClientId int, InsertId int,
  MembershipNo varchar(50), AuditorName varchar(200), NameOfAuditFirm varchar(200), PAN varchar(20),
  AddressAuditor varchar(500))
BEGIN
  IF Action = 'SaveAuditor' THEN
    IF EXISTS (SELECT 1 FROM tblAuditorMaster a WHERE a.uCompID = uCompID AND a.MembershipNo = MembershipNo) THEN
      UPDATE tblAuditorMaster a SET a.AuditorName = AuditorName, a.NameOfAuditFirm = NameOfAuditFirm, a.PAN = PAN,
        a.AddressAuditor = AddressAuditor
      WHERE a.uCompID = uCompID AND a.MembershipNo = MembershipNo;
    ELSE
      INSERT INTO tblAuditorMaster (uCompID, MembershipNo, AuditorName, NameOfAuditFirm, PAN, AddressAuditor)
      VALUES (uCompID, MembershipNo, AuditorName, NameOfAuditFirm, PAN, AddressAuditor);
    END IF;
  END IF;
END //

CREATE PROCEDURE spDirector402300(Action varchar(50), uCompID uuid, nClientId int, sCYear varchar(20),
  nIsConsolidate int, InsertId int, DirDIN varchar(20), SharesHeldByDirector decimal(18,0),
  TotalSalarytoDirector decimal(18,2), BasicPayDirector decimal(18,2), AllowancesDirector decimal(18,2),
  PerquisitesDirector decimal(18,2), CommissionDirector decimal(18,2), SittingFeesDirector decimal(18,2),
  StockCompensationDirector decimal(18,2), PostRetirementBenefitsDirector decimal(18,2),
  OtherCompensationDirector decimal(18,2), DirectorRemuneration decimal(18,2))
BEGIN
  IF Action = 'Savedirector402300' THEN
    INSERT INTO tblMCA402300_DetailsOfDirectors (uCompID, nClientId, sFinYear, nIsConsolidate, uInsertBy, DIN,
      SharesHeldByDirector, TotalSalarytoDirector, BasicPayDirector, AllowancesDirector, PerquisitesDirector,
      CommissionDirector, SittingFeesDirector, StockCompensationDirector, PostRetirementBenefitsDirector,
      OtherCompensationDirector, DirectorRemuneration)
    VALUES (uCompID, nClientId, sCYear, nIsConsolidate, InsertId, DirDIN, SharesHeldByDirector, TotalSalarytoDirector,
      BasicPayDirector, AllowancesDirector, PerquisitesDirector, CommissionDirector, SittingFeesDirector,
      StockCompensationDirector, PostRetirementBenefitsDirector, OtherCompensationDirector, DirectorRemuneration);
  END IF;
END //

CREATE PROCEDURE spDirector630000(Action varchar(50), uCompID uuid, nClientId int, sCYear varchar(20),
  nIsConsolidate int, InsertId int, DirDIN varchar(20), DateOfSigningBoardReport datetime)
BEGIN
  IF Action = 'SaveDirecter630000' THEN
    INSERT INTO tblMCA630000_DetailsofDirectorsSigningBoardReport (uCompID, nClientId, sFinYear, nIsConsolidate,
      uInsertBy, DIN, DateOfSigningBoardReport)
    VALUES (uCompID, nClientId, sCYear, nIsConsolidate, InsertId, DirDIN, DateOfSigningBoardReport);
  END IF;
END //

CREATE PROCEDURE spDirector640000(Action varchar(50), uCompID uuid, nClientId int, sCYear varchar(20),
  nIsConsolidate int, InsertId int, DirDIN varchar(20), DateOfSigningOfBalanceSheetByDirector datetime)
BEGIN
  IF Action = 'Savedirector640000' THEN
    INSERT INTO tblMCA640000_DetailsofDirectorsSigningBalanceSheet (uCompID, nClientId, sFinYear, nIsConsolidate,
      uInsertBy, DIN, DateOfSigningOfBalanceSheetByDirector)
    VALUES (uCompID, nClientId, sCYear, nIsConsolidate, InsertId, DirDIN, DateOfSigningOfBalanceSheetByDirector);
  END IF;
END //

CREATE PROCEDURE spAuditor620000(Action varchar(50), uCompID uuid, nClientId int, sCYear varchar(20),
  nIsConsolidate int, InsertId int, MembershipNo varchar(50), SRNOfForm23B varchar(20),
  DateOfSigningAuditReportByAuditors datetime, DateOfSigningOfBalanceSheetByAuditors datetime)
BEGIN
  IF Action = 'Saveauditors620000' THEN
    INSERT INTO tblMCA620000_DetailsRegardingAuditors (uCompID, nClientId, sFinYear, nIsConsolidate, uInsertBy,
      MembershipNo, SRNOfForm23B, DateOfSigningAuditReportByAuditors, DateOfSigningOfBalanceSheetByAuditors)
    VALUES (uCompID, nClientId, sCYear, nIsConsolidate, InsertId, MembershipNo, SRNOfForm23B,
      DateOfSigningAuditReportByAuditors, DateOfSigningOfBalanceSheetByAuditors);
  END IF;
END //

DELIMITER ;
