/*
 * Command carrying the AxCell control, a fixed part name, and three delegates that supply the fbfx
 * name, number and single-item name when the primary table is created.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于创建主体表时填充信息的命令
    /// </summary>
    public class FillInfoForCreatePrimaryTableCommand : Command
    {
        public AxCell Cell { get; set; }
        public string PartName { get; set; }
        public XFunc<string> GetProjectInfoFbfxName { get; set; }
        public XFunc<string> GetProjectInfoFbfxNumber { get; set; }
        public XFunc<string> GetProjectInfoFbfxBuZiName { get; set; }
    }
}
