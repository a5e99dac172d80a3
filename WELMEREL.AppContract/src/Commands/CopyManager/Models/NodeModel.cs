/*
 * Defines a recursive tree node. Each NodeModel holds a name, a NodeType, two identifier strings
 * and three optional byte payloads. Nodes holds children of the same type, so a tree can nest to
 * any depth.
 */
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.CopyManager.Models
{
    public class NodeModel
    {
        public string Name { get; set; }
        public NodeType NodeType { get; set; }
        public string FbfxId { get; set; }
        public string MbUri { get; set; }
        public byte[] CellContent { get; set; }
        public byte[] BaoCellContent { get; set; }
        public byte[] YuanCellContent { get; set; }
        public List<NodeModel> Nodes { get; set; }
    }
}
