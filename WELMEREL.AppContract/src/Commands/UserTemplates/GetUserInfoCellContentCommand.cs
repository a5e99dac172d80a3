/*
 * Sends a user Info ID and gets that item's table content back as raw bytes.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// "获取用户单位表文件内容"指令
    /// </summary>
    public class GetUserInfoCellContentCommand : Command
    {
        public string Id { get; set; }

        public byte[] ReturnCellContent { get; set; }
    }
}
