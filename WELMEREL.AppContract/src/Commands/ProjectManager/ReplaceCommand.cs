using System;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 替换项目
    /// </summary>
    public class ReplaceCommand : Command
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// 是否查指定字符精确匹配
        /// number代码,尽量准确查找,即输入1将不能查到1.1,如果输入的是数字型字符,2,3,4,5,6,7,8,!@#$%^等,则不能模糊查询只能精确匹配
        /// </summary>
        public bool ExactMatch { get; set; }

        /// <summary>
        /// 替换为的内容
        /// </summary>
        public string ReplaceToWords { get; set; }

        /// <summary>
        /// 替换标题文字
        /// </summary>
        public bool ReplaceOnTitle { get; set; }

        /// <summary>
        /// 替换EM表格文本
        /// </summary>
        public bool ReplaceOnCell { get; set; }

        /// <summary>
        /// 查找范围
        /// </summary>
        public ScopeType Scope { get; set; }

        /// <summary>
        /// 每找到一个结果后的回调
        /// </summary>
        public Action<Info> ReceiveReplacedInfoFunc { get; set; }

        /// <summary>
        /// 执行后是否继续
        /// </summary>
        public XFunc<bool> CheckContinueFunc { get; set; }

        /// <summary>
        /// SelectedNodes is 0, so it is also the default scope.
        /// </summary>
        public enum ScopeType
        {
            /// <summary>
            /// Only the nodes the user has selected.
            /// </summary>
            SelectedNodes = 0,
            /// <summary>
            /// Nodes at the same level as the selection.
            /// </summary>
            SameLevelNodes = 1,
            /// <summary>
            /// Nodes below the selection.
            /// </summary>
            ChildNodes = 2,
            /// <summary>
            /// Every node in the project.
            /// </summary>
            AllNodes = 3
        }
    }
}
