using System;

namespace WELMEREL.Contract.Entities.TemplateEditors
{
    /// <summary>
    /// 模板库的信息
    /// </summary>
    public class TemplateInfo
    {
        /// <summary>
        /// 信息ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 文件内容
        /// </summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 信息类型
        /// </summary>
        public InfoType Type { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 父级ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 简码
        /// </summary>
        public string JianNo { get; set; }

        /// <summary>
        /// 分享文件ID
        /// </summary>
        public string FenXiangId { get; set; }

    }
}
