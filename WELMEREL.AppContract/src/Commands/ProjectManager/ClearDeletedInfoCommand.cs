/*
 * Holds one ProjectInfo id, in the same form RecoverDeletedInfoCommand takes.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class ClearDeletedInfoCommand : Command
    {
        /// <summary>
        /// 要清除的ProjectInfo.Id
        /// </summary>
        public string InfoId { get; set; }
    }
}
