using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 添加TableInfo
    /// </summary>
    public class AddTableCommand : Command
    {
        /// <summary>
        /// 表示添加的路径
        /// </summary>
        public List<PathModel> Path { get; set; }


        /// <summary>
        /// 添加Table后是否节点显示 
        /// 一般手动添加Table后要显示，自动统计时不显示，以便自动统计
        /// </summary>
        public bool ShowInfoWhenAdded { get; set; }

        /// <summary>
        /// 表取名策略
        /// </summary>
        public NamingPolicyType NamingPolicy { get; set; }

        /// <summary>
        /// 表示是否添加李，而不是自定义表
        /// </summary>
        public bool IsLi { get; set; }
        
        /// <summary>
        /// 返回创建后的Info的Id
        /// </summary>
        public string ReturnProjectInfoId { get; set; }

        /// <summary>
        /// 表名取名策略
        /// </summary>
        public enum NamingPolicyType
        {
            /// <summary>
            /// 保持原有名及不变 ，默认
            /// </summary>
            Keep = 0,
            /// <summary>
            /// 采用顺序编号重新取名，如1，1-1，1-1-1等 依次类推
            /// </summary>
            Number = 1,
        }

        /// <summary>
        /// One level of the path; list order runs from the root down.
        /// </summary>
        public class PathModel
        {
            public string Name { get; set; }
            /// <summary>
            /// 信益楚里类型
            /// </summary>
            public InfoType InfoType { get; set; }

            /// <summary>
            /// 非标分项ID, 非Fbfx时为Null
            /// </summary>
            public string FbfxId { get; set; }

            /// <summary>
            /// 从模板Info的Uri
            /// </summary>
            public string MbUri { get; set; }
            /// <summary>
            /// Cell content is fetched through this delegate, only when needed.
            /// </summary>
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }
    }
}
