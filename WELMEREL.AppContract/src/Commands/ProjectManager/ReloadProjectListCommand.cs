using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 重新从项目目录加载项目文件
    /// 工程加载后，如果因为其他原因产生的工程目录文件增加时，调用它
    /// </summary>
    public class ReloadProjectListCommand : Command
    {

    }
}
