/*
 * Sends an InfoUri and receives a single CommandInfo code-and-parameter pair.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    public class BrowseOnlieTablesCommand : Command
    {
        /// <summary>
        /// InfoUri
        /// </summary>
        public string InfoUri { get; set; }


        public CommandInfo ReturnResult { get; set; }
    }
}
