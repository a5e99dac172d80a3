/*
 * Carries a list of NodeModel trees and an XAction callback in CutAction. Each property is null
 * until it is assigned.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.CopyManager
{
    public class CopyNodeCommand : Command
    {
        public List<NodeModel> Nodes { get; set; }
        public XAction CutAction { get; set; }
    }
}
