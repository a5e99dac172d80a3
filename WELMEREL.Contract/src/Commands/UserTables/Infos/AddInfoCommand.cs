/*
 * The caller supplies the Id along with every other field, unlike the TemplateUserLies
 * AddLiCommand, which has a ReturnId instead; CellContent is held by reference.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    public class AddInfoCommand : Command
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public byte[] CellContent { get; set; }
    }
}
