/*
 * Command holding every setting needed to fill random values into a cell control: the target
 * range, a delegate that yields the pass percentage, three decimal-digit counts (general,
 * fewer-than-two-pass-points, and pass rate), the check-record format text, and a flag for tagging
 * failing random numbers. All values are set through the single constructor.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using BraroRia.Formulas;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充随机值后重新计算的命令
    /// </summary>
    public class FillRandomCommand : Command
    {
        /// <summary>
        /// Copies each argument into the property of the same name with no validation; the
        /// properties stay publicly settable afterwards, so handlers read whatever values they hold
        /// at that point.
        /// </summary>
        public FillRandomCommand(AxCell cell, RandomFillingRangeType fillRange, XFunc<int> getPassPercentFunc, int randomDecimalDigits, int less2RandomDecimalDigits, int passRateDecimalDigits, string checkRecordFormatContent, bool unPassRandomNumberShowTag)
        {
            this.Cell = cell;
            FillRange = fillRange;
            GetPassPercentFunc = getPassPercentFunc;
            RandomDecimalDigits = randomDecimalDigits;
            Less2RandomDecimalDigits = less2RandomDecimalDigits;
            PassRateDecimalDigits = passRateDecimalDigits;
            CheckRecordFormatContent = checkRecordFormatContent;
            UnPassRandomNumberShowTag = unPassRandomNumberShowTag;
        }
        public AxCell Cell { get; set; }
        public RandomFillingRangeType FillRange { get; set; }
        public XFunc<int> GetPassPercentFunc { get; set; }
        public int RandomDecimalDigits { get; set; }
        public int Less2RandomDecimalDigits { get; set; }
        public int PassRateDecimalDigits { get; set; }
        public string CheckRecordFormatContent { get; set; }
        public bool UnPassRandomNumberShowTag { get; set; }
    }
}
