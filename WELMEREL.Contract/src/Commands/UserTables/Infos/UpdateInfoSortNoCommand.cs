/*
 * Single-row form; UpdateInfosSortNoCommand carries many Id and SortNo pairs in one dictionary.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    /// <summary>
    /// 修改表格信息的排序号
    /// </summary>
    public class UpdateInfoSortNoCommand : Command
    {
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
