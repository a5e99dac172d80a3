/*
 * Bundles two batches against one project database: SubInfo rows to add, and Info rows with their
 * cell bytes. Both lists are null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Specials
{
    /// <summary>
    /// 批量更新Info的cell内容和Name关联
    /// </summary>
    public class BatchUpdateInfoAndAddSubInfoCommand : Command
    {
        public string DbPath { get; set; }

        public List<SubInfoModel> AddSubInfos { get; set; }

        public List<InfoModel> UpdateInfos { get; set; }

        /// <summary>
        /// Has the same fields as the single add-SubInfo command minus DbPath, which the outer
        /// command gives once for the whole batch.
        /// </summary>
        public class SubInfoModel
        {
            public string Id { get; set; }

            public string InfoId { get; set; }

            public string Name { get; set; }

            public SubInfoType SubInfoType { get; set; }

            public string FilePath { get; set; }

            public int SortNo { get; set; }

            public byte[] CellContent { get; set; }
        }

        /// <summary>
        /// Holds only an Id and cell bytes, matching the single Info cell content update command.
        /// </summary>
        public class InfoModel
        {
            public string Id { get; set; }

            public byte[] CellContent { get; set; }
        }
    }
}
