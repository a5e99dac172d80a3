/*
 * Carries a single boolean, ReturnStatus, which stays false until something assigns it.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.CopyManager
{
    public class CheckHadCopyDataCommand : Command
    {
        public bool ReturnStatus { get; set; }
    }
}
