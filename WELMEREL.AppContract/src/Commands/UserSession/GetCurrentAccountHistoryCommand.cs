using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取当前登录账户的历史使用记录的指令
    /// </summary>
    public class GetCurrentAccountHistoryCommand:Command
    {
        /// <summary>
        /// 要获取的项数据
        /// </summary>
        public class Data
        {
            /// <summary>
            /// 近期打开的工程列表
            /// </summary>
            public List<string> NearestOpenProjects { get; set; }

            /// <summary>
            /// 上一次编辑的工程范例ID
            /// </summary>
            public string LastOpenProjectExampleId { get; set; }

            /// <summary>
            /// 近期打开的工程中上次打开表单ID字典
            /// Key:工程名
            /// Value:表单ID
            /// </summary>
            public Dictionary<string, string> ProjectLastOpenIds { get; set; }

            /// <summary>
            /// “在线数据查询窗口”里上次选中项的原始记录ID
            /// </summary>
            public string LastSelectedOriginalRecordId { get; set; }

            /// <summary>
            /// 近期查找关键词
            /// </summary>
            public List<string> NearestSearchWords { get; set; }

            /// <summary>
            /// 近期替换关键词
            /// </summary>
            public List<string> NearestReplaceWords { get; set; }

            /// <summary>
            /// 近期替换到关键词
            /// </summary>
            public List<string> NearestReplaceToWords { get; set; }

            /// <summary>
            /// 近期编号所属工程大类型代码（"NYE"或"NYSF"）
            /// </summary>
            public List<string> NearestInfoNumberProjectTypeCodes { get; set; }

            /// <summary>
            /// 近期编号所属工程代码（见编号数据定义文档）
            /// </summary>
            public List<string> NearestInfoNumberProjectCodes { get; set; }

            /// <summary>
            /// 近期编号所属类别代码
            /// </summary>
            public List<string> NearestInfoNumberCategoryCodes { get; set; }

            /// <summary>
            /// 近期编号所属类别子I级代码
            /// </summary>
            public List<string> NearestInfoNumberCategorySecondCodes { get; set; }

            /// <summary>
            /// 上一次用户打开构架搭建器的Tab索引
            /// </summary>
            public int? LastOpenPartCreateTabIndexOfFasAdd { get; set; }
        }

        /// <summary>
        /// 返回项数据
        /// </summary>
        public Data ReturnData { get; set; }
    }
}
