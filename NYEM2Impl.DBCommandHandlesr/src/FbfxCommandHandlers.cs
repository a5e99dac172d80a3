/*
 * Serves bus commands that read or replace the FbfxInfo table in one SQLite database, whose path
 * is fixed for each handler instance. Each handler opens its own connection through CreateConn and
 * builds a SELECT or INSERT. Query handlers map rows with MappingFbfxInfo and put the result on
 * the command object rather than returning it. The password is static and is read on every
 * connection open, so the value set by SetParameter applies to every instance from then on.
 * ImportData replaces all rows and the stored data version in one transaction, and only after the
 * commit does it publish a completion event.
 */
using System.Data.SQLite;
using System.Linq;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Logging;
using LANRIVEX.Common.Utils;
using WELMEREL.Contract.Commands.Fbfxs;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using WELMEREL.Contract.Commands.Fbfxs.Specials;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Events.Fbfxs;
using NYEM2Impl.DBCommandHandlesr.Utils;

namespace NYEM2Impl.DBCommandHandlesr
{
    public class FbfxCommandHandlers :
        ICommandHandler<GetFbfxByIdCommand>,
        ICommandHandler<QueryFbfxByParentCommand>,
        ICommandHandler<QueryFbfxByProvinceCommand>,
        ICommandHandler<ImportDataCommand>,
        ICommandHandler<GetDataVersionCommand>,
        ICommandHandler<QueryFbfxesCommand>

    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;


        private string _dbPath;
        /// <summary>
        /// Static, so one SetParameter call changes the password for every FbfxCommandHandlers
        /// instance, while _dbPath stays per instance.
        /// </summary>
        private static string _dbPassword;

