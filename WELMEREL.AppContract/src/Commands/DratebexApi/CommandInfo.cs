/*
 * Code-and-parameter string pair. Report2Command, ShowTableInfoCommand and
 * BrowseOnlieTablesCommand return it.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi
{
    public class CommandInfo
    {
        public string CommandCode { get; set; }
        public string CommandParameter { get; set; }
    }
}
