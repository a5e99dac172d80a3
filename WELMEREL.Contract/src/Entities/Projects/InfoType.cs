/*
 * Has the same nine codes as the Mbs and UserTables InfoType enums, so
 * (Projects.InfoType)(int)Mbs.InfoType.Jian gives Jian, value 2.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Projects
{
    public enum InfoType
    {
        /// <summary>
        /// Numbered from 1, so an unset InfoType, such as the one on the add command, is 0, which
        /// no member names.
        /// </summary>
        [Description("目录")]
        Folder = 1,

        [Description("检验批")]
        Jian = 2,

        [Description("施工")]
        Shi = 3,

        [Description("分部")]
        Bu = 4,

        [Description("子分部")]
        Zi = 5,

        [Description("分项")]
        Xiang = 6,

        /// <summary>
        /// 质控
        /// </summary>
        [Description("质控")]
        Zlkz = 7,

        /// <summary>
        /// 安全
        /// </summary>
        [Description("安全")]
        Aqgn = 8,

        /// <summary>
        /// 观感
        /// </summary>
        [Description("观感")]
        Ggys = 9,
    }
}
