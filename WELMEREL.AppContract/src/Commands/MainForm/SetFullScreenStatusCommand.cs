/*
 * Carries one boolean, Status, which is false unless it is set.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class SetFullScreenStatusCommand : Command
    {
        public bool Status { get; set; }
    }
}
