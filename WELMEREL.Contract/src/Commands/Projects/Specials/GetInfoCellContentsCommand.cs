/*
 * Names a project database, with a dictionary from string keys to cell byte arrays as its result
 * slot.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Specials
{
    public class GetInfoCellContentsCommand : Command
    {
        public string DbPath { get; set; }

        public Dictionary<string, byte[]> ReturnContents { get; set; }
    }
}
