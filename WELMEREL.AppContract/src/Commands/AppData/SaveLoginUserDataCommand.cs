using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.AppData
{
    /// <summary>
    /// 保存登录用户数据指令
    /// </summary>
    public class SaveLoginUserDataCommand : Command
    {
        /// <summary>
        /// 登录用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 登录用户密码编码
        /// </summary>
        public string PasswordCode { get; set; }
    }
}
