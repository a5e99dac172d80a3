/*
 * Project kinds with explicit values 1 and 2, so default(ProjectType), which is 0, is not a named
 * member; each member has a Description attribute.
 */
using BraroRia.Jians.JianV3;
using System.ComponentModel;

namespace BraroRia.Jians.JianV3
{
    /// <summary>
    /// 项目类型
    /// </summary>
    enum ProjectType
    {
        [Description("主控项目")]
        Primary = 1,
        [Description("一般项目")]
        Common = 2,
    }

}
