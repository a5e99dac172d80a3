/*
 * Names a database file, with ReturnVersion typed as a string, unlike the integer version fields
 * of the project commands.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class GetMbVersionCommand : Command
    {
        public string DbFileName { get; set; }

        public string ReturnVersion { get; set; }
    }
}
