-- The records a try needs. Project 5 holds configuration records; record 5 is the Office 365
-- mailbox integration whose OAuth2 endpoints point at the stand-in server (stubs/OAuthServer).
INSERT INTO tblProjects VALUES (5, 'CONFIGURATION');
INSERT INTO tblFields (nID, nProjectID, sName) VALUES
 (501, 5, 'ListenPort'), (502, 5, 'AuthEndPoint'), (503, 5, 'MailClientID'), (504, 5, 'MailSecret'),
 (505, 5, 'CodeChallenge'), (506, 5, 'Scope'), (507, 5, 'RefreshToken'), (508, 5, 'AccessToken'),
 (509, 5, 'TokenEnd');
INSERT INTO tblRecords (nID, nProjectID) VALUES (5, 5);
INSERT INTO tblFieldValues VALUES
 (5, 501, '3017'), (5, 502, 'http://127.0.0.1:8401/authorize'), (5, 503, 'census-client'),
 (5, 504, 'census-secret'), (5, 505, 'true'), (5, 506, 'https://outlook.office.com/POP.AccessAsUser.All offline_access'),
 (5, 507, ''), (5, 508, ''), (5, 509, 'http://127.0.0.1:8401/token');
-- The mail-check plug-in (MqPop): record 5's POP3 mailbox (the stand-in stubs/Pop3Server, interval
-- in seconds), and project 14 MAIL, which holds the messages it brings in.
INSERT INTO tblFields (nID, nProjectID, sName) VALUES (540, 5, 'PopHost'), (541, 5, 'PopPort'), (542, 5, 'PopUser'), (543, 5, 'PopInterval');
INSERT INTO tblFieldValues VALUES (5, 540, '127.0.0.1'), (5, 541, '8110'), (5, 542, 'service@census.example'), (5, 543, '5');
INSERT INTO tblProjects VALUES (14, 'MAIL');
INSERT INTO tblFields (nID, nProjectID, sName) VALUES (1401, 14, 'From'), (1402, 14, 'To'), (1403, 14, 'Subject'), (1404, 14, 'Date'), (1405, 14, 'Body');
-- Import of records (RecordImporter). Project 2 holds assets, project 3 user accounts; the
-- configuration fields 560-582 are those of import rules. Record 60 is the rule that imports
-- Chrome OS devices from the Google tenant C0sample (field set 2); rule 46's field map is the
-- one of ADO-XML files.
INSERT INTO tblProjects VALUES (2, 'ASSETS');
INSERT INTO tblProjects VALUES (3, 'USERS');
INSERT INTO tblFields (nID, nProjectID, sName, sCaption) VALUES
 (201, 2, 'Name', 'Name'), (202, 2, 'AssetType', 'Asset Type'), (203, 2, 'SerialNumber', 'Serial Number'), (204, 2, 'AssetTag', 'Asset Tag'),
 (205, 2, 'ExternalID', 'External ID'), (206, 2, 'Source_Type', 'Source Type'), (207, 2, 'Source_Name', 'Source Name'),
 (208, 2, 'Last_Imported_Date', 'Last Imported Date'), (209, 2, 'Last_Imported_Time', 'Last Imported Time'),
 (210, 2, 'IntegrationSource', 'Integration Source'), (211, 2, 'Organization', 'Organization'),
 (212, 2, 'Organizational_Unit', 'Organizational Unit'), (213, 2, 'Model', 'Model'), (214, 2, 'Status', 'Status'),
 (215, 2, 'Location', 'Location'), (216, 2, 'Notes', 'Notes'), (217, 2, 'Assigned_User', 'Assigned User'),
 (218, 2, 'OS_Version', 'OS Version'), (219, 2, 'MAC_Address', 'MAC Address'), (220, 2, 'Last_Sync', 'Last Sync'),
 (221, 2, 'Allocated_To_Person', 'Allocated To Person'), (222, 2, 'ExternalID_Excel', 'External ID (Excel)'),
 (223, 2, 'LastActiveTime', 'Last Active Time'), (224, 2, 'Manufacturer', 'Manufacturer'),
 (314, 3, 'Country', 'Country');
