using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 检查当前用户是否有表单项上载权限指令
    /// </summary>
    public class CheckCanUploadLiCommand : Command
    {
        /// <summary>
        /// 返回状态
        /// true=可以上载表单项（含合法状态）
        /// false=不可以上载表单项（不含合法状态）
        /// </summary>
        public bool ReturnStatus { get; set; }
    }
}
