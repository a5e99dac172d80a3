using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示导出Pdf当前标签对话框
    /// </summary>
    public class ShowExportCurrentTabPdfCommand : Command
    {
        /// <summary>
        /// 获取或设置默认名称
        /// </summary>
        public string DefaultName { get; set; }
        /// <summary>
        /// 获取或设置一个值，该值指示是否为单色导出
        /// </summary>
        public bool SingleColor { get; set; }
    }
}
