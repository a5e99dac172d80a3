using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取当前登录用户身份及身份信息的指令（新）
    /// </summary>
    public class GetLoginUserInfo2Command : Command
    {
        /// <summary>
        /// 登录用户信息
        /// </summary>
        public class UserInfo
        {
            /// <summary>
            /// 登录类型
            /// </summary>
            public Models.LoginType LoginType { get; set; }

            /// <summary>
            /// 登录名
            /// </summary>
            public string LoginName { get; set; }

            /// <summary>
            /// 用户名
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// 硬件ID
            /// </summary>
            public string HardwareId { get; set; }
        }

        /// <summary>
        /// 返回的
        /// </summary>
        public UserInfo ReturnUserInfo { get; set; }
    }
}
