/*
 * Has one output slot, ReturnNodes, a NodeModel list that stays null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.CopyManager
{
    public class GetCopyNodesCommand : Command
    {
        public List<NodeModel> ReturnNodes { get; set; }

    }
}
