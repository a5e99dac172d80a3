using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取当前账户名的指令
    /// 不区分加密锁还是网络账户
    /// </summary>
    public class GetUserAccountNameCommand:Command
    {
        /// <summary>
        /// 返回账户名
        /// </summary>
        public string ReturnAccountName { get; set; }
    }
}
