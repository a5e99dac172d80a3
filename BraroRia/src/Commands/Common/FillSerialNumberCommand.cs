/*
 * Command carrying the AxCell control and a nullable serial number, which may be absent.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充流水号后重新计算
    /// </summary>
    public class FillSerialNumberCommand : Command
    {
        /// <summary>
        /// 要填充的流水号
        /// </summary>
        public int? SerialNumber { get; set; }
        public AxCell Cell { get; set; }
    }
}
