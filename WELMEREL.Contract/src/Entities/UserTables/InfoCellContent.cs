namespace WELMEREL.Contract.Entities.UserTables
{
    /// <summary>
    /// Cell bytes for an Info, keyed by the same Id as that Info.
    /// </summary>
    public class InfoCellContent
    {
        /// <summary>
        /// 信息ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 单元格内容
        /// </summary>
        public byte[] CellContent { get; set; }
    }
}