        public FbfxCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, string dbPath)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _dbPath = dbPath;
        }

        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        /// <summary>
        /// Opens a fresh connection on each call. Every Handle method disposes it through its using
        /// block, so no connection is held between commands.
        /// </summary>
        private SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        /// <summary>
        /// Reads the current row by column name, so SELECT * works as long as the table keeps these
        /// seven columns. ProvinceId and SortNo are read as integers.
        /// </summary>
        private FbfxInfo MappingFbfxInfo(System.Data.IDataReader reader)
        {
            return new FbfxInfo()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                Number = DbUtils.GetReaderString(reader, "Number"),
                FenBuName = DbUtils.GetReaderString(reader, "FenBuName"),
                ProvinceId = DbUtils.GetReaderInt(reader, "ProvinceId"),
                SortNo = DbUtils.GetReaderInt(reader, "SortNo"),
            };
        }

        public void Handle(QueryFbfxByProvinceCommand command)
        {
            using (var conn = CreateConn())
            {
                var sqlStr = @"SELECT * FROM FbfxInfo where";

                // The province ids are spliced into the SQL text with a comma separator rather
                // than bound as parameters.
                sqlStr += " ProvinceId in(" + StringUtils.Join(",", command.ProvinceIds) + ")";

                var cmd = new SQLiteCommand(sqlStr, conn);
                command.ReturnList = DbUtils2.GetList(cmd,
                    m => MappingFbfxInfo(m));
            }
        }

        #region QueryFbfxByParentCommand

        public void Handle(QueryFbfxByParentCommand command)
        {
            using (var conn = CreateConn())
            {
                var sqlStr = @"SELECT * FROM FbfxInfo";
                // For a null or empty ParentId, the IS NULL test finds top-level rows stored as
                // NULL. The equality test only matches when ParentId is an empty string, because
                // comparing with a bound NULL matches nothing.
                if (string.IsNullOrEmpty(command.ParentId))
                {
                    sqlStr += " where ( ParentId is null or ParentId=@parentId )";
                }
                else
                {
                    sqlStr += " where ParentId=@parentId";
                }
                // The province filter is added only when the list has entries. A null or empty
                // list leaves every province in.
                if (command.LimitedProvinceIds != null && command.LimitedProvinceIds.Length > 0)
                {
                    sqlStr += " AND ProvinceId in(" + StringUtils.Join(",", command.LimitedProvinceIds) + ")";
                }

                var cmd = new SQLiteCommand(sqlStr, conn);
                // @parentId is bound in both branches, because both WHERE forms reference it.
                cmd.Parameters.Add(new SQLiteParameter("@parentId", command.ParentId));
                command.ReturnList = DbUtils2.GetList(cmd,
                        m => MappingFbfxInfo(m));
            }
        }

        #endregion


        #region Handle GetFbfxByIdCommand
        /// <summary>
        /// 获取指定的分部分项信息
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetFbfxByIdCommand command)
        {
            using (var conn = CreateConn())
            {
                var sqlStr = "SELECT * FROM FbfxInfo where Id=@id";

                var cmd = new SQLiteCommand(sqlStr, conn);
                // Id is bound as a parameter, so any string is matched literally.
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                // ReturnInfo is whatever GetSingle yields when no row has the given Id.
                command.ReturnInfo = DbUtils2.GetSingle(cmd, m => MappingFbfxInfo(m));
            }
        }


        #endregion

        #region ImportDataCommand
        /// <summary>
        /// 导入分部分项数据
        /// </summary>
        /// <param name="command"></param>
        public void Handle(ImportDataCommand command)
        {
            var items = command.FbfxInfos;

            using (var conn = CreateConn())
            {
                // Delete, inserts and version change share one transaction. A failure before
                // Commit disposes the transaction uncommitted, which rolls back and leaves the old
                // rows and version in place.
                using (var tran = conn.BeginTransaction())
                {
                    //清除旧数据
                    new SQLiteCommand("DELETE FROM [FbfxInfo];", conn, tran).ExecuteNonQuery();

                    //导入新数据
                    if (items != null)
                    {
                        // With a null FbfxInfos the delete and version change still run, so the
                        // import leaves the table empty under the new version.
                        foreach (var info in items)
                        {
                            var sqlStr = "INSERT INTO [FbfxInfo] ([Id],[ParentId],[Name],[Number],[FenBuName],[ProvinceId],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                            // Each row gets a new command on the same connection and transaction.
                            // Omitting tran here would run the insert outside the pending
                            // transaction.
                            var cmd = new SQLiteCommand(sqlStr, conn, tran);
                            cmd.Parameters.Add(new SQLiteParameter("@p1", info.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@p2", info.ParentId));
                            cmd.Parameters.Add(new SQLiteParameter("@p3", info.Name));
                            cmd.Parameters.Add(new SQLiteParameter("@p4", info.Number));
                            cmd.Parameters.Add(new SQLiteParameter("@p5", info.FenBuName));
                            cmd.Parameters.Add(new SQLiteParameter("@p6", info.ProvinceId));
                            cmd.Parameters.Add(new SQLiteParameter("@p7", info.SortNo));
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //变更数据版本
                    DbBaseInfoUtils.SetDataVersion(conn, command.DataVersion, tran);
                    // The commit happens only after every insert and the version change succeed.
                    tran.Commit();

                    // The event is published after Commit, so subscribers that query the table see
                    // the new rows. It fires while the connection is still open inside the using
                    // blocks.
                    _eventPublisher.Publish(new ImportDataCompletedEvent());
                }
            }
        }

        #endregion

        #region Handle GetDataVersionCommand
        /// <summary>
        /// 获取当前分部分项数据版本
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetDataVersionCommand command)
        {
            using (var conn = CreateConn())
            {
                // Reads the version that ImportData writes with SetDataVersion. Both go through
                // DbBaseInfoUtils on the same database file.
                command.ReturnValue = DbBaseInfoUtils.GetDataVersion(conn);
            }
        }
        #endregion

        #region Handle QueryFbfxesCommand
        /// <summary>
        /// 查询分部分项
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryFbfxesCommand command)
        {
            using (var conn = CreateConn())
            {
                // Returns every row across all provinces and parents. There is no ORDER BY, so the
                // row order is whatever SQLite yields, and SortNo is left for callers to apply.
                var sqlStr = "SELECT * FROM [FbfxInfo] ;";              


                var cmd = new SQLiteCommand(sqlStr, conn);
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingFbfxInfo(m));
            }
        }


        #endregion
    }
}
