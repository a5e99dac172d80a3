/*
 * Carries one InfoUri string naming the template node to show.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class ShowNodeByUriCommand : Command
    {
        public string InfoUri { get; set; }
    }
}
