/*
 * Command object that bundles the inputs for an operation on a summary table: the AxCell control,
 * plus delegates that supply a list of JianItemModel entries and the fbfx name, single-item name
 * and number. Because these values come through XFunc delegates, they are produced when the
 * delegate is invoked rather than fixed when the command is built.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using System.Collections.Generic;
using AxCELL50Lib;
using System.Windows.Forms;
using BraroRia.Formulas;

namespace BraroRia.Commands.Collects
{
    /// <summary>
    /// 汇总表╆下已打开单元格文件的集操作
    /// </summary>
    public class XiangCollectCommand : Command
    {
        public AxCell Cell { get; set; }

        public XFunc<List<JianItemModel>> GetJianListFunc { get; set; }

        /// <summary>
        /// 分部分项名称
        /// </summary>
        public XFunc<string> GetFbfxNameFunc { get; set; }

        /// <summary>
        /// 分部分项名称，仅导出单项
        /// </summary>
        public XFunc<string> GetFbfxBuZiNameFunc { get; set; }

        /// <summary>
        /// 分部分项编号
        /// </summary>
        public XFunc<string> GetFbfxNumberFunc { get; set; }

        /// <summary>
        /// Every member is a virtual get-only property with no backing assignment, so on this class
        /// itself they return null, empty or 0; real values come only from a subclass that
        /// overrides them.
        /// </summary>
        public class JianItemModel
        {
            public virtual XFunc<string> GetFbfxNameFunc { get; }

            public virtual XFunc<string> GetCapacityFunc { get; }

            public virtual XFunc<string> GetPartNameFunc { get; }

            public virtual string CheckResult { get; }

            public virtual int SortNo { get; }

            public virtual XFunc<string> GetFbfxNumberFunc { get; }

            public virtual XFunc<double?> GetPassRateFunc { get; }
        }
    }
}
