/*
 * Stores and reads entries in an SQLite database: each entry's metadata is a row in LiV2, and its
 * byte content is a row in LiCellContent with the same Id. Each handler opens its own connection
 * through CreateConn, runs parameterized SQL, and writes any result onto the command object's
 * Return property. The database path belongs to each instance, while the password is a static
 * field set through SetParameter and shared by all instances. When LiV2 is missing,
 * CheckUpgradeTable1Command creates it and fills it from the older Li table, so the LiV2 queries
 * depend on that handler having run.
 */
using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using LANRIVEX.Common.DB;
using LANRIVEX.Common.Models;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Entities.TemplateUserLies;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Commands.TemplateUserLies.Specials;
using NYEM2Impl.DBCommandHandlesr.Utils;

namespace NYEM2Impl.DBCommandHandlesr
{
    /// <summary>
    /// Each ICommandHandler interface adds one Handle overload, and the command's type decides
    /// which overload runs.
    /// </summary>
    public class TemplateUserLiesCommandHandlers : ICommandHandler<GetLiCellContentCommand>,
        ICommandHandler<QueryLiesByMbUriCommand>,
        ICommandHandler<QueryLiesAndContentsCommand>,
        ICommandHandler<QueryLiesCommand>,
        ICommandHandler<CheckDrateBexLiExistsCommand>,
        ICommandHandler<AddLiCommand>,
        ICommandHandler<DeleteLiCommand>,
        ICommandHandler<UpdateLiCellContentCommand>,
        ICommandHandler<UpdateLiNameCommand>,
        ICommandHandler<UpdateLiSortNoCommand>,
         ICommandHandler<CheckUpgradeTable1Command>
    {
        private string _dbPath;
        /// <summary>
        /// Static, so a single SetParameter call sets the password for every instance, including
        /// instances created before the call.
        /// </summary>
        private static string _dbPassword;

        public TemplateUserLiesCommandHandlers(string dbPath)
        {
            _dbPath = dbPath;
        }

        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        /// <summary>
        /// Every call opens a new connection, and each handler disposes it through a using block
        /// once its statement finishes.
        /// </summary>
        SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(this._dbPath, _dbPassword);
        }

        /// <summary>
        /// DrateBexLiId is read as nullable because rows copied from the old table carry no value
        /// for it.
        /// </summary>
        LiV2 MappingLiV2(IDataReader reader)
        {
            LiV2 model = new LiV2();
            model.Id = reader.GetString("Id");
            model.DrateBexLiId = reader.GetIntNullable("DrateBexLiId");
            model.Name = reader.GetString("Name");
            model.MbUri = reader.GetString("MbUri");
           model.SortNo = reader.GetInt("SortNo");

            return model;
        }

        LiCellContent MappingLiCellContent(IDataReader reader)
        {
            LiCellContent model = new LiCellContent();
            model.Id = reader.GetString("Id");
            model.CellContent = reader.GetBytes("CellContent");

            return model;
        }

