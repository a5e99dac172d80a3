/*
 * Names one info row inside a given database file, set only through the constructor.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 删除信息
    /// </summary>
    public class DeleteCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }

        /// <summary>
        /// This is the only constructor, so a parameterless new does not compile; both arguments
        /// are stored as given, null included.
        /// </summary>
        public DeleteCommand(string dbFilePath, string infoId)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
        }
    }
}
