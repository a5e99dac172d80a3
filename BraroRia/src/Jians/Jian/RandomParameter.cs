namespace BraroRia.Jians.Jian {
    /// <summary>
    /// The four numbers read from a link's RandomNum, in order start;end;min;max.
    /// </summary>
    internal class RandomParameter {
        /// <summary>
        /// 获取或设置随机生成的初始值
        /// </summary>
        public double StartValue { get; set; }


        /// <summary>
        /// 获取或设置随机生成的结束值
        /// </summary>
        public double EndValue { get; set; }


        /// <summary>
        /// 获取或设置随机生成的最小值
        /// </summary>
        public double MinValue { get; set; }


        /// <summary>
        /// 获取或设置随机生成的最大值
        /// </summary>
        public double MaxValue { get; set; }

    }
}
