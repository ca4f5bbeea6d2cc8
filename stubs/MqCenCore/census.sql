-- Schema of the stand-in census (SQLite). A project holds records; a record's field values
-- are keyed by the field's id (the DtsFields enum values).
CREATE TABLE tblProjects (nID INTEGER PRIMARY KEY, sName TEXT NOT NULL);
CREATE TABLE tblFields (nID INTEGER PRIMARY KEY, nProjectID INTEGER NOT NULL, sName TEXT NOT NULL, sCaption TEXT);
CREATE TABLE tblRecords (nID INTEGER PRIMARY KEY AUTOINCREMENT, nProjectID INTEGER NOT NULL);
CREATE TABLE tblFieldValues (nRecordID INTEGER NOT NULL, nFieldID INTEGER NOT NULL, sValue TEXT,
  PRIMARY KEY (nRecordID, nFieldID));
-- Import of records (RecordImporter): settings, field history, saved queries, the field and
-- group maps of import rules (nID is the rule's record id).
CREATE TABLE tblSettings (sName TEXT PRIMARY KEY, sValue TEXT);
CREATE TABLE tblHistory (nID INTEGER PRIMARY KEY AUTOINCREMENT, nRecordID INTEGER NOT NULL, nFieldID INTEGER NOT NULL,
  tPreviousValue TEXT, tCurrentValue TEXT, dtTimeStamp TEXT NOT NULL);
CREATE TABLE tblQueries (nID INTEGER NOT NULL, nProjectID INTEGER NOT NULL, sName TEXT, PRIMARY KEY (nID, nProjectID));
CREATE TABLE tblQueryConditions (nQueryID INTEGER NOT NULL, nFieldID INTEGER NOT NULL, sValue TEXT, nProjectID INTEGER); -- project NULL: the query of that id in every project
CREATE TABLE tblFieldMap_ImpRule (nID INTEGER NOT NULL, nFieldID INTEGER, tExternalFieldName TEXT, tInternalFieldName TEXT,
  tInternalTableName TEXT, nInternalDSID INTEGER DEFAULT 0, bDisabled INTEGER DEFAULT 0);
CREATE TABLE tblGroupMap_ImpRule (nID INTEGER NOT NULL, tExternalGroup TEXT, tInternalGroup TEXT);
-- Google Workspace integration (GSuiteAPI): the choice values of a field, each with when it was
-- last imported (the org units of Google are the choices of the assets' Organizational_Unit).
CREATE TABLE tblChoiceValues (nFieldID INTEGER NOT NULL, sValue TEXT NOT NULL, dtImported TEXT, PRIMARY KEY (nFieldID, sValue));
-- Scheduled Excel/CSV import (RecordImporter's ExcelImporter): the asset types.
CREATE TABLE tblAssetTypes (nID INTEGER PRIMARY KEY, sName TEXT NOT NULL);
