/*
 * Takes a project record id and returns the project file name and its download link in
 * DownloadResult.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.GcYun
{
    public class GetDownloadInfoCommand : Command
    {
        /// <summary>
        /// Int id, in the same form as DownloadGcYunRecordCommand.YunProjectRecordId.
        /// </summary>
        public int ProjectRecordId { get; set; }

        public DownloadResult ReturnResult { get; set; }

        public class DownloadResult
        {
            /// <summary>
            /// 项目文件名称
            /// </summary>
            public string ProjectName { get; set; }

            /// <summary>
            /// 文件下载链接
            /// </summary>
            public string DownloadUrl { get; set; }
        }
    }
}
