using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 添加“用户表单项”的指令
    /// </summary>
    public class AppendUserLiCommand : Command
    {
        /// <summary>
        /// 单位ID
        /// </summary>
        public string InfoId { get; set; }
        /// <summary>
        /// 表单项名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 表内容
        /// </summary>
        public byte[] CellContent { get; set; }

    }
}
