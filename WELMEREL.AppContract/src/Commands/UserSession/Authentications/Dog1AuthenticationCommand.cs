using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.Authentications
{
    /// <summary>
    /// 加密锁鉴权指令（旧）
    /// </summary>
    public class Dog1AuthenticationCommand : Command
    {
        /// <summary>
        /// 加密锁里保存的登录名
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 加密锁的硬件ID
        /// </summary>
        public string HardwareId { get; set; }
    }
}
