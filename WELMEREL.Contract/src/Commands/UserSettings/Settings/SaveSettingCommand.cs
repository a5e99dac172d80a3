/*
 * One Key and Value pair; SaveSettingsCommand carries many in a dictionary instead.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Settings
{
    /// <summary>
    /// 保存设置
    /// </summary>
    public class SaveSettingCommand : Command
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
