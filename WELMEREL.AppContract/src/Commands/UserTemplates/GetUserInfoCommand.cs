using System;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// "获取用户单位"的指令（返回Item）
    /// </summary>
    [Obsolete("确认是否在用")]
    public class GetUserInfoCommand : Command
    {
        /// <summary>
        /// 用户自项
        /// </summary>
        public class Item
        {
            /// <summary>
            /// 节点ID
            /// </summary>
            public string Id { get; set; }
            /// <summary>
            /// 父节点ID
            /// </summary>
            public string ParentId { get; set; }
            /// <summary>
            /// 对应的分部分项节点ID
            /// </summary>
            public string FbfxId { get; set; }
            /// <summary>
            ///名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 节点类型
            /// </summary>
            public InfoType InfoType { get; set; }
            /// <summary>
            /// 排序序号
            /// </summary>
            public int SortNo { get; set; }
            /// <summary>
            /// 获取表内容函数
            /// </summary>
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        /// <summary>
        /// The only constructor, so the Id must be given when the command is created.
        /// </summary>
        public GetUserInfoCommand(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Id of the user unit to fetch; the constructor sets it.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Filled in by the handler. Table content is not included; it is read lazily through
        /// Item.GetCellContentFunc.
        /// </summary>
        public Item ReturnInfo { get; set; }
    }
}
