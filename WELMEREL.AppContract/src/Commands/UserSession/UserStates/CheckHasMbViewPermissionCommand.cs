using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 检查当前用户是否有“标准表预览及打印”权限指令
    /// </summary>
    public class CheckHasMbViewPermissionCommand : Command
    {
        /// <summary>
        /// 省份ID
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// 需要指定省份ID
        /// </summary>
        public CheckHasMbViewPermissionCommand(int provinceId)
        {
            // The permission is checked per province. The related state keys carry the province id
            // as a suffix, e.g. "MbViewProvinceExpireDateTime_12".
            ProvinceId = provinceId;
        }

        /// <summary>
        /// 返回时“是否有权限”状态
        /// </summary>
        public bool ReturnHasPermission { get; set; }
    }
}
