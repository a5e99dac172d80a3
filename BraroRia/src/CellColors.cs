using System.Drawing;

namespace BraroRia
{
    /// <summary>
    /// Several of these colours share the same RGB value (254,245,241 and 165,203,247), so a cell
    /// cannot be told apart by its background colour alone among those groups.
    /// </summary>
    public class CellColors
    {
        /// <summary>
        /// 白色蓝(非空表白色
        /// </summary>
        public static readonly Color DefaultBackgroundColor = Color.White;
        /// <summary>
        /// 多个品定的指标指标选项
        /// </summary>
        public static readonly Color MultiplePingdingCellBackgroundColor = Color.FromArgb(103, 203, 51);
        /// <summary>
        /// 单个品定的指标选项
        /// </summary>
        public static readonly Color SinglePingDingBackgroundColor = Color.FromArgb(204, 255, 255);
        /// <summary>
        /// 检验批用的容量
        /// </summary>
        public static readonly Color JianCapacityBackgroundColor = Color.FromArgb(165, 203, 247);
        /// <summary>
        /// 检验批
        /// </summary>
        public static readonly Color JianProjectBackgroundColor = Color.FromArgb(254, 245, 241);
        /// <summary>
        /// 特殊
        /// </summary>
        public static readonly Color SpecialBackgroundColor = Color.FromArgb(254, 245, 241); 
        /// <summary>
        /// 区域链接
        /// </summary>
        public static readonly Color AreaLinkBackgroundColor = Color.FromArgb(254, 245, 241);
        /// <summary>
        /// 公式链接
        /// </summary>
        public static readonly Color FormulaLinkBackgroundColor = Color.FromArgb(254, 245, 241);
        /// <summary>
        /// 选项(非指标)
        /// </summary>
        public static readonly Color PingDingBackgroundColor = Color.FromArgb(255, 200, 150);

        /// <summary>
        /// 默认的背景颜色
        /// </summary>
        public static readonly Color OtherDefaultBackgroundColor = Color.FromArgb(165, 203, 247);
        /// <summary>
        /// 表格中单元格的背景色
        /// </summary>
        public static readonly Color TagColor = Color.FromArgb(165, 203, 247);
        /// <summary>
        /// 表格中单元格的背景色
        /// </summary>
        public static readonly Color SignatureColor = Color.FromArgb(231, 233, 255);
    }
}
