using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Formulas
{
    /// <summary>
    /// No explicit values, so All is 0 and the default of an unset field.
    /// </summary>
    public enum RandomFillingRangeType
    {
        /// <summary>
        /// 应用到所有数字类型单元格
        /// </summary>
        All,
        /// <summary>
        /// 应用到当前当前所选区域
        /// </summary>
        SelectedCells,
        /// <summary>
        /// 当前单元格所在区域优先，如果未选择中当前单元格所在区域，则应用到单元格模板所有区域
        /// </summary>
        HasValueCells,
    }
}
