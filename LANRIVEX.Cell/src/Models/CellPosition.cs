namespace LANRIVEX.Cell.Models
{
    /// <summary>
    /// 单元格位置（列、行从 1 开始，页从 0 开始）
    /// </summary>
    public class CellPosition
    {
        /// <summary>
        /// 列
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 行
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 页
        /// </summary>
        public int Sheet { get; set; }

        /// <summary>
        /// 是否同一位置
        /// </summary>
        public bool EqualPosition(CellPosition position)
        {
            return position != null && position.Col == Col && position.Row == Row && position.Sheet == Sheet;
        }
    }
}
