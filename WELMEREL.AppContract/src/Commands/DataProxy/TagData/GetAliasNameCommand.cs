using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 按别名ID获取别名名称指令
    /// </summary>
    public class GetAliasNameCommand : Command
    {
        /// <summary>
        /// 当前省份ID
        /// </summary>
        public int ProvinceId { get; set; }
        /// <summary>
        /// 别名ID
        /// </summary>
        public string TagId { get; set; }


        /// <summary>
        /// 别名名称
        /// </summary>
        public string ReturnAliasName { get; set; }
    }
}
