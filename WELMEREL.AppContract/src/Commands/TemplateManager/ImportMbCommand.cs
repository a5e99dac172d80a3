/*
 * Imports a list of templates and reports how many were imported as an int. Each template is an
 * MbModel with nullable province and profession ids, code, name, version, sort number and file
 * path.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class ImportMbCommand : Command
    {
        public List<MbModel> ImportMbs { get; set; }
        public int ReturnImportedAmount { get; set; }

        /// <summary>
        /// Matches GetDownladedMbCommand.MbModel field for field, so a downloaded list can be
        /// copied into an import one entry at a time. The two classes are still not
        /// interchangeable.
        /// </summary>
        public class MbModel
        {
            /// <summary>
            /// 省份ID
            /// </summary>
            public int? ProvinceId { get; set; }

            /// <summary>
            /// 专业ID
            /// </summary>
            public int? ProfessionId { get; set; }

            /// <summary>
            /// 编码
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// 模板名称
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 版本
            /// </summary>
            public int Version { get; set; }

            /// <summary>
            /// 排序编号
            /// </summary>
            public int SortNo { get; set; }

            /// <summary>
            /// 模板文件路径
            /// </summary>
            public string MbFilePath { get; set; }
        }
    }
}
