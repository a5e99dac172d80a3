using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexPackages
{
    /// <summary>
    /// 按指定要求导入部分资料包内容
    /// </summary>
    public class ImportCommand:Command
    {
        /// <summary>
        /// 导入资料包文件全名
        /// </summary>
        public string InputPackageFileName { get; set; }

        /// <summary>
        /// 方案
        /// </summary>
        public List<TemplateModel> Templates { get; set; }

        /// <summary>
        /// 工程名集合（含文件全名，不含路径）
        /// </summary>
        public List<string> ProjectNames { get; set; }

        /// <summary>
        /// 是否导入用户设置
        /// </summary>
        public bool UserSetting { get; set; }

        /// <summary>
        /// 是否导入用户关系
        /// </summary>
        public bool UserRelation { get; set; }

        /// <summary>
        /// 是否导入用户表
        /// 覆盖和不覆盖自动识别
        /// </summary>
        public bool UserTable{ get; set; }

        /// <summary>
        /// 是否导入用户表单项
        /// 覆盖和不覆盖自动识别
        /// </summary>
        public bool UserLi { get; set; }

        /// <summary>
        /// 是否导入用户坐标指数
        /// </summary>
        public bool UserAxis { get; set; }

        /// <summary>
        /// 是否导入用户构件指数
        /// </summary>
        public bool UserPart { get; set; }

        /// <summary>
        /// 是否导入系统分部分项
        /// </summary>
        public bool SystemFbfx { get; set; }

        /// <summary>
        /// 是否导入系统标签
        /// </summary>
        public bool SystemTag { get; set; }

        /// <summary>
        /// 指定覆盖覆盖已有工程
        /// </summary>
        public bool ProjectRepeatOverride { get; set; }

        /// <summary>
        /// 是否覆盖已有的“用户工程”、“用户表单”和“表单项”
        /// </summary>
        public bool UserDataRepeatOverride { get; set; }

        /// <summary>
        /// 返回值
        /// </summary>
        public ResultModel ReturnResult { get; set; }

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
        /// 结果数据
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// 是否含用户表单类数据（用户工程、用户表单、表单项）
            /// </summary>
            public bool UserInfoChanged { get; set; }

            /// <summary>
            /// 外部用户模板是否产生动静
            /// </summary>
            public bool TemplateChanged { get; set; }

            /// <summary>
            /// 是否含系统工程数据
            /// </summary>
            public bool ProjectChanged { get; set; }

            /// <summary>
            /// 新增工程文件名数载（如果不是覆盖的话）
            /// </summary>
            public List<String> AddProjectFileNames { get; set; }
        }
    }
}
