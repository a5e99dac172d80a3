/*
 * Pairs an info Id with new CellContent bytes, held by reference.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    public class UpdateInfoCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
