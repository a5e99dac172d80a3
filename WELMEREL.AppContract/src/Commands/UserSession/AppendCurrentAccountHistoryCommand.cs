using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Models;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 添加当前登录账户的历史时候记录的指令
    /// </summary>
    public class AppendCurrentAccountHistoryCommand : Command
    {
        /// <summary>
        /// 近期查看过的工程文件名
        /// </summary>
        public string NearestOpenProject { get; set; }

        /// <summary>
        /// 上一次保存的工程当前查看表单ID
        /// </summary>
        public XTuple<string, string> ProjectLastOpenId { get; set; }

        /// <summary>
        /// 上一次编辑的工程范例ID
        /// </summary>
        public string LastOpenProjectExampleId { get; set; }

        /// <summary>
        /// “在线数据查询窗口”里上次选中项的原始记录ID
        /// </summary>
        public string LastSelectedOriginalRecordId { get; set; }

        /// <summary>
        /// 记录历史输入台账查看的关键词
        /// </summary>
        public string NearestSearchWord { get; set; }

        /// <summary>
        /// 记录历史输入台账替换的关键词
        /// </summary>
        public string NearestReplaceWord { get; set; }

        /// <summary>
        /// 记录历史输入台账替换到的关键词
        /// </summary>
        public string NearestReplaceToWord { get; set; }

        /// <summary>
        /// 近期编号所属工程大类型代码（"NYE"或"NYSF"）
        /// </summary>
        public string NearestInfoNumberProjectTypeCode { get; set; }

        /// <summary>
        /// 近期编号所属工程代码（见编号数据定义文档）
        /// </summary>
        public string NearestInfoNumberProjectCode { get; set; }

        /// <summary>
        /// 近期编号所属类别代码
        /// </summary>
        public string NearestInfoNumberCategoryCode { get; set; }

        /// <summary>
        /// 近期编号所属类别子I级代码
        /// </summary>
        public string NearestInfoNumberCategorySecondCode { get; set; }

        /// <summary>
        /// 上一次用户打开构架搭建器的Tab索引
        /// </summary>
        public int? LastOpenPartCreateTabIndexOfFasAdd { get; set; }
    }
}
