/*
 * Serves bus commands against Mb database files. Each command names its own file through
 * DbFileName, so one handler instance can work on many databases. Read handlers fetch Info rows,
 * or the binary Content of InfoCell rows, and place the mapped results on the command. Two update
 * handlers change one cell's content or one Info row's FbfxId. The Mb code and version come from
 * the base info key-value store under fixed keys. The password is a static field set through
 * SetParameter and shared by all instances, and each handler opens and disposes its own
 * connection.
 */
using System.Data.SQLite;
using System.IO;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Logging;
using LANRIVEX.Common.Utils;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Entities.Mbs;
using NYEM2Impl.DBCommandHandlesr.Utils;

namespace NYEM2Impl.DBCommandHandlesr
{
    public class MbCommandHandlers :
        ICommandHandler<GetInfoCellByUriCommand>,
        ICommandHandler<GetInfoCellCommand>,
        ICommandHandler<QueryAllInfosCommand>,
        ICommandHandler<UpdateInfoCellCommand>,
        ICommandHandler<GetMbVersionCommand>,
        ICommandHandler<GetMbCodeCommand>,
        ICommandHandler<UpdateInfoFbfxIdCommand>,
        ICommandHandler<GetInfoByUriCommand>,
    ICommandHandler<QueryInfoByParentCommand>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        /// <summary>
        /// Static, so SetParameter sets the password for every instance. Each handler reads it when
        /// it opens a connection to the file named by its command.
        /// </summary>
        private static string _dbPassword;

        #region Constant string

        /// <summary>
        /// Fixed keys passed to DbBaseInfoUtils.GetFieldValue. The database file must hold its
        /// values under exactly these keys.
        /// </summary>
        const string BaseInfoKeyMbCode = "mbCode";
        const string BaseInfoKeyMbVersion = "mbVersion";

        #endregion

        #region Private function

        private SQLiteConnection CreateConn(string dbPath)
        {
            return DbUtils2.OpenConn(dbPath, _dbPassword);
        }

        /// <summary>
        /// Content is read as raw bytes, and the handlers pass it on without decoding it.
        /// </summary>
        private InfoCell MappingInfoCell(System.Data.IDataReader reader)
        {
            return new InfoCell()
            {
                InfoId = DbUtils.GetReaderString(reader, "InfoId"),
                Content = DbUtils.GetReaderBytes(reader, "Content"),
            };
        }

        /// <summary>
        /// InfoType is stored as an integer and turned into the InfoType enum by EnumUtils.Parse.
        /// SortNo is read but not used for ordering by any query here.
        /// </summary>
        private Info MappingInfo(System.Data.IDataReader reader)
        {
            return new Info()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                CommonXiangId = DbUtils.GetReaderString(reader, "CommonXiangId"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                FbfxId = DbUtils.GetReaderString(reader, "FbfxId"),
                InfoType = EnumUtils.Parse<InfoType>(DbUtils.GetReaderInt(reader, "InfoType")),
                InfoUri = DbUtils.GetReaderString(reader, "InfoUri"),
                SortNo = DbUtils.GetReaderInt(reader, "SortNo"),
            };
        }
        #endregion


        public MbCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<MbCommandHandlers>();
        }
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        #region Handle Method
        public void Handle(GetMbVersionCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // The version and code are read by key from the base info store, not from the Info
                // tables.
                command.ReturnVersion = DbBaseInfoUtils.GetFieldValue(conn, BaseInfoKeyMbVersion);
            }
        }

        public void Handle(GetMbCodeCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                command.ReturnCode = DbBaseInfoUtils.GetFieldValue(conn, BaseInfoKeyMbCode);

            }
        }

        public void Handle(GetInfoCellByUriCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Joins through Info so a cell can be found by its Info row's URI. LIMIT 1 keeps
                // one match when several Info rows share that URI, with no ORDER BY to choose
                // which one.
                var sqlStr = "SELECT c.* FROM [InfoCell] c INNER JOIN [Info] i ON c.InfoId=i.Id WHERE i.InfoUri=@uri LIMIT 1";
                var cmd = new SQLiteCommand(sqlStr, conn);
                cmd.Parameters.Add(new SQLiteParameter("@uri", command.InfoUri));
                // The null-conditional keeps a null GetSingle result from throwing, so
                // ReturnCellContent is left null.
                command.ReturnCellContent = DbUtils2.GetSingle(cmd, m => MappingInfoCell(m))?.Content;
            }
        }

        public void Handle(GetInfoCellCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Looks up the cell directly by its InfoId, without going through Info. The same
                // null handling as the URI lookup applies to the result.
                var sqlStr = "SELECT * FROM [InfoCell] WHERE [InfoId]=@id LIMIT 1";
                var cmd = new SQLiteCommand(sqlStr, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                command.ReturnCellContent = DbUtils2.GetSingle(cmd, m => MappingInfoCell(m))?.Content;
            }
        }

        public void Handle(QueryAllInfosCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                var sqlStr = "SELECT * FROM [Info]";
                var cmd = new SQLiteCommand(sqlStr, conn);
                command.ReturnInfos = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        public void Handle(UpdateInfoCellCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Only an existing InfoCell row is changed. If no row has this InfoId, the UPDATE
                // affects nothing, and the row count from ExecuteNonQuery is not checked, so the
                // caller is not told.
                var sqlStr = "UPDATE [InfoCell] SET [Content]=@con WHERE [InfoId]=@id";
                var cmd = new SQLiteCommand(sqlStr, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateInfoFbfxIdCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                var sqlStr = "UPDATE [Info] SET [FbfxId]=@fbfxid WHERE [Id]=@id";
                var cmd = new SQLiteCommand(sqlStr, conn);
                // Parameters are bound by name, so adding @id before @fbfxid does not matter.
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                // Like the cell update, this changes only an existing Info row and does not check
                // the affected-row count.
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(GetInfoByUriCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // LIMIT 1 returns one Info when several share the URI, and without an ORDER BY
                // which one is not defined.
                var sqlStr = "SELECT * FROM Info where InfoUri=@uri LIMIT 1";
                var cmd = new SQLiteCommand(sqlStr, conn);
                cmd.Parameters.Add(new SQLiteParameter("@uri", command.InfoUri));
                command.ReturnInfo = DbUtils2.GetSingle(cmd, m => MappingInfo(m));
            }
        }

        public void Handle(QueryInfoByParentCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Matches only an equal ParentId. A null ParentId binds NULL, and '=' never
                // matches NULL, so unlike QueryFbfxByParentCommand this cannot return root rows.
                var sqlStr = "SELECT * FROM Info where ParentId=@id";
                var cmd = new SQLiteCommand(sqlStr, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.ParentId));
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }
        #endregion
    }

}
