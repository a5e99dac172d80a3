/*
 * Defines only ReturnFilePath, a string slot for the open project's path.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class GetCurrentOpenProjectFilePathCommand : Command
    {
        public string ReturnFilePath { get; set; }
    }
}
