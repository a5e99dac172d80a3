/*
 * Names a database file and a string URI, with a ReturnInfo slot typed as the Mbs Info entity.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Mbs;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class GetInfoByUriCommand : Command
    {
        public string DbFileName { get; set; }

        public string InfoUri { get; set; }

        public Info ReturnInfo { get; set; }
    }
}
