/*
 * Command carrying the AxCell control and the number of decimal digits for the pass rate, both
 * required by its only constructor, for refreshing random numbers and pass evaluation.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 更新区域中的相或检表中的随机数和评定合格
    /// </summary>
    public class UpdateRandomStatInfoCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 合格点通率的小数位数
        /// </summary>
        public int PassRateDecimalDigits { get; set; }

        public UpdateRandomStatInfoCommand(AxCell cell, int passRateDecimalDigits)
        {
            Cell = cell;
            PassRateDecimalDigits = passRateDecimalDigits;
        }
    }
}
