/*
 * An event carrying the file path of the project being closed.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.ProjectManager
{
    public class CloseProjectEvent : Event
    {
        public string ProjectFilePath { get; set; }
    }
}
