using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 更新当前登录账户的状态指令
    /// </summary>
    public class UpdateUserStateCommand : Command
    {
        /// <summary>
        /// 要更新的状态字典
        /// Key:键
        /// Value:值
        /// </summary>
        public Dictionary<string, string> UserStates { get; set; }
    }
}
