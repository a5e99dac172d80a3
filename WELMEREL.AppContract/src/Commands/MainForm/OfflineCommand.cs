/*
 * Carries a message text and a URL string for an offline button.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class OfflineCommand : Command
    {
        public string Message { get; set; }
        public string OfflineButtonUrl { get; set; }
    }
}
