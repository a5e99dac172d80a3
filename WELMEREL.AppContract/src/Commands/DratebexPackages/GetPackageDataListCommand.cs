using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexPackages
{
    /// <summary>
    /// 获取资料包中可用数据列表的指令
    /// </summary>
    public class GetPackageDataListCommand:Command
    {
        /// <summary>
        /// 资料包Zip文件全名
        /// </summary>
        public string ZipFileName { get; set; }

        /// <summary>
        /// 返回值
        /// </summary>
        public ListModel ReturnData { get; set; }

        /// <summary>
        /// 方案
        /// </summary>
        public class TemplateModel
        {
            /// <summary>
            /// 省份ID
            /// </summary>
            public int? ProvinceId { get; set; }

            /// <summary>
            /// 专业ID
            /// </summary>
            public int? ProfessionId { get; set; }
        }

        /// <summary>
        /// 数据列表
        /// </summary>
        public class ListModel
        {
            /// <summary>
            /// 是否有用户设置
            /// </summary>
            public bool UserSetting { get; set; }

            /// <summary>
            /// 是否有用户对照关系
            /// </summary>
            public bool UserRelation { get; set; }

            /// <summary>
            /// 是否有用户表
            /// </summary>
            public bool UserTable { get; set; }

            /// <summary>
            /// 是否有用户表单项
            /// </summary>
            public bool UserLi { get; set; }

            /// <summary>
            /// 是否有用户坐标指数
            /// </summary>
            public bool UserAxis { get; set; }

            /// <summary>
            /// 是否有用户构件指数
            /// </summary>
            public bool UserPart { get; set; }

            /// <summary>
            /// 是否含系统分部分项数据
            /// </summary>
            public bool SystemFbfx { get; set; }

            /// <summary>
            /// 是否含系统标签数据
            /// </summary>
            public bool SystemTag { get; set; }

            /// <summary>
            /// 工程名集合（含文件全名，不含路径）
            /// </summary>
            public List<string> ProjectNames { get; set; }

            /// <summary>
            /// 方案
            /// </summary>
            public List<TemplateModel> Templates { get; set; }
        }
    }

   
}
