namespace BraroRia.Jians.JianUnity {
    /// <summary>
    /// Which fields count depends on Type; fields that do not apply to the current Type are left
    /// null.
    /// </summary>
    internal class AmountSetting {
        /// <summary>
        /// 数量类型
        /// </summary>
        public AmountSettingType Type { get; set; }

        /// <summary>
        /// 最小数量
        /// 当数量类型为倍率时有效
        /// </summary>
        public double? MinAmount { get; set; }


        /// <summary>
        /// 倍率<see cref="MinAmount"/> 
        /// 当数量类型为倍率时有效
        /// </summary>
        public double? Multiple { get; set; }


        /// <summary>
        /// 数量
        /// 当数量类型为数量时有效
        /// </summary>
        public double? Amount { get; set; }
    }
}
