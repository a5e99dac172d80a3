using System;
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// "获取某用户单位下的表单项列表"的指令
    /// </summary>
    [Obsolete("确认是否在用")]
    public class GetUserLiesByInfoCommand : Command
    {
        /// <summary>
        /// 用户表单项
        /// </summary>
        public class Item
        {
            /// <summary>
            /// 节点ID
            /// </summary>
            public string Id { get; set; }
            /// <summary>
            ///名称
            /// </summary>
            public string Name { get; set; }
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
        /// 单位ID
        /// </summary>
        public string UserInfoId { get; set; }

        /// <summary>
        /// 返回的
        /// </summary>
        public List<Item> ReturnList { get; set; }
    }
}
