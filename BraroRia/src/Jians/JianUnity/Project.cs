namespace BraroRia.Jians.JianUnity {
    using LANRIVEX.Cell.Models;
    using System.Collections.Generic;
    using RandomParameter = BraroRia.Jians.Jian.RandomParameter;

    /// <summary>
    /// 检验项目；v4 存储的项目也是此类型
    /// </summary>
    internal class Project {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 项目编号
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 是否为主控项目
        /// </summary>
        public bool IsPrimary { get; set; }

        /// <summary>
        /// 总数位置
        /// </summary>
        public CellPosition TotalPosition { get; set; }

        /// <summary>
        /// 最小抽样数量位置
        /// </summary>
        public CellPosition MinCheckAmountPosition { get; set; }

        /// <summary>
        /// 抽查数量位置
        /// </summary>
        public CellPosition CheckAmountPosition { get; set; }

        /// <summary>
        /// 检查记录位置
        /// </summary>
        public CellPosition RecordPosition { get; set; }

        /// <summary>
        /// 检查结果位置
        /// </summary>
        public CellPosition ResultPosition { get; set; }

        /// <summary>
        /// 各部位的总数设置，键为部位（空字符串为未命名部位）
        /// </summary>
        public Dictionary<string, AmountSetting> PartTotalAmountSettings { get; set; }

        /// <summary>
        /// 各部位的抽查数量设置，键为部位（空字符串为未命名部位）
        /// </summary>
        public Dictionary<string, AmountSetting> PartCheckAmountSettings { get; set; }

        /// <summary>
        /// 随机设置
        /// </summary>
        public RandomParameter RandomSetting { get; set; }
    }
}
