/*
 * Holds string keys for user state entries. It has fixed keys for flags, and per-province keys
 * built from a prefix plus the province ID, with helpers that recognise such keys and parse the ID
 * back out.
 */
using System;

namespace WELMEREL.AppContract.Configs
{
    /// <summary>
    /// 用户状态常量
    /// 
    /// 用户应用共享的用户状态 keys 常量在此添加
    /// 应用独有的用户状态 keys 常量在具体子应用自己的常量类中完成
    /// </summary>
    public class UserStateKeys
    {
        /// <summary>
        /// 是否有编辑员权限
        /// “0”或不存在表示无，“1”表示有
        /// </summary>
        public static readonly string IsEditor = "IsEditor";

        /// <summary>
        /// 是否有表单项上载权限
        /// “0”或不存在表示无，“1”表示有
        /// </summary>
        public static readonly string CanUploadLi = "CanUploadLi";

        /// <summary>
        /// The prefix has exactly one underscore, at its end, and the parsers below rely on that
        /// when they split a key into two parts.
        /// </summary>
        private static readonly string _vipProvinceExpireDateTimePrefix = "VipProvinceExpireDateTime_";

        /// <summary>
        /// 获取某省份vip到期时间的状态key
        /// Value字符串格式：“yyyy-MM-dd”,空串表示没有，永久vip的 yyyy=3000，mm=12，dd=31 也就是最终格式形如：“3000-12-31”
        /// Value也可能是"1"表示永久，这是兼容老服务器仅仅判断省份vip情况
        /// </summary>
        public static string GetVipProvinceExpireDateTimeKey(int provinceId)
        {
            // For example, provinceId 12 gives "VipProvinceExpireDateTime_12".
            return $"{_vipProvinceExpireDateTimePrefix}{provinceId}";
        }

        /// <summary>
        /// 检查一个key是否是用户省份vip到期时间的状态key
        /// </summary>
        public static bool CheckIsVipProvinceExpireDateTimeKey(string key)
        {
            // A null key gives false through the null-conditional and the == true comparison.
            return key?.StartsWith(_vipProvinceExpireDateTimePrefix) == true;
        }

        /// <summary>
        /// 尝试从“用户省份vip到期时间的状态key”中获取省份id
        /// </summary>
        public static bool TryGetProvinceIdFromVipProvinceExpireDateTimeKey(string key, out int provinceId)
        {
            if (key?.StartsWith(_vipProvinceExpireDateTimePrefix) == true)
            {
                // "VipProvinceExpireDateTime_12" splits into "VipProvinceExpireDateTime" and "12".
                var splited = key.Split("_".ToCharArray());
                // Any extra underscore after the prefix makes more than two parts, so the parse
                // fails.
                if (splited.Length == 2)
                {

                    // int.TryParse accepts a leading sign, so a key ending in "_-3" gives -3 and
                    // true.
                    if (int.TryParse(splited[1], out provinceId))
                    {
                        return true;
                    }
                }
            }
            // Every failing path returns false with provinceId set to 0.
            provinceId = 0;
            return false;
        }

        /// <summary>
        /// Has the same single-underscore shape as the Vip prefix, so the same two-part split
        /// applies.
        /// </summary>
        private static readonly string _mbViewProvinceExpireDateTimePrefix = "MbViewProvinceExpireDateTime_";

        /// <summary>
        /// 检查一个key是否是用户省份MbView到期时间的状态key
        /// </summary>
        public static bool CheckIsMbViewProvinceExpireDateTimeKey(string key)
        {
            return key?.StartsWith(_mbViewProvinceExpireDateTimePrefix) == true;
        }

        /// <summary>
        /// 尝试从“用户省份MbView到期时间的状态key”中获取省份id
        /// </summary>
        public static bool TryGetProvinceIdFromMbViewProvinceExpireDateTimeKey(string key, out int provinceId)
        {
            if (key?.StartsWith(_mbViewProvinceExpireDateTimePrefix) == true)
            {
                // Works like the Vip parser: "MbViewProvinceExpireDateTime_7" splits into two
                // parts and gives 7.
                var splited = key.Split("_".ToCharArray());
                if (splited.Length == 2)
                {

                    if (int.TryParse(splited[1], out provinceId))
                    {
                        return true;
                    }
                }
            }
            provinceId = 0;
            return false;
        }
    }
}
