/*
 * Carries one InfoUri string and is separate from DratebexApi's ShowTableInfoCommand.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class ShowTableInfoCommand : Command
    {
        public string InfoUri { get; set; }
    }
}
