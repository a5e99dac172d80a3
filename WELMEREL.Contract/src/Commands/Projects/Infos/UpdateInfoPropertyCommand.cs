/*
 * Carries three properties of one project row together: its Fbfx id, its Projects InfoType and its
 * name.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class UpdateInfoPropertyCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        public string Id { get; set; }

        public string FbfxId { get; set; }

        /// <summary>
        /// An unset value is 0, which is outside the 1 to 9 range of named members.
        /// </summary>
        public InfoType InfoType { get; set; }

        public string Name { get; set; }
    }
}
