/*
 * Holds two lists of texts, one used when a check passes and one used when it does not.
 */
namespace BraroRia.Jians.Jian {
    using System.Collections.Generic;

    internal class CheckTextParameter {
        /// <summary>
        /// 合格时的参数
        /// </summary>
        public List<string> PassTexts { get; set; }


        /// <summary>
        /// 不合格的参数
        /// </summary>
        public List<string> NoPassTexts { get; set; }
    }
}
