/*
 * Takes no input and returns one string, the path of a template database file.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class GetSystemTemplateDbFilePathCommand : Command
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        public string ReturnDbFilePath { get; set; }
    }
}
