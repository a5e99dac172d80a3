using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 显示模板管理器
    /// </summary>
    public class ShowTemplateManagerCommand : Command
    {
    }
}
