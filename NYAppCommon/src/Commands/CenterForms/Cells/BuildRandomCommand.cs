using LANRIVEX.Common.Bus;
using BraroRia.Formulas;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 生成随机数
    /// </summary>
    public class BuildRandomCommand : Command
    {
        /// <summary>
        /// Every setting must be given to the constructor, because the class has no parameterless
        /// one. The values are only stored as they are, with no range checks here.
        /// </summary>
        public BuildRandomCommand(
            RandomFillingRangeType randomFillingRange,
            int randomDecimalDigits,
            int randomLess2DecimalDigits,
            int randomPassPercentStart,
            int randomPassPercentEnd,
            int passRateDecimalDigits,
            string jianCheckRecordFormat)
        {
            RandomFillingRange = randomFillingRange;
            RandomDecimalDigits = randomDecimalDigits;
            RandomLess2DecimalDigits = randomLess2DecimalDigits;
            // The pass rate range includes both ends, as the handler draws it: 90 and 100 allow
            // 90 to 100.
            RandomPassPercentStart = randomPassPercentStart;
            RandomPassPercentEnd = randomPassPercentEnd;
            PassRateDecimalDigits = passRateDecimalDigits;
            JianCheckRecordFormat = jianCheckRecordFormat;
        }

        /// <summary>
        /// 获取或设置填充范围类型
        /// </summary>
        public RandomFillingRangeType RandomFillingRange { get; set; }
        /// <summary>
        /// 获取或设置小数位数
        /// </summary>
        public int RandomDecimalDigits { get; set; }
        /// <summary>
        /// 获取或设置小数位数小于两位时保留的个数
        /// </summary>
        public int RandomLess2DecimalDigits { get; set; }
        /// <summary>
        /// 获取或设置合格率范围[start, end)
        /// </summary>
        public int RandomPassPercentStart { get; set; }
        /// <summary>
        /// 获取或设置合格率范围[start, end)
        /// </summary>
        public int RandomPassPercentEnd { get; set; }
        /// <summary>
        /// 获取或设置计算合格率时的小数点保留位数
        /// </summary>
        public int PassRateDecimalDigits { get; set; }
        /// <summary>
        /// 获取或设置判定格式
        /// </summary>
        public string JianCheckRecordFormat { get; set; }
    }
}
