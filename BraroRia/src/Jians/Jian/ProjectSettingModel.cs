namespace BraroRia.Jians.Jian {
    /// <summary>
    /// One inspection item. VarName is "Name[主控项目]" or "Name[一般项目]", matching IsPrimary.
    /// </summary>
    internal class ProjectSettingModel {
        public string VarName { get; set; }


        /// <summary>
        /// 获取或设置工程名称
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 获取或设置是否为主控项目
        /// </summary>
        public bool IsPrimary { get; set; }


        /// <summary>
        /// 获取或设置工程编号
        /// </summary>
        public string Number { get; set; }


        /// <summary>
        /// 正常抽查参数
        /// </summary>
        public CheckTextParameter CheckTextParameter { get; set; }


        /// <summary>
        /// 随机设置参数
        /// </summary>
        public RandomParameter RandomParameter { get; set; }


        /// <summary>
        /// 抽查的数量的设置参数
        /// </summary>
        public AmountParameter CheckAmountParameter { get; set; }


        /// <summary>
        /// 抽样的数量的设置参数
        /// </summary>
        public AmountParameter SamplingAmountParameter { get; set; }
    }
}
