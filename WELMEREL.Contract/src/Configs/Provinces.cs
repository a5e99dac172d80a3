/*
 * Fixed table from province number to display name, built once in the static constructor; the
 * runtime finishes that constructor before ProvinceNames is first read, so no reader sees the
 * table half filled.
 */
using System.Collections.Generic;

namespace WELMEREL.Contract.Configs
{
    public static class Provinces
    {
        static Dictionary<int, string> _provinceNames;

        /// <summary>
        /// Keys run from 1 to 31 without gaps, so a loop from 1 to ProvinceNames.Count reaches
        /// every entry; Add throws ArgumentException if a number is reused.
        /// </summary>
        static Provinces()
        {
            _provinceNames = new Dictionary<int, string>();
            _provinceNames.Add(1, "福建");
            _provinceNames.Add(2, "广东");
            _provinceNames.Add(3, "安徽");
            _provinceNames.Add(4, "北京");
            _provinceNames.Add(5, "甘肃");
            _provinceNames.Add(6, "广西");
            _provinceNames.Add(7, "贵州");
            _provinceNames.Add(8, "海南");
            _provinceNames.Add(9, "河北");
            _provinceNames.Add(10, "河南");
            _provinceNames.Add(11, "黑龙江");
            _provinceNames.Add(12, "湖北");
            _provinceNames.Add(13, "湖南");
            _provinceNames.Add(14, "吉林");
            _provinceNames.Add(15, "江苏");
            _provinceNames.Add(16, "江西");
            _provinceNames.Add(17, "辽宁");
            _provinceNames.Add(18, "内蒙古");
            _provinceNames.Add(19, "宁夏");
            _provinceNames.Add(20, "青海");
            _provinceNames.Add(21, "山东");
            _provinceNames.Add(22, "山西");
            _provinceNames.Add(23, "陕西");
            _provinceNames.Add(24, "上海");
            _provinceNames.Add(25, "四川");
            _provinceNames.Add(26, "天津");
            _provinceNames.Add(27, "西藏");
            _provinceNames.Add(28, "新疆");
            _provinceNames.Add(29, "云南");
            _provinceNames.Add(30, "浙江");
            _provinceNames.Add(31, "重庆");
        }

        /// <summary>
        /// Same instance on every call; ProvinceNames[32] throws KeyNotFoundException, while
        /// TryGetValue(32, out name) returns false and leaves name null.
        /// </summary>
        public static Dictionary<int, string> ProvinceNames { get { return _provinceNames; } }
    }
}
