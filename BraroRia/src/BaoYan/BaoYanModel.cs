/*
 * Holds the inspection-report naming settings (an auto-fill flag and a suffix string for the table
 * name, and another pair for the work name) and stores them as JSON in the "global_baoyan_data"
 * string variable of an AxCell control. GetBaoYanSetting reads that variable and deserializes it.
 * The two public save methods first load the current settings, or start from a default object,
 * then change only their own pair of properties and write the whole object back. So saving
 * table-name settings keeps any stored work-name settings, and the reverse.
 */
using BraroRia.Utils;
using Newtonsoft.Json;
using AxCELL50Lib;

namespace BraroRia.BaoYan
{
    public class BaoYanModel
    {
        #region 旧
        /// <summary>
        /// 更新报验信息表名称时是否启用自定义名称自动变更
        /// </summary>
        public bool TableNameAutoFill { get; set; }
        /// <summary>
        /// 更新报验信息表名称时是否启用自定义名称自动变更，这里存储的变更值
        /// </summary>
        public string TableNameAutoFillSubffix { get; set; }
        /// <summary>
        /// 更新报验信息工位名称时是否启用自定义名称自动变更
        /// </summary>
        public bool WorkNameAutoFill { get; set; }
        /// <summary>
        /// 更新报验信息工位名称时是否启用自定义名称自动变更，这里存储的变更值
        /// </summary>
        public string WorkNameAutoFillSubffix { get; set; }
        #endregion

        /// <summary>
        /// Returns null both when GetStringVar reports failure and when the stored text is empty,
        /// so callers must handle null before reading any property.
        /// </summary>
        public static BaoYanModel GetBaoYanSetting(AxCell cell)
        {
            string content = null;
            if (cell.GetStringVar("global_baoyan_data", ref content))
            {
                if (string.IsNullOrEmpty(content))
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<BaoYanModel>(content ?? string.Empty);
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// A null model is written as an empty string, which GetBaoYanSetting and Utils.IsV2BaoYan
        /// both treat as having no settings.
        /// </summary>
        private static void SaveBaoYanSetting(AxCell cell, BaoYanModel model)
        {
            string content = string.Empty;
            if (model != null)
            {
                content = JsonConvert.SerializeObject(model);
            }

            cell.DefineStringVar("global_baoyan_data", content);
        }

        public static void SaveTableNameSetting(AxCell cell, bool autoFill, string autoFillSuffix)
        {
            // Read-modify-write: on a cell with no stored settings the work-name fields keep their
            // defaults (false and null) in the saved JSON.
            BaoYanModel model = GetBaoYanSetting(cell) ?? new BaoYanModel();
            model.TableNameAutoFill = autoFill;
            model.TableNameAutoFillSubffix = autoFillSuffix;
            SaveBaoYanSetting(cell, model);
        }

        public static void SaveWorkNameSetting(AxCell cell, bool autoFill, string autoFillSuffix)
        {
            BaoYanModel model = GetBaoYanSetting(cell) ?? new BaoYanModel();
            model.WorkNameAutoFill = autoFill;
            model.WorkNameAutoFillSubffix = autoFillSuffix;
            SaveBaoYanSetting(cell, model);
        }
    }
}
