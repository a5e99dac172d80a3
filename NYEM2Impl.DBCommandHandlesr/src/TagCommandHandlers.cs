/*
 * Serves tag reads and a full tag-data import against one SQLite file, as command-bus handlers
 * that put their results into properties of the command they receive instead of returning values.
 * Each handler opens its own connection through CreateConn, which pairs the per-instance path with
 * the password held in a static field, so SetParameter must run before the first handler call and
 * its value applies to every instance. Reader rows become TagInfo, Alias and TagValue objects
 * through the mapping helpers. ImportData replaces the Alias, TagInfo and TagValue tables and the
 * data version inside one transaction, and it publishes a completion event only after the commit.
 */
using System;
using System.Data;
using System.Data.SQLite;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Logging;
using LANRIVEX.Common.Utils;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Tags;
using WELMEREL.Contract.Events.Tags;
using NYEM2Impl.DBCommandHandlesr.Utils;

namespace NYEM2Impl.DBCommandHandlesr
{
    /// <summary>
    /// One instance answers seven command types, and the constructor only stores its arguments, so
    /// nothing is opened or checked until a handler calls CreateConn.
    /// </summary>
    public class TagCommandHandlers :
        ICommandHandler<GetTagCommand>,
        ICommandHandler<QueryTagsCommand>,
        ICommandHandler<GetTagValueCommand>,
        ICommandHandler<QueryTagValuesCommand>,
        ICommandHandler<QueryAliasCommand>,
        ICommandHandler<ImportDataCommand>,
        ICommandHandler<GetDataVersionCommand>
    {
        public TagCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            string dbPath)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _dbPath = dbPath;
        }

        /// <summary>
        /// The value goes into a static field, so every instance shares it and a later call
        /// replaces it for all of them; until this is called the field is null.
        /// </summary>
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        #region help

        /// <summary>
        /// Every handler opens a fresh connection here and disposes it in its own using block, so
        /// no connection is kept between calls.
        /// </summary>
        private SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        /// <summary>
        /// Columns are read by name, so the SELECT * queries depend on the column names and not on
        /// their order.
        /// </summary>
        private TagValue MappingTagValue(IDataReader reader)
        {
            return
                new TagValue
                {
                    TagId = DbUtils.GetReaderString(reader, "TagId"),
                    Content = DbUtils.GetReaderString(reader, "Content")
                };
        }

        private Alias MappingAlias(IDataReader reader)
        {
            return
                new Alias
                {
                    TagId = DbUtils.GetReaderString(reader, "TagId"),
                    ProvinceId = DbUtils.GetReaderInt(reader, "ProvinceId"),
                    Name = DbUtils.GetReaderString(reader, "Name")
                };
        }

        /// <summary>
        /// Several stored codes collapse into one enum value: 1, 2 and 5 all become Link. A
        /// round trip through ImportData therefore writes back the enum's own integer, not the
        /// original code.
        /// </summary>
        private TagType TurnTagType(int tagType)
        {
            switch (tagType)
            {
                case 0:
                    return TagType.None;
                case 1:
                case 2:
                case 5:
                    return TagType.Link;
                case 3:
                    return TagType.Area;
                case 4:
                    return TagType.Formula;
                default:
                    // Any stored code outside 0 to 5, such as 6, throws here and so out of
                    // MappingTagInfo for that row.
                    throw new ArgumentOutOfRangeException("tagType", $"{tagType} is error tagType");
            }
        }

        /// <summary>
        /// Category and Type are stored as integers; Type is converted through TurnTagType, which
        /// rejects unknown codes.
        /// </summary>
        private TagInfo MappingTagInfo(IDataReader reader)
        {
            return
                new TagInfo
                {
                    Id = DbUtils.GetReaderString(reader, "Id"),
                    ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                    Name = DbUtils.GetReaderString(reader, "Name"),
                    Data = DbUtils.GetReaderString(reader, "Data"),
                    Category = EnumUtils.Parse<TagCategory>(DbUtils.GetReaderInt(reader, "Category")),
                    Type = TurnTagType(DbUtils.GetReaderInt(reader, "Type"))
                };
        }

        #endregion

        public void Handle(QueryTagsCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = "SELECT * FROM TagInfo ";
                var cmd = new SQLiteCommand(sql, conn);
                // The query has no filter and no ordering, so ReturnList receives every TagInfo
                // row in whatever order SQLite yields.
                command.ReturnList = cmd.GetList(m => MappingTagInfo(m));
            }
        }

        public void Handle(QueryAliasCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = "SELECT * FROM [Alias]";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = cmd.GetList(m => MappingAlias(m));
            }
        }

        public void Handle(QueryTagValuesCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = @"SELECT * FROM [TagValue]";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = cmd.GetList(m => MappingTagValue(m));
            }
        }

        public void Handle(GetTagValueCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = @"SELECT * FROM [TagValue] where TagId=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                // Only Content is handed back, and ?. leaves ReturnValue null when GetSingle
                // yields null instead of a mapped row.
                command.ReturnValue = cmd.GetSingle(m => MappingTagValue(m))?.Content;
            }
        }

        public void Handle(GetTagCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = "SELECT * FROM [TagInfo] where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnInfo = cmd.GetSingle(m => MappingTagInfo(m));
            }
        }

        public void Handle(ImportDataCommand command)
        {
            var aliases = command.Aliases;
            var infos = command.TagInfos;
            var values = command.TagValues;
            // The import runs only when TagInfos has at least one item; a null or empty list
            // returns here before anything is deleted, even if aliases or values are supplied.
            if (!(infos?.Count > 0))
                return;
            using (var conn = CreateConn())
            {
                // All deletes, inserts and the version update share this transaction; if an
                // exception is thrown before Commit, disposing the uncommitted transaction rolls
                // it back and the old tables stay intact.
                using (var tran = conn.BeginTransaction())
                {
                    //更新数据前先删除原数据
                    var sqlCmd = new SQLiteCommand("DELETE FROM [Alias];", conn, tran);
                    // Clearing all three tables first makes the import a full replacement, so any
                    // row absent from the command is gone afterwards.
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd = new SQLiteCommand("DELETE FROM [TagInfo];", conn, tran);
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd = new SQLiteCommand("DELETE FROM [TagValue];", conn, tran);
                    sqlCmd.ExecuteNonQuery();

                    if (aliases?.Count > 0)
                    {
                        foreach (var alias in aliases)
                        {
                            var sql = "INSERT INTO [Alias] ([TagId],[ProvinceId],[Name]) VALUES(@p1,@p2,@p3);";
                            var cmd = new SQLiteCommand(sql, conn, tran);
                            cmd.Parameters.Add(new SQLiteParameter("@p1", alias.TagId));
                            cmd.Parameters.Add(new SQLiteParameter("@p2", alias.ProvinceId));
                            cmd.Parameters.Add(new SQLiteParameter("@p3", alias.Name));
                            cmd.ExecuteNonQuery();
                        }
                    }


                    // TagInfos needs no null check here because the early return already
                    // guaranteed at least one item.
                    foreach (var info in infos)
                    {
                        var sql =
                            "INSERT INTO [TagInfo] ([Id],[ParentId],[Name],[Category],[Type],[Data]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);";
                        var cmd = new SQLiteCommand(sql, conn, tran);
                        cmd.Parameters.Add(new SQLiteParameter("@p1", info.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p2", info.ParentId));
                        cmd.Parameters.Add(new SQLiteParameter("@p3", info.Name));
                        // Category is stored as the enum's integer, which is the form
                        // MappingTagInfo parses back through EnumUtils.Parse.
                        cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(info.Category)));
                        cmd.Parameters.Add(new SQLiteParameter("@p5", Convert.ToInt32(info.Type)));
                        cmd.Parameters.Add(new SQLiteParameter("@p6", info.Data));
                        cmd.ExecuteNonQuery();
                    }
                    if (values?.Count > 0)
                    {
                        foreach (var value in values)
                        {
                            var sql = "INSERT INTO [TagValue] ([TagId],[Content]) VALUES(@p1,@p2);";
                            var cmd = new SQLiteCommand(sql, conn, tran);
                            cmd.Parameters.Add(new SQLiteParameter("@p1", value.TagId));
                            cmd.Parameters.Add(new SQLiteParameter("@p2", value.Content));
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The version is written inside the same transaction, so it changes only if
                    // every delete and insert before it succeeded.
                    DbBaseInfoUtils.SetDataVersion(conn, command.DataVersion, tran);

                    // Publishing comes after Commit, so subscribers that read the tables see the
                    // new data; an exception from Publish leaves the import committed.
                    tran.Commit();
                    //数据改变引起的事件
                    _eventPublisher.Publish(new ImportDataCompletedEvent());
                }
            }
        }

        public void Handle(GetDataVersionCommand command)
        {
            using (var conn = CreateConn())
            {
                // Reads the version that ImportData's SetDataVersion call stores, outside any
                // transaction.
                command.ReturnValue = DbBaseInfoUtils.GetDataVersion(conn);
            }
        }

        #region 字段

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private string _dbPath;
        private static string _dbPassword;

        #endregion
    }
}
