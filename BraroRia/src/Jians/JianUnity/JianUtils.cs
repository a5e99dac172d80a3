/*
 * Recognises inspection-lot tables stored under several format versions and reads them into one
 * common model. The newest stored form is preferred, and a v4 model is mapped into the same shape.
 * Saving always writes the newest form, so a later read returns what was saved. Capacity text is
 * parsed separately into part, amount and unit entries, in input order.
 */
namespace BraroRia.Jians.JianUnity {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using AxCELL50Lib;
    using Newtonsoft.Json;
    using JianModel = BraroRia.Jians.Jian.JianModel;
    using JianV4Model = BraroRia.Jians.JianV4.JianV4Model;

    /// <summary>
    /// 检验批工具：识别、读取各版本存储的检验批，解析检验批容量
    /// </summary>
    internal static class JianUtils {
        /// <summary>
        /// 容量中各部位之间的分隔符
        /// </summary>
        private static readonly char[] CapacitySeparators = ",，;；、+\r\n".ToCharArray();

        /// <summary>
        /// 部位 + 数量 + 单位，数量取最后一个数字，例如 "梁20m³"、"1#楼20m³"、"100"
        /// </summary>
        private static readonly Regex CapacityRegex = new Regex(@"^(.*?)([0-9]+(?:\.[0-9]+)?)([^0-9]*)$");

        /// <summary>
        /// 是否为检验批：有 v41、v4、v2 的检验批数据，或有 v1 的“检验批容量[]”变量
        /// </summary>
        public static bool IsJian(this AxCell cell) {
            // Checks run newest first and stop at the first match. An empty v41 string counts as
            // absent.
            return !string.IsNullOrEmpty(LANRIVEX.Cell.CellUtils.GetStringVarContent(cell, CellVars.GlobalVars.JIAN_SETTING_DATA_V41))
                || JianV4Model.IsV4(cell)
                || JianModel.IsV2(cell)
                || Ver1.JianUtils.IsJian(cell);
        }

        /// <summary>
        /// 读取检验批：先读 v41，再读 v4；v1、v2 的数据没有数量、记录和结果的位置，返回 null
        /// </summary>
        public static Jian GetJian(this AxCell cell) {
            string json = null;
            // Empty v41 JSON falls through to the v4 reader instead of deserializing nothing.
            if (cell.GetStringVar(CellVars.GlobalVars.JIAN_SETTING_DATA_V41, ref json) && !string.IsNullOrEmpty(json)) {
                return JsonConvert.DeserializeObject<Jian>(json);
            }

            // The v4 model is mapped into the common type by copying its capacity position and
            // project list.
            JianV4Model v4 = JianV4Model.GetJianV4Model(cell);
            if (v4 != null) {
                return new Jian() {
                    CapacityPosition = v4.CapacityPosition,
                    Projects = v4.Projects
                };
            }

            return null;
        }

        /// <summary>
        /// 保存检验批：按 v41 写入，此后 <see cref="GetJian"/> 读到的就是它
        /// </summary>
        public static void SaveJian(AxCell cell, Jian jian) {
            // The whole model is serialized into one global variable, replacing any earlier v41
            // content.
            cell.DefineStringVar(CellVars.GlobalVars.JIAN_SETTING_DATA_V41, JsonConvert.SerializeObject(jian));
        }

        /// <summary>
        /// 解析检验批容量：各部位以逗号、分号、顿号、加号或换行分开，例如 "梁20m³，板30m²" 得到
        /// 梁→(20, m³)、板→(30, m²)；没有部位名的 "100m³" 的部位为空字符串。没有可解析的数量时返回 null
        /// </summary>
        public static List<KeyValuePair<string, Tuple<double, string>>> AnalyzeCapacityAmountAndUnit(string capacityText) {
            // null, empty or whitespace-only text gives null.
            if (string.IsNullOrWhiteSpace(capacityText)) {
                return null;
            }

            var result = new List<KeyValuePair<string, Tuple<double, string>>>();
            // Every separator character splits on its own, and empty pieces such as those between
            // "，，" are dropped.
            foreach (string text in capacityText.Split(CapacitySeparators, StringSplitOptions.RemoveEmptyEntries)) {
                // The part group is lazy and the trailing unit group allows no digits, so the
                // number is the last digit run. "1#楼20m³" gives part "1#楼", 20 and "m³"; "100"
                // gives part "", 100 and unit "". Pieces without digits fail the match and are
                // skipped.
                Match match = CapacityRegex.Match(text.Trim());
                if (!match.Success) {
                    continue;
                }

                // Invariant culture makes "." the decimal point, so "20.5" parses to 20.5 on any
                // system locale.
                double amount = double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                // Results are kept in a list, so a repeated part name appears twice instead of
                // being merged.
                result.Add(new KeyValuePair<string, Tuple<double, string>>(match.Groups[1].Value.Trim(),
                    Tuple.Create(amount, match.Groups[3].Value.Trim())));
            }

            // Text that splits only into digit-free pieces, such as "梁，板", returns null rather
            // than an empty list.
            return result.Count > 0 ? result : null;
        }
    }
}
