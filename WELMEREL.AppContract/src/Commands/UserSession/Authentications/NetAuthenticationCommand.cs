using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.Authentications
{
    /// <summary>
    /// 网络用户鉴权指令
    /// </summary>
    public class NetAuthenticationCommand : Command
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
    }
}
