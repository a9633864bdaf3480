-- Schema of a new local save file of type BibMCS (the template <AppPath>/FileTemplates/BibMCS.db.Template).
-- The build turns this file into the template with the sqlite3 command-line tool (DataLib.csproj, target FileTemplates);
-- the local files are SQLite files reached through the Jet stand-in stubs/jet. Column types are the Access ones.
PRAGMA foreign_keys = ON;
CREATE TABLE tblCommon ([File Type] varchar(50), [Version] varchar(10), [Autho] varchar(50), [Password] varchar(50),
	[Export File Name] varchar(255), [Records Download] YESNO NOT NULL DEFAULT 0, [Download Submitted] YESNO NOT NULL DEFAULT 0,
	[Download Non-Submit] YESNO NOT NULL DEFAULT 0, [Delete Downloaded] YESNO NOT NULL DEFAULT 0, [My Status] varchar(255));
INSERT INTO tblCommon ([File Type], [Version], [Autho], [Password]) VALUES ('BibMCS', '1.1', '', '');
CREATE TABLE tblSaveFile ([ID] int NOT NULL PRIMARY KEY, [Locked] YESNO NOT NULL DEFAULT 0, [Control Number] varchar(50), [Title] memo, [Name] memo, [Title Other Lang] memo, [Name Other Lang] memo,
	[Date/Time Added] DateTime, [Held] YESNO NOT NULL DEFAULT 0, [Holdings Count] int, [Holding Library Code] varchar(255),
	[Format] varchar(50), [Library] varchar(255), [Workflow Status] varchar(50), [Source Status] varchar(50),
	[Delete Holdings] varchar(50), [Export] varchar(50), [Label] varchar(50), [Produce] varchar(50), [Update Holdings] varchar(50),
	[Validate] varchar(50), [Submit] varchar(50), [My Status] memo, [Language] varchar(50), [Import Value] varchar(255),
	[Submit InstCode] varchar(255), [Replace] varchar(50), [Inst Symbol] varchar(50), [Record Date] varchar(20),
	[Call Number] varchar(100), [Held Locally] YESNO NOT NULL DEFAULT 0,
	[Master Status] int, [My Status Index Data] memo);
-- the record XML in chunks of 65000 characters, Sequence from 0; the reserve XML goes with the first chunk
CREATE TABLE tblRecords ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Sequence] int NOT NULL, [Record Text] memo, [Reserve] memo,
	PRIMARY KEY ([ID], [Sequence]));
CREATE TABLE tblTitleIndex ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Index Data] varchar(255));
CREATE INDEX tblTitleIndexData ON tblTitleIndex ([Index Data]);
CREATE TABLE tblNameIndex ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Index Data] varchar(255));
CREATE INDEX tblNameIndexData ON tblNameIndex ([Index Data]);
CREATE TABLE tblCtrlNumIndex ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Index Data] varchar(255));
CREATE INDEX tblCtrlNumIndexData ON tblCtrlNumIndex ([Index Data]);
CREATE TABLE tblHoldCodeIndex ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Index Data] varchar(255));
CREATE INDEX tblHoldCodeIndexData ON tblHoldCodeIndex ([Index Data]);
CREATE TABLE tblStandardNumIndex ([ID] int NOT NULL REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Index Data] varchar(255));
CREATE INDEX tblStandardNumIndexData ON tblStandardNumIndex ([Index Data]);
CREATE TABLE tblExport ([Record Number] varchar(255), [Import Value] varchar(255), [Inst Code] varchar(50));
-- batch processing: search keys, the batch reports (read by Connex BatchReport) and per-record batch options
CREATE TABLE tblBatchSearchKeys ([Search Key] varchar(255));
CREATE TABLE tblBatch ([Type] varchar(1), [Session ID] varchar(255), [Start Time] varchar(50), [Session Duration] varchar(50),
	[Bib Exported] int, [Auth Exported] int);
CREATE TABLE tblBatchSearch ([Search Key] varchar(255), [Result] int, [Error] memo, [Total Records] int, [ID] int,
	[VELTARIX Number] varchar(50), [Title] memo);
CREATE TABLE tblBatchTran ([ID] int, [Control Number] varchar(50), [Title] memo, [Transaction] varchar(50), [Result] int,
	[Error] memo, [New ID] int);
CREATE TABLE tblBatchOptions ([ID] int NOT NULL PRIMARY KEY REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [Extra Cards] int,
	[All Produce] YESNO NOT NULL DEFAULT 0, [Ad Produce] YESNO NOT NULL DEFAULT 0, [Copies] int, [Constant1] varchar(255),
	[Numbers1] varchar(255), [Constant2] varchar(255), [Numbers2] varchar(255), [Spine] varchar(255),
	[CallNumber1] varchar(255), [Author1] varchar(255), [Title1] varchar(255),
	[Author2] varchar(255));
-- saved queries (Access stored queries), run by "EXEC <Name> <arguments>"; each ? takes one argument in order
CREATE TABLE MSysQueries ([Name] varchar(64) NOT NULL PRIMARY KEY, [SQL] memo NOT NULL);
INSERT INTO MSysQueries VALUES ('Unlock', 'UPDATE tblSaveFile SET [Locked] = False WHERE [ID] = ?');
INSERT INTO MSysQueries VALUES ('CountWorkflow', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Workflow Status] = ?');
INSERT INTO MSysQueries VALUES ('CountSource', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Source Status] = ?');
INSERT INTO MSysQueries VALUES ('CountDelHold', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Delete Holdings] = ?');
INSERT INTO MSysQueries VALUES ('CountExport', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Export] = ?');
INSERT INTO MSysQueries VALUES ('CountLabel', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Label] = ?');
INSERT INTO MSysQueries VALUES ('CountProduce', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Produce] = ?');
INSERT INTO MSysQueries VALUES ('CountReplace', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Replace] = ?');
INSERT INTO MSysQueries VALUES ('CountSubmit', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Submit] = ?');
INSERT INTO MSysQueries VALUES ('CountUpdHold', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Update Holdings] = ?');
INSERT INTO MSysQueries VALUES ('CountValidate', 'SELECT COUNT(*) FROM tblSaveFile WHERE [Validate] = ?');
