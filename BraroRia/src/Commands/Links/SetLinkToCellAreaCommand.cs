/*
 * Command data that binds a link node code to a cell area of a table control; the class holds no
 * logic.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Cell.Models;
using AxCELL50Lib;

namespace BraroRia.Commands.Links
{
    /// <summary>
    /// 给单元格区域设置链接（链接、区域变量或公式）
    /// </summary>
    public class SetLinkToCellAreaCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 链接节点编码
        /// </summary>
        public string LinkNodeCode { get; set; }

        /// <summary>
        /// Target range; the code is applied to this area on the sheet named by its Sheet field.
        /// </summary>
        public CellArea Area { get; set; }
    }
}
