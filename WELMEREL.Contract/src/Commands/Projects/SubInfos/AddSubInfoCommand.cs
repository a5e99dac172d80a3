/*
 * Carries all fields of one SubInfo row, which is tied to its owner by InfoId.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    public class AddSubInfoCommand : Command
    {
        public string DbPath { get; set; }

        public string Id { get; set; }

        public string InfoId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// SubInfoType starts at 1, so an unset value is 0 and matches no named member.
        /// </summary>
        public SubInfoType SubInfoType { get; set; }

        public string FilePath { get; set; }

        public int SortNo { get; set; }

        public byte[] CellContent { get; set; }
    }
}
