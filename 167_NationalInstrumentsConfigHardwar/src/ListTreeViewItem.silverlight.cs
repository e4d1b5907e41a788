using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Represents an item in a list tree view.
	/// </summary>
	/// <seealso cref="ListTreeView"/>
	[ExcludeFromCodeCoverage]
	public class ListTreeViewItem : TreeViewItem
	{
        ListTreeView _ownerTree;
        int _indentLevel;

        internal ListTreeViewItem(int indentLevel)
        {
            _indentLevel = indentLevel;
        }

        /// <summary>
        /// Identifies the <see cref="ContentIndent"/> dependency property.
        /// </summary>
        public static DependencyProperty ContentIndentProperty = DependencyProperty.Register("ContentIndent", typeof(double), typeof(ListTreeViewItem), new PropertyMetadata(0.0));

        /// <summary>
        /// Gets the indent offset for the content of this tree item.
        /// </summary>
        /// <remarks>
        /// In order to get this indent, the <see cref="ControlTemplate"/> for
        /// this item should use the property binding <c>Margin="{Binding ContentIndent}"</c>
        /// to offset the header.
        /// </remarks>
        public double ContentIndent
        {
            get { return (double)GetValue(ContentIndentProperty); }
            private set { SetValue(ContentIndentProperty, value); }
        }

        internal ListTreeView OwnerTree
        {
            get { return _ownerTree; }
            set
            {
                // The old subscription is always removed. Setting null leaves _ownerTree in place,
                // but the item no longer receives IndentChanged.
                if(_ownerTree != null)
                {
                    _ownerTree.IndentChanged -= OwnerTree_IndentChanged;
                }
                if(value != null)
                {
                    _ownerTree = value;
                    UpdateContentIndentMargin();
                    // The indent is computed before subscribing, so the item is correct even if
                    // Indent never changes again.
                    _ownerTree.IndentChanged += OwnerTree_IndentChanged;
                }
            }
        }

        void OwnerTree_IndentChanged(object sender, EventArgs e)
        {
            UpdateContentIndentMargin();
        }

        void UpdateContentIndentMargin()
        {
            // The offset grows linearly with depth; for example, with Indent 16 a level-3 item is
            // offset by 48.
            var indent = _ownerTree.Indent * _indentLevel;
            ContentIndent = indent;
        }

        /// <inheritdoc/>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each nesting level adds one, so the depth comes from container creation rather than
            // from the data.
            return new ListTreeViewItem(_indentLevel + 1);
        }
        /// <inheritdoc/>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ListTreeViewItem;
        }
        /// <inheritdoc/>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            if(element is ListTreeViewItem)
            {
                ((ListTreeViewItem)element).OwnerTree = _ownerTree;
            }
            base.PrepareContainerForItemOverride(element, item);
        }
        /// <inheritdoc/>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            if(element is ListTreeViewItem)
            {
                ((ListTreeViewItem)element).OwnerTree = null;
            }
            base.ClearContainerForItemOverride(element, item);
        }
    }
}
