using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.AppOldData
{
    /// <summary>
    /// 获取构件指数项
    /// </summary>
    public class GetPartsCommand:Command
    {
        /// <summary>
        /// 构件指数二维字典
        /// Key: 构件值
        /// Value：系统默认构件值对应编号
        ///        或
        ///        用户保存的构件值名字
        /// </summary>
        public Dictionary<string, string> ReturnData { get; set; }
    }
}
