using System;

namespace WELMEREL.Contract.Entities.Mbs
{
    /// <summary>
    /// Template entry; InfoUri takes the form "code:path".
    /// </summary>
    public class Info
    {
        public string Id { get; set; }

        /// <summary>
        /// 父级ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 涉及的公用附件ID
        /// </summary>
        public string CommonXiangId { get; set; }

        /// <summary>
        /// 信息类型
        /// </summary>
        public InfoType InfoType { get; set; }

        /// <summary>
        /// 信息Uri
        /// </summary>
        public string InfoUri { get; set; }

        /// <summary>
        /// 分部分项ID
        /// </summary>
        public string FbfxId { get; set; }

        /// <summary>
        /// 取模板
        /// </summary>
        public string GetMbCodeFromUri()
        {
            // A null InfoUri makes the comparison false, so the method returns null instead of
            // throwing.
            if (InfoUri?.IndexOf(':') >= 0)
            {
                // Only the part before the first colon is used, e.g. "SYSTEM_TEMPLATE:全国系统模板/报验单"
                // gives "SYSTEM_TEMPLATE". Split always yields at least one element, so the length
                // check always passes.
                var args = InfoUri.Split(":".ToCharArray());
                if (args.Length > 0)
                    return args[0];
            }
            // Returned when InfoUri is null or contains no colon.
            return null;
        }
    }
}
