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

-- Forms of a client's filing that FrmImportClient copies from one client to another: the tags
-- of each form for a client, report type (nIsConsolidate) and year.
CREATE TABLE tblMCA620000 (
  nId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uCompID uuid NOT NULL,
  nClientId int NOT NULL,
  nIsConsolidate int NOT NULL DEFAULT 0,
  sFinYear varchar(20) NOT NULL,
  TagName varchar(200) NOT NULL,
  TagValue text,
  uInsertBy int,
  dInsertDate datetime
);
CREATE TABLE tblMCA630000 LIKE tblMCA620000;
CREATE TABLE tblMCA400100 LIKE tblMCA620000;
CREATE TABLE tblMCA400200 LIKE tblMCA620000;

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
  (135, 130, 'Download SOAP Toolkit', '~/Forms/frmImportExcelNew.aspx', 0, 5);

DELIMITER //

-- The firm's active clients, after the empty choice (0) that the lists' validators refuse.
CREATE PROCEDURE SP_GETCLIENT(uCompID uuid)
BEGIN
  SELECT 0 AS nClientId, 'Select One' AS sCompanyName
  UNION ALL
  SELECT c.nClientId, c.sCompanyName FROM tblClientMaster c WHERE c.uCompID = uCompID AND c.nStatus = 1
  ORDER BY nClientId <> 0, sCompanyName;
END //

-- Copies the rows of the named form tables ("tblMCA620000,tblMCA630000") of one client and
-- report type for the year into another, in place of that client's rows.
CREATE PROCEDURE SP_ImportOneClientToAnother(FromClientId int, FromConsolidated int, ToClientId int,
  ToConsolidated int, CYear varchar(20), InsertBy int, TableName varchar(500))
BEGIN
  DECLARE sList varchar(501) DEFAULT CONCAT(TableName, ',');
  DECLARE sTable varchar(100);
  WHILE sList <> '' DO
    SET sTable = SUBSTRING_INDEX(sList, ',', 1);
    SET sList = SUBSTRING(sList, LENGTH(sTable) + 2);
    IF sTable REGEXP '^tblMCA[0-9]{6}$' THEN
      EXECUTE IMMEDIATE CONCAT('DELETE FROM ', sTable, ' WHERE nClientId = ? AND nIsConsolidate = ? AND sFinYear = ?')
        USING ToClientId, ToConsolidated, CYear;
      EXECUTE IMMEDIATE CONCAT('INSERT INTO ', sTable, ' (uCompID, nClientId, nIsConsolidate, sFinYear, TagName,',
        ' TagValue, uInsertBy, dInsertDate) SELECT t.uCompID, ?, ?, t.sFinYear, t.TagName, t.TagValue, ?, NOW()',
        ' FROM ', sTable, ' t WHERE t.nClientId = ? AND t.nIsConsolidate = ? AND t.sFinYear = ?')
        USING ToClientId, ToConsolidated, InsertBy, FromClientId, FromConsolidated, CYear;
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
