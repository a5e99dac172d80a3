/*
 * Carries every field for one project Info row: its parent, type, Fbfx id, MbUri, sort number and
 * initial cell bytes.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class AddInfoCommand : Command
    {
        public string DbPath { get; set; }

        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Projects.InfoType starts at 1, so an unset value is 0 and matches no named member.
        /// </summary>
        public InfoType InfoType { get; set; }

        public string FbfxId { get; set; }

        public int SortNo { get; set; }

        public string MbUri { get; set; }

        public byte[] CellContent { get; set; }
    }
}
