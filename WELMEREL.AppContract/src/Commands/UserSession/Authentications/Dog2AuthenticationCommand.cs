using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.Authentications
{
    /// <summary>
    /// 加密锁鉴权指令（新）
    /// </summary>
    public class Dog2AuthenticationCommand : Command
    {
        /// <summary>
        /// 加密锁编号
        /// </summary>
        public string DogNumber { get; set; }

        /// <summary>
        /// 加密锁硬件ID
        /// </summary>
        public string HardwareId { get; set; }

        /// <summary>
        /// API签名密钥
        /// </summary>
        public string ApiSignKey { get; set; }
    }
}
