using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 从广材云下载上传的记录文件
    /// </summary>
    public class DownloadGcYunRecordCommand : Command
    {
        /// <summary>
        /// Web平台的项目记录ID
        /// </summary>
        public int YunProjectRecordId { get; set; }

        /// <summary>
        /// 项目名称（项目文件名）
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 下载成功或取消时调用的回调函数
        /// </summary>
        public XAction CompleteCallback { get; set; }
    }
}
