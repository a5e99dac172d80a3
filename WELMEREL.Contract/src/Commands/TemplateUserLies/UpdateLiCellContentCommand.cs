/*
 * Pairs a Li Id with new CellContent bytes, held by reference, not copied.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    public class UpdateLiCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
