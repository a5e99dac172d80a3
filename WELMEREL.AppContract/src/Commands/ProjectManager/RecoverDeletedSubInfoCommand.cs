/*
 * Holds one ProjectSubInfo id, in the same form ClearDeletedSubInfoCommand takes.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class RecoverDeletedSubInfoCommand : Command
    {
        /// <summary>
        /// 要恢复的ProjectSubInfo.Id
        /// </summary>
        public string SubInfoId { get; set; }
    }
}
