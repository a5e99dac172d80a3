/*
 * Thirteen lowercase codes numbered 0 to 12, on a scheme of their own that differs from the other
 * InfoType enums.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.TemplateEditors
{
    /// <summary>
    /// 记录类型。目录、检验批、施工等
    /// </summary>
    public enum InfoType
    {
        [Description("目录")]
        folder = 0,

        /// <summary>
        /// The numbers differ from the Projects enum: casting jian (1) by integer to
        /// Projects.InfoType gives Folder, and folder (0) gives no named member.
        /// </summary>
        [Description("检验批")]
        jian = 1,

        [Description("施工")]
        shi = 2,

        [Description("示例")]
        li = 3,

        [Description("分部（子分部）汇总")]
        bu = 4,

        [Description("子分部汇总")]
        zi = 5,

        [Description("分项汇总")]
        xiang = 6,

        [Description("其他")]
        other = 7,

        [Description("质量控制")]
        zlkz = 8,

        [Description("安全功能")]
        aqgn = 9,

        [Description("观感验收")]
        ggys = 10,

        [Description("附件")]
        otherFile = 11,

        [Description("原始记录")]
        yuan = 12
    }
}
