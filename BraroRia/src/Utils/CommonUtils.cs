/*
 * Provides three kinds of helper: random values inside or outside a pass range, sheet deletion and
 * copying on an AxCell that keep LinkUtils link data aligned with sheet indexes, and summing the
 * numbers found in a text. The random helpers use GetDigLength to choose a decimal precision, draw
 * integers from RandomUtils, and divide them by a power of ten. The sheet helpers adjust links
 * before the control removes or inserts a sheet, because each link model records a sheet index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using LANRIVEX.Common;
using LANRIVEX.Common.Utils;
using BraroRia.Links;
using LANRIVEX.Cell.Models;

namespace BraroRia.Utils
{
    /// <summary>
    /// 区域操作
    /// </summary>
    class CommonUtils
    {
        /// <summary>
        /// 获取数字的小数位数
        /// </summary>
        /// <param name="value">数字</param>
        /// <returns></returns>
        private static int GetDigLength(double value)
        {
            // Counts the digits after '.' in the value's default text: 2.25 gives "2.25" and so 2,
            // while 3, or any text without a '.', gives 0.
            var str = value.ToString();
            if (str.IndexOf('.') == -1) return 0;
            return str.Split('.')[1].Length;
        }

        /// <summary>
        /// 生成合格(在区间范围内)/不合格的随机数字(符合特定位数的浮点数)
        /// </summary>
        /// <param name="pass">是否合格(区间内，不带前后缀)</param>
        /// <param name="minUseDigits">最小使用小数位数</param>
        /// <param name="fittingMinValue">合格情况下的最小值(拟合值)(两个值相等表示为不使用随机区间)</param>
        /// <param name="fittingMaxValue">合格情况下的最大值(拟合值)</param>
        /// <param name="minValue">不合格情况下的最小值(可行值)</param>
        /// <param name="maxValue">不合格情况下的最大值(可行值)</param>
        /// <returns></returns>
        public static double CreateRandomNumber(bool pass, int minUseDigits, double fittingMinValue, double fittingMaxValue, double minValue, double maxValue)
        {
            // Precision is the larger of the fitting bounds' decimals and minUseDigits. With
            // bounds 1.5 and 2.25 and minUseDigits 1, digs is 2 and scale is 100, so values come
            // in steps of 0.01.
            var digs = Math.Max(Math.Max(GetDigLength(fittingMinValue), GetDigLength(fittingMaxValue)), minUseDigits);
            double v;
            var scale = Math.Pow(10, digs);
            if (!pass)
            {
                // A failing value goes above the fitting range (sign true) or below it. When
                // minValue is not below fittingMinValue there is no room below, so it goes above.
                // When maxValue is not above fittingMaxValue, it goes below. Only when both sides
                // exist is a side picked at random.
                var sign = false;
                if (minValue >= fittingMinValue)
                    sign = true;
                else if (maxValue <= fittingMaxValue)
                    sign = false;
                else
                    sign = RandomUtils.CreateRandom().Next(0, 2) == 0 ? true : false;
                double dMin, dMax;
                if(sign)
                {
                    // Starting one step past the pass bound keeps the value out of the fitting
                    // range: with fittingMaxValue 2.25 and scale 100, the upper side starts at
                    // 2.26.
                    dMin = fittingMaxValue + 1.0 / scale;
                    dMax = maxValue;
                }
                else
                {
                    dMin = minValue;
                    dMax = fittingMinValue - 1.0 / scale;
                }
                // Bounds are scaled to integers, the lower one rounded and the upper one floored,
                // with 1 added to the upper argument. For example, 2.26 to 5 at scale 100 gives
                // Next(226, 501), and the result is divided by 100. A scaled bound outside the
                // Int32 range makes Convert.ToInt32 throw.
                v = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Round(dMin * scale)), Convert.ToInt32(Math.Floor(dMax * scale)) + 1) * 1.0 / scale;
                // Clamps the result into minValue..maxValue.
                if (v >= maxValue)
                    v = maxValue;
                if (v < minValue)
                    v = minValue;
            }
            else
            {
                // A passing value is drawn from the fitting range itself. With equal bounds such
                // as 2 and 2 at scale 100, the call is Next(200, 201), which gives the fixed value
                // 2.
                v = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Round(fittingMinValue * scale)), Convert.ToInt32(Math.Floor(fittingMaxValue * scale)) + 1) * 1.0 / scale;
            }
            return v;
        }

        /// <summary>
        /// 生成N个合格(在区间范围内)/不合格的随机数字(符合特定位数的浮点数)
        /// </summary>
        /// <param name="count">数量</param>
        /// <param name="passCount">合格数量;合格数量和不合格数量等于总数量</param>
        /// <param name="minUseDigits">最小使用小数位数</param>
        /// <param name="fittingMinValue">合格情况下的最小值(拟合值)(两个值相等表示为不使用随机区间)</param>
        /// <param name="fittingMaxValue">合格情况下的最大值(拟合值)</param>
        /// <param name="minValue">不合格情况下的最小值(可行值)</param>
        /// <param name="maxValue">不合格情况下的最大值(可行值)</param>
        /// <returns></returns>
        public static List<double> CreateRandomNumber(int count, int passCount, int minUseDigits, double fittingMinValue, double fittingMaxValue, double minValue, double maxValue)
        {
            var digs = Math.Max(Math.Max(GetDigLength(fittingMinValue), GetDigLength(fittingMaxValue)), minUseDigits);
            // The first noPassCount values fail and the rest pass. A passCount above count makes
            // noPassCount negative, so every value passes.
            var noPassCount = count - passCount;
            List<double> values = new List<double>();
            for (int i = 0; i < count; i++)
            {
                double v;
                var scale = Math.Pow(10, digs);
                if (i < noPassCount)
                {
                    var sign = false;
                    if (minValue >= fittingMinValue)
                        sign = true;
                    else if (maxValue <= fittingMaxValue)
                        sign = false;
                    else
                        sign = RandomUtils.CreateRandom().Next(0, 2) == 0 ? true : false;
                    double dMin, dMax;
                    if (sign)
                    {
                        dMin = fittingMaxValue + 1.0 / scale;
                        dMax = maxValue;
                    }
                    else
                    {
                        dMin = minValue;
                        dMax = fittingMinValue - 1.0 / scale;
                    }
                    v = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Round(dMin * scale)), Convert.ToInt32(Math.Floor(dMax * scale)) + 1) * 1.0 / scale;
                    if (v >= maxValue)
                        v = maxValue;
                    if (v < minValue)
                        v = minValue;
                }
                else
                {
                    v = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Round(fittingMinValue * scale)), Convert.ToInt32(Math.Floor(fittingMaxValue * scale)) + 1) * 1.0 / scale;
                }
                values.Add(v);
            }
            // The list is built with the failures first and is handed to
            // CollectionUtils.Intermingle, whose result is returned.
            return CollectionUtils.Intermingle(values);
        }

        /// <summary>
        /// 删除工作表
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="sheet"></param>
        public static void DeleteSheet(AxCell cell, int sheet)
        {
            // A negative index, or one past the last sheet, is ignored without touching links or
            // sheets.
            if (sheet < 0)
            {
                return;
            }
            // Links are cleared and shifted before cell.DeleteSheet runs, so the link data already
            // matches the indexes of the sheets that remain.
            var lastSheet = cell.GetTotalSheets() - 1;
            if (sheet > lastSheet)
                return;

            // 清空工作表的关联
            LinkUtils.ClearSheetLink(cell, sheet);

            // 以后的都往前面移
            if (lastSheet > sheet)
            {
                // Only needed when sheets follow the deleted one. Links of sheets sheet+1 through
                // lastSheet shift to one index lower.
                LinkUtils.MoveSheetLinkVarForward(cell, sheet + 1, lastSheet);
            }

            // 删除工作表
            cell.DeleteSheet(sheet, 1);
        }

        /// <summary>
        /// 拷贝工作表
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="fromSheet"></param>
        /// <param name="toSheet"></param>
        public static void CopySheet(AxCell cell, int fromSheet, int toSheet)
        {
            // 插入目标工作表，其后各页的区域关联随之后移一页
            LinkUtils.MoveSheetVarBack(cell, toSheet, cell.GetTotalSheets() - 1);
            // The insertion comes after the later sheets' links were moved back, so each of those
            // links already holds the index its sheet takes after the insert.
            cell.InsertSheet(toSheet, 1);
            // 原工作表在目标位置或其后时，插入后也后移了一页
            if (fromSheet >= toSheet)
            {
                // Example: fromSheet 2 with toSheet 1 makes the source sheet index 3.
                fromSheet++;
            }

            // 拷贝原始数据
            cell.CopySheet(toSheet, fromSheet);

            // 复制区域关联
            foreach (var model in LinkUtils.GetCellLinkModels(cell))
            {
                // Runs after the content copy and uses the adjusted fromSheet. Each link of the
                // source sheet is stored again at the same column and row on toSheet.
                if (model.Sheet == fromSheet)
                {
                    LinkUtils.SetLinkModel(cell, new CellPosition { Col = model.Col, Row = model.Row, Sheet = toSheet }, model);
                }
            }
        }

        /// <summary>
        /// Adds up every run of digits and dots in the text: "长3.5米宽2米" gives 3.5 + 2 = 5.5. A
        /// minus sign ends a run, so "-3" gives 3. Null or empty text, or text with no digit or
        /// dot, gives null.
        /// </summary>
        public static double? TotalNumberInString(string content)
        {
            if (string.IsNullOrEmpty(content))
                return null;
            var hasNumber = false;
            var total = 0.0;
            var numberText = "";
            for (var i = 0; i < content.Length; i++)
            {
                // LastIndexOf here only tests whether the character is one of 0 to 9.
                var index = "0123456789".LastIndexOf(content[i]);
                if (index != -1 || content[i] == '.')
                    numberText = numberText.Insert(numberText.Length, content[i].ToString());
                else
                {
                    if (numberText != "")
                    {
                        // hasNumber becomes true even when the run fails to parse. For example, "1.2.3"
                        // alone returns 0 rather than null.
                        hasNumber = true;
                        double number;
                        if (double.TryParse(numberText, out number))
                        {
                            total += number;
                        }
                        numberText = "";
                    }
                }
            }
            // A run that reaches the end of the text has no following character to close it, so it
            // is added after the loop.
            if (numberText != "")
            {
                hasNumber = true;
                double number;
                if (double.TryParse(numberText, out number))
                {
                    total += number;
                }
                numberText = "";
            }
            if (hasNumber)
                return total;
            return null;
        }
    }
}
