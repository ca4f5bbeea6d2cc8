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
-- The mail-check plug-in (004_MqPop): record 5's POP3 mailbox (the stand-in stubs/Pop3Server, interval
-- in seconds), and project 14 MAIL, which holds the messages it brings in.
INSERT INTO tblFields (nID, nProjectID, sName) VALUES (540, 5, 'PopHost'), (541, 5, 'PopPort'), (542, 5, 'PopUser'), (543, 5, 'PopInterval');
INSERT INTO tblFieldValues VALUES (5, 540, '127.0.0.1'), (5, 541, '8110'), (5, 542, 'service@census.example'), (5, 543, '5');
INSERT INTO tblProjects VALUES (14, 'MAIL');
INSERT INTO tblFields (nID, nProjectID, sName) VALUES (1401, 14, 'From'), (1402, 14, 'To'), (1403, 14, 'Subject'), (1404, 14, 'Date'), (1405, 14, 'Body');
