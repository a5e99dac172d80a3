/*
 * Answers read and write commands for user data kept in a SQLite file, covering tag values,
 * relations, axes, parts and settings. Each Handle opens its own connection through CreateConn and
 * runs parameterized SQL. Read handlers put their results on the command's Return property, and
 * create handlers put the new Id there. Relation rows are parents of RelationSubInfo rows, which
 * point back through RelationId. AddOrSaveRelationCommand rewrites a whole group for one main URI,
 * and the query handlers read groups back. Tag values and settings are stored by trying an UPDATE
 * first and falling back to an INSERT.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Extensions;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Entities.UserSettings;
using NYEM2Impl.DBCommandHandlesr.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace NYEM2Impl.DBCommandHandlesr
{
    /// <summary>
    /// One instance answers every listed command type against the database file given to its
    /// constructor. The bus picks the Handle overload by the command's type, so several commands
    /// share the name CreateCommand, UpdateCommand or DeleteCommand and differ only by namespace.
    /// </summary>
    public class UserSettingsCommandHandlers : 
        ICommandHandler<QueryTagValuesCommand>,
        ICommandHandler<QueryRelationsByProvinceProfessionCommand>,
        ICommandHandler<QueryRelationInfosByUriCommand>,
        ICommandHandler<GetRelationCommand>,
        ICommandHandler<QueryAxisesCommand>,
        ICommandHandler<QueryPartsCommand>,
        ICommandHandler<QuerySettingsCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.SpecialQueries.QueryAllRelationDataCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Axises.CreateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Axises.UpdateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Axises.DeleteCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Parts.CreateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Parts.UpdateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Parts.DeleteCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Settings.SaveSettingCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Settings.SaveSettingsCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Relations.AddOrSaveRelationCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.TagValues.SetTagValueCommand>
    {
        /// <summary>
        /// Path of the SQLite file; it is set once by the constructor and used for every connection
        /// this instance opens.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Static, so one value is shared by all instances and all database paths; the value set
        /// last by SetParameter is what every later CreateConn passes on.
        /// </summary>
        private static string _dbPassword;

        public UserSettingsCommandHandlers(string dbPath)
        {
            _dbPath = dbPath;
        }

        /// <summary>
        /// Connections opened before this is called receive whatever _dbPassword held at that
        /// moment, which is null before any call.
        /// </summary>
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        /// <summary>
        /// Every handler calls this inside a using block, so each command gets a fresh connection
        /// that is disposed when its handler returns.
        /// </summary>
        private SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        #region Mapping
        /// <summary>
        /// Builds a TagValue from the current reader row using only the TagId and Content columns.
        /// </summary>
        private TagValue MappingTagValue(IDataReader reader)
        {
            return new TagValue()
            {
                TagId = DbUtils.GetReaderString(reader, "TagId"),
                Content = DbUtils.GetReaderString(reader, "Content"),
            };
        }
        /// <summary>
        /// Axis rows and Part rows have the same five columns, so this mapper and MappingPart read
        /// them the same way.
        /// </summary>
        private Axis MappingAxis(IDataReader reader)
        {
            return new Axis()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                Content = DbUtils.GetReaderString(reader, "Content"),
                CreateDateTime = DbUtils.GetReaderDateTime(reader, "CreateDateTime"),
                UpdateDateTime = DbUtils.GetReaderDateTime(reader, "UpdateDateTime"),
            };
        }

        private Part MappingPart(IDataReader reader)
        {
            return new Part()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                Content = DbUtils.GetReaderString(reader, "Content"),
                CreateDateTime = DbUtils.GetReaderDateTime(reader, "CreateDateTime"),
                UpdateDateTime = DbUtils.GetReaderDateTime(reader, "UpdateDateTime"),
            };
        }

        private Setting MappingSetting(IDataReader reader)
        {
            return new Setting()
            {
                Key = DbUtils.GetReaderString(reader, "Key"),
                Value = DbUtils.GetReaderString(reader, "Value"),
            };
        }

        /// <summary>
        /// Relation columns are read through the reader's GetString and GetInt extensions rather
        /// than the DbUtils helpers used by the other mappers.
        /// </summary>
        private Relation MappingRelation(IDataReader reader)
        {
            return new Relation()
            {
                Id = reader.GetString("Id"),
                ProvinceId = reader.GetInt("ProvinceId"),
                ProfessionId = reader.GetInt("ProfessionId"),
                Name = reader.GetString("Name"),
                MbUri = reader.GetString("MbUri"),
                MbLiPath = reader.GetString("MbLiPath"),
                MbUserLiId = reader.GetString("MbUserLiId"),
                UserInfoId = reader.GetString("UserInfoId"),
                UserInfoLiId = reader.GetString("UserInfoLiId"),
                FolderName = reader.GetString("FolderName"),
                SortNo = reader.GetInt("SortNo"),
            };
        }

        /// <summary>
        /// DateDiffer is read as a nullable int, so a NULL in that column stays null instead of
        /// becoming a number.
        /// </summary>
        private RelationSubInfo MappingRelationSubInfo(IDataReader reader)
        {
            return new RelationSubInfo()
            {
                Id = reader.GetString("Id"),
                RelationId = reader.GetString("RelationId"),
                MbUri = reader.GetString("MbUri"),
                MbLiPath = reader.GetString("MbLiPath"),
                MbUserLiId = reader.GetString("MbUserLiId"),
                UserInfoId = reader.GetString("UserInfoId"),
                UserInfoLiId = reader.GetString("UserInfoLiId"),
                FolderName = reader.GetString("FolderName"),
                DateDiffer = reader.GetIntNullable("DateDiffer"),
                SortNo = reader.GetInt("SortNo"),
            };
        }
        #endregion

        #region QueryTagValuesCommand

        /// <summary>
        /// Loads every TagValue row with no filter and puts the list on ReturnList.
        /// </summary>
        public void Handle(QueryTagValuesCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "SELECT * FROM [TagValue]";

                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);

                command.ReturnList = DbUtils2.GetList(sqlite, (m) => MappingTagValue(m));
            }
        }
        #endregion

        #region QueryRelationsByProvinceProfessionCommand
        /// <summary>
        /// Both ProvinceId and ProfessionId must match; rows come back in whatever order SQLite
        /// returns them, since no ORDER BY is given.
        /// </summary>
        public void Handle(QueryRelationsByProvinceProfessionCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "SELECT * FROM [Relation] where [ProvinceId]=@p1 AND [ProfessionId]=@p2";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@p1", command.ProvinceId));
                sqlite.Parameters.Add(new SQLiteParameter("@p2", command.ProfessionId));

                command.ReturnList = DbUtils2.GetList(sqlite, (m) => MappingRelation(m));
            }
        }
        #endregion

        #region Handle QueryRelationInfosByUriCommand
        /// <summary>
        /// Finds the Relation whose MbUri equals InfoUri, then lists that relation's sub-infos.
        /// Both queries run on the same open connection.
        /// </summary>
        public void Handle(QueryRelationInfosByUriCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "SELECT * FROM [Relation] where [MbUri]=@p1";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@p1", command.InfoUri));
                // GetSingle takes a single row. If several Relation rows share this MbUri, only
                // that one row's sub-infos are returned.
                var relation = DbUtils2.GetSingle(sqlite, (m1) => MappingRelation(m1));
                // With no matching Relation the handler returns early and never assigns
                // ReturnList.
                if (relation == null)
                    return;

                // ORDER BY SortNo returns the sub-infos in the order AddOrSaveRelationCommand
                // wrote them, since it numbers them 0, 1, 2 and so on.
                string sql2 = "SELECT * FROM [RelationSubInfo] where [RelationId]=@id order by [SortNo]";
                SQLiteCommand sqlite2 = new SQLiteCommand(sql2, conn);
                sqlite2.Parameters.Add(new SQLiteParameter("@id", relation.Id));

                var list = DbUtils2.GetList(sqlite2, (m1) => MappingRelationSubInfo(m1));

                // Only MbUri, FolderName and DateDiffer are copied into each RelationItemModel;
                // the stored MbUri becomes InfoUri, which matches the shape
                // AddOrSaveRelationCommand reads from its items.
                command.ReturnList = list != null ? list.Mapping((m1) => new QueryRelationInfosByUriCommand.RelationItemModel()
                {
                    InfoUri = m1.MbUri,
                    FolderName = m1.FolderName,
                    DateDiffer = m1.DateDiffer
                }) : null;
            }
        }
        #endregion

        #region Handle GetRelationCommand

        /// <summary>
        /// Looks up one Relation by its primary Id and stores it on ReturnInfo, which is left to
        /// GetSingle's result when no row matches.
        /// </summary>
        public void Handle(GetRelationCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "SELECT * FROM [Relation] where [Id]=@id";

                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@id", command.Id));

                command.ReturnInfo = DbUtils2.GetSingle(sqlite, (m) => MappingRelation(m));
            }
        }

        #endregion

        #region Handle QueryAxisesCommand

        /// <summary>
        /// Returns every Axis row; no filter or ordering is applied.
        /// </summary>
        public void Handle(QueryAxisesCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "SELECT * FROM [Axis]";

                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);

                command.ReturnData = DbUtils2.GetList(sqlite, (m) => MappingAxis(m));
            }
        }

        #endregion

        #region Handle QueryPartsCommand

        /// <summary>
        /// Returns every Part row; no filter or ordering is applied.
        /// </summary>
        public void Handle(QueryPartsCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "SELECT * FROM [Part]";

                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);

                command.ReturnData = DbUtils2.GetList(sqlite, (m) => MappingPart(m));
            }
        }

        #endregion

        #region Handle QuerySettingsCommand

        /// <summary>
        /// Turns the key/value rows of the Setting table into a dictionary that is stored on
        /// ReturnData.
        /// </summary>
        public void Handle(QuerySettingsCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "SELECT * FROM [Setting]";
                var sqlite = new SQLiteCommand(sql, conn);
                var list = DbUtils2.GetList(sqlite, (m) => MappingSetting(m));
                var dic = new Dictionary<string, string>();
                // The loop reads list directly, so it depends on GetList returning a list even
                // when the table is empty.
                foreach (var item in list)
                {
                    // Dictionary.Add throws when a key is already present, so this relies on each
                    // Key appearing only once in the table, which the save handlers aim for by
                    // updating before inserting.
                    dic.Add(item.Key, item.Value);
                }

                command.ReturnData = dic;
            }
        }

        #endregion

        #region Handle QueryAllRelationDataCommand

        /// <summary>
        /// Loads all relations and all sub-infos in two queries and joins them in memory, rather
        /// than running one query per relation.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.SpecialQueries.QueryAllRelationDataCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "SELECT * FROM [Relation] ";
                var sqlite = new SQLiteCommand(sql, conn);
                var list = DbUtils2.GetList(sqlite, (m) => MappingRelation(m));

                // When there are no relations the handler returns without assigning ReturnData.
                if (list == null || list.Count == 0)
                    return;

                string sql2 = "SELECT * FROM [RelationSubInfo] ";

                var sqlite2 = new SQLiteCommand(sql2, conn);

                var subinfolist = DbUtils2.GetList(sqlite2, (m) => MappingRelationSubInfo(m));

                // When no sub-info rows exist at all, ReturnData is also left unassigned, even if
                // relations exist.
                if (subinfolist == null || subinfolist.Count == 0)
                    return;

                // Relations with an empty MbUri are dropped. Each remaining relation collects the
                // sub-infos whose RelationId equals its Id and whose own MbUri is not empty. For
                // example, relations A (uri "x") and B (uri "") with sub-infos a1, a2 (uri "") and
                // b1 give one Item1 for A holding only a1. FindAll scans the whole sub-info list
                // once for each relation.
                command.ReturnData = list.FindAll(m => !string.IsNullOrEmpty(m.MbUri)).Mapping((m) => new WELMEREL.Contract.Commands.UserSettings.SpecialQueries.QueryAllRelationDataCommand.Item1()
                {
                    MbUri = m.MbUri,
                    Name = m.Name,
                    ProfessionId = m.ProfessionId,
                    ProvinceId = m.ProvinceId,
                    Items = subinfolist.FindAll(m2 => m2.RelationId == m.Id && !string.IsNullOrEmpty(m2.MbUri)).Mapping((m2) => new WELMEREL.Contract.Commands.UserSettings.SpecialQueries.QueryAllRelationDataCommand.Item2()
                    {
                        MbUri = m2.MbUri,
                        DateDiffer = m2.DateDiffer,
                        FolderName = m2.FolderName,
                    })
                });
            }
        }

        #endregion

        #region Handle SetTagValueCommand

        /// <summary>
        /// Writes a tag's content as an upsert, with the UPDATE tried first.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.TagValues.SetTagValueCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "UPDATE [TagValue] SET [Content]=@con WHERE [TagId]=@id";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@con", command.Content));
                sqlite.Parameters.Add(new SQLiteParameter("@id", command.TagId));

                // ExecuteNonQuery returns the number of rows changed, so 0 means no row has this
                // TagId yet and the INSERT below adds one. The two statements are not wrapped in a
                // transaction.
                if (sqlite.ExecuteNonQuery() == 0)
                {
                    string sql2 = "INSERT INTO [TagValue] ([TagId],[Content]) VALUES(@id,@con);";

                    SQLiteCommand sqlite2 = new SQLiteCommand(sql2, conn);
                    sqlite2.Parameters.Add(new SQLiteParameter("@con", command.Content));
                    sqlite2.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                    sqlite2.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Handle AddOrSaveRelationCommand

        /// <summary>
        /// Replaces the whole relation group stored for MainInfoUri. The old rows are deleted and
        /// committed first, then a new Relation and its sub-infos are inserted in a second
        /// transaction.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Relations.AddOrSaveRelationCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    // Sub-infos are deleted before their parent rows because the subquery finds
                    // their RelationIds through Relation rows that still exist at this point;
                    // reversing the two deletes would leave the sub-infos in place.
                    string sql = "DELETE FROM [RelationSubInfo] WHERE [RelationId]IN (SELECT [Id] FROM [Relation] WHERE [MbUri]=@p1)";
                    SQLiteCommand sqlite = new SQLiteCommand(sql, conn, trans);
                    sqlite.Parameters.Add(new SQLiteParameter("@p1", command.MainInfoUri));
                    sqlite.ExecuteNonQuery();

                    string sql2 = "DELETE FROM [Relation] WHERE [MbUri]=@p1";
                    SQLiteCommand sqlite2 = new SQLiteCommand(sql2, conn, trans);
                    sqlite2.Parameters.Add(new SQLiteParameter("@p1", command.MainInfoUri));
                    sqlite2.ExecuteNonQuery();

                    // The delete is committed by itself, so it stays in effect even if the inserts
                    // below fail.
                    trans.Commit();
                }

                // An empty or null RelationItems makes this command a pure delete: the old group
                // is gone and no new Relation is written.
                if (command.RelationItems == null || command.RelationItems.Count == 0)
                    return;

                // The parent gets a new GUID on every save, so a relation's Id changes each time
                // its group is rewritten, and anything holding the old Id no longer finds it.
                var id = Guid.NewGuid().ToString();

                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    string sqlMain = "INSERT INTO [Relation] (Id,ProvinceId,ProfessionId,Name,MbUri,MbLiPath,MbUserLiId,FolderName,SortNo,UserInfoId,UserInfoLiId) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11);";
                    SQLiteCommand sqliteMain = new SQLiteCommand(sqlMain, conn, trans);
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p1", id));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p2", command.ProvinceId));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p3", command.ProfessionId));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p4", command.MainInfoName));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p5", command.MainInfoUri));
                    // MbLiPath, MbUserLiId, FolderName, UserInfoId and UserInfoLiId are written as
                    // empty strings and SortNo as 1; only province, profession, name and URI come
                    // from the command.
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p6", string.Empty));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p7", string.Empty));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p8", string.Empty));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p9", 1));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p10", string.Empty));
                    sqliteMain.Parameters.Add(new SQLiteParameter("@p11", string.Empty));
                    sqliteMain.ExecuteNonQuery();

                    // The counter gives sub-infos SortNo 0, 1, 2 in the order of RelationItems;
                    // the post-increment means the first item stores 0.
                    int sortNo = 0;

                    foreach (var item in command.RelationItems)
                    {
                        var subid = Guid.NewGuid().ToString();

                        string sqlSub = "INSERT INTO [RelationSubInfo] (Id,RelationId,MbUri,MbLiPath,MbUserLiId,FolderName,DateDiffer,SortNo,UserInfoId,UserInfoLiId) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10);";
                        SQLiteCommand sqliteSub = new SQLiteCommand(sqlSub, conn, trans);
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p1", subid));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p2", id));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p3", item.InfoUri));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p4", string.Empty));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p5", string.Empty));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p6", item.FolderName));
                        // DateDiffer is passed through as given; the mapper reads this column back
                        // as nullable.
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p7", item.DateDiffer));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p8", sortNo++));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p9", string.Empty));
                        sqliteSub.Parameters.Add(new SQLiteParameter("@p10", string.Empty));
                        sqliteSub.ExecuteNonQuery();
                    }

                    // Commits the parent and all sub-infos together, so a failure while inserting
                    // any sub-info leaves no new group at all.
                    trans.Commit();
                }
            }
        }

        #endregion

        #region Handle Axises

        /// <summary>
        /// Id and both timestamps are set here rather than taken from the command. The new Id is
        /// handed back on ReturnId.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Axises.CreateCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "INSERT INTO [Axis] ([Id],[Name],[Content],[CreateDateTime],[UpdateDateTime]) VALUES(@p1,@p2,@p3,@p4,@p5);";
                var id = Guid.NewGuid().ToString();
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@p1", id));
                sqlite.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                sqlite.Parameters.Add(new SQLiteParameter("@p3", command.Content));
                // The two DateTime.Now calls are read separately, so CreateDateTime and
                // UpdateDateTime can differ by a few ticks.
                sqlite.Parameters.Add(new SQLiteParameter("@p4", DateTime.Now));
                sqlite.Parameters.Add(new SQLiteParameter("@p5", DateTime.Now));
                sqlite.ExecuteNonQuery();

                command.ReturnId = id;
            }
        }

        /// <summary>
        /// Updates Name and Content and stamps UpdateDateTime with the current time. An Id that
        /// matches no row changes nothing and raises no error.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Axises.UpdateCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "UPDATE [Axis] SET [Name]=@name,[Content]=@con ,[UpdateDateTime]=@dt WHERE [Id]=@id";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@name", command.Name));
                sqlite.Parameters.Add(new SQLiteParameter("@con", command.Content));
                sqlite.Parameters.Add(new SQLiteParameter("@dt", DateTime.Now));
                sqlite.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlite.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes one Axis by Id; a missing Id simply affects zero rows.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Axises.DeleteCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "DELETE FROM [Axis] WHERE [Id]=@id;";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlite.ExecuteNonQuery();
            }
        }

        #endregion

        #region Handle Parts

        /// <summary>
        /// Works the same way as the Axis create: a new GUID and the current time for both
        /// timestamps, with the Id returned on ReturnId.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Parts.CreateCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "INSERT INTO [Part] ([Id],[Name],[Content],[CreateDateTime],[UpdateDateTime]) VALUES(@p1,@p2,@p3,@p4,@p5);";
                var id = Guid.NewGuid().ToString();
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@p1", id));
                sqlite.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                sqlite.Parameters.Add(new SQLiteParameter("@p3", command.Content));
                sqlite.Parameters.Add(new SQLiteParameter("@p4", DateTime.Now));
                sqlite.Parameters.Add(new SQLiteParameter("@p5", DateTime.Now));
                sqlite.ExecuteNonQuery();

                command.ReturnId = id;
            }
        }

        /// <summary>
        /// Unlike the Axis update, this leaves UpdateDateTime unchanged, so a Part's timestamps
        /// keep their creation values.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Parts.UpdateCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "UPDATE [Part] SET [Name]=@name,[Content]=@con WHERE [Id]=@id";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@name", command.Name));
                sqlite.Parameters.Add(new SQLiteParameter("@con", command.Content));
                sqlite.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlite.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes one Part by Id; a missing Id affects zero rows.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Parts.DeleteCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "DELETE FROM [Part] WHERE [Id]=@id;";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlite.ExecuteNonQuery();
            }
        }

        #endregion

        #region Handle Settings

        /// <summary>
        /// Saves one setting by updating its Value, or inserting a new row when no row has that
        /// Key.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Settings.SaveSettingCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                string sql = "UPDATE [Setting] SET [Value]=@value WHERE [Key]=@key;";
                SQLiteCommand sqlite = new SQLiteCommand(sql, conn);
                sqlite.Parameters.Add(new SQLiteParameter("@value", command.Value));
                sqlite.Parameters.Add(new SQLiteParameter("@key", command.Key));

                if (sqlite.ExecuteNonQuery() == 0)
                {
                    string sql2 = "INSERT INTO [Setting] ([Key],[Value]) VALUES(@key,@value);";

                    SQLiteCommand sqlite2 = new SQLiteCommand(sql2, conn);
                    sqlite2.Parameters.Add(new SQLiteParameter("@value", command.Value));
                    sqlite2.Parameters.Add(new SQLiteParameter("@key", command.Key));
                    sqlite2.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs the same update-or-insert as SaveSettingCommand for each entry, all inside one
        /// transaction, so either every setting is saved or none is.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Settings.SaveSettingsCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    // Each entry exposes Key and Value; if the same key appears twice, the later
                    // entry's value is what remains after the commit.
                    foreach (var item in command.Settings)
                    {
                        string sql = "UPDATE [Setting] SET [Value]=@value WHERE [Key]=@key;";
                        SQLiteCommand sqlite = new SQLiteCommand(sql, conn, trans);
                        sqlite.Parameters.Add(new SQLiteParameter("@value", item.Value));
                        sqlite.Parameters.Add(new SQLiteParameter("@key", item.Key));

                        if (sqlite.ExecuteNonQuery() == 0)
                        {
                            string sql2 = "INSERT INTO [Setting] ([Key],[Value]) VALUES(@key,@value);";

                            SQLiteCommand sqlite2 = new SQLiteCommand(sql2, conn, trans);
                            sqlite2.Parameters.Add(new SQLiteParameter("@value", item.Value));
                            sqlite2.Parameters.Add(new SQLiteParameter("@key", item.Key));
                            sqlite2.ExecuteNonQuery();
                        }
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Holds one row of the Setting table while QuerySettingsCommand builds its dictionary; it
        /// is private and not part of the contract.
        /// </summary>
        private class Setting
        {
            public string Key { get; set; }

            public string Value { get; set; }
        }

        #endregion
    }
}
