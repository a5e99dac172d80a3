/*
 * Command carrying the AxCell control and a nullable date, so code that handles it must allow for
 * no date being given.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充报验日期后重新计算
    /// </summary>
    public class FillBaoYanDateTimeCommand : Command
    {
        /// <summary>
        /// 要填充的日期
        /// </summary>
        public System.DateTime? DateTime { get; set; }
        public AxCell Cell { get; set; }
    }
}
