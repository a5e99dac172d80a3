/*
 * Holds a new SortNo for one info row in a database file; the constructor is the only way to build
 * it and fills all three values.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 修改排序号
    /// </summary>
    public class UpdateSortCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        public int SortNo { get; set; }

        public UpdateSortCommand(string dbFilePath, string infoId, int sortNo)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
            this.SortNo = sortNo;
        }
    }
}
