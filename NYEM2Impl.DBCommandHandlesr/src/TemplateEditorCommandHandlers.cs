/*
 * Edits rows of a Templet table in a SQLite file whose path arrives with each command rather than
 * being fixed per instance, while the password comes from a static field set through SetParameter
 * and shared by all instances. Each handler opens, uses and disposes its own connection, and all
 * but AddCommand run a single parameterized statement. AddCommand first loads the parent row and
 * refuses to insert when the parent id is empty or not found. Reads map each row to TemplateInfo
 * through TemplateInfoMapping, and writes store Type as its enum name and the sort number in the
 * No column.
 */
using System;
using System.Data;
using System.Data.SQLite;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Utils;
using WELMEREL.Contract.Commands.TemplateEditors;
using WELMEREL.Contract.Entities.TemplateEditors;
using NYEM2Impl.DBCommandHandlesr.Utils;

namespace NYEM2Impl.DBCommandHandlesr
{
    /// <summary>
    /// Apart from the static password, the class holds no state, so one instance can serve commands
    /// aimed at different database files.
    /// </summary>
    public class TemplateEditorCommandHandlers:ICommandHandler<QueryAllInfosCommand>,
        ICommandHandler<UpdateContentCommand>,
        ICommandHandler<DeleteCommand>,
        ICommandHandler<UpdateParentCommand>,
        ICommandHandler<UpdateSortCommand>,
        ICommandHandler<UpdateNameCommand>,
        ICommandHandler<UpdateCommand>,
        ICommandHandler<AddCommand>
    {
        private static string _dbPassword;

        #region 方法


        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        /// <summary>
        /// The path is a parameter because each command names its own file, under the property
        /// FileName, DbFilePath or DbPath depending on the command.
        /// </summary>
        private SQLiteConnection CreateConn(string dbPath)
        {
            return DbUtils2.OpenConn(dbPath, _dbPassword);
        }

        private static TemplateInfo TemplateInfoMapping(IDataReader reader)
        {
            var info = new TemplateInfo();
            info.Content = DbUtils.GetReaderBytes(reader,"Content");
            info.FenXiangId = DbUtils.GetReaderStringIfExists(reader, "FenXiangId");
            info.Id = DbUtils.GetReaderString(reader, "Id");
            info.JianNo = DbUtils.GetReaderString(reader, "JianNo");
            info.Name = DbUtils.GetReaderString(reader, "Name");
            // Sort order comes from the No column, which is read as text because AddCommand stores
            // it as a string, and is then converted to an int.
            info.SortNo = ConvertUtils.IntParse(DbUtils.GetReaderString(reader, "No"), 0);
            info.ParentId = DbUtils.GetReaderString(reader, "ParentId");
            // UpdateCommand and AddCommand store Type as the enum's name, so it is parsed back
            // here from text.
            info.Type = EnumUtils.Parse<InfoType>(DbUtils.GetReaderString(reader, "Type"),true);
            return info;
        }
        #endregion

        /// <summary>
        /// The SQL has no ORDER BY, so rows come back unordered and callers must sort siblings by
        /// SortNo themselves.
        /// </summary>
        public void Handle(QueryAllInfosCommand command)
        {
            using (var conn = CreateConn(command.FileName))
            {
                var sql = "select * from [templet]";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnInfos = cmd.GetList(m => TemplateInfoMapping(m));
            }
        }


        /// <summary>
        /// Only the row with this id is deleted; rows whose ParentId points to it are not touched
        /// by this statement.
        /// </summary>
        public void Handle(DeleteCommand command)
        {
            using (var conn = CreateConn(command.DbFilePath))
            {
                var sql = "delete from [Templet] where id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// An id that matches no row updates zero rows without an error, because the count from
        /// ExecuteNonQuery is ignored; the same holds for the other update and delete handlers.
        /// </summary>
        public void Handle(UpdateSortCommand command)
        {
            using (var conn = CreateConn(command.DbFilePath))
            {
                var sql = "update [Templet] set [No]=@no where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@no", command.SortNo));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The move to a new parent and the new sort number are written in one statement, so the
        /// row's position among its new siblings is set together with the move.
        /// </summary>
        public void Handle(UpdateParentCommand command)
        {
            using (var conn = CreateConn(command.DbFilePath))
            {
                var sql = "update [Templet] set ParentId=@parentId, [No]=@no where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@parentId", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@no", command.SortNo));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateContentCommand command)
        {
            using (var conn = CreateConn(command.DbFilePath))
            {
                var sql = "update [Templet] set Content=@content where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@content", command.Content));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateNameCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "update [Templet] set Name=@name where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@name", command.NewName));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only the descriptive fields change here, while Content, ParentId and No keep their
        /// values; the Type enum is written as its name.
        /// </summary>
        public void Handle(UpdateCommand command)
        {
            using (var conn = CreateConn(command.DbFilePath))
            {
                var sql = "update [Templet] set Name=@name, Type=@type, JianNo=@jianNo, FenXiangId=@fenXiangId where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@type", command.Type.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@jianNo", command.JianNo));
                cmd.Parameters.Add(new SQLiteParameter("@fenXiangId", command.FenXiangId));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(AddCommand command)
        {
            // This check runs before any connection is opened, so an empty or null ParentId fails
            // without touching the file.
            if (string.IsNullOrEmpty(command.ParentId))
            {
                throw new BizException("父级不能为空");
            }

            using (var conn = CreateConn(command.DbFilePath))
            {
                var pSql = "select * from [Templet] where Id=@id";
                var pCmd = new SQLiteCommand(pSql, conn);
                pCmd.Parameters.Add(new SQLiteParameter("@id", command.ParentId));
                // The parent row is loaded only to prove that it exists, and none of its fields
                // are used afterwards.
                var parent = pCmd.GetSingle(m => TemplateInfoMapping(m));
                if (parent == null)
                {
                    throw new BizException("该父级不存在");
                }

                var number = command.SortNo;
                // A new Guid string becomes the row id, so each call inserts a distinct row, and
                // ReturnInfo carries that id for later update or delete commands.
                var param = new
                {
                    ParentId = command.ParentId,
                    Content = command.Content,
                    FenXiangId = command.FenXiangId,
                    Name = command.Name,
                    Type = command.InfoType,
                    JianBu = command.Name,
                    No = number.ToString(),
                    JianNo = command.JianNo,
                    Id = Guid.NewGuid().ToString()
                };
                var sql = "INSERT INTO [Templet] (Id,Content,Name,Type,No,ParentId,JianBu,JianNo,FenXiangId) VALUES(@Id,@Content,@Name,@Type,@No,@ParentId,@JianBu,@JianNo,@FenXiangId)";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@ParentId", param.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@Content", param.Content));
                cmd.Parameters.Add(new SQLiteParameter("@FenXiangId", param.FenXiangId));
                cmd.Parameters.Add(new SQLiteParameter("@Name", param.Name));
                cmd.Parameters.Add(new SQLiteParameter("@Type", param.Type.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@JianBu", param.JianBu));
                // No is written as the number's string form, for example 3 becomes "3", which
                // TemplateInfoMapping later converts back to an int.
                cmd.Parameters.Add(new SQLiteParameter("@No", param.No));
                cmd.Parameters.Add(new SQLiteParameter("@JianNo", param.JianNo));
                cmd.Parameters.Add(new SQLiteParameter("@Id", param.Id));
                cmd.ExecuteNonQuery();
                // ReturnInfo is built from the values just inserted rather than read back from the
                // table, with SortNo taken from the original int.
                command.ReturnInfo = new TemplateInfo
                {
                    Id = param.Id,
                    Content = param.Content,
                    FenXiangId = param.FenXiangId,
                    JianNo = param.JianNo,
                    Name = param.Name,
                    ParentId = param.ParentId,
                    SortNo = number,
                    Type = param.Type
                };
            }
        }
    }
}
