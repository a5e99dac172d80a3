/*
 * Pairs a database file and an InfoId with a byte array of cell content for that record.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class UpdateInfoCellCommand : Command
    {
        public string DbFileName { get; set; }

        public string InfoId { get; set; }

        public byte[] CellContent { get; set; }
    }
}
