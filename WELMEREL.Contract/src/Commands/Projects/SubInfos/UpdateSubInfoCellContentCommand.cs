/*
 * SubInfo counterpart of the Info cell content update; it pairs a database path and id with a byte
 * array that is null if unset.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    public class UpdateSubInfoCellContentCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string Id { get; set; }

        public byte[] CellContent { get; set; }
    }
}
