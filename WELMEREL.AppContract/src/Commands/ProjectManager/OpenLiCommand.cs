/*
 * Carries only a byte array of cell content and defines no result property.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class OpenLiCommand : Command
    {

        /// <summary>
        /// 传入空值表示为创建模板文件，请查看LiPkgCreator类的相关步骤
        /// </summary>
        public byte[] CellContent { get; set; }

        

    }
}
