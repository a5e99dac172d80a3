/*
 * Has the same shape as the URI cell lookup, except that the record is identified by InfoId
 * instead of InfoUri.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class GetInfoCellCommand : Command
    {
        public string DbFileName { get; set; }

        public string InfoId { get; set; }

        public byte[] ReturnCellContent { get; set; }
    }
}
