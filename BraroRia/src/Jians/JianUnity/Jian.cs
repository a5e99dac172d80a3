namespace BraroRia.Jians.JianUnity {
    using LANRIVEX.Cell.Models;
    using System.Collections.Generic;

    /// <summary>
    /// 检验批（统一模型），由 <see cref="JianUtils.GetJian"/> 从各版本的存储数据读出
    /// </summary>
    internal class Jian {
        /// <summary>
        /// 检验批容量位置
        /// </summary>
        public CellPosition CapacityPosition { get; set; }

        /// <summary>
        /// 检验项目（主控项目、一般项目）
        /// </summary>
        public List<Project> Projects { get; set; }
    }
}
