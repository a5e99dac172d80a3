using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.AppOldData
{
    /// <summary>
    /// 获取坐标指数项
    /// </summary>
    public class GetAxisesCommand : Command
    {
        /// <summary>
        /// 坐标指数二维字典
        /// Key: 坐标值
        /// Value：系统默认坐标值对应编号
        ///        或
        ///        用户保存的坐标值名字
        /// </summary>
        public Dictionary<string, string> ReturnData { get; set; }
    }
}
