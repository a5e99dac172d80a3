using System;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 搜索
    /// </summary>
    public class SearchCommand : Command
    {
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// 是否搜索标题
        /// </summary>
        public bool SearchOnTitle { get; set; }

        /// <summary>
        /// 是否搜索单耗
        /// </summary>
        public bool SearchOnCell { get; set; }

        /// <summary>
        /// 每查找到一个结果执行的回调函数
        /// </summary>
        public Action<Info> ReceiveSearchedInfoCallback { get; set; }


        /// <summary>
        /// 执行后判定是否继续的回调函数
        /// </summary>
        public XFunc<bool> CheckContinueFunc { get; set; }
    }
}
