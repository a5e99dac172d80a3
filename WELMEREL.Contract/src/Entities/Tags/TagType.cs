/*
 * Codes 0, 1, 3 and 4, with no member for 2; None is 0, so default(TagType) is None.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Tags
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum TagType
    {
        [Description("空节点")]
        None = 0,

        [Description("链接")]
        Link = 1,

        [Description("区域变量")]
        Area = 3,

        [Description("公式")]
        Formula = 4
    }
}
