/*
 * Integer codes 1 to 9 with display labels attached through DescriptionAttribute, which can be
 * read back by reflection. The names and numbers match the Projects and UserTables InfoType enums.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Mbs
{
    /// <summary>
    /// 记录类型。目录、检验批、施工等
    /// </summary>
    public enum InfoType
    {
        /// <summary>
        /// Numbering starts at 1, so default(InfoType), which is 0, is not a named member.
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

        [Description("质控")]
        Zlkz = 7,

        [Description("安全")]
        Aqgn = 8,

        [Description("观感")]
        Ggys = 9,
    }
}
