/*
 * Submits a table for sharing: its name, client-side id, InfoUri and int weight, plus links to
 * temporary cell, xls and jpg files. It defines no result property.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    public class ShareTableCommand : Command
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 客户端的表ID，下次分享时，根据这个值，相同额服务器端有相同的数据
        /// </summary>
        public string ClientTableId { get; set; }

        /// <summary>
        /// 表的InfoURI
        /// </summary>
        public string InfoUri { get; set; }

        /// <summary>
        /// 权重
        /// </summary>
        public int Weight { get; set; }

        /// <summary>
        /// 临时Cell文件
        /// </summary>
        public string TempCellUrl { get; set; }

        /// <summary>
        /// 临时Xls文件
        /// </summary>
        public string TempXlsUrl { get; set; }
        /// <summary>
        /// Each picture link is wrapped in a JpgModel instead of being held as a bare string, so
        /// callers build one JpgModel per picture.
        /// </summary>
        public List<JpgModel> TempJpgUrls { get; set; }

        public class JpgModel
        {
            public string PictureUrl { get; set; }
        }
    }
}