        public void Handle(GetLiCellContentCommand command)
        {
            using (var conn = CreateConn())
            {
                string sql = "SELECT * FROM LiCellContent where Id=@id";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);
                dbCommand.Parameters.Add(new SQLiteParameter("@id", command.Id));

                // The null-conditional makes ReturnContent null when GetSingle finds no row,
                // instead of throwing.
                command.ReturnContent = DbUtils2.GetSingle<LiCellContent>(dbCommand, m => MappingLiCellContent(m))?.CellContent;
            }
        }

        public void Handle(QueryLiesByMbUriCommand command)
        {
            using (var conn = CreateConn())
            {
                // In a table made by CheckUpgradeTable1Command, MbUri is declared COLLATE NOCASE,
                // so "Abc" and "abc" match here.
                string sql = "SELECT * FROM LiV2 where [MbUri]=@uri";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);
                dbCommand.Parameters.Add(new SQLiteParameter("@uri", command.MbUri));

                command.ReturnList = DbUtils2.GetList(dbCommand, m => MappingLiV2(m));
            }
        }

        public void Handle(QueryLiesAndContentsCommand command)
        {
            using (var conn = CreateConn())
            {
                // The content gets its own alias so it can be read by a name that none of the LiV2
                // columns from a.* use.
                string cName = "_BContent"; //byte[] 列名
                // With the LEFT JOIN, an entry with no LiCellContent row still appears, and its
                // content column comes back NULL.
                string sql = $"SELECT a.*,b.[CellContent] AS {cName} FROM [LiV2] a LEFT JOIN [LiCellContent] b ON a.[Id]=b.[Id]";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);

                var list = new List<XTuple<LiV2, byte[]>>();
                using (var dr = dbCommand.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        LiV2 li = MappingLiV2(dr);
                        byte[] bts = ((IDataReader)dr).GetBytes(cName);

                        list.Add(new XTuple<LiV2, byte[]>() { Item1 = li, Item2 = bts });
                    }
                }

                command.ReturnList = list;
            }
        }

        public void Handle(QueryLiesCommand command)
        {
            using (var conn = CreateConn())
            {
                // This has no WHERE or ORDER BY, so every entry comes back in whatever order
                // SQLite returns the rows.
                string sql = $"SELECT * FROM [LiV2]";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);

                command.ReturnList = DbUtils2.GetList(dbCommand, m => MappingLiV2(m));
            }
        }

        public void Handle(CheckDrateBexLiExistsCommand command)
        {
            using (var conn = CreateConn())
            {
                // Only the table and column names are placed into the text, and both are fixed
                // strings; the id value goes through a parameter. LIMIT 1 stops at the first
                // match.
                string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@drateBexLiId limit 1"
                 , "LiV2"
                   , "DrateBexLiId");

                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);
                dbCommand.Parameters.Add(new SQLiteParameter("@drateBexLiId", command.DrateBexLiId));

                // True when at least one entry already refers to this DrateBexLiId.
                command.ReturnStatus = DbUtils2.GetSingle(dbCommand, m => MappingLiV2(m)) != null;
            }           
        }

        public void Handle(AddLiCommand command)
        {

            using (var conn = CreateConn())
            {
                // Both INSERT statements run in the single ExecuteNonQuery call below and share
                // one generated id, which links the content row to its entry.
                string addSql = "INSERT INTO [LiV2] (Id,DrateBexLiId,MbUri,Name,SortNo) VALUES(@p1,@p2,@p3,@p4,@p5);";
                addSql += "INSERT INTO [LiCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                // The Guid string has 36 characters, which fits the NVARCHAR(50) Id column, and a
                // new value is made for each add.
                var id = Guid.NewGuid().ToString();

                SQLiteCommand dbCommand = new SQLiteCommand(addSql, conn);
                dbCommand.Parameters.Add(new SQLiteParameter("@p1", id));
                dbCommand.Parameters.Add(new SQLiteParameter("@p2", command.DrateBexLiId));
                dbCommand.Parameters.Add(new SQLiteParameter("@p3", command.MbUri));
                dbCommand.Parameters.Add(new SQLiteParameter("@p4", command.Name));
                dbCommand.Parameters.Add(new SQLiteParameter("@p5", command.SortNo));

                dbCommand.Parameters.Add(new SQLiteParameter("@p21", id));
                dbCommand.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));

                dbCommand.ExecuteNonQuery();
                // ReturnId is set only after both inserts have run, so it stays unset if
                // ExecuteNonQuery throws.
                command.ReturnId = id;
            }
        }

        public void Handle(DeleteLiCommand command)
        {

            using (var conn = CreateConn())
            {
                // One @id parameter serves both DELETE statements, so the entry and its content
                // are removed by the same key.
                string sql = "DELETE FROM LiV2 WHERE Id=@id;";
                sql += "DELETE FROM LiCellContent WHERE Id=@id;";
                var dbCommand = new SQLiteCommand(sql, conn);

                dbCommand.Parameters.Add(new SQLiteParameter("@id", command.Id));

                dbCommand.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateLiCellContentCommand command)
        {
            using (var conn = CreateConn())
            {
                // This only changes an existing content row; if no LiCellContent row has this Id,
                // zero rows are affected and nothing is added.
                string sql = "UPDATE [LiCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);

                dbCommand.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                dbCommand.Parameters.Add(new SQLiteParameter("@id", command.Id));
                dbCommand.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateLiNameCommand command)
        {
            using (var conn = CreateConn())
            {
                string sql = "UPDATE [LiV2] SET [Name]=@name WHERE [Id]=@id";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);

                dbCommand.Parameters.Add(new SQLiteParameter("@name", command.Name));
                dbCommand.Parameters.Add(new SQLiteParameter("@id", command.Id));
                dbCommand.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateLiSortNoCommand command)
        {
            using (var conn = CreateConn())
            {
                // SortNo is declared NOT NULL, so the command's SortNo must hold a value for the
                // update to pass the constraint.
                string sql = "UPDATE [LiV2] SET [SortNo]=@sortno WHERE [Id]=@id";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, conn);

                dbCommand.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                dbCommand.Parameters.Add(new SQLiteParameter("@id", command.Id));
                dbCommand.ExecuteNonQuery();
            }
        }

        public void Handle(CheckUpgradeTable1Command command)
        {
            using (var conn = CreateConn())
            {
                // Once LiV2 exists, this handler does nothing, so later calls leave the data
                // alone.
                if (!DbBaseInfoUtils.CheckTableExists(conn, "LiV2"))
                {
                    // Creating the table and copying the rows share one transaction, so if either
                    // step throws before Commit, the transaction is disposed uncommitted and no
                    // half-built LiV2 is kept.
                    using (var trans = conn.BeginTransaction())
                    {
                        // The table is created as liv2, and SQLite matches table names without
                        // regard to case, so queries against LiV2 still find it. Because Id is
                        // NOCASE and the primary key, two Ids that differ only in letter case
                        // conflict.
                        string sql = @"
CREATE TABLE [liv2] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [MbUri] NVARCHAR NOT NULL COLLATE NOCASE,   
  [DrateBexLiId] INTEGER NULL, 
  [Name] NVARCHAR(100) NOT NULL COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  CONSTRAINT [] PRIMARY KEY ([Id]));

CREATE INDEX [ix_liv2_MbUri] ON [liv2] ([MbUri] COLLATE NOCASE ASC);

CREATE INDEX [IX_liv2_DrateBexLiId] ON [liv2] ([DrateBexLiId]);
";
                        SQLiteCommand dbCommand = new SQLiteCommand(sql, conn, trans);
                        dbCommand.ExecuteNonQuery();

                        // Li has no DrateBexLiId, so every copied row gets NULL there; existing Ids
                        // are kept, so LiCellContent rows still join by Id.
                        string dataSql = "insert into [LiV2] ([Id],[MbUri],[Name],[SortNo]) select [Id],[MbUri],[Name],[SortNo] from [Li];";
                        SQLiteCommand dbCommand1 = new SQLiteCommand(dataSql, conn, trans);
                        dbCommand1.ExecuteNonQuery();
                        // Commit is the last step, so the copy is kept only after the create and
                        // the insert have both finished without error.
                        trans.Commit();
                    }
                }
            }
        }
    }
}
