/*
 * Sends a template code in MbCode. The nested MbRecordUpdateInfo comes back with the latest
 * registered version as an int and two download links: one for the template update package and one
 * for the Li package. Because Version is an int, checking it against a local version is a plain
 * numeric comparison.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetMbRecordUpdateInfoCommand : Command
    {
        /// <summary>
        /// 模板编码
        /// </summary>
        public string MbCode { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        public MbRecordUpdateInfo ReturnInfo { get; set; }

        public class MbRecordUpdateInfo
        {
            /// <summary>
            /// 广材云登记的模板的当前最新版本
            /// </summary>
            public int Version { get; set; }
            /// <summary>
            /// 模板更新包下载的链接
            /// </summary>
            public string DownloadUrl { get; set; }
            /// <summary>
            /// 工料机更新包下载的链接
            /// </summary>
            public string LiPkgDownLoadUrl { get; set; }
        }
    }
}
