/*
 * Command carrying the AxCell control, an AllFill flag, an optional LimitedSheet count, and a
 * delegate that maps a link variable to the first default value in that variable's definition
 * text; a null LimitedSheet means no sheet count is given.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Common
{
    /// <summary>
    /// 用于单元格编辑时填充链接后重新计算
    /// </summary>
    public class FillLinkDefaultContentCommand : Command
    {
        public AxCell Cell { get; set; }
        /// <summary>
        /// 全部填充所有链接的默认值
        /// </summary>
        public bool AllFill { get; set; }

        /// <summary>
        /// 链接生成受限应用的sheet数量
        /// </summary>
        public int? LimitedSheet { get; set; }

        /// <summary>
        /// 根据链接变量，获取对应变量定义文本中的第一个默认值
        /// </summary>
        public XFunc<string, string> GetLinkFirstValueFunc { get; set; }
    }
}
