/*
 * Takes no input and returns relations as a string-to-string dictionary.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class QueryRelationsCommand : Command
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        public Dictionary<string, string> ReturnList { get; set; }
    }
}
