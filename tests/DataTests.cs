/*
 * Runs the data layer end to end through a CommandBus. The constructor registers the stores with
 * DataStores.Register under a fresh temp folder, and Dispose deletes that folder with everything
 * in it. Project, template and template editor tests make their own database files with NewDb or
 * write rows with raw SQL through Exec. Each command carries its inputs in and exposes results in
 * its Return properties after Send. Import tests count completed-import events by scanning the log
 * file the bus writes into the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Logging;
using NYEM2;
using WELMEREL.Contract.Commands.Projects;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.Relations;
using Xunit;
using Fbfx = WELMEREL.Contract.Commands.Fbfxs;
using Lies = WELMEREL.Contract.Commands.TemplateUserLies;
using Mbs = WELMEREL.Contract.Commands.Mbs;
using Settings = WELMEREL.Contract.Commands.UserSettings;
using Tags = WELMEREL.Contract.Commands.Tags;
using Te = WELMEREL.Contract.Commands.TemplateEditors;

namespace NYEM2.Tests
{
    /// <summary>
    /// 数据层:处理器按启动时的方式创建和注册,数据库文件由附带的表结构在临时文件夹中创建
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Pwd is used for the files this run creates; OldPwd goes to Register and is used to write
        /// the hand-built old file in the upgrade test.
        /// </summary>
        private const string Pwd = "pw", OldPwd = "old";
        /// <summary>
        /// A new folder per test instance, so each test gets its own files and Dispose can remove
        /// the whole tree.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "nyem2data" + Guid.NewGuid().ToString("N"));
        private readonly string _log;
        private readonly CommandBus _bus;

        public DataTests()
        {
            _log = Path.Combine(_folder, "log.txt");
            var logFactory = new FileLogFactory(_log);
            _bus = new CommandBus(logFactory);
            // The start test expects this call to have already created the shared files encrypted
            // and imported tag data at version 1.
            DataStores.Register(_bus, logFactory, _folder, Pwd, OldPwd);
        }

        public void Dispose()
        {
            // The recursive delete removes the log and every database file the test made.
            Directory.Delete(_folder, true);
        }

        private string NewDb(string schema)
        {
            // The schema name starts the file name and a GUID follows, so files of the same schema
            // do not clash.
            string path = Path.Combine(_folder, schema + Guid.NewGuid().ToString("N") + ".db");
            // The file is created from the named schema and encrypted with Pwd, so the commands
            // can open it.
            DataStores.CreateDbFile(path, schema, Pwd);
            return path;
        }

        private static void Exec(string path, string password, string sql, params object[] values)
        {
            // Raw access that bypasses the commands; the password has to match the one the file
            // was written with.
            using (var conn = new SQLiteConnection($"Data Source={path};Password={password}").OpenAndReturn())
            {
                var cmd = new SQLiteCommand(sql, conn);
                // Values bind in order to @p0, @p1 and so on, so the SQL must name its parameters
                // that way; the upgrade test reuses @p0 twice in one statement.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        private int EventCount(string eventType)
        {
            // Counts the log lines that mention the event type name; tests use this to check how
            // many imports completed.
            return File.ReadAllLines(_log).Count(m => m.Contains(eventType));
        }

        [Fact]
        public void Start_CreatesEncryptedFilesAndFillsLinkTree()
        {
            var tags = new Tags.Queries.QueryTagsCommand();
            _bus.Send(tags);
            // e1 must be a link tag whose parent is a tag of type None, both present right after
            // start.
            var e1 = tags.ReturnList.Single(m => m.Id == "e1");
            Assert.Equal(WELMEREL.Contract.Entities.Tags.TagType.Link, e1.Type);
            Assert.Equal(WELMEREL.Contract.Entities.Tags.TagType.None, tags.ReturnList.Single(m => m.Id == e1.ParentId).Type);
            var version = new Tags.Queries.GetDataVersionCommand();
            _bus.Send(version);
            Assert.Equal(1, version.ReturnValue);
            // Exactly one import ran during start.
            Assert.Equal(1, EventCount("Events.Tags.ImportDataCompletedEvent"));
            // The connection opens without a password, but the first query throws SQLiteException,
            // which is how the test shows the file needs the password.
            var noPassword = new SQLiteConnection($"Data Source={Path.Combine(_folder, DataStores.UserSettingsFileName)}").OpenAndReturn();
            Assert.Throws<SQLiteException>(() => new SQLiteCommand("SELECT COUNT(*) FROM [Setting]", noPassword).ExecuteScalar());
            noPassword.Dispose();
        }

        [Fact]
        public void Project_InfoContentDeleteRecoverAndRelations()
        {
            string db = NewDb("Project");
            // a is a top-level Bu info with an empty parent id; b sits under it as a Jian.
            _bus.Send(new AddInfoCommand { DbPath = db, Id = "a", ParentId = "", Name = "分部", InfoType = WELMEREL.Contract.Entities.Projects.InfoType.Bu, SortNo = 1, CellContent = new byte[] { 1 } });
            _bus.Send(new AddInfoCommand { DbPath = db, Id = "b", ParentId = "a", Name = "检验批", InfoType = WELMEREL.Contract.Entities.Projects.InfoType.Jian, SortNo = 2, CellContent = new byte[] { 2 } });
            var children = new QueryInfosByParentCommand { DbPath = db, ParentId = "a" };
            _bus.Send(children);
            Assert.Equal(WELMEREL.Contract.Entities.Projects.InfoType.Jian, children.ReturnList.Single().InfoType);

            // The cell content is replaced, so reading it back gives the new single byte.
            _bus.Send(new UpdateInfoCellContentCommand { DbPath = db, Id = "b", CellContent = new byte[] { 3 } });
            var content = new GetInfoCellContentCommand { DbPath = db, Id = "b" };
            _bus.Send(content);
            Assert.Equal(new byte[] { 3 }, content.ReturnContent);

            // Soft delete keeps the row and lists it among the deleted infos with a date.
            _bus.Send(new UpdateInfoDeleteStatusCommand { DbPath = db, Id = "b", DeleteStatus = true, DeleteDateTime = DateTime.Now });
            var deleted = new QueryDeletedInfosCommand { DbPath = db };
            _bus.Send(deleted);
            Assert.True(deleted.ReturnList.Single().DeleteDateTime.HasValue);
            // Restoring without a date clears the deleted state; sending the same query object
            // again refreshes its ReturnList.
            _bus.Send(new UpdateInfoDeleteStatusCommand { DbPath = db, Id = "b", DeleteStatus = false });
            _bus.Send(deleted);
            Assert.Empty(deleted.ReturnList);

            // a relates to b with a day gap of 2; a query from b's side finds a as the owner.
            _bus.Send(new AddRelationCommand { DbPath = db, InfoId = "a", Relations = new List<AddRelationCommand.RelationItem> { new AddRelationCommand.RelationItem { InfoId = "b", DateDiffer = 2, SortNo = 1 } } });
            var down = new QueryInfoRelationsByBeRelationInfoCommand { DbPath = db, RelationInfoId = "b" };
            _bus.Send(down);
            Assert.Equal("a", down.ReturnRelations.Single().InfoId);
            Assert.Equal(2, down.ReturnRelations.Single().DateDiffer);
            // The hard delete of b also removes the relation that points to it, so no relations
            // remain in the file.
            _bus.Send(new DeleteInfoCommand { DbPath = db, Id = "b" });
            var all = new QueryInfoRelationsCommand { DbPath = db };
            _bus.Send(all);
            Assert.Empty(all.ReturnRelations);
        }

        [Fact]
        public void Project_UpgradeV0FileWithOldPassword()
        {
            // A version 0 file named old.db; after the upgrade its attachments are expected in a
            // folder named old beside it.
            string db = Path.Combine(_folder, "old.db");
            string userData = Path.Combine(_folder, "userdata");
            Directory.CreateDirectory(userData);
            File.WriteAllText(Path.Combine(userData, "f.txt"), "x");
            // Builds the old layout with OldPwd: a path table for the tree and a baseInfoItem
            // table for tag text.
            Exec(db, OldPwd, "CREATE TABLE [path] ([id] NVARCHAR(50) NOT NULL PRIMARY KEY, [content] BLOB, [name] NVARCHAR, [type] NVARCHAR, [no] NVARCHAR, [parentid] NVARCHAR(50), [jianBu] NVARCHAR, [jianNo] NVARCHAR, [filePath] NVARCHAR);" +
                "CREATE TABLE [baseInfoItem] ([ID] NVARCHAR, [PNote] NVARCHAR, [PType] NVARCHAR, [PContent] NVARCHAR);");
            string insertPath = "INSERT INTO [path] ([id],[content],[name],[type],[no],[parentid],[jianNo],[filePath]) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)";
            // r is the jian root with jianNo J1, y a yuan record under r, f an otherfile
            // attachment under r pointing to f.txt, and c a yuan record under f with an empty no.
            Exec(db, OldPwd, insertPath, "r", new byte[] { 1 }, "检验批", "jian", "2", "", "J1", null);
            Exec(db, OldPwd, insertPath, "y", new byte[] { 2 }, "原始记录", "yuan", "1", "r", null, null);
            Exec(db, OldPwd, insertPath, "f", null, "附件", "otherfile", "3", "r", null, "f.txt");
            Exec(db, OldPwd, insertPath, "c", new byte[] { 3 }, "附件下的记录", "yuan", "", "f", null, null);
            // Both rows share PNote t1; after the upgrade their contents are joined with CRLF into
            // one tag value, x then y.
            Exec(db, OldPwd, "INSERT INTO [baseInfoItem] ([PNote],[PContent]) VALUES(@p0,@p1),(@p0,@p2)", "t1", "x", "y");
            var version = new GetDbVersionCommand { DbPath = db };
            _bus.Send(version);
            // The untouched old-format file reads as version 0; the same command object is sent
            // again after the upgrade and reads 1.
            Assert.Equal(0, version.ReturnValue);

            _bus.Send(new DbUpgrade1Command { DbPath = db, UserDataFolder = userData });

            _bus.Send(version);
            Assert.Equal(1, version.ReturnValue);
            var infos = new QueryInfosCommand { DbPath = db };
            _bus.Send(infos);
            // Only r becomes an info; the other rows become its sub-infos.
            var info = infos.ReturnList.Single();
            Assert.Equal(WELMEREL.Contract.Entities.Projects.InfoType.Jian, info.InfoType);
            Assert.Equal("J1", info.FbfxId);
            var subInfos = new QuerySubInfosByInfoCommand { DbPath = db, InfoId = info.Id };
            _bus.Send(subInfos);
            // The record under the attachment becomes a direct sub-info of r too, giving two Yuan
            // entries and one File.
            Assert.Equal("Yuan,Yuan,File", string.Join(",", subInfos.ReturnSubInfos.OrderBy(m => m.SortNo).Select(m => m.SubInfoType)));
            // The attachment file ends up in a folder named after the database file.
            Assert.True(File.Exists(Path.Combine(_folder, "old", "f.txt")));
            var tag = new GetTagValueCommand { DbPath = db, TagId = "t1" };
            _bus.Send(tag);
            Assert.Equal("x\r\ny", tag.ReturnValue);
        }

        [Fact]
        public void Project_MissingFileThrowsAndIsNotCreated()
        {
            string db = Path.Combine(_folder, "none.db");
            // A missing path throws FileNotFoundException instead of creating an empty database.
            Assert.Throws<FileNotFoundException>(() => _bus.Send(new GetDbVersionCommand { DbPath = db }));
            Assert.False(File.Exists(db));
        }

        [Fact]
        public void Template_InfosByParentAndUriCellReadAndUpdate()
        {
            string db = NewDb("Mb");
            string insertInfo = "INSERT INTO [Info] ([Id],[ParentId],[Name],[SortNo],[InfoType],[InfoUri]) VALUES(@p0,@p1,@p2,@p3,@p4,@p5)";
            // m1 is the root and m2 its child with InfoUri SYS:a/b; m2 gets a cell content row.
            Exec(db, Pwd, insertInfo, "m1", null, "根", 1, 1, "SYS:a");
            Exec(db, Pwd, insertInfo, "m2", "m1", "表", 1, 2, "SYS:a/b");
            Exec(db, Pwd, "INSERT INTO [InfoCell] ([InfoId],[Content]) VALUES(@p0,@p1)", "m2", new byte[] { 1 });
            var children = new Mbs.QueryInfoByParentCommand(db, "m1");
            _bus.Send(children);
            Assert.Equal("m2", children.ReturnList.Single().Id);
            // The lower-case URI still finds m2, so URI lookup ignores case here.
            var byUri = new Mbs.GetInfoByUriCommand { DbFileName = db, InfoUri = "sys:a/b" };
            _bus.Send(byUri);
            Assert.Equal("m2", byUri.ReturnInfo.Id);

            // The update is by id, while the read-back below is by URI, to show both reach the
            // same row.
            _bus.Send(new Mbs.UpdateInfoCellCommand { DbFileName = db, InfoId = "m2", CellContent = new byte[] { 5 } });
            var cell = new Mbs.GetInfoCellByUriCommand { DbFileName = db, InfoUri = "SYS:a/b" };
            _bus.Send(cell);
            Assert.Equal(new byte[] { 5 }, cell.ReturnCellContent);
        }

        [Fact]
        public void Fbfx_ImportReplacesRowsSetsVersionAndPublishes()
        {
            var item = new WELMEREL.Contract.Entities.Fbfxs.FbfxInfo { Id = "1", Name = "地基", ProvinceId = 13, SortNo = 1 };
            // The first import brings two rows at version 2; the second brings only item 1 at
            // version 3 and replaces the rows rather than merging.
            _bus.Send(new Fbfx.ImportDataCommand { DataVersion = 2, FbfxInfos = new List<WELMEREL.Contract.Entities.Fbfxs.FbfxInfo> { item, new WELMEREL.Contract.Entities.Fbfxs.FbfxInfo { Id = "2", ParentId = "1", Name = "土方", ProvinceId = 13, SortNo = 1 } } });
            _bus.Send(new Fbfx.ImportDataCommand { DataVersion = 3, FbfxInfos = new List<WELMEREL.Contract.Entities.Fbfxs.FbfxInfo> { item } });

            var all = new Fbfx.Specials.QueryFbfxesCommand();
            _bus.Send(all);
            Assert.Equal("1", all.ReturnList.Single().Id);
            // Roots limited to province 13: only item 1 is left.
            var roots = new Fbfx.Queries.QueryFbfxByParentCommand { LimitedProvinceIds = new[] { 13 } };
            _bus.Send(roots);
            Assert.Single(roots.ReturnList);
            var version = new Fbfx.Queries.GetDataVersionCommand();
            _bus.Send(version);
            Assert.Equal(3, version.ReturnValue);
            // Both imports logged a completed event.
            Assert.Equal(2, EventCount("Events.Fbfxs.ImportDataCompletedEvent"));
        }

        [Fact]
        public void Tags_ImportReplacesRowsAndEmptyImportIsSkipped()
        {
            var info = new WELMEREL.Contract.Entities.Tags.TagInfo { Id = "x1", Name = "序号", Category = WELMEREL.Contract.Entities.Tags.TagCategory.E, Type = WELMEREL.Contract.Entities.Tags.TagType.Area, Data = "XH" };
            _bus.Send(new Tags.ImportDataCommand { DataVersion = 7, TagInfos = new List<WELMEREL.Contract.Entities.Tags.TagInfo> { info }, TagValues = new List<WELMEREL.Contract.Entities.Tags.TagValue> { new WELMEREL.Contract.Entities.Tags.TagValue { TagId = "x1", Content = "1" } } });
            // An import with no tag lists is skipped: the version stays 7, and the event count of
            // 2 is the start import plus the version 7 import.
            _bus.Send(new Tags.ImportDataCommand { DataVersion = 8 });

            var tags = new Tags.Queries.QueryTagsCommand();
            _bus.Send(tags);
            // A single tag remains, so the version 7 import replaced the tags created at start, e1
            // included.
            Assert.Equal(WELMEREL.Contract.Entities.Tags.TagType.Area, tags.ReturnList.Single().Type);
            var value = new Tags.Queries.GetTagValueCommand { TagId = "x1" };
            _bus.Send(value);
            Assert.Equal("1", value.ReturnValue);
            var version = new Tags.Queries.GetDataVersionCommand();
            _bus.Send(version);
            Assert.Equal(7, version.ReturnValue);
            Assert.Equal(2, EventCount("Events.Tags.ImportDataCompletedEvent"));
        }

        [Fact]
        public void TemplateEditor_AddUpdateQueryAndMissingParent()
        {
            string db = NewDb("TemplateEditor");
            // root is inserted as a raw folder row so AddCommand has an existing parent.
            Exec(db, Pwd, "INSERT INTO [Templet] ([Id],[Name],[Type],[No]) VALUES(@p0,@p1,@p2,@p3)", "root", "根", "folder", "1");
            // AddCommand fills ReturnInfo with the new row, whose id the update then targets.
            var add = new Te.AddCommand { DbFilePath = db, ParentId = "root", Name = "检验批", InfoType = WELMEREL.Contract.Entities.TemplateEditors.InfoType.jian, SortNo = 3, Content = new byte[] { 1 } };
            _bus.Send(add);
            // Changes name and type and sets F1 as FenXiangId, while SortNo keeps the 3 from the
            // add.
            _bus.Send(new Te.UpdateCommand(db, add.ReturnInfo.Id, "施工记录", WELMEREL.Contract.Entities.TemplateEditors.InfoType.shi, "J2", "F1"));

            var all = new Te.QueryAllInfosCommand { FileName = db };
            _bus.Send(all);
            var child = all.ReturnInfos.Single(m => m.ParentId == "root");
            Assert.Equal(WELMEREL.Contract.Entities.TemplateEditors.InfoType.shi, child.Type);
            Assert.Equal(3, child.SortNo);
            Assert.Equal("F1", child.FenXiangId);
            // A parent id that does not exist is refused with BizException.
            Assert.Throws<BizException>(() => _bus.Send(new Te.AddCommand { DbFilePath = db, ParentId = "none", Name = "x" }));
        }

        [Fact]
        public void UserLies_AddQueryContentAndDelete()
        {
            // These commands take no file path; they act on the shared store set up by Register.
            var add = new Lies.AddLiCommand { MbUri = "SYS:a", Name = "表单", SortNo = 1, DrateBexLiId = 9, CellContent = new byte[] { 4 } };
            _bus.Send(add);
            _bus.Send(new Lies.AddLiCommand { MbUri = "SYS:b", Name = "表单2", SortNo = 2 });
            // Lower-case sys:a still finds the item added under SYS:a.
            var byUri = new Lies.Queries.QueryLiesByMbUriCommand { MbUri = "sys:a" };
            _bus.Send(byUri);
            Assert.Equal(add.ReturnId, byUri.ReturnList.Single().Id);
            // DrateBexLiId 9 was stored by the first add.
            var exists = new Lies.Queries.CheckDrateBexLiExistsCommand { DrateBexLiId = 9 };
            _bus.Send(exists);
            Assert.True(exists.ReturnStatus);

            _bus.Send(new Lies.DeleteLiCommand { Id = add.ReturnId });
            var rest = new Lies.Specials.QueryLiesAndContentsCommand();
            _bus.Send(rest);
            Assert.Equal("表单2", rest.ReturnList.Single().Item1.Name);
            // The second item was added without CellContent, so its content comes back null.
            Assert.Null(rest.ReturnList.Single().Item2);
        }

        [Fact]
        public void UserSettings_RelationsAxesPartsSettingsAndTagValues()
        {
            var items = new List<Settings.Relations.AddOrSaveRelationCommand.RelationItemModel>
            {
                new Settings.Relations.AddOrSaveRelationCommand.RelationItemModel { InfoUri = "SYS:b", FolderName = "资料" },
                new Settings.Relations.AddOrSaveRelationCommand.RelationItemModel { InfoUri = "SYS:c", DateDiffer = 1 },
            };
            // The first save has one item and the second, for the same main URI, has both; the
            // query returns exactly two, so a save replaces the item list rather than appending.
            _bus.Send(new Settings.Relations.AddOrSaveRelationCommand { ProvinceId = 13, ProfessionId = 1, MainInfoUri = "SYS:a", MainInfoName = "主表", RelationItems = items.Take(1).ToList() });
            _bus.Send(new Settings.Relations.AddOrSaveRelationCommand { ProvinceId = 13, ProfessionId = 1, MainInfoUri = "SYS:a", MainInfoName = "主表", RelationItems = items });
            var relations = new Settings.Queries.QueryRelationInfosByUriCommand { InfoUri = "SYS:a" };
            _bus.Send(relations);
            Assert.Equal(new[] { "SYS:b", "SYS:c" }, relations.ReturnList.Select(m => m.InfoUri));
            Assert.Equal(1, relations.ReturnList[1].DateDiffer);

            var axis = new Settings.Axises.CreateCommand { Name = "轴", Content = "A" };
            _bus.Send(axis);
            // The update uses the id returned by Create and replaces Content.
            _bus.Send(new Settings.Axises.UpdateCommand { Id = axis.ReturnId, Name = "轴", Content = "B" });
            var axes = new Settings.Queries.QueryAxisesCommand();
            _bus.Send(axes);
            Assert.Equal("B", axes.ReturnData.Single().Content);
            var part = new Settings.Parts.CreateCommand { Name = "柱", Content = "C" };
            _bus.Send(part);
            // Deleting the only part leaves an empty list.
            _bus.Send(new Settings.Parts.DeleteCommand { Id = part.ReturnId });
            var parts = new Settings.Queries.QueryPartsCommand();
            _bus.Send(parts);
            Assert.Empty(parts.ReturnData);

            _bus.Send(new Settings.Settings.SaveSettingsCommand { Settings = new Dictionary<string, string> { { "k1", "1" }, { "k2", "2" } } });
            // Saving k1 again overwrites it, and the count stays 2, so each key is kept once.
            _bus.Send(new Settings.Settings.SaveSettingCommand { Key = "k1", Value = "3" });
            var settings = new Settings.Queries.QuerySettingsCommand();
            _bus.Send(settings);
            Assert.Equal("3", settings.ReturnData["k1"]);
            Assert.Equal(2, settings.ReturnData.Count);
            _bus.Send(new Settings.TagValues.SetTagValueCommand { TagId = "t", Content = "a" });
            // Setting the same tag twice keeps one row holding the latest content.
            _bus.Send(new Settings.TagValues.SetTagValueCommand { TagId = "t", Content = "b" });
            var values = new Settings.Queries.QueryTagValuesCommand();
            _bus.Send(values);
            Assert.Equal("b", values.ReturnList.Single().Content);
        }
    }
}
