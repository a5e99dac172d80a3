/*
 * Holds a new name for one info row in a database file, all set by the constructor.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 修改信息名称
    /// </summary>
    public class UpdateNameCommand : Command
    {
        /// <summary>
        /// Called DbPath here, though its constructor argument is dbFilePath.
        /// </summary>
        public string DbPath { get; set; }
        public string InfoId { get; set; }
        public string NewName { get; set; }

        public UpdateNameCommand(string dbFilePath, string infoId, string newName)
        {
            this.DbPath = dbFilePath;
            this.InfoId = infoId;
            this.NewName = newName;
        }
    }
}
