using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.Contract.Utils
{
    /// <summary>
    /// Holds fixed template codes and paths. URIs take the form "code:path", where the code before
    /// the first colon equals SYSTEM_TEMPLATE_SET_CODE, matching what Mbs.Info.GetMbCodeFromUri
    /// extracts.
    /// </summary>
    public class Configs
    {
        /// <summary>
        /// 全国系统模板SetRow的代号
        /// </summary>
        public const string SYSTEM_TEMPLATE_SET_CODE = "SYSTEM_TEMPLATE";

        /// <summary>
        /// 全国系统模板的行程工程概况 的Uri
        /// </summary>
        public const string SYSTEM_TEMPLATE_SET_GCGK_URI = "SYSTEM_TEMPLATE:全国系统模板/国标表格/工程概况3";

        /// <summary>
        /// 全国数据BYD报验单
        /// </summary>
        public const string SYSTEM_TEMPLATE_SET_BYD_URI = "SYSTEM_TEMPLATE:全国系统模板/报验单";


        /// <summary>
        /// 系统原始记录目录
        /// </summary>
        public const string SYSTEM_ORIGINAL_RECORD_URI = "SYSTEM_TEMPLATE:全国系统模板/原始记录";

        /// <summary>
        /// 用户模板的表格行程ID
        /// </summary>
        public const string USER_TEMPLATE_TABLE_ID = "1";

        /// <summary>
        /// 用户模板的报验单行程ID
        /// </summary>
        public const string USER_TEMPLATE_BYD_ID = "2";
    }
}
