/*
 * Carries the AxCell control, delegates that produce the table name and part on demand, and a
 * FillTableTitle flag paired with the TableTitle text; it has the same members as
 * FillBaoYanInfoCommand but is a separate type.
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
    public class FillBaoYanInfo2Command : Command
    {
        public AxCell Cell { get; set; }
        public XFunc<string> GetTableNameFunc { get; set; }
        public XFunc<string> GetPartFunc { get; set; }
        public bool FillTableTitle { get; set; }
        public string TableTitle { get; set; }

    }
}
