using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示Excel导入配置窗口
    /// </summary>
    public class ShowImportExcelCommand : Command { }
}
