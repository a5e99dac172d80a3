/*
 * Names a database file and a URI, like the URI info lookup, but its result slot is a byte array
 * of cell content.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class GetInfoCellByUriCommand : Command
    {
        public string DbFileName { get; set; }

        public string InfoUri { get; set; }

        public byte[] ReturnCellContent { get; set; }
    }
}
