using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.Mbs;

namespace WELMEREL.AppContract.Commands.TemplateManager.Models
{
    /// <summary>
    /// One step of a template path, from the root down to a table.
    /// </summary>
    public class TemplatePathNodeModel
    {
        /// <summary>
        /// 路径名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 信意楚里类型
        /// </summary>
        public InfoType InfoType { get; set; }

        /// <summary>
        /// 非标分项ID, 作Fbfx为Null
        /// </summary>
        public string FbfxId { get; set; }

        /// <summary>
        /// Cell content is fetched through this delegate only when it is needed, instead of being
        /// held in the model.
        /// </summary>
        public XFunc<byte[]> CellContentFunc { get; set; }

        /// <summary>
        /// 模板Info的Uri
        /// </summary>
        public string MbUri { get; set; }

    }
}
