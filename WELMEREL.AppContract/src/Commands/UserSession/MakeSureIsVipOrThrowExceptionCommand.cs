/*
 * Carries only a province ID and has no Return property, unlike the query commands beside it.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 要求当前应用内的登录用户是vip用户或抛出异常的指令
    /// 当前用户不是省份vip用户的指令或vip过期将导致此指令抛出异常
    /// </summary>
    public class MakeSureIsVipOrThrowExceptionCommand : Command
    {
        /// <summary>
        /// 提份ID
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// The province must be given at construction, because this is the only constructor.
        /// </summary>
        public MakeSureIsVipOrThrowExceptionCommand(int provinceId)
        {
            ProvinceId = provinceId;
        }
    }
}
