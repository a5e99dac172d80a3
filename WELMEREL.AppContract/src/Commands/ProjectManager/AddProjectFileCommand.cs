/*
 * Names a source file and a folder of attachments to copy into the project folder under a chosen
 * name. The file name actually added comes back in Result.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 添加项目文件，主要用于批价统计，创建项目时，在批价软件外部，将其他项目文件添加到项目文件夹，以进行统计的架构
    /// 系统内部如果同名文件，目前是不覆盖
    /// </summary>
    public class AddProjectFileCommand : Command
    {
        /// <summary>
        /// 要复制到项目文件夹的源文件
        /// </summary>
        public string SourceFilePath { get; set; }
        /// <summary>
        /// 附件文件所在文件夹
        /// </summary>
        public string SourceAttachFileFolder { get; set; }
        /// <summary>
        /// Requested target name, given without any extension.
        /// </summary>
        public string ProjectFileNameWithoutExtensions { get; set; }
        public bool RepeatOverride { get; set; }

        public Result ReturnResult { get; set; }

        public class Result
        {
            public string AddedProjectFileName { get; set; }
        }
    }
}
