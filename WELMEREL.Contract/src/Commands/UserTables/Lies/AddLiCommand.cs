/*
 * The caller supplies the Li Id and its owning InfoId; there is no result property, unlike the
 * TemplateUserLies variant.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Lies
{
    public class AddLiCommand : Command
    {
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
        public byte[] CellContent { get; set; }
    }
}
