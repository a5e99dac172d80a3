namespace WELMEREL.Contract.Entities.Mbs
{
    /// <summary>
    /// 模板信息格子
    /// </summary>
    public class InfoCell
    {
        /// <summary>
        /// Cell bytes for the template whose Id equals InfoId.
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 单元格内容
        /// </summary>
        public byte[] Content { get; set; }
    }
}
