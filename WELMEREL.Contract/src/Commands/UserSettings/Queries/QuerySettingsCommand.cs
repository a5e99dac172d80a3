/*
 * No input; ReturnData is a string-to-string dictionary that stays null until assigned.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    /// <summary>
    /// 获取配置项目
    /// </summary>
    public class QuerySettingsCommand : Command
    {
        public Dictionary<string, string> ReturnData { get; set; }
    }
}
