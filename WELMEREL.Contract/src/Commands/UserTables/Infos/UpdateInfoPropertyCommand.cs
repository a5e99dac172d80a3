/*
 * Carries FbfxId, InfoType and Name for one Id; ParentId, SortNo and CellContent have separate
 * commands.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    public class UpdateInfoPropertyCommand : Command
    {
        public string Id { get; set; }
        public string FbfxId { get; set; }
        public InfoType InfoType { get; set; }
        public string Name { get; set; }
    }
}
