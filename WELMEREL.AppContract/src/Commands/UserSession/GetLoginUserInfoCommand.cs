using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取当前登录用户身份及身份信息的指令
    /// 本指令为兼容历史代码
    /// </summary>
    public class GetLoginUserInfoCommand : Command
    {
        /// <summary>
        /// 网络登录用户的身份信息
        /// </summary>
        public class NetLoginUserInfo
        {
            /// <summary>
            /// 登录名
            /// </summary>
            public string LoginName { get; set; }

            /// <summary>
            /// 注册用户名
            /// </summary>
            public string UserName { get; set; }
        }

        /// <summary>
        /// 加密锁方式的用户身份信息
        /// </summary>
        public class Dog1LoginUserInfo
        {
            /// <summary>
            /// 登录名
            /// </summary>
            public string LoginName { get; set; }

            /// <summary>
            /// 硬件编号
            /// </summary>
            public string HardwareId { get; set; }
        }

        /// <summary>
        /// 加密锁方式的用户身份信息
        /// </summary>
        public class Dog2LoginUserInfo
        {
            /// <summary>
            /// 加密锁编号
            /// </summary>
            public string DogNumber { get; set; }

            /// <summary>
            /// 硬件编号
            /// </summary>
            public string HardwareId { get; set; }

            /// <summary>
            /// API签名密钥
            /// </summary>
            public string ApiSignKey { get; set; }
        }

        /// <summary>
        /// 返回项
        /// </summary>
        public class ResultInfo
        {
            /// <summary>
            /// 登录类型
            /// </summary>
            public Models.LoginType LoginType { get; set; }

            /// <summary>
            /// 网络用户信息
            /// </summary>
            public NetLoginUserInfo NetLoginUserInfo { get; set; }

            /// <summary>
            /// 加密锁方式的用户信息（旧）
            /// </summary>
            public Dog1LoginUserInfo Dog1LoginUserInfo { get; set; }

            /// <summary>
            /// 加密锁方式的用户信息（新）
            /// </summary>
            public Dog2LoginUserInfo Dog2LoginUserInfo { get; set; }
        }

        /// <summary>
        /// 返回项
        /// </summary>
        public ResultInfo ReturnResult { get; set; }
    }
}
