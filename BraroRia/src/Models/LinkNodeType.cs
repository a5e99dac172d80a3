/*
 * Kinds of node in the link-variable editor, each with a Description attribute; None is 0, Link is
 * 1, Area is 3 and Formula is 4, so the value 2 has no member.
 */
using System.ComponentModel;

namespace BraroRia.Models
{
    /// <summary>
    /// 链接变量编辑节点类型
    /// 节点，链接，循环次数变量
    /// </summary>
    public enum LinkNodeType
    {
        [Description("节点")]
        None,

        [Description("链接")]
        Link,

        [Description("区域变量")]
        Area = 3,

        [Description("公式")]
        Formula = 4
    }
}
