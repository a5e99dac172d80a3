using System.Drawing;

namespace NYAppCommon.Models
{
    /// <summary>
    /// 窗口位置和大小，用于切换表格后在原处重新打开设置窗口
    /// </summary>
    public class FormSizeModel
    {
        /// <summary>
        /// 窗口位置
        /// </summary>
        public Point Location { get; set; }

        /// <summary>
        /// 窗口大小
        /// </summary>
        public Size Size { get; set; }
    }
}
