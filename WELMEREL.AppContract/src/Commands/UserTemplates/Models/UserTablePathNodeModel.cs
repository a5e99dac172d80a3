using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates.Models
{
    /// <summary>
    /// "用户表单树"中的一个节点
    /// </summary>
    public class UserTablePathNodeModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 表类型
        /// </summary>
        public InfoType InfoType { get; set; }

        /// <summary>
        /// 分部分项ID
        /// 对应的分部分项
        /// </summary>
        public string FbfxId { get; set; }

        /// <summary>
        /// 单际或破折表单-表内容
        /// </summary>
        public XFunc<byte[]> CellContentFunc { get; set; }
    }
}
