/*
 * Shows a flat list of link nodes as a tree and returns the chosen node. The constructor roots the
 * tree at nodes whose parent id is empty or absent from the list. AddNodes then recurses through
 * children by ParentId, orders siblings by SortNo and preselects the node whose Id equals
 * selectedCode. Submit, run by OK or Enter, stores the chosen node's model and closes with OK.
 */
using BraroRia.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Logging;
using LANRIVEX.Common.WinForm.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NYAppCommon.Forms.CellSetting
{
    /// <summary>
    /// 链接选择对话框：以树显示链接节点，确定后从ReturnSelectNodeSetting读取选中的节点
    /// </summary>
    public partial class LinkSelectDialog : DialogBase
    {
        /// <summary>
        /// 选择方式
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// 只能选择末级节点
            /// </summary>
            SelectLeaf,
        }

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILog _log;
        private Mode _mode;

        /// <summary>
        /// 选中的节点，确定后有效
        /// </summary>
        public LinkNodeModel ReturnSelectNodeSetting { get; private set; }

        public LinkSelectDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, Mode mode, List<LinkNodeModel> links, string selectedCode)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _log = logFactory.Create<LinkSelectDialog>();
            _mode = mode;
            InitializeComponent();
            links = links ?? new List<LinkNodeModel>();
            // 父节点不在列表中的节点作为根节点，同级按SortNo排序
            var ids = new HashSet<string>(links.Select(m => m.Id));
            AddNodes(LinkTreeView.Nodes, links, links.Where(m => string.IsNullOrEmpty(m.ParentId) || !ids.Contains(m.ParentId)), selectedCode);
        }

        private void AddNodes(TreeNodeCollection nodes, List<LinkNodeModel> links, IEnumerable<LinkNodeModel> items, string selectedCode)
        {
            foreach (var item in items.OrderBy(m => m.SortNo))
            {
                TreeNode node = nodes.Add(item.Name);
                node.Tag = item;
                // A node listed as its own parent is not added again under itself.
                AddNodes(node.Nodes, links, links.Where(m => m.ParentId == item.Id && m.Id != item.Id), selectedCode);
                // If several nodes match, the last one added stays selected.
                if (!string.IsNullOrEmpty(selectedCode) && item.Id == selectedCode)
                {
                    LinkTreeView.SelectedNode = node;
                    node.EnsureVisible();
                }
            }
        }

        private void Submit()
        {
            TreeNode node = LinkTreeView.SelectedNode;
            // Rejects no selection, or in SelectLeaf mode a node with children; the dialog stays
            // open.
            if (node == null || (_mode == Mode.SelectLeaf && node.Nodes.Count > 0))
            {
                MessageBox.Show(this, "请选择末级链接", "提示");
                return;
            }
            ReturnSelectNodeSetting = (LinkNodeModel)node.Tag;
            DialogResult = DialogResult.OK;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Submit();
        }

        protected override void EnterHandler()
        {
            Submit();
        }
    }
}
