using LANRIVEX.Common.Bus;
using System;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 获取Vip过期时间的指令
    /// </summary>
    public class GetVipExpireDateTimeCommand : Command
    {
        /// <summary>
        /// VipExiredDateTime is nullable; per the field's comment, null means the VIP has not
        /// expired.
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// Vip过期时间
            /// null表示不是过期
            /// </summary>
            public DateTime? VipExiredDateTime { get; set; }
        }

        /// <summary>
        /// 指定省份ID
        /// </summary>
        public GetVipExpireDateTimeCommand(int provinceId)
        {
            // The province selects the per-province VIP expiry state. Its stored value is
            // "yyyy-MM-dd", and "3000-12-31" or "1" marks a permanent VIP.
            ProvinceId = provinceId;
        }
        /// <summary>
        /// 省份ID
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// 返回值
        /// </summary>
        public ResultModel ReturnResult { get; set; }
    }
}
