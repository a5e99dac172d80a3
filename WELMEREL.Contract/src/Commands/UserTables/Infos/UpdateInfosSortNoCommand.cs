/*
 * Maps each info Id to its SortNo; as a dictionary it allows each Id only once.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    /// <summary>
    /// 修改表格信息的排序号
    /// </summary>
    public class UpdateInfosSortNoCommand : Command
    {
        public Dictionary<string, int> IdAndSorts { get; set; }
    }
}
