using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 检查模板是否需要更新的指令
    /// </summary>
    public class CheckNeedUpgradeCommand: Command
    {
        /// <summary>
        /// 返回模板是否需要升级状态信息
        /// 
        /// true=模板需要升级
        /// </summary>
        public bool ReturnNeedStatus { get; set; }
    }
}
