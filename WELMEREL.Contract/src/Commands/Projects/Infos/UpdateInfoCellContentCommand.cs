/*
 * Pairs a project database path and a row id with a byte array of cell content; an unset array is
 * null.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class UpdateInfoCellContentCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 目录和表格ID
        /// </summary>
        public string Id { get; set; }

        public byte[] CellContent { get; set; }
    }
}
