/*
 * Command carrying the AxCell control, a nullable date to fill, and a nullable LimitedSheet count;
 * both values are nullable, so code that handles the command must allow for either being absent.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充日期后重新计算
    /// </summary>
    public class FillDateTimeCommand : Command
    {
        /// <summary>
        /// 要填充的日期
        /// </summary>
        public System.DateTime? DateTime { get; set; }
        public AxCell Cell { get; set; }

        /// <summary>
        /// 日期生成受限应用的sheet数量
        /// </summary>
        public int? LimitedSheet { get; set; }
    }
}
