using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 显示广材云路径，系统会自动启动浏览器显示此页面
    /// </summary>
    public class OpenGcYunCommand : Command
    {
 
    }
}
