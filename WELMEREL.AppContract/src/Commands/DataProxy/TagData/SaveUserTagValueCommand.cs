using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 保存标签值的指令
    /// </summary>
    public class SaveUserTagValueCommand : Command
    {
        /// <summary>
        /// 用户标签ID
        /// </summary>
        public string TagId { get; set; }

        /// <summary>
        /// 要保存的值
        /// </summary>
        public string Value { get; set; }
    }
}
