/*
 * Carries the AxCell control, delegates that produce the table name and part when called, and a
 * FillTableTitle flag with its TableTitle text; its members match FillBaoYanInfo2Command.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充报验名称、工位后重新计算
    /// </summary>
    public class FillBaoYanInfoCommand : Command
    {
        public AxCell Cell { get; set; }
        public XFunc<string> GetTableNameFunc { get; set; }
        public XFunc<string> GetPartFunc { get; set; }
        public bool FillTableTitle { get; set; }
        public string TableTitle { get; set; }

    }
}