INSERT INTO tblFields (nID, nProjectID, sName) VALUES
 (560, 5, 'Name'), (561, 5, 'TenantID'), (562, 5, 'Source_Filter_1'), (563, 5, 'Source_Filter_2'), (564, 5, 'MaxToProcess'),
 (565, 5, 'ImportNewItems'), (566, 5, 'ImportSource'), (567, 5, 'AllowUpdateFromImportSource'), (568, 5, 'UniqueFields'),
 (569, 5, 'Organization'), (570, 5, 'LastRun'), (571, 5, 'LastImportedItem'), (572, 5, 'Log'), (573, 5, 'Log2'), (574, 5, 'LogLevel'),
 (575, 5, 'Total_Processed'), (576, 5, 'Total_Synchronized'), (577, 5, 'Total_Added'), (578, 5, 'Total_Errors'),
 (579, 5, 'Total_Processed2'), (580, 5, 'Total_Synchronized2'), (581, 5, 'Total_Added2'), (582, 5, 'Total_Errors2');
INSERT INTO tblRecords (nID, nProjectID) VALUES (60, 5), (300, 3);
INSERT INTO tblFieldValues VALUES
 (60, 560, 'Chromebooks from Google'), (60, 561, 'C0sample'), (60, 562, '/Students;/Staff'), (60, 563, ''), (60, 564, '0'),
 (60, 565, '1'), (60, 566, '42'), (60, 567, '0'), (60, 569, '300'), (60, 574, '0'),
 (300, 314, 'US');
INSERT INTO tblFieldMap_ImpRule (nID, nFieldID, tExternalFieldName, tInternalFieldName, tInternalTableName) VALUES
 (60, 213, 'Model', 'Model', 'tblAssets'), (60, 218, 'OsVersion', 'OS_Version', 'tblAssets'), (60, 220, 'LastSync', 'Last_Sync', 'tblAssets'),
 (46, 216, 'Notes', 'Notes', 'tblAssets'), (46, 217, 'AnnotatedUser', 'Assigned_User', 'tblAssets'), (46, 215, 'AnnotatedLocation', 'Location', 'tblAssets');
INSERT INTO tblQueries VALUES (95, 2, 'Sync to Google'), (100, 2, 'Sync From Google');
-- Google Workspace integration (GSuiteAPI): rule 60 is also the Google Workspace integration of
-- the tenant C0sample (Type 3 users and assets, SourceType 7 Google Workspace) with users synced;
-- user accounts and organizations (project USERS; record 300 is an organization, Category 5),
-- locations (project 4), and query 96 of the assets that came from Google (Source_Type 42).
INSERT INTO tblProjects VALUES (4, 'LOCATIONS');
INSERT INTO tblFields (nID, nProjectID, sName) VALUES
 (620, 5, 'Type'), (621, 5, 'SourceType'), (622, 5, 'ClientID'), (623, 5, 'ClientSecret'), (624, 5, 'SyncUsers'),
 (625, 5, 'MaximumItems'), (626, 5, 'LostOU'),
 (301, 3, 'UserName'), (302, 3, 'Email'), (303, 3, 'FirstName'), (304, 3, 'LastName'), (305, 3, 'Name'), (306, 3, 'ExternalID'),
 (307, 3, 'Organization'), (308, 3, 'Category'), (309, 3, 'Groups'), (310, 3, 'Location'), (311, 3, 'Authentication'),
 (312, 3, 'Organizational_Unit'), (313, 3, 'Suspended'),
 (401, 4, 'ShortName'), (402, 4, 'Country'), (403, 4, 'City'), (404, 4, 'Building_School'), (405, 4, 'Floor'), (406, 4, 'Room'),
 (407, 4, 'RoomSubLocation');
