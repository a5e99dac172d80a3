/*
 * Names a database file, with a string ReturnCode that stays null until assigned.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class GetMbCodeCommand : Command
    {
        public string DbFileName { get; set; }

        public string ReturnCode { get; set; }
    }
}
