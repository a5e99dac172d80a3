/*
 * Carries a row Id and a ParentId, both strings, for one project database.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class UpdateInfoParentCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        public string Id { get; set; }

        public string ParentId { get; set; }
    }
}
