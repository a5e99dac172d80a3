/*
 * Pairs a Li Id with new CellContent bytes, stored by reference.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Lies
{
    public class UpdateLiCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
