/*
 * Command data for clearing links on every sheet; it carries only the table control.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;

namespace BraroRia.Commands.Links
{
    /// <summary>
    /// 清除所有表页的链接
    /// </summary>
    public class ClearAllLinkToCellCommand : Command
    {
        public AxCell Cell { get; set; }
    }
}
