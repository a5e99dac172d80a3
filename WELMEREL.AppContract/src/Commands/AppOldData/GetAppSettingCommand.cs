using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.AppOldData
{
    /// <summary>
    /// 获取应用程序设置指令
    /// </summary>
    public class GetAppSettingCommand : Command
    {
        /// <summary>
        /// 应用程序设置信息
        /// </summary>
        public class AppSettingInfo
        {
            #region 系统约定操作设置

            /// <summary>
            /// 打印单彩
            /// </summary>
            public bool SigleColorPrint { get; set; }

            /// <summary>
            /// 打印居中
            /// </summary>
            public bool CenterPrint { get; set; }

            /// <summary>
            /// 定期清理备份文件
            /// </summary>
            public bool ClearBackFile { get; set; }

            /// <summary>
            /// 备份文件保存时长（天）
            /// </summary>
            public int BackFileKeepDays { get; set; }

            /// <summary>
            /// 显示快捷导航
            /// </summary>
            public bool ShowQuickNav { get; set; }

            /// <summary>
            /// 退出不提示
            /// </summary>
            public bool ExitNotPrompt { get; set; }

            #endregion

            #region 表单输入设置

            /// <summary>
            /// 自动填入表号
            /// </summary>
            public bool AutoFillTableNumber { get; set; }

            /// <summary>
            /// 自动填操作信息
            /// </summary>
            public bool AutoFillCurrentDataTime { get; set; }

            /// <summary>
            /// 自动填写随机数
            /// </summary>
            public bool AutoFillRandom { get; set; }

            /// <summary>
            /// 多用户计算机公共数据文件夹全名
            /// </summary>
            public string RootFolderOfAllUser { get; set; }

            /// <summary>
            /// 当前使用的省份
            /// </summary>
            public int ProvinceId { get; set; }

            /// <summary>
            /// 随机生成数字2位小数数量百分比
            /// </summary>
            public int RandomDecimalDigits { get; set; }

            /// <summary>
            /// 随机生成少于2位小数的数字数量百分比
            /// </summary>
            public int RandomLess2DecimalDigits { get; set; }

            /// <summary>
            /// 填充合格率
            /// </summary>
            public int RandomPassPercent { get; set; }

            /// <summary>
            /// 论坛QQ群号码
            /// </summary>
            public string QQGroup { get; set; }
            #endregion
        }

        /// <summary>
        /// 应用程序设置信息
        /// </summary>
        public AppSettingInfo ReturnData { get; set; }
    }
}
