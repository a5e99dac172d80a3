/*
 * Carries what a summary pass over a division or sub-division summary sheet needs: the table
 * control, delegates that supply either the list of sub-items or the list of sub-divisions, and
 * delegates for their counts. Which list applies depends on whether the sheet has the "分项工程名称[]"
 * area. The two nested models declare only virtual get-only members with no initializers, so in
 * these base classes every member returns its default value.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using System.Collections.Generic;
using AxCELL50Lib;

namespace BraroRia.Commands.Collects
{
    /// <summary>
    /// 分部(子分部)汇总表的汇总操作
    /// </summary>
    public class BuZiCollectCommand : Command
    {
        /// <summary>
        /// Table control the command works on; it is settable, so the sender fills it before the
        /// command is sent.
        /// </summary>
        public AxCell Cell { get; set; }

        /// <summary>
        /// 分项工程列表（汇总表有“分项工程名称[]”区域时使用）
        /// </summary>
        public XFunc<List<XiangItemModel>> GetXiangListFunc { get; set; }

        /// <summary>
        /// 子分部工程列表（汇总表没有“分项工程名称[]”区域时使用）
        /// </summary>
        public XFunc<List<ZiItemModel>> GetZiListFunc { get; set; }

        /// <summary>
        /// 分项工程数量
        /// </summary>
        public XFunc<int> GetXiangAmountFunc { get; set; }

        /// <summary>
        /// 子分部工程数量
        /// </summary>
        public XFunc<int> GetZiAmountFunc { get; set; }

        /// <summary>
        /// 分项工程；成员同 <see cref="XiangCollectCommand.JianItemModel"/>，由派生类提供
        /// </summary>
        public class XiangItemModel
        {
            /// <summary>
            /// 所属子分部工程名称
            /// </summary>
            public virtual XFunc<string> GetZiFbfxNameFunc { get; }

            /// <summary>
            /// Name of the sub-item itself, separate from the name of the sub-division it belongs
            /// to.
            /// </summary>
            public virtual XFunc<string> GetFbfxNameFunc { get; }

            /// <summary>
            /// 检验批数量
            /// </summary>
            public virtual XFunc<int> GetJianAmountFunc { get; }

            /// <summary>
            /// Check result is plain text, while the other members are delegates evaluated on
            /// demand.
            /// </summary>
            public virtual string CheckResult { get; }

            /// <summary>
            /// Nullable result, so an item can report no pass rate.
            /// </summary>
            public virtual XFunc<double?> GetPassRateFunc { get; }
        }

        /// <summary>
        /// 子分部工程；成员同 <see cref="XiangCollectCommand.JianItemModel"/>，由派生类提供
        /// </summary>
        public class ZiItemModel
        {
            /// <summary>
            /// Name of the sub-division itself.
            /// </summary>
            public virtual XFunc<string> GetFbfxNameFunc { get; }

            /// <summary>
            /// 检验批数量
            /// </summary>
            public virtual XFunc<int> GetJianAmountFunc { get; }

            /// <summary>
            /// 分项工程数量
            /// </summary>
            public virtual XFunc<int?> GetXiangAmountFunc { get; }

            /// <summary>
            /// Check result is plain text, while the other members are delegates evaluated on
            /// demand.
            /// </summary>
            public virtual string CheckResult { get; }

            /// <summary>
            /// Nullable result, so a sub-division can report no pass rate.
            /// </summary>
            public virtual XFunc<double?> GetPassRateFunc { get; }
        }
    }
}
