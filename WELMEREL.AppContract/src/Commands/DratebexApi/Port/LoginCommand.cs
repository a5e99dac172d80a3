using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    /// <summary>
    /// Password is already hashed on the client; it is never sent as plain text.
    /// </summary>
    public class LoginCommand : Command
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string LoginName { get; set; }
        /// <summary>
        /// 仅用于安全验证的加盐的Md5过的密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// CPU序列号
        /// </summary>
        public string CpuNumber { get; set; }

        /// <summary>
        /// 操作系统，格式类似 WinServer2008/X86 三个信息
        /// </summary>
        public string Os { get; set; }
        /// <summary>
        /// 第一块硬盘的信息
        /// </summary>
        public string DiskNumber { get; set; }
        /// <summary>
        /// 软件版本，格式为XXx.XX.XX.XXXX
        /// </summary>
        public string SoftVersion { get; set; }
        /// <summary>
        /// NET版本，格式为XX.XX.XXXX
        /// </summary>
        public string NETVersion { get; set; }


        /// <summary>
        /// TokenKey and SignKey are needed for later API calls, such as Report2Command.
        /// </summary>
        public ResultModel ReturnResult { get; set; }

        /// <summary>
        /// UserStates holds string pairs; each key appears only once.
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// 当前用户的用户名
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// API访问Token
            /// </summary>
            public string TokenKey { get; set; }
            /// <summary>
            /// 用于加解密的Key, Base64字符串
            /// </summary>
            public string SignKey { get; set; }
            /// <summary>
            /// 用户状态为一个Dictionary<string, string> 类型
            /// </summary>
            public Dictionary<string, string> UserStates { get; set; }
        }
    }
}
