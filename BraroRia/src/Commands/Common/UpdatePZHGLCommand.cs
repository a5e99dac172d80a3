/*
 * Command carrying the AxCell control, set through the constructor, for updating the pass rate of
 * welding evaluation tables.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 更新区域中的焊接评定表的通率
    /// </summary>
    public class UpdatePZHGLCommand : Command
    {
        public AxCell Cell { get; set; }

        public UpdatePZHGLCommand(AxCell cell)
        {
            Cell = cell;
        }
    }
}
