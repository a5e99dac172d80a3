/*
 * An event carrying the file path of the project being opened.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 工程管理器-打开工程事件
    /// </summary>
    public class OpenProjectEvent : Event
    {
        public string ProjectFilePath { get; set; }
    }
}
