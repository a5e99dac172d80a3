using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 上传某些项目到广材云
    /// </summary>
    public class UploadToGcYunForProjectsCommand : Command
    {
        /// <summary>
        /// 完成后执行的回调函数
        /// </summary>
        public XAction CompleteCallback { get; set; }
    }
}
