/*
 * Builds a modal form in which the user picks a network variable location from a tree that fills
 * in as nodes are expanded, or types one by hand. Each tree node keeps its BrowserItem in Tag.
 * Each non-leaf node starts with one untagged placeholder child, which the first expansion
 * replaces with the items that the browser returns. Selecting a variable copies its path into the
 * location box, which SelectedLocation reads once the dialog has closed. Adding a machine opens
 * the nested registration dialog and, on success, reloads the network neighborhood; removing one
 * unregisters it and drops its node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.NetworkVariable.Internal.WindowsForms
{
    /// <summary>
    /// The window of NetworkVariableBrowserDialog: a tree of the local machine and the network neighborhood, browsed
    /// as each node is expanded, with a toolbar to register machines in the neighborhood.
    /// </summary>
    internal class BrowserDialog : Form
    {
        /// <summary>
        /// The placeholder child gets this text but no Tag, and the missing Tag is how
        /// OnBeforeExpand tells it apart from a real node.
        /// </summary>
        private const string PlaceholderNodeText = "...";

        /// <summary>
        /// Every subitem lookup goes through this one instance, which Dispose(bool) disposes
        /// together with the form.
        /// </summary>
        private readonly Browser browser = new Browser();
        private readonly MultiSelectTreeView tree = new MultiSelectTreeView();
        private readonly TextBox locationBox = new TextBox();
        /// <summary>
        /// Kept so that AddMachine can reload it and RemoveMachine can check that a node is its
        /// direct child.
        /// </summary>
        private readonly TreeNode networkNode;

        public BrowserDialog(string selectedLocation)
        {
            Text = NetworkVariableStrings.BrowserDialogTitle;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 440);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(NetworkVariableStrings.ToolBarAddMachine, null, delegate { AddMachine(); });
            toolStrip.Items.Add(NetworkVariableStrings.RemoveMachineString, null, delegate { RemoveMachine(); });
            // RefreshNode ignores a null node, so this button does nothing while no node is
            // selected.
            toolStrip.Items.Add(NetworkVariableStrings.ToolBarRefresh, null, delegate { RefreshNode(tree.SelectedNode); });
            toolStrip.Items.Add(NetworkVariableStrings.ToolBarExpandAll, null, delegate { tree.ExpandAll(); });
            toolStrip.Items.Add(NetworkVariableStrings.ToolBarCollapseAll, null, delegate { tree.CollapseAll(); });

            ContextMenuStrip treeMenu = new ContextMenuStrip();
            treeMenu.Items.Add(NetworkVariableStrings.AddMachineString, null, delegate { AddMachine(); });
            treeMenu.Items.Add(NetworkVariableStrings.RemoveMachineString, null, delegate { RemoveMachine(); });

            tree.Dock = DockStyle.Fill;
            tree.HideSelection = false;
            tree.ContextMenuStrip = treeMenu;
            tree.BeforeExpand += OnBeforeExpand;
            tree.AfterSelect += OnAfterSelect;
            tree.Nodes.Add(CreateNode(BrowserHandle.GetLocalMachine()));
            networkNode = CreateNode(Browser.RemoteRoot);
            // Only the displayed text changes; the Tag still holds Browser.RemoteRoot, so this
            // node is browsed like any other.
            networkNode.Text = NetworkVariableStrings.NetworkNeighborhoodString;
            tree.Nodes.Add(networkNode);

            Label locationLabel = new Label();
            locationLabel.Text = NetworkVariableStrings.LocationString;
            locationLabel.AutoSize = true;
            locationLabel.Location = new Point(8, 12);
            // The starting location is only shown; it is not looked up in the tree, so no node
            // starts out selected.
            locationBox.Text = selectedLocation;
            locationBox.Location = new Point(80, 8);
            locationBox.Width = 330;
            locationBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

            Button okButton = new Button();
            okButton.Text = NetworkVariableStrings.OKButtonString;
            // A button with a DialogResult closes the form with that result without a click
            // handler; AcceptButton and CancelButton bind Enter and Esc to these buttons.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(254, 40);
            okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Button cancelButton = new Button();
            cancelButton.Text = NetworkVariableStrings.CancelButtonString;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(335, 40);
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Panel bottomPanel = new Panel();
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Height = 72;
            bottomPanel.Controls.AddRange(new Control[] { locationLabel, locationBox, okButton, cancelButton });

            // WinForms lays out docked controls in reverse order of addition. The Fill-docked tree
            // is added first, so it is laid out last and takes only the space that the toolbar and
            // the bottom panel leave.
            Controls.Add(tree);
            Controls.Add(toolStrip);
            Controls.Add(bottomPanel);
        }

        /// <summary>
        /// Gets the location in the location box: the path of the selected variable, or what the user typed.
        /// </summary>
        public string SelectedLocation
        {
            // The text is returned whether the dialog was accepted or cancelled, and a typed path
            // is not checked, so the caller must look at the dialog result.
            get { return locationBox.Text; }
        }

        /// <summary>
        /// Only a network variable can be selected.
        /// </summary>
        public static bool IsValidSelection(BrowserItem item)
        {
            // Any other item type, and a node whose Tag holds no BrowserItem, leaves the location
            // box unchanged.
            return item != null && item.ItemType == BrowserItemType.Item;
        }

        private static TreeNode CreateNode(BrowserItem item)
        {
            TreeNode node = new TreeNode(item.Name);
            node.Tag = item;
            if (!item.IsLeaf)
            {
                // Marks the node as expandable; its subitems are browsed when it is first expanded.
                node.Nodes.Add(PlaceholderNodeText);
            }
            return node;
        }

        private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Once the subitems are loaded, every child carries an item, so later expansions skip
            // the load. A node with exactly one real child still has a Tag on that child and is
            // not reloaded.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                LoadSubitems(e.Node);
            }
        }

        private void LoadSubitems(TreeNode node)
        {
            // Clearing first removes the placeholder or the old children. If browsing throws
            // midway, the items already added stay, and a node that ends up with no children shows
            // no expand sign until it is refreshed.
            node.Nodes.Clear();
            try
            {
                foreach (BrowserItem item in browser.GetSubitems((BrowserItem)node.Tag))
                {
                    node.Nodes.Add(CreateNode(item));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RefreshNode(TreeNode node)
        {
            // A placeholder node has no Tag, so selecting one and pressing Refresh does nothing.
            if (node != null && node.Tag != null)
            {
                // Collapsing first and expanding after the reload redraws the node. The
                // BeforeExpand that Expand raises finds tagged children and does not load a second
                // time.
                node.Collapse();
                LoadSubitems(node);
                node.Expand();
            }
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            BrowserItem item = e.Node.Tag as BrowserItem;
            if (IsValidSelection(item))
            {
                locationBox.Text = item.Path;
            }
        }

        private void AddMachine()
        {
            using (RegisterMachineDialog dialog = new RegisterMachineDialog())
            {
                // The result is OK only after Register has succeeded, because no other code sets
                // it to OK.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The reload replaces every child of the neighborhood, so the new machine
                    // appears as a collapsed node with its own placeholder.
                    RefreshNode(networkNode);
                }
            }
        }

        /// <summary>
        /// Unregisters the selected machine of the network neighborhood.
        /// </summary>
        private void RemoveMachine()
        {
            TreeNode node = tree.SelectedNode;
            BrowserItem item = node == null ? null : node.Tag as BrowserItem;
            // Local items, and items below a machine, fail this test and are ignored without any
            // message.
            if (item != null && item.IsRegistered && node.Parent == networkNode)
            {
                try
                {
                    BrowserHandle.UnregisterMachine(item.Name);
                    // The node is removed only once UnregisterMachine has returned; if the call
                    // throws, the tree stays as it was and the message is shown.
                    node.Remove();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The browser is disposed only on an explicit Dispose, not on the finalizer path.
                browser.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks for a machine name and registers it in the network neighborhood; a failure is shown as the status and
        /// the dialog stays open.
        /// </summary>
        private sealed class RegisterMachineDialog : Form
        {
            private readonly TextBox machineBox = new TextBox();
            private readonly Label statusLabel = new Label();

            public RegisterMachineDialog()
            {
                Text = NetworkVariableStrings.RegisterMachineDialogTitle;
                StartPosition = FormStartPosition.CenterParent;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                ClientSize = new Size(340, 100);
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;

                machineBox.Location = new Point(8, 8);
                machineBox.Width = 324;
                statusLabel.Text = NetworkVariableStrings.RegisterMachineLabel;
                statusLabel.Location = new Point(8, 36);
                statusLabel.Size = new Size(324, 28);

                Button okButton = new Button();
                okButton.Text = NetworkVariableStrings.OKButtonString;
                okButton.Location = new Point(176, 68);
                // The OK button has no DialogResult of its own, so a click or Enter runs Register,
                // and the dialog closes only when Register sets OK.
                okButton.Click += delegate { Register(); };
                Button cancelButton = new Button();
                cancelButton.Text = NetworkVariableStrings.CancelButtonString;
                cancelButton.DialogResult = DialogResult.Cancel;
                cancelButton.Location = new Point(257, 68);
                AcceptButton = okButton;
                CancelButton = cancelButton;

                Controls.AddRange(new Control[] { machineBox, statusLabel, okButton, cancelButton });
            }

            private void Register()
            {
                try
                {
                    // Surrounding whitespace is trimmed, but an empty name is passed on unchanged,
                    // and any exception the call throws becomes the status text.
                    BrowserHandle.RegisterMachine(machineBox.Text.Trim());
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // Each failure rebuilds the text from the base prompt, so earlier messages do
                    // not pile up in the label.
                    statusLabel.Text = NetworkVariableStrings.RegisterMachineLabel + " " + ex.Message;
                }
            }
        }
    }
}
