namespace LANRIVEX.Cell.Models
{
    /// <summary>
    /// 单元格区域
    /// </summary>
    public class CellArea
    {
        /// <summary>
        /// 页
        /// </summary>
        public int Sheet { get; set; }

        /// <summary>
        /// 起始列
        /// </summary>
        public int StartCol { get; set; }

        /// <summary>
        /// 起始行
        /// </summary>
        public int StartRow { get; set; }

        /// <summary>
        /// 结束列
        /// </summary>
        public int EndCol { get; set; }

        /// <summary>
        /// 结束行
        /// </summary>
        public int EndRow { get; set; }

        /// <summary>
        /// 左上角位置
        /// </summary>
        public CellPosition GetFirstPosition()
        {
            return new CellPosition { Sheet = Sheet, Col = StartCol, Row = StartRow };
        }
    }
}
