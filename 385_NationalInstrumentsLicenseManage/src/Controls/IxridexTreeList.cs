using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Tree List control that forwards important properties of the underlying <see cref="TreeList"/> class.
    /// </summary>
    [ToolboxItem(true)]
    public sealed class IxridexTreeList : TreeList, ICustomLocalizationProvider
    {
        /// <summary>
        /// Icon index to indicate that there should not be a node image.
        /// </summary>
        /// <remarks>
        /// You want to set an image index to indicate that there shouldn't be a node image.
        /// This is a bit unintuitive, but, it ensures the rest of the nodes get the images based on their level.
        /// Setting <c>NodeCellStyle.Image</c> to null will cause all images to not be diplayed.
        /// However, we want to display images for all nodes not in the first level.
        /// So, we set <see cref="ImageIndexNoImage"/> as the image of the nodes in the first level, and the
        /// rest of the nodes correctly fall back on their level as their base to grab the images off.
        /// </remarks>
        public const int ImageIndexNoImage = -10000;

        /// <summary>
        /// The default field name to get an entry's priority value from the data source.
        /// </summary>
        private const string DefaultKeyFieldName = "Id";

        /// <summary>
        /// The default field name to get an entry's parent priority from the data source.
        /// </summary>
        private const string DefaultParentFieldName = "ParentId";

        /// <summary>
        /// The value for the root entry.
        /// </summary>
        private const object DefaultRootValue = null;

        /// <summary>
        /// 20px row height for better clarity when using status images.
        /// </summary>
        private const int DefaultRowHeight = 20;

        /// <summary>
        /// The default show button behavior.
        /// </summary>
        private const ShowButtonModeEnum DefaultShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;

        /// <summary>
        /// Used to track the state of the FindFilter each time SetFindFilterValue is
        /// called.  This way we can determine whether to restore the expansion state
        /// or not.
        /// </summary>
        private bool previousFindFilterActive;

        /// <summary>
        /// Used to track the hover icon
        /// </summary>
        private ColumnIconInfo customIconInfo;

        /// <summary>
        /// Flag used to indicate that we are processing a call to RaiseFilterNodeEvent
        /// so that our CustomGetNodeValue implementation can return a non-HTML value.  Returning
        /// HTML can cause FilterNodeOnFilterCriteria to fail in some circumstances.
        /// </summary>
        private bool isCurrentlyProcessingFilter;

        /// <summary>
        /// Used to cache expanded nodes and restore the state when filter settings are changed
        /// </summary>
        private readonly HashSet<TreeListNode> expandedNodeCache = new HashSet<TreeListNode>();

        /// <summary>
        /// Initializes a new instance of the <see cref="IxridexTreeList"/> class.
        /// </summary>
        public IxridexTreeList()
            : base()
        {
            // Each default set here matches the DefaultValue attribute on the property it assigns,
            // so the designer serializes only values that differ from these.
            this.KeyFieldName = IxridexTreeList.DefaultKeyFieldName;
            this.ParentFieldName = IxridexTreeList.DefaultParentFieldName;
            // A null RootValue makes entries whose ParentId is null the top-level nodes.
            this.RootValue = IxridexTreeList.DefaultRootValue;
            this.RowHeight = IxridexTreeList.DefaultRowHeight;
            this.ShowButtonMode = IxridexTreeList.DefaultShowButtonMode;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="FieldName"/> property of the KeyInfo of the tree list.
        /// </summary>
        [DefaultValue(IxridexTreeList.DefaultKeyFieldName)]
        public new string KeyFieldName
        {
            get
            {
                return base.KeyFieldName;
            }

            set
            {
                base.KeyFieldName = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="FieldName"/> property of the ParentInfo of the tree list.
        /// </summary>
        [DefaultValue(IxridexTreeList.DefaultParentFieldName)]
        public new string ParentFieldName
        {
            get
            {
                return base.ParentFieldName;
            }

            set
            {
                base.ParentFieldName = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for a root element of the tree list's data source.
        /// </summary>
        [DefaultValue(IxridexTreeList.DefaultRootValue)]
        public new object RootValue
        {
            get
            {
                return base.RootValue;
            }

            set
            {
                base.RootValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the default height of tree list rows.
        /// </summary>
        [DefaultValue(IxridexTreeList.DefaultRowHeight)]
        public new int RowHeight
        {
            get
            {
                return base.RowHeight;
            }

            set
            {
                base.RowHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines when the buttons of in-place editors are displayed.
        /// </summary>
        [DefaultValue(IxridexTreeList.DefaultShowButtonMode)]
        public new ShowButtonModeEnum ShowButtonMode
        {
            get
            {
                return base.ShowButtonMode;
            }

            set
            {
                base.ShowButtonMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of tree levels (from the root level) in which node images should be absent.
        /// </summary>
        [DefaultValue(0)]
        [Description("The number of tree levels (from the root level) in which node images should be absent")]
        public int LevelsWithoutImages { get; set; }

        /// <summary>
        /// Gets or sets the data source that the control's nodes are bound to. The property settings must implement the <see cref="IList"/> or <see cref="IListSource"/> interface.
        /// </summary>
        public new object DataSource
        {
            get
            {
                return base.DataSource;
            }

            set
            {
                // Assigning the data source rebuilds the nodes, so icon rectangles and the hover
                // node cached for the old nodes no longer match anything and the column's
                // MinWidth, grown to fit old text, is reset.
                base.DataSource = value;
                if (this.customIconInfo != null)
                {
                    this.customIconInfo.DataChangedReset();
                }
            }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Localizes the Header of the columns.
        /// </summary>
        public void Localize()
        {
            // Only columns that implement ILocalizable get a new caption; other columns keep
            // whatever caption they already have.
            foreach (TreeListColumn column in this.Columns.OfType<ILocalizable>().Cast<TreeListColumn>())
            {
                column.Caption = Localizer.GetString(((ILocalizable)column).ResourceLookupString);
            }
        }

        /// <summary>
        /// Configures the specified column for to have an icon image that may be displayed upon the cell editor
        /// for all nodes in the tree that meet the required criteria.
        /// </summary>
        /// <param name="column">The column to configure.  This column may not be configured to have a cell editor.</param>
        /// <param name="alignRight">Whether or not the image should be aligned to the right or just after the text.</param>
        /// <param name="shouldShowIcon">The function that determines whether or not to show the image on a node.</param>
        /// <param name="iconNormal">The icon to display under standard conditions.</param>
        /// <param name="iconHover">The icon to display when the mouse is hovering over the image.</param>
        /// <param name="clickHandler">The click event that should be fired when the icon is clicked.</param>
        public void ConfigureColumnIcon(
            IxridexTreeListColumn column,
            bool alignRight,
            Func<TreeListNode, bool> shouldShowIcon,
            Image iconNormal,
            Image iconHover,
            Action<TreeListNode> clickHandler)
        {
            // A second call replaces the first configuration, and the column MinWidth saved by the
            // new ColumnIconInfo may already be one that the old icon grew.
            Logger.AssertNull(this.customIconInfo, "Should only configure the custom column icon once per tree");
            this.customIconInfo = new ColumnIconInfo(column, alignRight, shouldShowIcon, iconNormal, iconHover, clickHandler);
        }

        /// <summary>
        /// Sets the text to filter the tree by.
        /// </summary>
        /// <param name="findValue">A text pattern to filter the tree by.</param>
        public void SetFindFilterValue(string findValue)
        {
            // The value is wrapped in double quotes after stripping any embedded quotes, so the
            // find panel treats it as one phrase; for example, say "a" b becomes "say a b". Null
            // or empty clears the filter.
            this.ApplyFindFilter(!string.IsNullOrEmpty(findValue) ? StringUtils.FormatInternal("\"{0}\"", findValue.Replace("\"", string.Empty)) : string.Empty);

            // Unscroll the tree so that we don't see the nodes scrolled off to the right.
            this.TopVisibleNodePixel = 0;
        }

        /// <summary>
        /// Filters tree nodes by the current filter criteria.
        /// </summary>
        public override void FilterNodes()
        {
            // If we are about to start filtering...
            if (!this.previousFindFilterActive && this.IsFindFilterActive)
            {
                // Cache the expanded nodes
                var expandedNodesOperation = new GetExpandedNodesOperation(this.expandedNodeCache);
                // The snapshot is taken before base.FilterNodes runs, because RaiseFilterNodeEvent
                // expands every node it keeps visible and would otherwise overwrite the state to
                // be restored.
                this.NodesIterator.DoOperation(expandedNodesOperation);
            }

            base.FilterNodes();

            // If we just finished filtering...
            if (this.previousFindFilterActive && !this.IsFindFilterActive)
            {
                // Restore the cached expanded nodes
                var expandedNodesOperation = new SetExpandedNodesOperation(this.expandedNodeCache);
                // Every node is set expanded or collapsed from the snapshot, so nodes opened only
                // because they matched the search are collapsed again.
                this.NodesIterator.DoOperation(expandedNodesOperation);
            }

            // This runs after both checks so the next call compares against the state that this
            // pass produced; changing search text while a filter is already active neither
            // recaches nor restores.
            this.previousFindFilterActive = this.IsFindFilterActive;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Draws the configured column icon next to the cell text of the nodes that should show it.
        /// </summary>
        /// <param name="e">Event arguments for node display values. </param>
        protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            base.RaiseCustomDrawNodeCell(e);

            // Only cells of the configured column on nodes that pass ShouldShowIcon are custom
            // drawn; all other cells keep the default drawing.
            if (this.customIconInfo != null && object.ReferenceEquals(e.Column, this.customIconInfo.Column) && this.customIconInfo.ShouldShowIcon(e.Node))
            {
                // Figure out which icon we want to display
                Image icon = object.ReferenceEquals(e.Node, this.customIconInfo.CurrentIconHoverNode) ? this.customIconInfo.IconHover : this.customIconInfo.IconNormal;

                // Adjust the boundaries to ensure the icon is the right size
                Rectangle bounds = e.Bounds;
                Rectangle textBounds = e.EditViewInfo.GetTextBounds();
                // The text width is measured separately from textBounds, because textBounds spans
                // the whole text area and a left-aligned icon must sit just past the last
                // character.
                int textWidth = StringPainter.Default.Calculate(e.Graphics, e.Appearance, e.CellText, 0).Bounds.Width;

                // Determine the location to draw the icon
                int dx = this.customIconInfo.IconAlignRight ? textBounds.Right - icon.Width : textBounds.Left + textWidth + (int)ColumnIconInfo.TextToIconSpacing;
                int dy = textBounds.Top + ((textBounds.Height - icon.Height) / 2);

                // Generate our icon rectangle
                Rectangle iconBounds = new Rectangle(new Point(dx, dy), icon.Size);

                // Hold on to the coordinates of this icon
                this.customIconInfo.IconCoordinatesLookup[e.Node] = iconBounds;

                if (!this.customIconInfo.Column.OptionsColumn.FixedWidth)
                {
                    // Adjust the column width to ensure that all of this text and the icon won't ever be cut off.
                    // It is possible for this to be called repeatedly to resize a column larger and larger everytime the
                    // mouse changes between Node A and Node B.  The reason is: if the tree column is bigger than necessary,
                    // the leftOverSpaceOnLeftOfText and the leftOverSpaceOnRight will account for the full text and icon width, so
                    // the column will be sized bigger when we need the MinWidth to ensure layout doesn't hide the text or icon
                    // when the mouse hovers over an icon's surface.
                    int leftOverSpaceOnLeftOfText = textBounds.Left - bounds.Left;
                    int leftOverSpaceOnRight = bounds.Right - textBounds.Right;
                    // For example, 20 px left margin, 40 px text, 4 px spacing, 16 px icon and 5
                    // px right margin give a MinWidth of 85.
                    int newMinWidth = leftOverSpaceOnLeftOfText + textWidth + (int)ColumnIconInfo.TextToIconSpacing + icon.Width + leftOverSpaceOnRight;
                    // Math.Max means MinWidth only grows here; it shrinks back only in
                    // DataChangedReset.
                    this.customIconInfo.Column.MinWidth = Math.Max(this.customIconInfo.Column.MinWidth, newMinWidth);
                }

                // Draw the base text
                e.DefaultDraw();

                // Draw the image on top of the surface
                e.Graphics.DrawImage(icon, iconBounds);

                // Handled stops the default painter from drawing the cell a second time over the
                // icon.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Raises the <see cref="TreeList.GetNodeDisplayValue"/> event. <see cref="IxridexTreeList"/> overrides this method, but still calls the base implementation.
        /// </summary>
        /// <param name="e"> The event data. </param>
        protected override void RaiseGetNodeDisplayValue(GetNodeDisplayValueEventArgs e)
        {
            // IMPORTANT: Assigning HTML to e.Value is conditional because:
            //  1. Assigning HTML to e.Value when the text was edited causes an XtraTreeList edit handling P/Invoke to
            //      close the edit control even though the edit was successful
            //  2. Assigning HTML to e.Value when the text was not edited causes the text to erroneously be considered edited,
            //      resulting in the same P/Invoke call and close of the edit control
            base.RaiseGetNodeDisplayValue(e);

            var newValue = e.Value as string;
            // Highlighting is done only for values that already contain formatting, because those
            // cells use the HTML repository item and will render the added backcolor tag.
            if (!string.IsNullOrEmpty(newValue) && !StringPainter.Default.IsSimpleString(newValue))
            {
                var findMatchedText = this.GetFindMatchedText(e.Column, newValue);
                if (!string.IsNullOrEmpty(findMatchedText))
                {
                    // The lookarounds keep the match outside tag markup, so text inside a tag such
                    // as a color name is never wrapped.
                    var regexPattern = StringUtils.FormatInternal(@"(?!<<[^>]*)(?<FirstMatch>{0})(?![^<]*>)", Regex.Escape(findMatchedText));
                    // The highlight color comes from the current skin's search-highlight
                    // appearance, written as hex ARGB inside a backcolor tag.
                    var newText = Localizer.Format(@"<backcolor=#{0:x}>${{FirstMatch}}</backcolor>", DevExpress.LookAndFeel.LookAndFeelHelper.GetHighlightSearchAppearance(DevExpress.LookAndFeel.UserLookAndFeel.Default, true).BackColor.ToArgb());
                    // The replacement count of one highlights only the first case-insensitive
                    // match in the cell.
                    e.Value = new Regex(regexPattern, RegexOptions.IgnoreCase).Replace(newValue, newText, 1);
                }
            }
        }

        /// <summary>
        /// Handles the mouse move event to show the icon as the hover image when the mouse hovers over it.
        /// </summary>
        /// <param name="e">The mouse event handler.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.customIconInfo != null)
            {
                var lastHoveredNode = this.customIconInfo.CurrentIconHoverNode;
                var currentHoveredNode = this.CalcHitInfo(e.Location).Node;
                // GetValueOrDefault yields an empty Rectangle for nodes never drawn with the icon,
                // and an empty rectangle contains no point, so those nodes count as not hovered.
                if (currentHoveredNode != null && TypeUtils.GetValueOrDefault(this.customIconInfo.IconCoordinatesLookup, currentHoveredNode).Contains(e.Location))
                {
                    // Hovering over the icon, redraw the icon
                    this.customIconInfo.CurrentIconHoverNode = currentHoveredNode;
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    // Hover finished, redraw the icon as normal
                    this.customIconInfo.CurrentIconHoverNode = null;
                    // The cursor is reset only when it is the Hand this code set, leaving other
                    // cursors chosen elsewhere untouched.
                    if (lastHoveredNode != null && this.Cursor == Cursors.Hand)
                    {
                        this.Cursor = Cursors.Default;
                    }
                }

                // Both the old and new nodes are repainted so the hover icon moves; RefreshNode is
                // given null when no node was hovered.
                this.RefreshNode(lastHoveredNode);
                this.RefreshNode(currentHoveredNode);
            }
        }

        /// <summary>
        /// Handles the mouse leave event to ensure custom hover icon states don't persist when the mouse leaves the tree altogether.
        /// </summary>
        /// <param name="e">The mouse leave event.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.customIconInfo != null)
            {
                this.customIconInfo.CurrentIconHoverNode = null;
                this.Cursor = Cursors.Default;
                // The whole control is refreshed because the node that showed the hover icon is no
                // longer tracked after the line above.
                this.Refresh();
            }
        }

        /// <summary>
        /// Handles the mouse down event to pass mouse up events to click handler if the mouse down
        /// event was on a custom icon.
        /// </summary>
        /// <param name="e">The mouse event.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.customIconInfo != null)
            {
                var hitNode = this.CalcHitInfo(e.Location).Node;
                if (hitNode != null && TypeUtils.GetValueOrDefault(this.customIconInfo.IconCoordinatesLookup, hitNode).Contains(e.Location))
                {
                    // Returning without calling the base keeps the click on the icon from also
                    // focusing or selecting the node.
                    this.customIconInfo.ClickHandler(hitNode);
                    return;
                }
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the <see cref="TreeList.SelectionChanged"/> event.
        /// </summary>
        protected override void RaiseSelectionChanged()
        {
            // Keep only the focused node selected.
            base.RaiseSelectionChanged();

            // MultiSelect is turned on in the selection options, but any multi-node selection is
            // reduced here to the focused node alone.
            if (this.Selection.Count > 1)
            {
                this.Selection.Clear();
                this.Selection.Add(this.FocusedNode);
            }
        }

        /// <summary>
        /// Raises the <see cref="TreeList.CustomDrawColumnHeader"/> event. <see cref="IxridexTreeList"/> overrides this method, but still calls the base implementation.
        /// </summary>
        /// <param name="e"> The event data. </param>
        protected override void RaiseCustomDrawColumnHeader(CustomDrawColumnHeaderEventArgs e)
        {
            // The state is forced before the base call so handlers and the default painter both
            // see the header as not pressed.
            e.ObjectArgs.State = ObjectState.Normal;      // disable pressed state on column headers since they can't be pressed
            base.RaiseCustomDrawColumnHeader(e);
        }

        /// <summary>
        /// Raises the <see cref="TreeList.GetCustomNodeCellStyle" /> event. <see cref="IxridexTreeList" /> overrides this method,
        /// but still calls the base implementation.
        /// </summary>
        /// <param name="e"> The event data. </param>
        /// <returns>The appearance object that specifies the appearance settings for the Node cell</returns>
        /// <remarks>By default, the row takes on the skin of the Grid's Group row.</remarks>
        protected override AppearanceObject RaiseGetCustomNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
        {
            // If this is a collapsible node...
            if (e.Node.Level == 0)
            {
                // ...set the node appearance to that of a collapsible (grouping) row
                var currentBackColor = e.Appearance.BackColor;
                e.Appearance.Assign(GridSkins.GetSkin(this.LookAndFeel)[GridSkins.SkinGridGroupRow].GetAppearanceDefault());

                // If it's selected...
                if (e.Node.Selected)
                {
                    // ...make sure the default back color is used
                    e.Appearance.BackColor = currentBackColor;
                }
            }

            return base.RaiseGetCustomNodeCellStyle(e);
        }

        /// <summary>
        /// Raises the <see cref="TreeList.CustomNodeCellEdit"/> event. <see cref="IxridexTreeList" /> overrides this method, but still calls the base implementation.
        /// </summary>
        /// <param name="e"> The event data. </param>
        /// <param name="item"> The default item in the cell. </param>
        protected override void RaiseGetCustomNodeCellEdit(GetCustomNodeCellEditEventArgs e, ref DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            base.RaiseGetCustomNodeCellEdit(e, ref item);

            // Only string columns without an explicit editor are switched, leaving columns with
            // their own editor unchanged.
            if (e.Column.ColumnType == typeof(string) && e.Column.ColumnEdit == null)
            {
                var value = e.Node[e.Column] as string;
                if (!StringPainter.Default.IsSimpleString(value))
                {
                    // Here we check to see if the string has some kind of format, and, if it does,
                    // we enable the HTML repository for the cell.  We enable it for the entire
                    // column because functionally that's what we need, and if we dynamically
                    // enable the HTML for single cells within the column it can cause column auto-sizing
                    // to provide false data.  Also, performance-wise this should be faster in the case
                    // where there are lots of entries with the format since XtraTreeList won't need to
                    // recreate individual editors for each cell.
                    item = ControlUtils.HtmlRepositoryItem;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="TreeList.FilterNodeEvent" /> event. <see cref="IxridexTreeList" /> overrides this method, but
        /// still calls the base implementation.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void RaiseFilterNodeEvent(FilterNodeEventArgs e)
        {
            // The flag must be set before FilterNodeOnFilterCriteria runs, since GetNodeValue
            // reads it to strip formatting; finally clears it even if matching throws.
            this.isCurrentlyProcessingFilter = true;
            try
            {
                // A node stays visible if it matches, if any ancestor matches so whole matched
                // subtrees show, or if any descendant matches so the path down to a match shows.
                if (this.FilterNodeOnFilterCriteria(e.Node) || this.AncestorMatchesFilter(e.Node) || this.DescendantMatchesFilter(e.Node))
                {
                    e.Node.Visible = true;
                    // Matching nodes are expanded so nested matches are visible; FilterNodes
                    // restores the prior expansion once the filter ends.
                    e.Node.Expanded = true;
                    e.Handled = true;
                }
            }
            finally
            {
                this.isCurrentlyProcessingFilter = false;
            }

            // The base call still runs, so subscribers to FilterNode can still handle nodes that
            // were not kept here.
            base.RaiseFilterNodeEvent(e);
        }

        /// <summary>
        /// Gets the value from the specified node for the specified column.  While filtering, string
        /// values are returned with their formatting removed.
        /// </summary>
        /// <param name="node">The node</param>
        /// <param name="columnId">The column</param>
        /// <returns>The node's value, without formatting while the nodes are being filtered.</returns>
        protected override object GetNodeValue(TreeListNode node, object columnId)
        {
            var value = base.GetNodeValue(node, columnId);

            // When we're filtering the nodes, we need to return the value without HTML
            // because if we return HTML then it can cause false results in the
            // FilterNodeOnFilterCriteria call (which can make it not show nodes that
            // should be shown).
            if (this.isCurrentlyProcessingFilter && value is string)
            {
                value = StringPainter.Default.RemoveFormat(value as string);
            }

            return value;
        }

        /// <summary>
        /// Overridden to IxridexTreeListColumn
        /// </summary>
        /// <returns> The <see cref="IxridexTreeListColumn"/>. </returns>
        protected override TreeListColumnCollection CreateColumns()
        {
            return new IxridexTreeListColumn.IxridexTreeListColumnCollection(this);
        }

        /// <summary>
        /// Overrides the original method to create the IxridexTreeList-specific TreeListViewInfo. Returns the newly created instance of TreeListViewInfo.
        /// </summary>
        /// <returns> The newly created instance of TreeListViewInfo. </returns>
        protected override TreeListViewInfo CreateViewInfo()
        {
            return new IxridexTreeListViewInfo(this);
        }

        /// <summary>
        /// Creates a new instance of the TreeListOptionsBehavior class with an optional owner.
        /// </summary>
        /// <returns> The new instance of IxridexTreeListOptionsBehavior. </returns>
        protected override TreeListOptionsBehavior CreateOptionsBehavior()
        {
            return new IxridexTreeListOptionsBehavior(this);
        }

        /// <summary>
        /// Overrides the original method, creates a new instance of the TreeListOptionsMenu class. Returns the IxridexTreeListOptionsMenu.
        /// </summary>
        /// <returns> The IxridexTreeListOptionsMenu. </returns>
        protected override TreeListOptionsMenu CreateOptionsMenu()
        {
            return new IxridexTreeListOptionsMenu();
        }

        /// <summary>
        /// Overrides the original method, creates a new instance of the TreeListOptionsSelection class. Returns the IxridexTreeListOptionsSelection.
        /// </summary>
        /// <returns> The IxridexTreeListOptionsSelection. </returns>
        protected override TreeListOptionsSelection CreateOptionsSelection()
        {
            return new IxridexTreeListOptionsSelection();
        }

        /// <summary>
        /// Overrides the original method, creates a new instance of the TreeListOptionsView class. Returns the IxridexTreeListOptionsView.
        /// </summary>
        /// <returns> The IxridexTreeListOptionsView. </returns>
        protected override TreeListOptionsView CreateOptionsView()
        {
            return new IxridexTreeListOptionsView();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Checks whether the specified node's ancestors match the filter.
        /// </summary>
        /// <param name="node">The node whose ancestors to check for matching.</param>
        /// <returns>True if any of the specified node's ancestors match the filter; otherwise false</returns>
        private bool AncestorMatchesFilter(TreeListNode node)
        {
            var parentNode = node.ParentNode;
            if (parentNode != null)
            {
                if (this.FilterNodeOnFilterCriteria(parentNode) || this.AncestorMatchesFilter(parentNode))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether any of the specified node's descendants match the filter.
        /// </summary>
        /// <param name="parentNode">The node whose descendants to check for matching.</param>
        /// <returns>True if any of the specified node's descendants match the filter; otherwise false</returns>
        private bool DescendantMatchesFilter(TreeListNode parentNode)
        {
            // The search goes through the whole subtree, so each node costs time proportional to
            // its descendants, and roots of large trees are searched repeatedly.
            foreach (TreeListNode node in parentNode.Nodes)
            {
                if (this.FilterNodeOnFilterCriteria(node) || this.DescendantMatchesFilter(node))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Private Methods

        /// <summary>
        /// Custom View Info class to remove indexes of the level without images.
        /// </summary>
        internal class IxridexTreeListViewInfo : TreeListViewInfo
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="IxridexTreeListViewInfo"/> class.
            /// </summary>
            /// <param name="treeList">The owner</param>
            public IxridexTreeListViewInfo(IxridexTreeList treeList)
                : base(treeList)
            {
            }

            /// <summary>
            /// Gets the tree list associated with this view.
            /// </summary>
            public new IxridexTreeList TreeList
            {
                get
                {
                    return base.TreeList as IxridexTreeList;
                }
            }

            /// <summary>
            /// See original documentation.
            /// </summary>
            protected override void CalcSelectImage(RowInfo ri)
            {
                base.CalcSelectImage(ri);
                // Nodes at levels below LevelsWithoutImages get no select image area; with a value
                // of 1 only root nodes lose it.
                if (ri.Node.Level < this.TreeList.LevelsWithoutImages)
                {
                    ri.SelectImageBounds = Rectangle.Empty;
                }
            }

            /// <summary>
            /// Overrides the original method to hide images as required.
            /// </summary>
            /// <param name="node"> The tree list node. </param>
            /// <param name="top"> The node's top. </param>
            /// <returns> The point to draw an image at. </returns>
            protected override Point GetDataBoundsLocation(TreeListNode node, int top)
            {
                var answer = base.GetDataBoundsLocation(node, top);
                if (node.Level < this.TreeList.LevelsWithoutImages)
                {
                    // The data area is shifted left by one image width to take back the space left
                    // empty by CalcSelectImage for the same levels.
                    answer.X -= this.RC.SelectImageSize.Width;
                }

                return answer;
            }
        }

        /// <summary>
        /// The behavior options of the <see cref="IxridexTreeList"/>.
        /// </summary>
        internal class IxridexTreeListOptionsBehavior : TreeListOptionsBehavior
        {
            private const DefaultBoolean DefaultAllowPixelScrolling = DefaultBoolean.True;

            private const bool DefaultCopyToClipboardWithColumnHeaders = false;
            private const bool DefaultEditable = false;
            private const bool DefaultEnableFiltering = true;

            /// <summary>
            /// Initializes a new instance of the IxridexTreeListOptionsBehavior class with the specified owner.
            /// </summary>
            /// <param name="treeList">The owner of the object.</param>
            public IxridexTreeListOptionsBehavior(TreeList treeList)
                : base(treeList)
            {
                this.AllowPixelScrolling = DefaultAllowPixelScrolling;
                this.CopyToClipboardWithColumnHeaders = IxridexTreeListOptionsBehavior.DefaultCopyToClipboardWithColumnHeaders;
                this.Editable = IxridexTreeListOptionsBehavior.DefaultEditable;
                this.EnableFiltering = IxridexTreeListOptionsBehavior.DefaultEnableFiltering;
            }

            /// <summary>
            /// Gets or sets a value that specifies whether an item should be scrolled pixel-by-pixel or row-by-row.
            ///  Accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultAllowPixelScrolling)]
            public new DefaultBoolean AllowPixelScrolling
            {
                get
                {
                    return base.AllowPixelScrolling;
                }

                set
                {
                    base.AllowPixelScrolling = value;
                }
            }

            /// <summary>
            /// Gets or sets a value that specifies whether column headers should be copied to the clipboard or saved to a file if the complete control is copied to the clipboard or saved to a text file.
            /// </summary>
            [DefaultValue(DefaultCopyToClipboardWithColumnHeaders)]
            public new bool CopyToClipboardWithColumnHeaders
            {
                get
                {
                    return base.CopyToClipboardWithColumnHeaders;
                }

                set
                {
                    base.CopyToClipboardWithColumnHeaders = value;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether to allow end-users to edit the data.
            /// </summary>
            [DefaultValue(DefaultEditable)]
            public new bool Editable
            {
                get
                {
                    return base.Editable;
                }

                set
                {
                    base.Editable = value;
                }
            }

            /// <summary>
            /// Gets or sets whether filtering is available.
            /// </summary>
            [DefaultValue(DefaultEnableFiltering)]
            public new bool EnableFiltering
            {
                get
                {
                    return base.EnableFiltering;
                }

                set
                {
                    base.EnableFiltering = value;
                }
            }
        }

        /// <summary>
        /// The menu options of the <see cref="IxridexTreeList"/>.
        /// </summary>
        internal class IxridexTreeListOptionsMenu : TreeListOptionsMenu
        {
            private const bool DefaultEnableColumnMenu = false;

            /// <summary>
            /// Initializes a new instance of the IxridexTreeListOptionsMenu class.
            /// </summary>
            public IxridexTreeListOptionsMenu()
                : base()
            {
                this.EnableColumnMenu = DefaultEnableColumnMenu;
            }

            /// <summary>
            /// Gets or sets a value that enables the context menu of the column headers.
            ///  Accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultEnableColumnMenu)]
            public new bool EnableColumnMenu
            {
                get
                {
                    return base.EnableColumnMenu;
                }

                set
                {
                    base.EnableColumnMenu = value;
                }
            }
        }

        /// <summary>
        /// The selection options of the <see cref="IxridexTreeList"/>.
        /// </summary>
        internal class IxridexTreeListOptionsSelection : TreeListOptionsSelection
        {
            private const bool DefaultEnableAppearanceFocusedCell = false;

            private const bool DefaultMultiSelect = true;

            /// <summary>
            /// Initializes a new instance of the IxridexTreeListOptionsSelection class.
            /// </summary>
            public IxridexTreeListOptionsSelection()
                : base()
            {
                this.EnableAppearanceFocusedCell = IxridexTreeListOptionsSelection.DefaultEnableAppearanceFocusedCell;
                this.MultiSelect = IxridexTreeListOptionsSelection.DefaultMultiSelect;
            }

            /// <summary>
            /// Gets or sets a value that allows individual cells to be highlighted.
            ///  Accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultEnableAppearanceFocusedCell)]
            public new bool EnableAppearanceFocusedCell
            {
                get
                {
                    return base.EnableAppearanceFocusedCell;
                }

                set
                {
                    base.EnableAppearanceFocusedCell = value;
                }
            }

            /// <summary>
            /// Gets or sets a value that enables users to select several nodes.
            ///  Accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultMultiSelect)]
            public new bool MultiSelect
            {
                get
                {
                    return base.MultiSelect;
                }

                set
                {
                    base.MultiSelect = value;
                }
            }
        }

        /// <summary>
        /// The view options of the <see cref="IxridexTreeList"/>.
        /// </summary>
        internal class IxridexTreeListOptionsView : TreeListOptionsView
        {
            private const DrawFocusRectStyle DefaultFocusRectStyle = DrawFocusRectStyle.None;

            private const bool DefaultShowIndicator = false;

            /// <summary>
            /// Initializes a new instance of the IxridexTreeListOptionsView class.
            /// </summary>
            public IxridexTreeListOptionsView()
                : base()
            {
                this.FocusRectStyle = IxridexTreeListOptionsView.DefaultFocusRectStyle;
                this.ShowIndicator = IxridexTreeListOptionsView.DefaultShowIndicator;
            }

            /// <summary>
            /// Gets or sets a value that specifies whether focused cells or nodes will be highlighted using the runtime theme's default style.
            ///  Accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultFocusRectStyle)]
            public new DrawFocusRectStyle FocusRectStyle
            {
                get
                {
                    return base.FocusRectStyle;
                }

                set
                {
                    base.FocusRectStyle = value;
                }
            }

            /// <summary>
            /// Gets or sets a value that turns on/off the indicator for the currently focused node.
            ///  Accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultShowIndicator)]
            public new bool ShowIndicator
            {
                get
                {
                    return base.ShowIndicator;
                }

                set
                {
                    base.ShowIndicator = value;
                }
            }
        }

        /// <summary>
        /// Class that contains all the relevant information for creating an icon image
        /// on the tree.
        /// </summary>
        private class ColumnIconInfo
        {
            /// <summary>
            /// Width between the label and the icon.
            /// </summary>
            public const int TextToIconSpacing = 4;

            /// <summary>
            /// The original column's minimum width.
            /// </summary>
            private readonly int columnOriginalMinWidth;

            /// <summary>
            /// A lookup for the icon coordinates
            /// </summary>
            private readonly Dictionary<TreeListNode, Rectangle> iconLocationLookup = new Dictionary<TreeListNode, Rectangle>();

            /// <summary>
            /// Initializes a new instance of the <see cref="ColumnIconInfo"/> class.
            /// </summary>
            /// <param name="column">The column that will hold the custom image.</param>
            /// <param name="alignRight">Whether or not the image should be aligned to the right or just after the text.</param>
            /// <param name="shouldShowIcon">The function that determines whether or not to show the image on a node.</param>
            /// <param name="iconNormal">The icon to display under standard conditions.</param>
            /// <param name="iconHover">The icon to display when the mouse is hovering over the image.</param>
            /// <param name="clickHandler">The click event that should be fired when the icon is clicked.</param>
            public ColumnIconInfo(
                IxridexTreeListColumn column,
                bool alignRight,
                Func<TreeListNode, bool> shouldShowIcon,
                Image iconNormal,
                Image iconHover,
                Action<TreeListNode> clickHandler)
            {
                this.Column = column;
                // The width from before any icon growth is saved so DataChangedReset can undo the
                // MinWidth increases made while drawing.
                this.columnOriginalMinWidth = this.Column.MinWidth;
                this.IconAlignRight = alignRight;
                this.ShouldShowIcon = shouldShowIcon;
                this.IconNormal = iconNormal;
                this.IconHover = iconHover;
                this.ClickHandler = clickHandler;
            }

            /// <summary>
            /// Gets the column which will host the icon.
            /// </summary>
            public IxridexTreeListColumn Column { get; private set; }

            /// <summary>
            /// Gets a value indicating whether the icon should be aligned against the right of its surrounding layout area.
            /// </summary>
            public bool IconAlignRight { get; private set; }

            /// <summary>
            /// Gets the function that determines whether or not to show the image on a specific node.
            /// </summary>
            public Func<TreeListNode, bool> ShouldShowIcon { get; private set; }

            /// <summary>
            /// Gets the icon to display under standard conditions.
            /// </summary>
            public Image IconNormal { get; private set; }

            /// <summary>
            /// Gets the icon to display when the mouse is hovering over the image.
            /// </summary>
            public Image IconHover { get; private set; }

            /// <summary>
            /// Gets the click handler that should fire when the image is clicked.
            /// </summary>
            public Action<TreeListNode> ClickHandler { get; private set; }

            /// <summary>
            /// Gets the lookup for determining where to draw the icons and whether or not a click should trigger the click handler.
            /// </summary>
            public IDictionary<TreeListNode, Rectangle> IconCoordinatesLookup
            {
                get { return this.iconLocationLookup; }
            }

            /// <summary>
            /// Gets or sets the node that the mouse is currently hovering over.  Used solely for determining whether to draw the hover version of the icon.
            /// </summary>
            public TreeListNode CurrentIconHoverNode { get; set; }

            /// <summary>
            /// Resets the column width and the icon tracking after the tree's data source changed.
            /// </summary>
            public void DataChangedReset()
            {
                this.Column.MinWidth = this.columnOriginalMinWidth;
                this.IconCoordinatesLookup.Clear();
                this.CurrentIconHoverNode = null;
            }
        }

        /// <summary>
        /// Tree list operation to get the expanded nodes
        /// </summary>
        private class GetExpandedNodesOperation : TreeListOperation
        {
            /// <summary>
            /// The nodes found to be expanded
            /// </summary>
            private readonly ISet<TreeListNode> expandedNodes;

            /// <summary>
            /// Initializes a new instance of the GetExpandedNodesOperation class
            /// </summary>
            /// <param name="nodes">The set that receives the expanded nodes</param>
            public GetExpandedNodesOperation(ISet<TreeListNode> nodes)
            {
                // The caller's set is cleared and filled directly, so the tree's cache holds only
                // the latest snapshot.
                this.expandedNodes = nodes;

                // Start with an empty set
                this.expandedNodes.Clear();
            }

            /// <summary>
            /// Executes the operation for the specified node
            /// </summary>
            /// <param name="node">The node to execute on</param>
            public override void Execute(TreeListNode node)
            {
                if (node.Expanded)
                {
                    // Cache any nodes that are expanded
                    this.expandedNodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Tree list operation to set the expanded state of all nodes according to whether or not they're in a set
        /// </summary>
        private class SetExpandedNodesOperation : TreeListOperation
        {
            /// <summary>
            /// The nodes that should be set expanded
            /// </summary>
            private readonly ISet<TreeListNode> expandedNodes;

            /// <summary>
            /// Initializes a new instance of the SetExpandedNodesOperation class
            /// </summary>
            /// <param name="nodes">The nodes that should be set expanded</param>
            public SetExpandedNodesOperation(ISet<TreeListNode> nodes)
            {
                this.expandedNodes = nodes;
            }

            /// <summary>
            /// Executes the operation for the specified node
            /// </summary>
            /// <param name="node">The node to execute on</param>
            public override void Execute(TreeListNode node)
            {
                // Nodes created after the snapshot are not in the set, so they end up collapsed.
                node.Expanded = this.expandedNodes.Contains(node);
            }
        }
    }
}
