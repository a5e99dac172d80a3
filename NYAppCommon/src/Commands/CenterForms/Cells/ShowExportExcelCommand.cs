using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示导出Excel对话框
    /// </summary>
    public class ShowExportExcelCommand : Command
    {
        /// <summary>
        /// 获取或设置默认名称
        /// </summary>
        public string DefaultName { get; set; }
    }
}
