using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Cell.Models;
using AxCELL50Lib;

namespace BraroRia.Commands.Jians
{
    /// <summary>
    /// 检验批表格的单元格（容量、抽查数量或检查记录）改变后重新计算
    /// </summary>
    public class JianV4CellChangeCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 改变的单元格位置
        /// </summary>
        public CellPosition ChangePosition { get; set; }

        /// <summary>
        /// 是否生成随机的合格数、合格率
        /// </summary>
        public bool BuildRandom { get; set; }

        /// <summary>
        /// 一般项目的合格率（百分数）
        /// </summary>
        public XFunc<int> GetPassPercentFunc { get; set; }

        /// <summary>
        /// 检查记录格式化内容
        /// </summary>
        public string CheckRecordFormatContent { get; set; }
    }
}
