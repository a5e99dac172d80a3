/*
 * Stores a capacity cell position, a map of string pairs and a project list as JSON in one named
 * string variable of an AxCell document. Reads return null when GetStringVar fails, saves write an
 * empty string for a null model, removal deletes the variable, and IsV4 tests it for non-empty
 * content.
 */
namespace BraroRia.Jians.JianV4 {
    using AxCELL50Lib;
    using BraroRia.Jians.JianUnity;
    using LANRIVEX.Cell.Models;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    internal class JianV4Model {
        /// <summary>
        /// This name differs from JianModel's, so each of the two stored models has its own
        /// variable in the same document.
        /// </summary>
        private const string CONST_JIAN_MODEL_VAR_NAME = "global_jian_data_v4";

        public static JianV4Model GetJianV4Model(AxCell cell) {
            string modelJson = null;
            if (cell.GetStringVar(CONST_JIAN_MODEL_VAR_NAME, ref modelJson)) {
                return JsonConvert.DeserializeObject<JianV4Model>(modelJson ?? string.Empty);
            }

            return null;
        }

        public static void SaveJianV4Model(AxCell cell, JianV4Model model) {
            string modelJson = string.Empty;
            if (model != null) {
                modelJson = JsonConvert.SerializeObject(model);
            }

            cell.DefineStringVar(CONST_JIAN_MODEL_VAR_NAME, modelJson);
        }

        public static void RemoveJianV4Model(AxCell cell) {
            cell.DeleteVar(cell.GetIndex(CONST_JIAN_MODEL_VAR_NAME));
        }

        public static bool IsV4(AxCell cell) {
            return !string.IsNullOrEmpty(LANRIVEX.Cell.CellUtils.GetStringVarContent(cell, CONST_JIAN_MODEL_VAR_NAME));
        }

        /// <summary>
        /// 检验批容量位置
        /// </summary>
        public CellPosition CapacityPosition { get; set; }


        public Dictionary<string, string> PartAndUnits { get; set; }


        public List<Project> Projects { get; set; }
    }
}
