using System.Collections.Generic;

namespace WELMEREL.AppContract.Models.ServerCommands
{
    /// <summary>
    /// 应用服务器向本地应用发来的“更新服务用户状态指令”参数对象
    /// </summary>
    public class UpdateUserStateParameter
    {
        /// <summary>
        /// 服务端用户状态变化情况
        /// Key:状态key
        /// Value:状态value
        /// </summary>
        public Dictionary<string, string> States { get; set; }
    }
}
