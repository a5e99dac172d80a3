/*
 * Names an info row, the parent it should sit under and its sort number there, all within one
 * database file.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 修改上级Id
    /// </summary>
    public class UpdateParentCommand : Command
    {
        public string DbFilePath { get; set; }
        public string ParentId { get; set; }
        public string InfoId { get; set; }
        public int SortNo { get; set; }

        /// <summary>
        /// parentId comes before infoId here, and both are strings, so swapping them still
        /// compiles.
        /// </summary>
        public UpdateParentCommand(string dbFilePath, string parentId, string infoId, int sortNo)
        {
            this.DbFilePath = dbFilePath;
            this.ParentId = parentId;
            this.InfoId = infoId;
            this.SortNo = sortNo;
        }
    }
}
