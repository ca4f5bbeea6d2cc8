-- Schema of the stand-in census (SQLite). A project holds records; a record's field values
-- are keyed by the field's id (the DtsFields enum values).
CREATE TABLE tblProjects (nID INTEGER PRIMARY KEY, sName TEXT NOT NULL);
CREATE TABLE tblFields (nID INTEGER PRIMARY KEY, nProjectID INTEGER NOT NULL, sName TEXT NOT NULL, sCaption TEXT);
CREATE TABLE tblRecords (nID INTEGER PRIMARY KEY AUTOINCREMENT, nProjectID INTEGER NOT NULL);
CREATE TABLE tblFieldValues (nRecordID INTEGER NOT NULL, nFieldID INTEGER NOT NULL, sValue TEXT,
  PRIMARY KEY (nRecordID, nFieldID));
