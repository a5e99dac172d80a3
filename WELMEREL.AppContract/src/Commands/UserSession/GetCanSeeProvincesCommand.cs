using LANRIVEX.Common.Bus;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取当前用户可查看的省份的指令
    /// </summary>
    public class GetCanSeeProvincesCommand : Command
    {
        /// <summary>
        /// 返回的省份“名”主键列表
        /// </summary>
        public List<int> ReturnProvinceIdList { get; set; }
    }
}
