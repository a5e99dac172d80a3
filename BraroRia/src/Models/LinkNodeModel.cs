namespace BraroRia.Models
{
    /// <summary>
    /// 区域链接菜单节点模型
    /// </summary>
    public class LinkNodeModel
    {
        /// <summary>
        /// id主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 父级节点id
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 菜单类型
        /// </summary>
        public LinkNodeType Type { get; set; }

        /// <summary>
        /// 节点数据
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 默认内容
        /// </summary>
        public string DefaultContent { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortNo { get; set; }
    }
}
