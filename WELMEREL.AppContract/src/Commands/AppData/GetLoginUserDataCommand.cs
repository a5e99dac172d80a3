using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Models;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.AppData
{
    /// <summary>
    /// 获取登录用户数据的指令
    /// </summary>
    public class GetLoginUserDataCommand:Command
    {
        /// <summary>
        /// 返回近期登录用户和密码编码数据
        /// </summary>
        public List<XTuple<string, string>> ReturnNearestLoginUserAndPasswordCodes { get; set; }
    }
}
