/*
 * Persists a settings object, made of per-project settings and a capacity unit, as JSON in one
 * named string variable of an AxCell document. Reads deserialize that variable, saves overwrite
 * it, and removal deletes it along with a capacity variable used by the older layout. IsV2 tests
 * whether the variable has non-empty content.
 */
namespace BraroRia.Jians.Jian {
    using AxCELL50Lib;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    internal class JianModel {
        private const string CONST_JIAN_MODEL_VAR_NAME = "global_jian_data_v2";

        private const string CONST_JIAN_V1_CAPACITY_VAR_NAME = "检验批容量[]";

        /// <summary>
        /// 工程设置
        /// </summary>
        public List<ProjectSettingModel> ProjectSettings { get; set; }


        /// <summary>
        /// 检验批的容量单位
        /// </summary>
        public string CapacityUnit { get; set; }

        public static JianModel GetJianModel(AxCell cell) {
            string modelJson = null;
            // When GetStringVar reports failure the method returns null; otherwise a null result
            // is turned into an empty string before deserializing.
            if (cell.GetStringVar(CONST_JIAN_MODEL_VAR_NAME, ref modelJson)) {
                return JsonConvert.DeserializeObject<JianModel>(modelJson ?? string.Empty);
            }

            return null;
        }

        public static void SaveJianModel(AxCell cell, JianModel model) {
            string modelJson = string.Empty;
            if (model != null) {
                modelJson = JsonConvert.SerializeObject(model);
            }

            // A null model is stored as an empty string rather than deleting the variable.
            cell.DefineStringVar(CONST_JIAN_MODEL_VAR_NAME, modelJson);
        }

        public static void RemoveJianModel(AxCell cell) {
            cell.DeleteVar(cell.GetIndex(CONST_JIAN_MODEL_VAR_NAME));
            // The second variable has the same name that JianUtils.IsJian looks up.
            cell.DeleteVar(cell.GetIndex(CONST_JIAN_V1_CAPACITY_VAR_NAME));
        }

        public static bool IsV2(AxCell cell) {
            return !string.IsNullOrEmpty(LANRIVEX.Cell.CellUtils.GetStringVarContent(cell, CONST_JIAN_MODEL_VAR_NAME));
        }
    }
}
