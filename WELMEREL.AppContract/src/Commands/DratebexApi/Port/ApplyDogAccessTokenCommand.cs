using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    /// <summary>
    /// 申请加密锁使用的Token
    /// </summary>
    public class ApplyDogAccessTokenCommand : Command
    {
        /// <summary>
        /// 加密狗序列号
        /// </summary>
        public string Number { get; set; }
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
        /// 用于加解密的Key, Base64字符串
        /// </summary>
        public string SignKey { get; set; }

        /// <summary>
        /// The returned SignKey may differ from the one sent.
        /// </summary>
        public ResultInfo ReturnResult { get; set; }

        /// <summary>
        /// Gives the token and key for later API calls.
        /// </summary>
        public class ResultInfo
        {
            /// <summary>
            /// 申请API访问使用的key
            /// </summary>
            public string TokenKey { get; set; }
            /// <summary>
            /// 用于加解密的签名Key
            /// </summary>
            public string SignKey { get; set; }

           
        }
    }
}
