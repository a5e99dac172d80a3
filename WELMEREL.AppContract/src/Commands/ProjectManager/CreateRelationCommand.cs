using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 创建关系
    /// </summary>
    public class CreateRelationCommand : Command
    {
        /// <summary>
        /// 更新人材机工程量的节点InfoId
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 其他需要处理的节点
        /// </summary>
        public List<RelationItem> Relations { get; set; }

        /// <summary>
        /// One other node of the relation.
        /// </summary>
        public class RelationItem
        {
            /// <summary>
            /// 节点InfoId
            /// </summary>
            public string InfoId { get; set; }

            /// <summary>
            /// 给DateDiffer赋值，请参考 ProjectSubInfo.DateDiffer 
            /// </summary>
            public int? DateDiffer { get; set; }
        }
    }
}
