/*
 * Holds the per-part amounts behind each check-amount cell and keeps them as JSON in one global
 * string variable of the table. Reading and writing both go through that same variable name, and
 * each save replaces the whole JSON.
 */
namespace BraroRia.Jians.JianDatas {
    using System.Collections.Generic;
    using LANRIVEX.Cell.Models;

    /// <summary>
    /// 检验批的真实数据（各抽查数量单元格按部位的数量）
    /// </summary>
    internal class JianData {
        /// <summary>
        /// 抽查数量
        /// </summary>
        public List<CheckAmount> CheckAmounts { get; set; }
    }

    /// <summary>
    /// 一个抽查数量单元格的各部位数量
    /// </summary>
    internal class CheckAmount {
        /// <summary>
        /// 抽查数量位置
        /// </summary>
        public CellPosition Position { get; set; }

        /// <summary>
        /// 部位 → 数量
        /// </summary>
        public Dictionary<string, int> PartAmount { get; set; }
    }

    /// <summary>
    /// 检验批的真实数据以 JSON 存在表格的全局字符串变量中
    /// </summary>
    internal static class JianDataUtils {
        /// <summary>
        /// 没有变量或内容为空时返回 null
        /// </summary>
        public static JianData GetJianData(AxCELL50Lib.AxCell cell) {
            string json = null;
            // GetStringVar reports through its return value whether the variable exists; only then
            // is the JSON deserialized.
            if (cell.GetStringVar(CellVars.GlobalVars.JianRealData, ref json)) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<JianData>(json ?? string.Empty);
            }

            return null;
        }

        public static void SaveJianData(AxCELL50Lib.AxCell cell, JianData data) {
            // Saving null stores an empty string rather than removing the variable.
            cell.DefineStringVar(CellVars.GlobalVars.JianRealData, data == null ? string.Empty : Newtonsoft.Json.JsonConvert.SerializeObject(data));
        }
    }
}
