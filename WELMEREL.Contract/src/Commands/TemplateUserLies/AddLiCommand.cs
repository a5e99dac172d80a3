/*
 * Input for a new Li; DrateBexLiId is nullable so it may be left empty, and ReturnId stays null
 * until assigned.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    public class AddLiCommand : Command
    {
        public int? DrateBexLiId { get; set; }
        public string MbUri { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
        public byte[] CellContent { get; set; }

        public string ReturnId { get; set; }
    }
}
