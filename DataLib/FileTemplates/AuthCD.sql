-- Schema of a new local save file of type AuthCD (the template <AppPath>/FileTemplates/AuthCD.db.Template).
-- The build turns this file into the template with the sqlite3 command-line tool (DataLib.csproj, target FileTemplates);
-- the local files are SQLite files reached through the Jet stand-in stubs/jet. Column types are the Access ones.
PRAGMA foreign_keys = ON;
CREATE TABLE tblCommon ([File Type] varchar(50), [Version] varchar(10), [Autho] varchar(50), [Password] varchar(50),
	[Export File Name] varchar(255), [Records Download] YESNO NOT NULL DEFAULT 0, [Download Submitted] YESNO NOT NULL DEFAULT 0,
	[Download Non-Submit] YESNO NOT NULL DEFAULT 0, [Delete Downloaded] YESNO NOT NULL DEFAULT 0, [My Status] varchar(255), [Default CD] varchar(255), [Default Apply Option] int);
INSERT INTO tblCommon ([File Type], [Version], [Autho], [Password], [Default Apply Option]) VALUES ('AuthCD', '1.0', '', '', 0);
CREATE TABLE tblSaveFile ([ID] int NOT NULL PRIMARY KEY, [Locked] YESNO NOT NULL DEFAULT 0, [Name] varchar(255), [My Status] memo,
	[Format] varchar(50), [Name Index Data] memo, [My Status Index Data] memo);
-- the record XML in chunks of 65000 characters, Sequence from 0; the reserve XML goes with the first chunk
CREATE TABLE tblRecords ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Sequence] int NOT NULL, [Record Text] memo, [Reserve] memo,
	PRIMARY KEY ([ID], [Sequence]));
CREATE TABLE tblExport ([Record Number] int, [Import Value] varchar(255), [Inst Code] varchar(50));
-- saved queries (Access stored queries), run by "EXEC <Name> <arguments>"; each ? takes one argument in order
CREATE TABLE MSysQueries ([Name] varchar(64) NOT NULL PRIMARY KEY, [SQL] memo NOT NULL);
INSERT INTO MSysQueries VALUES ('Unlock', 'UPDATE tblSaveFile SET [Locked] = False WHERE [ID] = ?');
