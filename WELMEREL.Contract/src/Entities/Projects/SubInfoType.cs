/*
 * Codes 1 to 4, each labelled through DescriptionAttribute.
 */
using System;
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Projects
{
    public enum SubInfoType
    {
        /// <summary>
        /// Shi keeps value 1 while marked Obsolete, so existing values of 1 still convert to it.
        /// </summary>
        [Obsolete("应该是不在用,表格正常的附件表只有报验单和原始记录")]
        [Description("施工")]
        Shi = 1,

        [Description("报验单")]
        Bao = 2,

        [Description("原始记录")]
        Yuan = 3,

        /// <summary>
        /// 文件类型的附件
        /// </summary>
        [Description("文件")]
        File = 4
    }
}
