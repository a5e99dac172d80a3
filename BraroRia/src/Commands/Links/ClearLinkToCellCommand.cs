/*
 * Command data naming a table control and the cell area whose links are cleared.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Cell.Models;
using AxCELL50Lib;

namespace BraroRia.Commands.Links
{
    /// <summary>
    /// 清除单元格区域的链接
    /// </summary>
    public class ClearLinkToCellCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// Target range; its own Sheet field selects the sheet.
        /// </summary>
        public CellArea Area { get; set; }
    }
}
