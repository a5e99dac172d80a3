/*
 * Command carrying the AxCell control and the part name string to write before recalculation.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充工位后重新计算
    /// </summary>
    public class FillPartNameCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 要填充的工位名称
        /// </summary>
        public string PartName { get; set; }
    }
}
