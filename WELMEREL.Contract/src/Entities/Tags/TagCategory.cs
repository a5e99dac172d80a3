/*
 * Four codes, 1 to 4, with labels; the member names A, B, D and E skip C while the numbers stay
 * contiguous.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Tags
{
    public enum TagCategory
    {
        [Description("工程概况")]
        A = 1,

        [Description("验收结论")]
        B = 2,

        [Description("分部信息")]
        D = 3,

        [Description("其他设置")]
        E = 4
    }
}
