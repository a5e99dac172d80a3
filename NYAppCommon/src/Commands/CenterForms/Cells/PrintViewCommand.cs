using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示打印预览界面
    /// </summary>
    public class PrintViewCommand : Command
    {
        /// <summary>
        /// 获取或设置一个值，如果该值为true表示黑白打印，否则彩色打印
        /// </summary>
        public bool SingleColorPrint { get; set; }
    }
}
