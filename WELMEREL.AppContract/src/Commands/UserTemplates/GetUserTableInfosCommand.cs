using System;
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// "获取用户表目录(树/单位)"的指令 （返回Item）
    /// </summary>
    [Obsolete("确认是否在用")]
    public class GetUserTableInfosCommand : Command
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
        /// Set by the handler as a flat list. The tree is rebuilt from each Item's Id and ParentId,
        /// and SortNo gives the order among siblings.
        /// </summary>
        public List<Item> ReturnInfos { get; set; }
    }
}
