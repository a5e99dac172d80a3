/*
 * Prepares the local SQLite files and wires their command handlers into the bus. Register creates
 * the data folder and builds each missing file from its Schemas script. It then hands the password
 * to the handler classes, registers the handlers, and imports the tag tree from Schemas/Tags.txt
 * only when the tags file was just created. MainForm also calls CreateDbFile to build project
 * files from the Project schema.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Logging;
using NYEM2Impl.DBCommandHandlesr;
using WELMEREL.Contract.Entities.Tags;

namespace NYEM2
{
    /// <summary>
    /// 数据库:首次运行时按 Schemas 下的表结构建库,创建数据库命令处理器并注册到总线
    /// </summary>
    public static class DataStores
    {
        /// <summary>
        /// File names of the four shared databases; Register joins each one with the dataFolder
        /// argument.
        /// </summary>
        public const string FbfxFileName = "Fbfx_47.db";
        public const string TagsFileName = "Tags_47.db";
        public const string UserLiesFileName = "UserLies_47.db";
        public const string UserSettingsFileName = "UserSettings_47.db";

        /// <summary>
        /// 表结构文件夹(程序目录下的 Schemas)
        /// </summary>
        public static string SchemaFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");

        /// <summary>
        /// 建库(没有的数据库文件按表结构创建,标签库填入链接树),设置密码,创建并注册全部数据库命令处理器
        /// </summary>
        /// <param name="bus">总线</param>
        /// <param name="logFactory">日志</param>
        /// <param name="dataFolder">数据文件夹</param>
        /// <param name="password">数据库密码,空为不加密</param>
        /// <param name="oldPassword">旧版工程文件的密码(升级时用),空为不加密</param>
        public static void Register(CommandBus bus, ILogFactory logFactory, string dataFolder, string password, string oldPassword)
        {
            // CreateDirectory does nothing if the folder already exists, so this step is harmless
            // on later runs.
            Directory.CreateDirectory(dataFolder);
            string fbfxPath = Path.Combine(dataFolder, FbfxFileName);
            string tagsPath = Path.Combine(dataFolder, TagsFileName);
            string userLiesPath = Path.Combine(dataFolder, UserLiesFileName);
            string userSettingsPath = Path.Combine(dataFolder, UserSettingsFileName);
            // Checked before the file is created; afterwards the file exists, and the import at
            // the end could no longer tell a fresh tags database from an existing one.
            bool newTags = !File.Exists(tagsPath);
            if (!File.Exists(fbfxPath)) CreateDbFile(fbfxPath, "Fbfx", password);
            if (newTags) CreateDbFile(tagsPath, "Tags", password);
            if (!File.Exists(userLiesPath)) CreateDbFile(userLiesPath, "UserLies", password);
            if (!File.Exists(userSettingsPath)) CreateDbFile(userSettingsPath, "UserSettings", password);

            // The password reaches each handler class through a static call on the type;
            // ProjectCommandHandlers also receives the old password used for earlier project
            // files.
            ProjectCommandHandlers.SetParameter(password, oldPassword);
            MbCommandHandlers.SetParameter(password);
            TemplateEditorCommandHandlers.SetParameter(password);
            FbfxCommandHandlers.SetParameter(password);
            TagCommandHandlers.SetParameter(password);
            TemplateUserLiesCommandHandlers.SetParameter(password);
            UserSettingsCommandHandlers.SetParameter(password);

            bus.RegisterHandler(new ProjectCommandHandlers());
            bus.RegisterHandler(new MbCommandHandlers(bus, bus, logFactory));
            bus.RegisterHandler(new TemplateEditorCommandHandlers());
            bus.RegisterHandler(new FbfxCommandHandlers(bus, bus, logFactory, fbfxPath));
            bus.RegisterHandler(new TagCommandHandlers(bus, bus, logFactory, tagsPath));
            bus.RegisterHandler(new TemplateUserLiesCommandHandlers(userLiesPath));
            bus.RegisterHandler(new UserSettingsCommandHandlers(userSettingsPath));

            // Runs only for a freshly created tags file, so the initial tree is imported once and
            // later edits in the tag store are not re-imported over on restart.
            if (newTags)
            {
                bus.Send(new WELMEREL.Contract.Commands.Tags.ImportDataCommand { DataVersion = 1, TagInfos = ReadTagInfos() });
            }
        }

        /// <summary>
        /// 按表结构文件(Schemas 下的 名称.sql)创建数据库文件
        /// </summary>
        /// <param name="dbPath">数据库文件</param>
        /// <param name="schemaName">表结构名称:Project、Mb、TemplateEditor、Fbfx、Tags、UserLies、UserSettings</param>
        /// <param name="password">数据库密码,空为不加密</param>
        public static void CreateDbFile(string dbPath, string schemaName, string password)
        {
            // With an empty or null password the connection string has no Password part, e.g. Data
            // Source=data/Tags_47.db, and the file is created unencrypted.
            string connStr = $"Data Source={dbPath}";
            if (!string.IsNullOrEmpty(password))
            {
                connStr += $";Password={password}";
            }
            // Opening the connection creates the file if it is missing, and the whole .sql script
            // runs in one ExecuteNonQuery, so it can hold several statements.
            using (var conn = new SQLiteConnection(connStr).OpenAndReturn())
            {
                new SQLiteCommand(File.ReadAllText(Path.Combine(SchemaFolder, schemaName + ".sql")), conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 读取链接树(Schemas/Tags.txt,每行:Id、ParentId、Name、Category、Type、Data(公式节点的公式文字,可省略),以 Tab 分隔,# 开头为注释)
        /// </summary>
        private static List<TagInfo> ReadTagInfos()
        {
            var list = new List<TagInfo>();
            foreach (string line in File.ReadAllLines(Path.Combine(SchemaFolder, "Tags.txt")))
            {
                // Empty lines and lines starting with # are skipped; every other line needs at
                // least five tab-separated fields with numeric Category and Type, otherwise
                // indexing or int.Parse throws.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] items = line.Split('\t');
                // Example: the line A1<Tab><Tab>Root<Tab>0<Tab>1 gives Id A1, ParentId null, Name
                // Root, Category and Type cast from 0 and 1, and Data null.
                list.Add(new TagInfo
                {
                    Id = items[0],
                    ParentId = items[1].Length == 0 ? null : items[1],
                    Name = items[2],
                    Category = (TagCategory)int.Parse(items[3]),
                    Type = (TagType)int.Parse(items[4]),
                    Data = items.Length > 5 ? items[5] : null
                });
            }
            return list;
        }
    }
}
