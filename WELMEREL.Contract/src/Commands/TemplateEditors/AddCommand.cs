/*
 * Bundles every field of a new template-library entry plus the database file path, with no
 * constructor, so callers set properties one by one and any left out stay null or zero.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.TemplateEditors;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 新增模板库信息
    /// </summary>
    public class AddCommand : Command
    {
        public string DbFilePath { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string JianNo { get; set; }
        public InfoType InfoType { get; set; }
        public byte[] Content { get; set; }
        public string FenXiangId { get; set; }
        public int SortNo { get; set; }
        public TemplateInfo ReturnInfo { get; set; }
    }
}
