/*
 * Asks for the MbView expiry of one province: ProvinceId goes in and ReturnResult.ExpireDateTime
 * comes out.
 */
using LANRIVEX.Common.Bus;
using System;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 获取“标准表预览及打印”权限过期时间的指令
    /// </summary>
    public class GetMbViewExpireDateTimeCommand : Command
    {
        /// <summary>
        /// ExpireDateTime is a non-nullable DateTime, so this result cannot use null to mean no
        /// expiry.
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// 过期时间
            /// </summary>
            public DateTime ExpireDateTime { get; set; }
        }

        /// <summary>
        /// 指定省份ID
        /// </summary>
        public GetMbViewExpireDateTimeCommand(int provinceId)
        {
            // This is the only constructor, so every instance has its province ID set.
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
