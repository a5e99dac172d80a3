namespace LANRIVEX.Cell.Models
{
    /// <summary>
    /// 变量信息
    /// </summary>
    public class VarInfo
    {
        /// <summary>
        /// 变量名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 变量类型
        /// </summary>
        public VarType Type { get; set; }
    }
}
