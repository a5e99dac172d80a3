namespace WELMEREL.Contract.Entities.UserTables
{
    /// <summary>
    /// Cell bytes for a Li, keyed by the same Id as that Li.
    /// </summary>
    public class LiCellContent
    {
        /// <summary>
        /// 里ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 单元格内容
        /// </summary>
        public byte[] CellContent { get; set; }
    }
}
