/*
 * Pairs new byte content with the database file and info row it targets; the constructor stores
 * the array reference, not a copy, so later writes to that array show through.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 修改模板库内容
    /// </summary>
    public class UpdateContentCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        public byte[] Content { get; set; }

        public UpdateContentCommand(string dbFilePath, string infoId, byte[] content)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
            this.Content = content;
        }
    }
}
