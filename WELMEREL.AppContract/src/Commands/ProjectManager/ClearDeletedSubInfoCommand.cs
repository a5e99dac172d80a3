/*
 * Holds one ProjectSubInfo id, in the same form RecoverDeletedSubInfoCommand takes.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class ClearDeletedSubInfoCommand : Command
    {
        /// <summary>
        /// 要清除的ProjectSubInfo.Id
        /// </summary>
        public string SubInfoId { get; set; }
    }
}
