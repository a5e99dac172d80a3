-- 工程文件(版本1),表结构同 DbUpgrade1Command
CREATE TABLE [baseInfo] ([Name] NVARCHAR COLLATE NOCASE,[Value] NVARCHAR COLLATE NOCASE, CONSTRAINT [] PRIMARY KEY ([Name]));
INSERT INTO [baseInfo] ([Name],[Value]) VALUES('DbVersion','1');
CREATE TABLE [info] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [ParentId] NVARCHAR(50) COLLATE NOCASE, 
  [Name] NVARCHAR COLLATE NOCASE, 
  [InfoType] INTEGER NOT NULL, 
  [FbfxId] NVARCHAR(50) COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  [MbUri] NVARCHAR COLLATE NOCASE, 
  [Deleted] BOOLEAN NOT NULL, 
  [DeleteDateTime] DATETIME, 
  CONSTRAINT [sqlite_autoindex_info_1] PRIMARY KEY ([Id]));
CREATE INDEX [IX_info_Parent] ON [info] ([ParentId]);
CREATE TABLE [infoCellContent] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
CREATE TABLE [infoRelation] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [RelationInfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [DateDiffer] INTEGER, 
  [SortNo] INTEGER NOT NULL, 
  CONSTRAINT [sqlite_autoindex_infoRelation_1] PRIMARY KEY ([Id]));
CREATE INDEX [ix_infoRelation_RelationInfoId] ON [infoRelation] ([RelationInfoId]);
CREATE INDEX [ix_infoRelation_InfoId] ON [infoRelation] ([InfoId]);
CREATE TABLE [subInfo] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [SubInfoType] INTEGER NOT NULL, 
  [Name] NVARCHAR COLLATE NOCASE, 
  [FilePath] NVARCHAR COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  [Deleted] BOOLEAN NOT NULL, 
  [DeleteDateTime] DATETIME, 
  CONSTRAINT [sqlite_autoindex_subInfo_1] PRIMARY KEY ([Id]));
CREATE INDEX [IX_subInfo_InfoId] ON [subInfo] ([InfoId]);
CREATE TABLE [subInfoCellContent] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
CREATE TABLE [tagValue] (
  [TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Content] NVARCHAR COLLATE NOCASE, 
  CONSTRAINT [sqlite_autoindex_tagValue_1] PRIMARY KEY ([TagId]));
CREATE TABLE [fbfxPart] (
  [FbfxId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Content] NVARCHAR COLLATE NOCASE, 
  CONSTRAINT [] PRIMARY KEY ([FbfxId]));
