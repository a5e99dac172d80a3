/*
 * Takes no input and returns the project name and unit project name as two strings.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 获取当前批价工程的信息
    /// </summary>
    public class GetProjectInfoCommand : Command
    {

        public string ReturnProjectName { get; set; }
        public string ReturnUnitProjectName { get; set; }
    }
}
