using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexPackages
{
    /// <summary>
    /// 导出部分资料包指令
    /// </summary>
    public class ExportCommand:Command
    {
        /// <summary>
        /// 打包者
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// 工程文件名数组
        /// 仅含文件名，前面不含工程文件目录
        /// </summary>
        public List<String> ProjectFileNames { get; set; }

        /// <summary>
        /// 方案
        /// </summary>
        public List<TemplateModel> Templates { get; set; }

        /// <summary>
        /// 是否用户对照关系
        /// 包括 UserRelations_XX db 所有表以及 UserRelations/XX/TablesAndLis 所有文件
        /// </summary>
        public bool UserRelation { get; set; }

        /// <summary>
        /// 是否用户设置
        /// 包括 UserSettings_XX db 所有表
        /// </summary>
        public bool UserSetting { get; set; }

        /// <summary>
        /// 是否用户坐标指数
        /// 包括 UserAxis db 所有表
        /// </summary>
        public bool UserAxis { get; set; }

        /// <summary>
        /// 是否用户构件指数
        /// 包括 UserPart db 所有表
        /// </summary>
        public bool UserPart { get; set; }

        /// <summary>
        /// 是否用户表管理器数据（包括“用户工程”和“用户表单”和“表单附加文件“）
        /// 包括
        /// UserInfoes_47
        /// UserLies_47
        /// db/UserInfoAttachment 文件夹
        /// 三部分内容
        /// </summary>
        public bool UserTable{ get; set; }

        /// <summary>
        /// 是否用户表单项
        /// 包括
        /// UserLies_47 里
        /// “表单”及以下单际和破折的数据
        /// 及
        /// UserLies/XX 下的文件
        /// </summary>
        public bool UserLi { get; set; }

        /// <summary>
        /// 是否系统分部分项
        /// 包括Fbfx_47 db 的所有
        /// </summary>
        public bool SystemFbfx { get; set; }

        /// <summary>
        /// 是否系统标签
        /// 包括Tags_47 db 的所有
        /// </summary>
        public bool SystemTag { get; set; }

        /// <summary>
        /// 不包括工程附件
        /// </summary>
        public bool NotIncludeProjectAttachment { get; set; }

        /// <summary>
        /// 生成的资料包全名
        /// </summary>
        public string OutputPackageFileName { get; set; }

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
    }
}
