using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.NetworkVariable.Internal.WindowsForms
{
    class MultiSelectTreeView : TreeView
    {
        /// <summary>
        /// Defualt value of MultiSelect
        /// </summary>
        public static readonly bool DefaultMultipleSelect = false;

        /// <summary>
        /// A list of selected nodes.
        /// </summary>
        protected List<TreeNode> _selectedNodes;

        /// <summary>
        /// The previously selected node.
        /// </summary>
        protected TreeNode _previousSelectedNode;

        /// <summary>
        /// Internal variable that defines if it supports MuiltySelect or not
        /// </summary>
        private bool m_MultilSelect;

        /// <summary>
        /// Constructor for the MultiSelectTreeView class.
        /// </summary>
        public MultiSelectTreeView()
        {
            _selectedNodes = new List<TreeNode>();
            m_MultilSelect = DefaultMultipleSelect;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // TreeView defines TVS_NOTOOLTIPS, but doesn't expose it
                const int TVS_NOTOOLTIPS = 0x80;   // use literal to avoid Reflection
                // The style bit is set or cleared on every read so the native tooltip state always
                // matches ShowNodeToolTips.
                if (!ShowNodeToolTips)
                {
                    cp.Style |= TVS_NOTOOLTIPS;
                }
                else
                {
                    cp.Style &= ~TVS_NOTOOLTIPS;
                }
                return cp;
            }
        }

        /// <summary>
        /// Lets you set the treeview to support Multiselect or not
        /// </summary>
        public bool MultipleSelect
        {
            get { return m_MultilSelect; }
            set { m_MultilSelect = value; }
        }

        /// <summary>
        /// Returns a list of the selected nodes.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get
            {
                return _selectedNodes;
            }
        }
        
        /// <summary>
        /// Fires when the user clicks a different node in the tree view.
        /// This method then decided which nodes to select/unselect.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            
            //Decide if Ctrl Key is being used to select multiple nodes
            bool isCtrl = (this.MultipleSelect && (Control.ModifierKeys == Keys.Control)) ? true : false;
            
            //Decide if Shift Key is being used to select multiple nodes
            bool isShift = (this.MultipleSelect && (Control.ModifierKeys == Keys.Shift)) ? true : false;

            //If you are clicking a node that is already selected. Clear and remove it.
            //This all happens so quick, that the user cant tell anything happen.
            if (isCtrl == true && _selectedNodes.Contains(e.Node))
            {
                // Cancelling stops the native selection from moving to the clicked node, so
                // OnAfterSelect does not run for this click. The node is unpainted before it
                // leaves the list, because RemovePaintFromNodes only resets nodes that are still
                // in the list.
                e.Cancel = true;
                RemovePaintFromNodes();
                _selectedNodes.Remove(e.Node);
                PaintSelectedNodes();
                return;
            }

            //Set the new node. You may not select it if you shift+click
            if (!isShift)
            {
                // The anchor moves on every plain or Ctrl click. A Shift click keeps the old
                // anchor here, so OnAfterSelect can use it as the other end of the range.
                _previousSelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Fires when the user clicks a different node in the tree view.
        /// This method asks the question "Do you want to select that node control+click?" 
        /// If yes, it selects it.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            
            //Decide if Ctrl Key is being used to select multiple nodes
            bool isCtrl = (this.MultipleSelect && (Control.ModifierKeys == Keys.Control)) ? true : false;
            
            //Decide if Shift Key is being used to select multiple nodes
            bool isShift = (this.MultipleSelect && (Control.ModifierKeys == Keys.Shift)) ? true : false;
            if (isCtrl == true)
            {
                // Ctrl-clicking a node the dialog does not accept falls into the removal branch,
                // so the node is never added to the list.
                if (!_selectedNodes.Contains(e.Node) && IsBrowserItemValid(e.Node))
                {
                    _selectedNodes.Add(e.Node);
                }
                else
                {
                    //Remove the node from the list
                    RemovePaintFromNodes();
                    _selectedNodes.Remove(e.Node);
                }
                PaintSelectedNodes();
            }
            else if (isShift == true)
            {
                Queue<TreeNode> nodesTemp = new Queue<TreeNode>();
                TreeNode endNode = _previousSelectedNode;
                TreeNode beginNode = e.Node;
                // A range is walked only when both ends are selectable and share a parent, or are
                // both root nodes. For example, with ends at sibling indexes 5 and 2, nodes 2
                // through 5 are queued.
                if (IsBrowserItemValid(endNode) && IsBrowserItemValid(beginNode) &&
                    ((endNode.Parent == null && beginNode.Parent == null) ||
                     (endNode.Parent != null && endNode.Parent.Nodes.Contains(beginNode))))
                {
                    //This means we are only allowing nodes in the same directory to be selected and they all share teh same parent.
                    //This also means we can compare indexes and do this relatively easily.

                    //Just swap nodes so we can make assumptions about which node is where.
                    int beginIndex = endNode.Index;
                    // Swapping the nodes alone would leave stale indexes, so both indexes are
                    // re-read after the swap. Afterwards endNode holds the lower index and is
                    // where the walk starts; beginNode holds the higher one.
                    int endIndex = beginNode.Index;
                    if (endIndex < beginIndex)
                    {
                        TreeNode tempNode = endNode;
                        endNode = beginNode;
                        beginNode = tempNode;
                        beginIndex = endNode.Index;
                        endIndex = beginNode.Index;
                    }

                    TreeNode curNode = endNode;
                    // The walk runs endIndex - beginIndex + 1 steps along NextNode. Because both
                    // nodes share a parent, it stays among siblings and ends on the node at
                    // endIndex.
                    for (int i = beginIndex; i <= endIndex; i++)
                    {
                        // Siblings in the range are not checked with IsBrowserItemValid, so items
                        // between the two ends are added even if the dialog would reject them on
                        // their own. Nodes already selected are skipped, which keeps the list free
                        // of duplicates.
                        if (!_selectedNodes.Contains(curNode))
                        {
                            nodesTemp.Enqueue(curNode);
                        }
                        curNode = curNode.NextNode;
                    }
                }
                else
                {
                    //Nodes are in two different directories. Since backtracking isn't allowed, we'll just do 
                    //two things. We'll add both nodes, but we won't add the children/nodes in between.
                    if (!_selectedNodes.Contains(endNode) && IsBrowserItemValid(endNode))
                    {
                        nodesTemp.Enqueue(endNode);
                    }
                    if (!_selectedNodes.Contains(beginNode) && IsBrowserItemValid(beginNode))
                    {
                        nodesTemp.Enqueue(beginNode);
                    }
                }
                
                //Add all the new nodes.
                _selectedNodes.AddRange(nodesTemp);

                PaintSelectedNodes();

                //Set the last/previous node that was placed into the selected nodes.
                //This way shift becomes more interesting in that it rotates the starting node
                //for shift selections.
                _previousSelectedNode = e.Node;
            }
            else
            {
                //Clear the memory and array
                if (_selectedNodes != null && _selectedNodes.Count > 0)
                {
                    // Colors are reset while the nodes are still in the list. Clearing the list
                    // first would leave the old nodes highlighted.
                    RemovePaintFromNodes();
                    _selectedNodes.Clear();
                }
                if (IsBrowserItemValid(e.Node))
                {
                    // After a plain click the list holds at most the clicked node, and none if the
                    // dialog does not accept it.
                    _selectedNodes.Add(e.Node);
                }
            }
        }

        /// <summary>
        /// Determines whether a tree node can be selected
        /// </summary>
        private static bool IsBrowserItemValid(TreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            BrowserItem browserItem = node.Tag as BrowserItem;
            // A node whose Tag is not a BrowserItem is passed on as null, and the decision is left
            // to BrowserDialog.IsValidSelection.
            if (BrowserDialog.IsValidSelection(browserItem))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Paints all the selected nodes.
        /// </summary>
        protected void PaintSelectedNodes()
        {
            // Updates are batched so the tree redraws once after all the color changes, not once
            // per node.
            this.BeginUpdate();
            foreach (TreeNode node in _selectedNodes)
            {
                node.BackColor = System.Drawing.SystemColors.Highlight;
                node.ForeColor = System.Drawing.SystemColors.HighlightText;
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Removes painting from all the nodes.
        /// </summary>
        protected void RemovePaintFromNodes()
        {
            this.BeginUpdate();
            foreach (TreeNode node in _selectedNodes)
            {
                node.BackColor = this.BackColor;
                node.ForeColor = this.ForeColor;
            }
            this.EndUpdate();
        }
    }
}
