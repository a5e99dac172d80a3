/*
 * Sends machine and version details: CPU number, OS, first disk, software version and .NET
 * version. It receives a WebLoginInfo with the URL of a web login page, plus a title, width and
 * height for the window that shows it.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    public class GetQQWebLoginUrlCommand : Command
    {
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


        public WebLoginInfo ReturnInfo { get; set; }

        /// <summary>
        /// Nested here rather than shared, so this type and
        /// GetWeiXinWebLoginUrlCommand.WebLoginInfo are not interchangeable.
        /// </summary>
        public class WebLoginInfo
        {
            /// <summary>
            /// Int size with no default set here, so both stay 0 unless the result is filled in.
            /// </summary>
            public int Width { get; set; }
            public int Height { get; set; }
            public string Title { get; set; }
            public string Url { get; set; }
        }
    }
}
