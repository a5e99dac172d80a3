using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 检查当前用户是不是某个省份Vip的指令
    /// </summary>
    public class CheckHasVipPermissionCommand : Command
    {
        /// <summary>
        /// 省份ID
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// 需要指定省份ID
        /// </summary>
        public CheckHasVipPermissionCommand(int provinceId)
        {
            // VIP status is held per province under the key returned by
            // UserStateKeys.GetVipProvinceExpireDateTimeKey(provinceId).
            ProvinceId = provinceId;
        }

        /// <summary>
        /// 返回时“省份Vip”权限状态
        /// </summary>
        public bool ReturnHasPermission { get; set; }
    }
}
