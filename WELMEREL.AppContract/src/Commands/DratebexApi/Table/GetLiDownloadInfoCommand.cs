/*
 * Takes an int LiId. It returns LiDownloadInfoResult with the table name, the same id, the table's
 * TableUri and a download link for its cell file.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    public class GetLiDownloadInfoCommand : Command
    {
        public int LiId { get; set; }

        public LiDownloadInfoResult ReturnResult { get; set; }

        /// <summary>
        /// Carries LiId again alongside the name and links, so a result can be checked against ids
        /// already downloaded.
        /// </summary>
        public class LiDownloadInfoResult
        {
            /// <summary>
            /// 表名称
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 该理的ID，网页端的ID，可用于检测是否重复下载了相同的Li
            /// </summary>
            public int LiId { get; set; }

            /// <summary>
            /// 表格的Uri方位路径，是我们专有的概念，我们代表关联的表格的唯一地址
            /// </summary>
            public string TableUri { get; set; }

            /// <summary>
            /// 单耗表文件的下载路径
            /// </summary>
            public string CellDownloadUrl { get; set; }
        }
    }
}
