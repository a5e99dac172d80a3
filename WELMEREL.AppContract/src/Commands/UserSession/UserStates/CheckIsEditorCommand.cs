using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 检查当前用户是否有编辑员权限指
    /// </summary>
    public class CheckIsEditorCommand : Command
    {
        /// <summary>
        /// 返回状态
        /// </summary>
        public bool ReturnStatus { get; set; }
    }
}
