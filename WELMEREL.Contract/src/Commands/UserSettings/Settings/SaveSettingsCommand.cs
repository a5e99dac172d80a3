/*
 * Batch form of SaveSettingCommand; as a dictionary it cannot hold duplicate keys.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Settings
{
    public class SaveSettingsCommand : Command
    {
        public Dictionary<string, string> Settings { get; set; }
    }
}
