using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Fbfxs;

namespace WELMEREL.AppContract.Commands.DataProxy.FbfxData
{
    /// <summary>
    /// 按Id获取分布分项全部信息指令
    /// </summary>
    public class GetFbfxCommand : Command
    {
        /// <summary>
        /// 要查询的分部分项ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 返回的
        /// </summary>
        public FbfxInfo ReturnData { get; set; }
    }
}
