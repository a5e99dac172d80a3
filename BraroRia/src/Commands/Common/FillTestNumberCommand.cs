/*
 * Command carrying only the AxCell control whose test number is filled.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充试验编号后重新计算
    /// </summary>
    public class FillTestNumberCommand : Command
    {
        public AxCell Cell { get; set; }
    }
}
