/*
 * Acts as the SQLite store behind a command bus, one project database file per command. Nearly
 * every handler opens a connection to command.DbPath and runs parameterized SQL against the info,
 * infoCellContent, infoRelation, subInfo, subInfoCellContent and tagValue tables. It puts any
 * result on the command's Return properties before the connection is disposed. Two static
 * passwords, set through SetParameter, decide which files open: the current one for upgraded
 * files, the old one for files still at version 0. DbUpgrade1Command rebuilds an old path-tree
 * database into the new tables, copies attachment files beside it, and re-keys it. A per-instance
 * forbid map, filled by ApplyProjectFileForbidCommand, makes both connection openers refuse a file
 * until its expiration passes.
 */
using LANRIVEX.Common;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Utils;
using WELMEREL.Contract.Commands.Projects;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.Relations;
using WELMEREL.Contract.Commands.Projects.Specials;
using WELMEREL.Contract.Commands.Projects.SubInfos;
using WELMEREL.Contract.Commands.Projects.TagValues;
using WELMEREL.Contract.Entities.Projects;
using NYEM2Impl.DBCommandHandlesr.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace NYEM2Impl.DBCommandHandlesr
{
    /// <summary>
    /// 工程数据库命令处理
    /// </summary>
    public class ProjectCommandHandlers :
        ICommandHandler<DbUpgrade1Command>,
        ICommandHandler<GetDbVersionCommand>,
        ICommandHandler<GetInfoCellContentCommand>,
        ICommandHandler<GetInfoCellContentsCommand>,
        ICommandHandler<GetSubInfoCommand>,
        ICommandHandler<GetSubInfoCellContentCommand>,
        ICommandHandler<GetTagValueCommand>,
        ICommandHandler<QueryInfoRelationsCommand>,
        ICommandHandler<QueryInfoRelationsByBeRelationInfoCommand>,
        ICommandHandler<QueryInfosCommand>,
        ICommandHandler<QueryInfosByParentCommand>,
        ICommandHandler<QuerySubInfosByInfoCommand>,
        ICommandHandler<QuerySubInfosCommand>,
        ICommandHandler<QueryTagValuesCommand>,
        ICommandHandler<QueryDeletedInfosCommand>,
        ICommandHandler<QueryDeletedSubInfosCommand>,
        ICommandHandler<GetProvinceProfessionCommand>,
        ICommandHandler<SetProvinceProfessionCommand>,

        ICommandHandler<AddInfoCommand>,
        ICommandHandler<DeleteInfoCommand>,
        ICommandHandler<UpdateInfoCellContentCommand>,
        ICommandHandler<UpdateInfoParentCommand>,
        ICommandHandler<UpdateInfoPropertyCommand>,
        ICommandHandler<UpdateInfoSortNoCommand>,
        ICommandHandler<UpdateInfosSortNoCommand >,
        ICommandHandler<UpdateInfoDeleteStatusCommand>,
        ICommandHandler<UpdateNameCommand>,
        ICommandHandler<AddRelationCommand>,
        ICommandHandler<AddSubInfoCommand>,
        ICommandHandler<DeleteSubInfoCommand>,
        ICommandHandler<UpdateSubInfoCellContentCommand>,
        ICommandHandler<UpdateSubInfoNameCommand>,
        ICommandHandler<UpdateSubInfoSortNoCommand>,
        ICommandHandler<UpdateSubInfoDeleteStatusCommand>,
        ICommandHandler<SetTagValueCommand>,
        ICommandHandler<SetTagValuesCommand>,
        ICommandHandler<BatchUpdateInfoAndAddSubInfoCommand>,
        ICommandHandler<ApplyProjectFileForbidCommand>
    {
        /// <summary>
        /// 数据库密码
        /// </summary>
        private static string _dbPassword;
        /// <summary>
        /// 老的数据库密码
        /// </summary>
        private static string _oldDbPassword;

        // Maps a lower-cased database path to the moment its forbid ends. The field belongs to the
        // instance, not the class. A forbid applied through one handler instance therefore only
        // blocks connections opened by that same instance. Entries are never removed: once the
        // time has passed, CreateConn and CreateOldConn skip them.
        private Dictionary<string, DateTime> _dbFileForbidAndExpirations = new Dictionary<string, DateTime>();
        #region 初始化

        /// <summary>
        /// 参数设置
        /// </summary>
        /// <param name="dbPassword"></param>
        /// <param name="oldDbPassword"></param>
        public static void SetParameter(string dbPassword, string oldDbPassword)
        {
            // Both fields are static, so every handler instance shares them. This must run before
            // any handler opens a connection, because CreateConn and CreateOldConn pass these
            // values straight to DbUtils2.OpenConn.
            _dbPassword = dbPassword;
            _oldDbPassword = oldDbPassword;
        }
        #endregion

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        private SQLiteConnection CreateConn(string dbPath)
        {
            // Lower-casing matches the keys stored by Handle(ApplyProjectFileForbidCommand), which
            // lower-cases too. So "D:\Proj\A.db" and "d:\proj\a.db" hit the same entry. The path
            // in its original case is still the one opened.
            string path = dbPath.ToLower();
            if (_dbFileForbidAndExpirations.ContainsKey(path))
            {
                // The comparison is inclusive. With an expiration of 10:00:00, a call at exactly
                // 10:00:00 is refused and one a moment later goes through.
                if (DateTime.Now <= _dbFileForbidAndExpirations[path])
                {
                    // This is a plain Exception, not a SQLiteException, so the fallback in
                    // Handle(GetDbVersionCommand) does not catch it and the refusal reaches the
                    // caller.
                    throw new Exception("file'" + path + "'is in forbid time");
                }
            }
            // Opens with the current password, so this only works for files created with it or
            // already re-keyed at the end of DbUpgrade1.
            return DbUtils2.OpenConn(dbPath, _dbPassword);
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        private SQLiteConnection CreateOldConn(string dbPath)
        {
            // Same forbid check as CreateConn. The two methods differ only in which password they
            // hand to OpenConn.
            string path = dbPath.ToLower();
            if (_dbFileForbidAndExpirations.ContainsKey(path))
            {
                if (DateTime.Now <= _dbFileForbidAndExpirations[path])
                {
                    throw new Exception("file'" + path + "'is in forbid time");
                }
            }
            // The old password opens files not yet upgraded. In this class it is used by
            // DbUpgrade1 and by the fallback branch of GetDbVersion.
            return DbUtils2.OpenConn(dbPath, _oldDbPassword);
        }

        #region 实体 映射
        /// <summary>
        /// Mapping[Info]
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private Info MappingInfo(IDataReader reader)
        {
            // Reads every Info column by name, so the query must return all of them, as the SELECT
            // * queries on the Info table do. InfoType is stored as an integer and parsed back
            // into the enum. DeleteDateTime can be NULL in the table and stays null on the entity.
            return new Info
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                FbfxId = DbUtils.GetReaderString(reader, "FbfxId"),
                InfoType = EnumUtils.Parse<InfoType>(DbUtils.GetReaderInt(reader, "InfoType")),
                MbUri = DbUtils.GetReaderString(reader, "MbUri"),
                SortNo = DbUtils.GetReaderInt(reader, "SortNo"),
                Deleted = reader.GetBoolean("Deleted"),
                DeleteDateTime = reader.GetDateTimeNullable("DeleteDateTime")
            };
        }

        /// <summary>
        /// Mapping[InfoCellContent]
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private InfoCellContent MappingInfoCellContent(IDataReader reader)
        {
            // Shared by the single-row and whole-table content queries. CellContent comes back as
            // raw bytes, and the handlers return only that part to callers.
            return new InfoCellContent
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                CellContent = DbUtils.GetReaderBytes(reader, "CellContent"),
            };
        }

        /// <summary>
        /// Mapping[InfoRelation]
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private InfoRelation MappingInfoRelation(IDataReader reader)
        {
            // Uses the reader extension methods directly rather than the DbUtils helpers.
            // DateDiffer is read as nullable because its column has no NOT NULL constraint, while
            // SortNo is declared NOT NULL.
            return new InfoRelation
            {
                Id = reader.GetString("Id"),
                InfoId = reader.GetString("InfoId"),
                RelationInfoId = reader.GetString("RelationInfoId"),
                DateDiffer = reader.GetIntNullable("DateDiffer"),
                SortNo = reader.GetInt("SortNo"),
            };
        }

        /// <summary>
        /// Mapping[SubInfo]
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private SubInfo MappingSubInfo(IDataReader reader)
        {
            // Mirrors MappingInfo for the SubInfo table. SubInfoType is rebuilt from its stored
            // integer, and Deleted plus the optional DeleteDateTime carry the soft-delete state
            // written by UpdateSubInfoDeleteStatusCommand.
            return new SubInfo
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                FilePath = DbUtils.GetReaderString(reader, "FilePath"),
                InfoId = DbUtils.GetReaderString(reader, "InfoId"),
                SubInfoType = EnumUtils.Parse<SubInfoType>(DbUtils.GetReaderInt(reader, "SubInfoType")),
                Name = DbUtils.GetReaderString(reader, "Name"),
                SortNo = DbUtils.GetReaderInt(reader, "SortNo"),
                Deleted = reader.GetBoolean("Deleted"),
                DeleteDateTime = reader.GetDateTimeNullable("DeleteDateTime")
            };
        }

        /// <summary>
        /// Mapping[SubInfoCellContent]
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private SubInfoCellContent MappingSubInfoCellContent(IDataReader reader)
        {
            // Pairs a SubInfo Id with its blob. The id is the same one used in the SubInfo table,
            // which is how the two are joined.
            return new SubInfoCellContent
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                CellContent = DbUtils.GetReaderBytes(reader, "CellContent")
            };
        }

        /// <summary>
        /// Mapping[TagValue]
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private TagValue MappingTagValue(IDataReader reader)
        {
            // TagId is the primary key of tagValue, so a lookup by TagId matches at most one row.
            return new TagValue
            {
                TagId = DbUtils.GetReaderString(reader, "TagId"),
                Content = DbUtils.GetReaderString(reader, "Content")
            };
        }
        #endregion

        #region Upgrades
        // Holds the row shapes and tree-conversion routines that DbUpgrade1 uses to read the
        // version-0 path and baseInfoItem tables and rebuild them as Info and SubInfo records.
        private class Upgrades
        {
            /// <summary>
            /// 升级 path 数据库表 节点表
            /// </summary>
            public class path {
                /// <summary>
                /// One row of the old path table. It stores every node and attachment in one
                /// self-referencing tree linked through parentid. The type decides what a row
                /// becomes, no becomes its sort number, and jianNo becomes the FbfxId of a
                /// converted Info.
                /// </summary>
                public string id { get; set; }
                public byte[] content { get; set; }
                public string name { get; set; }
                public string type { get; set; }
                public string no { get; set; }
                public string parentid { get; set; }
                public string jianBu { get; set; }
                public string jianNo { get; set; }
                public string filePath { get; set; }
            }
            public class baseInfoItem
            {
                /// <summary>
                /// One row of the old baseInfoItem table. The upgrade groups these rows by PNote
                /// and writes each group to tagValue as a single row.
                /// </summary>
                public string ID { get; set; }
                public string PNote { get; set; }
                public string PType { get; set; }
                public string PContent { get; set; }
            }

            /// <summary>
            /// The name goes through NodeNameClear here, so every Info and SubInfo built from path
            /// rows carries the cleaned name rather than the stored one.
            /// </summary>
            public static path MappingPath(IDataReader reader)
            {
                return new path
                {
                    id = DbExtensions.GetString(reader, "id"),
                    content = DbExtensions.GetBytes(reader, "content"),
                    filePath = DbExtensions.GetString(reader, "filePath"),
                    jianBu = DbExtensions.GetString(reader, "jianBu"),
                    jianNo = DbExtensions.GetString(reader, "jianNo"),
                    name = DbExtensions.GetString(reader, "name").NodeNameClear(),
                    no = DbExtensions.GetString(reader, "no"),
                    parentid = DbExtensions.GetString(reader, "parentid"),
                    type = DbExtensions.GetString(reader, "type")
                };
            }

            public static baseInfoItem MappingBaseInfoItem(IDataReader reader)
            {
                // Maps the four baseInfoItem columns by name; the values pass through unchanged.
                return new baseInfoItem
                {
                    ID = DbExtensions.GetString(reader, "ID"),
                    PNote = DbExtensions.GetString(reader, "PNote"),
                    PType = DbExtensions.GetString(reader, "PType"),
                    PContent = DbExtensions.GetString(reader, "PContent"),
                };
            }

            /// <summary>
            /// Flattens everything below an attachment row into SubInfos of a single Info. infoId
            /// stays fixed through the recursion, so nested rows at any depth attach to the node
            /// that owns the top attachment. Any type other than otherfile or yuan, including
            /// folder or jian, becomes SubInfoType.Shi here. Every SortNo in this method is 1, not
            /// the row's no.
            /// </summary>
            private static void ReTurnSubData(List<path> paths, string parentId, string infoId, ref List<SubInfo> subInfos, ref List<SubInfoCellContent> subInfoCellContents)
            {
                // FindAll keeps list order, so siblings are emitted in the order the path query
                // returned them. Each call scans the whole list.
                List<path> cPaths = paths.FindAll(m => m.parentid == parentId);
                foreach (path p in cPaths)
                {
                    // A fresh Guid is shared by the SubInfo and its content row so the two new
                    // tables join on Id. Old path ids are not carried into the new tables.
                    string newId = Guid.NewGuid().ToString();
                    // A null type becomes null through ?. and matches no case, so it falls to
                    // default.
                    switch (p.type?.ToLower())
                    {
                        case "otherfile":
                            // Only otherfile rows keep their FilePath. DbUpgrade1 later copies
                            // files only for File entries whose path is non-empty.
                            subInfos.Add(new SubInfo { Id = newId, InfoId = infoId, FilePath = p.filePath, Name = p.name, SortNo = 1, SubInfoType = SubInfoType.File });
                            subInfoCellContents.Add(new SubInfoCellContent { Id = newId, CellContent = p.content });
                            break;
                        case "yuan":
                            // yuan rows keep their content blob but get an empty FilePath, so no
                            // file copy is attempted for them.
                            subInfos.Add(new SubInfo { Id = newId, InfoId = infoId, FilePath = string.Empty, Name = p.name, SortNo = 1, SubInfoType = SubInfoType.Yuan });
                            subInfoCellContents.Add(new SubInfoCellContent { Id = newId, CellContent = p.content });
                            break;
                        default:
                            subInfos.Add(new SubInfo { Id = newId, InfoId = infoId, FilePath = string.Empty, Name = p.name, SortNo = 1, SubInfoType = SubInfoType.Shi });
                            subInfoCellContents.Add(new SubInfoCellContent { Id = newId, CellContent = p.content });
                            break;
                    }
                    // The old id p.id finds this row's children in the old tree, while infoId
                    // still points at the owning Info.
                    ReTurnSubData(paths, p.id, infoId, ref subInfos, ref subInfoCellContents);
                }
            }
            /// <summary>
            /// Walks the children of an old node. parentId is that node's old id, and parentNewId
            /// is the new Info id the results hang under. Attachment rows become SubInfos of
            /// parentNewId and pass their whole subtree to ReTurnSubData. Every other row becomes a
            /// child Info, and recursion continues with its new id, so the Info hierarchy mirrors
            /// the old tree.
            /// </summary>
            private static void ReTurnData(List<path> paths, string parentId, string parentNewId, ref List<Info> infos, ref List<InfoCellContent> infoCellContents, ref List<SubInfo> subInfos, ref List<SubInfoCellContent> subInfoCellContents)
            {
                List<path> cPaths = paths.FindAll(m => m.parentid == parentId);
                foreach (path p in cPaths)
                {
                    string newId = Guid.NewGuid().ToString();
                    // jianNo becomes the Info's FbfxId for non-attachment rows; it is ignored for
                    // attachments.
                    string fbfxId = p.jianNo;
                    // The no text is parsed with 0 passed as the fallback value. Attachments
                    // directly under a node keep this number as SortNo, unlike the deeper ones in
                    // ReTurnSubData.
                    int sortNo = ConvertUtils.IntParse(p.no, 0);
                    switch (p.type?.ToLower())
                    {
                        case "otherfile":
                            // An attachment directly under a node is attached to that node's new
                            // id, parentNewId. Its own descendants are attached to the same node.
                            subInfos.Add(new SubInfo { Id = newId, InfoId = parentNewId, FilePath = p.filePath, Name = p.name, SortNo = sortNo, SubInfoType = SubInfoType.File });
                            subInfoCellContents.Add(new SubInfoCellContent { Id = newId, CellContent = p.content });
                            // The subtree below this attachment is handed to ReTurnSubData, so
                            // none of it can become an Info even if its rows are of a node type.
                            ReTurnSubData(paths, p.id, parentNewId, ref subInfos, ref subInfoCellContents);
                            break;
                        case "yuan":
                            subInfos.Add(new SubInfo { Id = newId, InfoId = parentNewId, FilePath = string.Empty, Name = p.name, SortNo = sortNo, SubInfoType = SubInfoType.Yuan });
                            subInfoCellContents.Add(new SubInfoCellContent { Id = newId, CellContent = p.content });
                            ReTurnSubData(paths, p.id, parentNewId, ref subInfos, ref subInfoCellContents);
                            break;
                        default:
                            InfoType fbfxType;
                            // li, other, and any unknown or null type all map to InfoType.Shi. The
                            // same table appears in TurnData, so a new type has to be added in
                            // both places.
                            switch (p.type?.ToLower())
                            {
                                case "folder":
                                    fbfxType = InfoType.Folder;
                                    break;
                                case "jian":
                                    fbfxType = InfoType.Jian;
                                    break;
                                case "shi":
                                    fbfxType = InfoType.Shi;
                                    break;
                                case "li":
                                    fbfxType = InfoType.Shi;
                                    break;
                                case "bu":
                                    fbfxType = InfoType.Bu;
                                    break;
                                case "zi":
                                    fbfxType = InfoType.Zi;
                                    break;
                                case "xiang":
                                    fbfxType = InfoType.Xiang;
                                    break;
                                case "other":
                                    fbfxType = InfoType.Shi;
                                    break;
                                case "zlkz":
                                    fbfxType = InfoType.Zlkz;
                                    break;
                                case "aqgn":
                                    fbfxType = InfoType.Aqgn;
                                    break;
                                case "ggys":
                                    fbfxType = InfoType.Ggys;
                                    break;
                                default:
                                    fbfxType = InfoType.Shi;
                                    break;
                            }
                            // Example: old rows A (root, jian, no "3"), B (parent A, otherfile, no
                            // "2") and C (parent B, shi). TurnData creates Info X, Jian, SortNo 3.
                            // ReTurnData(A.id, X) creates a File SubInfo for B with InfoId X and
                            // SortNo 2. ReTurnSubData(B.id, X) creates a Shi SubInfo for C with
                            // InfoId X and SortNo 1, so C does not become an Info.
                            infos.Add(new Info { Id = newId, ParentId = parentNewId, FbfxId = fbfxId, InfoType = fbfxType, MbUri = string.Empty, Name = p.name, SortNo = sortNo });
                            infoCellContents.Add(new InfoCellContent { Id = newId, CellContent = p.content });
                            // Passing newId makes this node the ParentId of its own converted
                            // children.
                            ReTurnData(paths, p.id, newId, ref infos, ref infoCellContents, ref subInfos, ref subInfoCellContents);
                            break;
                    }
                }
            }
            /// <summary>
            /// 转换数据
            /// </summary>
            /// <param name="paths"></param>
            /// <param name="infos"></param>
            /// <param name="infoCellContents"></param>
            /// <param name="subInfos"></param>
            /// <param name="subInfoCellContents"></param>
            public static void TurnData(List<path> paths, out List<Info> infos, out List<InfoCellContent> infoCellContents,out List<SubInfo> subInfos, out List<SubInfoCellContent> subInfoCellContents)
            {
                // The out lists are created here, so callers get empty lists, not nulls, when
                // there are no root rows.
                infos = new List<Info>();
                infoCellContents = new List<InfoCellContent>();
                subInfos = new List<SubInfo>();
                subInfoCellContents = new List<SubInfoCellContent>();
                // Roots are rows whose parentid is null or empty. A root always becomes an Info
                // because this switch has no attachment case. A root of type otherfile, for
                // example, becomes an Info of type Shi.
                List<path> pPaths = paths.FindAll(m => string.IsNullOrEmpty(m.parentid));
                foreach (path p in pPaths)
                {
                    string newId = Guid.NewGuid().ToString();
                    string fbfxId = p.jianNo;
                    int sortNo = ConvertUtils.IntParse(p.no, 0);
                    InfoType fbfxType;
                    switch (p.type?.ToLower())
                    {
                        case "folder":
                            fbfxType = InfoType.Folder;
                            break;
                        case "jian":
                            fbfxType = InfoType.Jian;
                            break;
                        case "shi":
                            fbfxType = InfoType.Shi;
                            break;
                        case "li":
                            fbfxType = InfoType.Shi;
                            break;
                        case "bu":
                            fbfxType = InfoType.Bu;
                            break;
                        case "zi":
                            fbfxType = InfoType.Zi;
                            break;
                        case "xiang":
                            fbfxType = InfoType.Xiang;
                            break;
                        case "other":
                            fbfxType = InfoType.Shi;
                            break;
                        case "zlkz":
                            fbfxType = InfoType.Zlkz;
                            break;
                        case "aqgn":
                            fbfxType = InfoType.Aqgn;
                            break;
                        case "ggys":
                            fbfxType = InfoType.Ggys;
                            break;
                        default:
                            fbfxType = InfoType.Shi;
                            break;
                    }
                    // Roots get string.Empty, not null, as ParentId. A QueryInfosByParentCommand
                    // with an empty ParentId therefore matches these converted roots.
                    infos.Add(new Info { Id = newId, FbfxId = fbfxId, InfoType = fbfxType, MbUri = string.Empty, Name = p.name, ParentId = string.Empty, SortNo = sortNo });
                    infoCellContents.Add(new InfoCellContent { Id = newId, CellContent = p.content });
                    ReTurnData(paths, p.id, newId, ref infos, ref infoCellContents, ref subInfos, ref subInfoCellContents);
                }
            }
        }
    
        #endregion
    
        /// <summary>
        /// 数据库升级1
        /// </summary>
        /// <param name="command"></param>
        public void Handle(DbUpgrade1Command command)
        {
            // The old password is used because a version-0 file is still keyed with it. Any
            // version other than 0 raises BizException before anything is created or changed.
            using (SQLiteConnection conn = this.CreateOldConn(command.DbPath))
            {
                if (DbBaseInfoUtils.GetDbVersion(conn) != 0)
                {
                    throw new BizException("当前版本号不对");
                }
                //资源文件夹路径
                string resFolder = Path.Combine(Path.GetDirectoryName(command.DbPath), Path.GetFileNameWithoutExtension(command.DbPath));
                // The resource folder sits beside the database and is named after it:
                // "C:\data\proj.db" gives "C:\data\proj". It is created before the transaction
                // starts, so it stays in place even if the upgrade later fails.
                if (!Directory.Exists(resFolder))
                {
                    Directory.CreateDirectory(resFolder);
                }
                // One transaction covers table creation, data inserts, tag conversion, clearing
                // path and the version bump. SQLite DDL is transactional, so leaving this block
                // without Commit discards the new tables and rows together.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    //创建新表
                    StringBuilder sb = new StringBuilder();
                    // Ids use COLLATE NOCASE, so keys that differ only in letter case collide.
                    // Deleted is NOT NULL, which is why every insert in this class supplies it.
                    sb.Append(@"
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
");
                    sb.Append(@"
CREATE TABLE [infoCellContent] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
");
                    sb.Append(@"
CREATE TABLE [infoRelation] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [RelationInfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [DateDiffer] INTEGER, 
  [SortNo] INTEGER NOT NULL, 
  CONSTRAINT [sqlite_autoindex_infoRelation_1] PRIMARY KEY ([Id]));
");
                    sb.Append(@"
CREATE INDEX [ix_infoRelation_RelationInfoId] ON [infoRelation] ([RelationInfoId]);
");
                    sb.Append(@"
CREATE INDEX [ix_infoRelation_InfoId] ON [infoRelation] ([InfoId]);
");
                    sb.Append(@"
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
");
                    sb.Append(@"
CREATE TABLE [subInfoCellContent] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
");
                    sb.Append(@"
CREATE TABLE [tagValue] (
  [TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Content] NVARCHAR COLLATE NOCASE, 
  CONSTRAINT [sqlite_autoindex_tagValue_1] PRIMARY KEY ([TagId]));
");
                    sb.Append(@"
CREATE TABLE [fbfxPart] (
  [FbfxId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Content] NVARCHAR COLLATE NOCASE, 
  CONSTRAINT [] PRIMARY KEY ([FbfxId]));
");
                    // All CREATE statements run as one batch on the transaction; if any of them
                    // fails, nothing after it runs.
                    new SQLiteCommand(sb.ToString(), conn, transaction).ExecuteNonQuery();
                    //转换数据
                    List<Upgrades.path> paths = DbUtils2.GetList(new SQLiteCommand(@"SELECT * FROM path", conn), m => Upgrades.MappingPath(m));
                    // The conversion is skipped when GetList returns null. Tag conversion,
                    // clearing path and the version bump still run.
                    if (paths != null)
                    {
                        // TurnData assigns fresh Guids, so the new ids have no relation to the old
                        // path ids.
                        Upgrades.TurnData(paths, out List<Info> infos, out List<InfoCellContent> infoCellContents, out List<SubInfo> subInfos, out List<SubInfoCellContent> subInfoCellContents);
                        foreach (Info i in infos)
                        {
                            // DeleteDateTime is not listed, so it is NULL. Deleted comes from the
                            // converted entity, which never sets it, so it keeps its default.
                            string insertSql = @"INSERT INTO [Info] (Id,ParentId,Name,InfoType,FbfxId,SortNo,MbUri,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
                            SQLiteCommand insertCommand = new SQLiteCommand(insertSql, conn, transaction);
                            insertCommand.Parameters.Add(new SQLiteParameter("@p1", i.Id));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p2", i.ParentId));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p3", i.Name));
                            // The enum is stored as its integer value, which MappingInfo parses
                            // back.
                            insertCommand.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(i.InfoType)));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p5", i.FbfxId));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p6", i.SortNo));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p7", i.MbUri));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p8", i.Deleted));
                            insertCommand.ExecuteNonQuery();
                        }
                        // Content rows reuse the Info ids, which is how GetInfoCellContentCommand
                        // later finds each blob.
                        foreach (InfoCellContent i in infoCellContents)
                        {
                            string insertSql = @"INSERT INTO [InfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                            SQLiteCommand insertCommand = new SQLiteCommand(insertSql, conn, transaction);
                            insertCommand.Parameters.Add(new SQLiteParameter("@p21", i.Id));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p22", i.CellContent));
                            insertCommand.ExecuteNonQuery();
                        }
                        foreach (SubInfo i in subInfos)
                        {
                            string insertSql = @"INSERT INTO [SubInfo] (Id,InfoId,Name,SubInfoType,FilePath,SortNo,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7)";
                            SQLiteCommand insertCommand = new SQLiteCommand(insertSql, conn, transaction);
                            insertCommand.Parameters.Add(new SQLiteParameter("@p1", i.Id));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p2", i.InfoId));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p3", i.Name));
                            // SubInfoType is stored as an integer, the same way AddSubInfoCommand
                            // stores it.
                            insertCommand.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(i.SubInfoType)));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p5", i.FilePath));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p6", i.SortNo));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p7", i.Deleted));
                            insertCommand.ExecuteNonQuery();
                        }
                        foreach (SubInfoCellContent i in subInfoCellContents)
                        {
                            string insertSql = @"INSERT INTO [SubInfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                            SQLiteCommand insertCommand = new SQLiteCommand(insertSql, conn, transaction);
                            insertCommand.Parameters.Add(new SQLiteParameter("@p21", i.Id));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p22", i.CellContent));
                            insertCommand.ExecuteNonQuery();
                        }
                        //迁移资源文件
                        foreach (SubInfo si in subInfos.FindAll(m => m.SubInfoType == SubInfoType.File && !string.IsNullOrEmpty(m.FilePath)))
                        {
                            // Example: a FilePath of "att\a.pdf" copies from
                            // UserDataFolder\att\a.pdf to resFolder\att\a.pdf, so the relative
                            // layout is kept under the new folder.
                            string sourceFile = Path.Combine(command.UserDataFolder, si.FilePath);
                            string targetFile = Path.Combine(resFolder, si.FilePath);
                            // A missing source is skipped without error, and true is passed to
                            // CopyFile. These copies happen before Commit and are not undone if a
                            // later step throws.
                            if (File.Exists(sourceFile))
                            {
                                IOUtils.CopyFile(sourceFile, targetFile, true);
                            }
                        }

                    }
                    //转换不可见数据
                    Dictionary<string, string> keyVals = new Dictionary<string, string>();
                    // baseInfoItem is read as it is and is not cleared afterwards, unlike path.
                    List<Upgrades.baseInfoItem> bItems = DbUtils2.GetList(new SQLiteCommand(@"SELECT * FROM baseInfoItem", conn), m => Upgrades.MappingBaseInfoItem(m));
                    if (bItems != null)
                    {
                        foreach (Upgrades.baseInfoItem i in bItems)
                        {
                            // Rows sharing a PNote are joined with CRLF in read order. PNote "k"
                            // with contents "a" then "b" yields one tag "k" with "a\r\nb". TagId
                            // is the tagValue primary key, so without this grouping the second
                            // insert would hit a duplicate key.
                            if (!keyVals.ContainsKey(i.PNote))
                            {
                                keyVals.Add(i.PNote, i.PContent);
                            }
                            else
                            {
                                keyVals[i.PNote] = keyVals[i.PNote] + "\r\n" + i.PContent;
                            }
                        }
                    }
                    if (keyVals.Count > 0)
                    {
                        foreach (var kv in keyVals)
                        {
                            string insertSql = @"INSERT INTO [TagValue] (TagId,Content) VALUES(@p1,@p2)";
                            SQLiteCommand insertCommand = new SQLiteCommand(insertSql, conn, transaction);
                            insertCommand.Parameters.Add(new SQLiteParameter("@p1", kv.Key));
                            insertCommand.Parameters.Add(new SQLiteParameter("@p2", kv.Value));
                            insertCommand.ExecuteNonQuery();
                        }
                    }
                    //老的表删除
                    StringBuilder sb2 = new StringBuilder();
                    // Only the rows of path are removed; the table itself and baseInfoItem stay in
                    // the file.
                    sb2.Append(@"DELETE FROM [path]");
                    new SQLiteCommand(sb2.ToString(), conn, transaction).ExecuteNonQuery();
                    // The version is written inside the transaction, so it commits together with
                    // the data. After this, GetDbVersion returns 1 and a repeat upgrade is
                    // refused.
                    DbBaseInfoUtils.SetDbVersion(conn, 1, transaction);
                    transaction.Commit();
                }
                // Runs after Commit and outside the transaction, re-keying the file with the
                // current password so that CreateConn can open it from now on. If this step
                // throws, the file is already at version 1 but still keyed with the old password.
                conn.ChangePassword(_dbPassword);
            }
        }

        #region 查询
        public void Handle(GetDbVersionCommand command)
        {
            //尝试新版连接 如果新版失败 尝试版本连接
            try
            {
                // The current password is tried first. A SQLiteException, such as a failure to
                // open with the wrong key, falls through to the old password. The forbid Exception
                // from CreateConn is not caught and reaches the caller.
                using (SQLiteConnection conn = this.CreateConn(command.DbPath))
                {
                    command.ReturnValue = DbBaseInfoUtils.GetDbVersion(conn);
                    // Returning inside using disposes the connection before the method exits, so
                    // the fallback branch never runs after a success.
                    return;
                }
            }
            catch (SQLiteException) { }
            using (SQLiteConnection conn = this.CreateOldConn(command.DbPath))
            {
                command.ReturnValue = DbBaseInfoUtils.GetDbVersion(conn);
            }
        }

        /// <summary>
        /// 从项目数据库获取infocell内容
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetInfoCellContentCommand command)
        {
            // ReturnContent is null when no row has this Id, through the ?. on GetSingle's result.
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM InfoCellContent where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnContent = DbUtils2.GetSingle(cmd, m => MappingInfoCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// 从项目数据库获取infocell 所有内容
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetInfoCellContentsCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM [InfoCellContent]";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Loads every content row of the file into memory at once.
                List<InfoCellContent> lst = DbUtils2.GetList(cmd, m => MappingInfoCellContent(m));
                Dictionary<string, byte[]> datas = new Dictionary<string, byte[]>();
                foreach (InfoCellContent ic in lst)
                {
                    // Id is the primary key and compares without case, so no two rows share an Id
                    // even by case-sensitive comparison, and Add does not see a duplicate key.
                    datas.Add(ic.Id, ic.CellContent);
                }
                command.ReturnContents = datas;
            }
        }

        /// <summary>
        /// 从项目数据库获取子信息
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetSubInfoCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM SubInfo where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                // ReturnInfo is whatever GetSingle yields, so it can be null when the Id is
                // absent. Soft-deleted rows are returned as well.
                command.ReturnInfo = DbUtils2.GetSingle(cmd, m => MappingSubInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库获取子信息内容
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetSubInfoCellContentCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM SubInfoCellContent where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                // As in the Info content lookup, a missing row leaves ReturnContent null.
                command.ReturnContent = DbUtils2.GetSingle(cmd, m => MappingSubInfoCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// 从项目数据库获取tag值
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetTagValueCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM TagValue where TagId=@id";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                // ReturnValue is null both when the tag is absent and when its Content column is
                // NULL. Callers cannot tell these two cases apart.
                command.ReturnValue = DbUtils2.GetSingle(cmd, m => MappingTagValue(m))?.Content;
            }
        }

        /// <summary>
        /// 从项目数据库查询info关系
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryInfoRelationsCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM InfoRelation";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Returns relations in both directions for the whole file with no filter.
                command.ReturnRelations = DbUtils2.GetList(cmd, m => MappingInfoRelation(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询info关系
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryInfoRelationsByBeRelationInfoCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM InfoRelation where RelationInfoId=@id";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Matches only RelationInfoId, the side indexed by ix_infoRelation_RelationInfoId.
                // Relations in which this id is the InfoId are not returned.
                cmd.Parameters.Add(new SQLiteParameter("@id", command.RelationInfoId));
                command.ReturnRelations = DbUtils2.GetList(cmd, m => MappingInfoRelation(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询info
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryInfosCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM Info";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Includes soft-deleted rows; callers filter on Deleted if they need to.
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询info
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryDeletedInfosCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM Info WHERE Deleted=1";
                // Deleted is written from a bool parameter, and the literal 1 in this query
                // selects the rows marked true.
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询info
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryInfosByParentCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM Info WHERE [ParentId]=@parentid";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Converted roots have an empty ParentId, so passing string.Empty lists them.
                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询subinfo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QuerySubInfosByInfoCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM SubInfo WHERE InfoId=@infoid";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@infoid", command.InfoId));
                // Returns deleted and live SubInfos of the Info alike; this lookup uses the
                // IX_subInfo_InfoId index.
                command.ReturnSubInfos = DbUtils2.GetList(cmd, m => MappingSubInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询全部subinfo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QuerySubInfosCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM [SubInfo]";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Every SubInfo in the file, including soft-deleted ones.
                command.ReturnSubInfos = DbUtils2.GetList(cmd, m => MappingSubInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询全部subinfo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryDeletedSubInfosCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM SubInfo WHERE Deleted=1";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Same Deleted=1 filter as QueryDeletedInfosCommand, applied to SubInfo.
                command.ReturnSubInfos = DbUtils2.GetList(cmd, m => MappingSubInfo(m));
            }
        }

        /// <summary>
        /// 从项目数据库查询tagvalue
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryTagValuesCommand command)
        {
            using (SQLiteConnection conn = CreateConn(command.DbPath))
            {
                //查询数据
                string selSql = @"SELECT * FROM TagValue";
                SQLiteCommand cmd = new SQLiteCommand(selSql, conn);
                // Every tag in the file, with no ordering applied.
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingTagValue(m));
            }
        }
        #endregion

        #region 插入 添加 修改 删除
        /// <summary>
        /// 向项目数据库添加info 同时插入对应的内容
        /// </summary>
        /// <param name="command"></param>
        public void Handle(AddInfoCommand command)
        {
            // Both INSERT statements sit in one command text and share one parameter set. @p21
            // repeats the Id so the content row joins its Info. Deleted starts as false and
            // DeleteDateTime is left NULL.
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                string infoSql = @"INSERT INTO [Info] (Id,ParentId,Name,InfoType,FbfxId,SortNo,MbUri,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8);";
                infoSql += @"INSERT INTO [InfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                SQLiteCommand cmd = new SQLiteCommand(infoSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@p1", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@p5", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@p6", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@p7", command.MbUri));
                cmd.Parameters.Add(new SQLiteParameter("@p8", false));

                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 从项目数据库删除info
        /// </summary>
        /// <param name="command"></param>
        public void Handle(DeleteInfoCommand command)
        {
            // The three deletes share a transaction, so the row, its content and its relations go
            // together or not at all. Child Info rows and SubInfo rows under this id are not
            // touched here.
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    string delSql = @"DELETE FROM [Info] WHERE [Id]=@id";
                    SQLiteCommand cmd = new SQLiteCommand(delSql, conn, transaction);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    string delSql2 = @"DELETE FROM [InfoCellContent] WHERE [Id]=@id";
                    SQLiteCommand cmd2 = new SQLiteCommand(delSql2, conn, transaction);
                    cmd2.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd2.ExecuteNonQuery();

                    // Removes the relations where this Info is on either side, leaving no relation
                    // that points at the deleted id.
                    string delSql3 = @"DELETE FROM [InfoRelation] WHERE [InfoId]=@id OR [RelationInfoId]=@id";
                    SQLiteCommand cmd3 = new SQLiteCommand(delSql3, conn, transaction);
                    cmd3.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd3.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// 更新项目数据库infoCellContent
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateInfoCellContentCommand command)
        {
            // Plain UPDATE: if no content row exists for the Id, zero rows change and nothing is
            // inserted. SetTagValueCommand behaves differently because it falls back to INSERT.
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                string sql = @"UPDATE [InfoCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 设置infoParent到项目数据库
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateInfoParentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Only the parent link changes; the SortNo among the new siblings is left as it
                // was.
                string sql = @"UPDATE [Info] SET ParentId=@parentid WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新项目数据库infoProperty
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateInfoPropertyCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // InfoType is stored as its integer value, matching what MappingInfo parses.
                // SortNo, MbUri and ParentId are left unchanged.
                string sql = @"UPDATE [Info] SET Name=@name,InfoType=@infotype,FbfxId=@fbfxid WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@infotype", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新项目数据库infoSortNo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateInfoSortNoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // A missing Id changes zero rows without error.
                string sql = @"UPDATE [Info] SET SortNo=@sortno WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// （多条）更新项目数据库infoSortNo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateInfosSortNoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Each pair gets its own command inside one transaction, so either every new sort
                // number is kept or, if any update throws, none are.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    string sql = @"UPDATE [Info] SET SortNo=@sortno WHERE Id=@id ;";
                    // Ids that match no row change nothing and raise no error.
                    foreach (KeyValuePair<string,int> iSort in command.IdAndSorts)
                    {
                        SQLiteCommand cmd = new SQLiteCommand(sql, conn,transaction);
                        cmd.Parameters.Add(new SQLiteParameter("@id", iSort.Key));
                        cmd.Parameters.Add(new SQLiteParameter("@sortno", iSort.Value));
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// 更新项目数据库infoName
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateNameCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Changes only the Info name; the cell content is left as it is.
                string sql = @"UPDATE [Info] SET Name=@name WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新项目数据库infoDeleteStatus
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateInfoDeleteStatusCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // The flag and the timestamp are written together from the command, so
                // DeleteDateTime is whatever the caller passes, null included. Only the
                // soft-delete state changes, and the row stays in place.
                string sql = @"UPDATE [Info] SET [Deleted]=@deleteStatus,[DeleteDateTime]=@dt WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@deleteStatus", command.DeleteStatus));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@dt",command.DeleteDateTime));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 向项目数据库插入info`relation
        /// </summary>
        /// <param name="command"></param>
        public void Handle(AddRelationCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    // Each relation gets a new Guid as its Id, so sending the same pair twice
                    // stores two rows. command.InfoId becomes InfoId and each value.InfoId becomes
                    // RelationInfoId.
                    foreach (var value in command.Relations)
                    {
                        string insertSql = @"INSERT INTO InfoRelation ([Id],[InfoId],[RelationInfoId],[DateDiffer],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5)";
                        SQLiteCommand cmd = new SQLiteCommand(insertSql, conn, transaction);
                        cmd.Parameters.Add(new SQLiteParameter("@p1", Guid.NewGuid().ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@p2", command.InfoId));
                        cmd.Parameters.Add(new SQLiteParameter("@p3", value.InfoId));
                        cmd.Parameters.Add(new SQLiteParameter("@p4", value.DateDiffer));
                        cmd.Parameters.Add(new SQLiteParameter("@p5", value.SortNo));
                        cmd.ExecuteNonQuery();
                    }
                    // All relations of the command are committed together.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// 向项目数据库添加subinfo 同时插入对应的内容
        /// </summary>
        /// <param name="command"></param>
        public void Handle(AddSubInfoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                //插入信息
                string infoSql = @"INSERT INTO [SubInfo] (Id,InfoId,Name,SubInfoType,FilePath,SortNo,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                infoSql += @"INSERT INTO [SubInfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                SQLiteCommand cmd = new SQLiteCommand(infoSql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@p1", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(command.SubInfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@p5", command.FilePath));
                cmd.Parameters.Add(new SQLiteParameter("@p6", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@p7", false));
                //插入内容
                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 从项目数据库删除subinfo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(DeleteSubInfoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // The SubInfo row and its content are deleted in one transaction. No file under
                // the resource folder is removed here.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    string delSql = @"DELETE FROM SubInfo WHERE Id=@id";
                    SQLiteCommand cmd = new SQLiteCommand(delSql, conn, transaction);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    string delSql2 = @"DELETE FROM SubInfoCellContent WHERE Id=@id";
                    SQLiteCommand cmd2 = new SQLiteCommand(delSql2, conn, transaction);
                    cmd2.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd2.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// 更新项目数据库subinfoCellContent
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateSubInfoCellContentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // UPDATE only, like the Info content update; an absent Id inserts nothing.
                string sql = @"UPDATE [SubInfoCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新项目数据库subinfoName
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateSubInfoNameCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Changes only the SubInfo name; FilePath and the file on disk stay as they are.
                string sql = @"UPDATE [SubInfo] SET Name=@name WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新项目数据库subinfoSortNo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateSubInfoSortNoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Sets one SubInfo's sort number; there is no batch form for SubInfo in this
                // class.
                string sql = @"UPDATE [SubInfo] SET SortNo=@sortno WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新项目数据库subinfoDeleteStatus
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateSubInfoDeleteStatusCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Mirrors UpdateInfoDeleteStatusCommand for the SubInfo table.
                string sql = @"UPDATE [SubInfo] SET [Deleted]=@deleteStatus,[DeleteDateTime]=@dt WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@deleteStatus", command.DeleteStatus));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@dt", command.DeleteDateTime));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 向项目数据库插入tagValue
        /// </summary>
        /// <param name="command"></param>
        public void Handle(SetTagValueCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // Update first, insert only if zero rows changed. For a new TagId "t1" the UPDATE
                // affects 0 rows and the INSERT creates the row; a second call affects 1 row and
                // skips the insert.
                SQLiteCommand cmd = new SQLiteCommand(@"UPDATE [TagValue] SET Content=@con WHERE TagId=@id ;", conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.Content));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                if (cmd.ExecuteNonQuery() == 0)
                {
                    SQLiteCommand cmd02 = new SQLiteCommand(@"INSERT INTO [TagValue] ([TagId],[Content]) VALUES(@id,@con); ", conn);
                    cmd02.Parameters.Add(new SQLiteParameter("@con", command.Content));
                    cmd02.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                    cmd02.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 向项目数据库插入tagValues
        /// </summary>
        /// <param name="command"></param>
        public void Handle(SetTagValuesCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    // The same update-then-insert is applied to each pair, with one Commit after
                    // the loop.
                    foreach (KeyValuePair<string,string> kv in command.TagIdAndValues)
                    {
                        SQLiteCommand cmd = new SQLiteCommand(@"UPDATE [TagValue] SET Content=@con WHERE TagId=@id ;", conn);
                        cmd.Parameters.Add(new SQLiteParameter("@con", kv.Value));
                        cmd.Parameters.Add(new SQLiteParameter("@id", kv.Key));
                        if (cmd.ExecuteNonQuery() == 0)
                        {
                            SQLiteCommand cmd02 = new SQLiteCommand(@"INSERT INTO [TagValue] ([TagId],[Content]) VALUES(@id,@con); ", conn);
                            cmd02.Parameters.Add(new SQLiteParameter("@con", kv.Value));
                            cmd02.Parameters.Add(new SQLiteParameter("@id", kv.Key));
                            cmd02.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// 获取省份和专业 id
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetProvinceProfessionCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                // These keys are read through DbBaseInfoUtils.GetFieldValue, and
                // SetProvinceProfessionCommand writes them under the same names.
                const string PROVINCE_ID = "ProvinceId";
                const string PROFESSION_ID = "ProfessionId";
                string provinceId = DbBaseInfoUtils.GetFieldValue(conn, PROVINCE_ID);
                string professionId = DbBaseInfoUtils.GetFieldValue(conn, PROFESSION_ID);
                command.ReturnResult = new GetProvinceProfessionCommand.ResultModel();
                // A missing or empty value leaves the property at its default. Non-numeric text
                // makes int.Parse throw FormatException.
                if (!string.IsNullOrEmpty(provinceId))
                {
                    command.ReturnResult.ProvinceId = int.Parse(provinceId);
                }
                if (!string.IsNullOrEmpty(professionId))
                {
                    command.ReturnResult.ProfessionId = int.Parse(professionId);
                }
            }
        }

        /// <summary>
        /// 设置省份和专业 id
        /// </summary>
        /// <param name="command"></param>
        public void Handle(SetProvinceProfessionCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                const string PROVINCE_ID = "ProvinceId";
                const string PROFESSION_ID = "ProfessionId";
                // A null ProvinceId or ProfessionId becomes a null string, which is passed on to
                // SetField unchanged.
                string provinceId = command.ProvinceId?.ToString();
                string professionId = command.ProfessionId?.ToString();
                // Both fields are written in one transaction, so they change together.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    DbBaseInfoUtils.SetField(conn, PROVINCE_ID, provinceId, transaction);
                    DbBaseInfoUtils.SetField(conn, PROFESSION_ID, professionId, transaction);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// 批量操作info和subinfo
        /// </summary>
        /// <param name="command"></param>
        public void Handle(BatchUpdateInfoAndAddSubInfoCommand command)
        {
            // With ?. a null list makes "Count > 0" evaluate to false, so each test covers both
            // null and empty. Example: UpdateInfos null and AddSubInfos with 0 items returns here
            // without opening a connection or checking the forbid map.
            if (!(command.AddSubInfos?.Count > 0) && !(command.UpdateInfos?.Count > 0))
            {
                return;
            }
            // The connection is opened only after the early return, so an empty batch is never
            // refused by the forbid check.
            using (SQLiteConnection conn = this.CreateConn(command.DbPath))
            {
                //限定在事务中进行 避免影响数据库正常操作
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    //更新info内容
                    if (command.UpdateInfos != null)
                    foreach (BatchUpdateInfoAndAddSubInfoCommand.InfoModel im in command.UpdateInfos)
                    {
                        // Content rows with no matching Id are skipped silently, just as in the
                        // single update.
                        string infocontentSql = @"UPDATE [InfoCellContent] SET [CellContent]=@con WHERE [Id]=@id";
                        SQLiteCommand infocontentSqlCommand = new SQLiteCommand(infocontentSql, conn, transaction);
                        infocontentSqlCommand.Parameters.Add(new SQLiteParameter("@id", im.Id));
                        infocontentSqlCommand.Parameters.Add(new SQLiteParameter("@con", im.CellContent));
                        infocontentSqlCommand.ExecuteNonQuery();
                    }

                    //添加子信息
                    if (command.AddSubInfos != null)
                    foreach (BatchUpdateInfoAndAddSubInfoCommand.SubInfoModel i in command.AddSubInfos)
                    {
                        // Same paired insert as AddSubInfoCommand, but bound to the shared
                        // transaction.
                        string infoSql = @"INSERT INTO [SubInfo] (Id,InfoId,Name,SubInfoType,FilePath,SortNo,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                        infoSql += @"INSERT INTO [SubInfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                        SQLiteCommand cmd = new SQLiteCommand(infoSql, conn, transaction);
                        cmd.Parameters.Add(new SQLiteParameter("@p1", i.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p2", i.InfoId));
                        cmd.Parameters.Add(new SQLiteParameter("@p3", i.Name));
                        cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(i.SubInfoType)));
                        cmd.Parameters.Add(new SQLiteParameter("@p5", i.FilePath));
                        cmd.Parameters.Add(new SQLiteParameter("@p6", i.SortNo));
                        cmd.Parameters.Add(new SQLiteParameter("@p7", false));
                        cmd.Parameters.Add(new SQLiteParameter("@p21", i.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p22", i.CellContent));
                        cmd.ExecuteNonQuery();
                    }
                    // The content updates and the new SubInfos commit together; if any statement
                    // throws, none of them are kept.
                    transaction.Commit();
                }
            }

        }
        /// <summary>
        /// 设置文件禁止访问的截止时间
        /// </summary>
        /// <param name="command"></param>
        public void Handle(ApplyProjectFileForbidCommand command)
        {
            // Lower-cased to match the lookups in CreateConn and CreateOldConn. Applying a forbid
            // again to the same file replaces the expiration, so it can be extended or shortened,
            // and a time already past lifts it at once.
            string path = command.FileName.ToLower();
            if (this._dbFileForbidAndExpirations.ContainsKey(path))
            {
                this._dbFileForbidAndExpirations[path] = command.ForbidExpiration;
            }
            else
            {
                this._dbFileForbidAndExpirations.Add(path, command.ForbidExpiration);
            }
        }
        #endregion
    }
}
