using LANRIVEX.Common.Bus;
using WELMEREL.AppContract.Commands.UserTemplates;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取用户标签值的指令
    /// </summary>
    public class GetUserTagValueCommand : Command
    {
        /// <summary>
        /// 用户标签ID（可能是对应旧标签ID是不是V标签ID，兼容）
        /// </summary>
        public string TagId { get; set; }

        /// <summary>
        /// 返回值
        /// </summary>
        public string ReturnValue { get; set; }
    }
}
