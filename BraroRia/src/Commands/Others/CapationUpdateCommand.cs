/*
 * Command for updating source records in bulk: it carries the AxCell control, the source content
 * as a byte array, a delegate that returns the target JianModel list, random-build settings (a
 * flag, a pass percentage and a check-record format), and a delegate that checks the continuity
 * condition. Each JianModel reads and writes its own cell file content through its two delegates,
 * so handlers get and save each item's content through those delegates.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using BraroRia.Formulas;
using BraroRia.Utils;
using System;
using System.Collections.Generic;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Others
{
    /// <summary>
    /// 批量更新相或检的来源工序记录表
    /// </summary>
    public class CapationUpdateCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 更新来源的相的内容
        /// </summary>
        public byte[] XiangCellContent { get; set; }
        public XFunc<List<JianModel>> GetJianListFunc { get; set; }
        public bool BuildRandom { get; set; }
        public int RandomPassPercent { get; set; }
        public string JianCheckRecordFormat { get; set; }

        /// <summary>
        /// 检查连续判定是否满足的委托
        /// </summary>
        public XFunc<bool> CheckContinueFunc { get; set; }

        /// <summary>
        /// A named item with an fbfx name whose cell content is loaded through GetCellContentFunc
        /// and written back through SaveCellContentAction.
        /// </summary>
        public class JianModel
        {
            public string Name { get; set; }
            public string FbfxName { get; set; }

            /// <summary>
            /// 获取单元格文件内容
            /// </summary>
            public XFunc<byte[]> GetCellContentFunc { get; set; }

            /// <summary>
            /// 保存单元格文件内容
            /// </summary>
            public Action<byte[]> SaveCellContentAction { get; set; }
        }
    }
}
