/*
 * Carries one boolean result, ReturnStatus, which defaults to false until it is set.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    public class CheckNeedCutCommand : Command
    {
        public bool ReturnStatus { get; set; }
    }
}