INSERT INTO tblFieldValues VALUES
 (60, 620, '3'), (60, 621, '7'), (60, 622, 'sample-client.apps.googleusercontent.com'), (60, 623, 'sample-secret'), (60, 624, '1'),
 (60, 625, '0'), (60, 626, '/Lost'),
 (300, 305, 'Sample School District'), (300, 301, 'Sample School District'), (300, 302, 'info@sample.example'), (300, 308, '5');
INSERT INTO tblQueries VALUES (96, 2, 'Assets with an external source');
INSERT INTO tblQueryConditions (nQueryID, nFieldID, sValue) VALUES (96, 206, '42');
-- Entra/Intune import (RecordImporter): rule 62 imports the Intune managed devices and the Entra
-- devices of the tenant 5a1e0000-sample as the app 0a9b0000-sample (its secret in ClientSecret),
-- every 60 minutes, counting in field set 2; its field map copies Model and OperatingSystem.
INSERT INTO tblFields (nID, nProjectID, sName) VALUES (640, 5, 'IntervalInMinutes');
INSERT INTO tblRecords (nID, nProjectID) VALUES (62, 5);
INSERT INTO tblFieldValues VALUES
 (62, 560, 'Devices from Entra and Intune'), (62, 561, '5a1e0000-sample'), (62, 564, '0'), (62, 565, '1'), (62, 566, '50'),
 (62, 567, '0'), (62, 569, '300'), (62, 574, '0'), (62, 622, '0a9b0000-sample'), (62, 623, 'sample-app-secret'), (62, 640, '60');
INSERT INTO tblFieldMap_ImpRule (nID, nFieldID, tExternalFieldName, tInternalFieldName, tInternalTableName) VALUES
 (62, 213, 'Model', 'Model', 'tblAssets'), (62, 218, 'OperatingSystem', 'OS_Version', 'tblAssets');
-- Scheduled Excel/CSV import (ExcelImporter): asset types; query 95 of project 15 (assets) and of
-- project 10 (users) lists the file import rules (ImportSource 49 Excel) of Type 2 assets / 1 users;
-- rule 70 imports assets and rule 71 users every 60 minutes from the files in their import folders
-- (Attachments/5/650/<rule id> beside the logon info file).
INSERT INTO tblAssetTypes VALUES (1, 'Chromebook'), (2, 'Computer'), (3, 'Laptop'), (4, 'Printer');
INSERT INTO tblFields (nID, nProjectID, sName) VALUES (650, 5, 'ImportFiles');
INSERT INTO tblQueries VALUES (95, 15, 'File import rules of assets'), (95, 10, 'File import rules of users');
INSERT INTO tblQueryConditions VALUES (95, 620, '2', 15), (95, 566, '49', 15), (95, 620, '1', 10), (95, 566, '49', 10);
INSERT INTO tblRecords (nID, nProjectID) VALUES (70, 5), (71, 5);
INSERT INTO tblFieldValues VALUES
 (70, 560, 'Assets from files'), (70, 620, '2'), (70, 566, '49'), (70, 565, '1'), (70, 564, '0'), (70, 568, 'Serial'), (70, 640, '60'), (70, 574, '0'),
 (71, 560, 'Users from files'), (71, 620, '1'), (71, 566, '49'), (71, 565, '1'), (71, 564, '0'), (71, 568, 'Login'), (71, 640, '60'), (71, 574, '0');
INSERT INTO tblFieldMap_ImpRule (nID, nFieldID, tExternalFieldName, tInternalFieldName, tInternalTableName) VALUES
 (70, 203, 'Serial', 'SerialNumber', 'tblAssets'), (70, 202, 'Type', 'AssetType', 'tblAssets'), (70, 201, 'Name', 'Name', 'tblAssets'),
 (70, 215, 'Place', 'Location', 'tblAssets'), (70, 221, 'Person', 'Allocated_To_Person', 'tblAssets'),
 (71, 301, 'Login', 'UserName', 'tblUser'), (71, 302, 'Mail', 'Email', 'tblUser'), (71, 305, 'Full name', 'Name', 'tblUser');
