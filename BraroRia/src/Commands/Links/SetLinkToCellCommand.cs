/*
 * Command data that binds a link node code to one cell of a table control; the class holds no
 * logic.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Cell.Models;
using AxCELL50Lib;

namespace BraroRia.Commands.Links
{
    /// <summary>
    /// 给单个单元格设置链接
    /// </summary>
    public class SetLinkToCellCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 链接节点编码
        /// </summary>
        public string LinkNodeCode { get; set; }

        /// <summary>
        /// Target cell; its Sheet field selects the sheet.
        /// </summary>
        public CellPosition Position { get; set; }
    }
}
