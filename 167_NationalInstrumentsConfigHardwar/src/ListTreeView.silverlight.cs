using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Windows.Threading;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Represents a tree view with multiple columns that looks similar to a list view.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ListTreeView : TreeView
	{
        /// <summary>
        /// Raised whenever Indent changes so every item container can recompute its content offset.
        /// </summary>
        internal event EventHandler IndentChanged;
		/// <summary>
		/// Identifies the <see cref="Indent"/> dependency property.
		/// </summary>
        public static DependencyProperty IndentProperty = DependencyProperty.Register("Indent", typeof(double), typeof(ListTreeView), new PropertyMetadata(16.0, OnIndentPropertyChanged));

		/// <summary>
		/// Gets or sets the indent level for nested items.
		/// </summary>
		/// <value>The indentation level for nested items.</value>
		/// <remarks>
        /// Indenting a tree view using a <see cref="TreeViewItem.Margin"/> does not indent the child items properly in the Silverlight tree view.
        /// This property works around that limitation.
		/// </remarks>
		public double Indent
		{
            get { return (double)GetValue(IndentProperty); }
            set { SetValue(IndentProperty, value); }
		}

        static void OnIndentPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var tree = sender as ListTreeView;
            if(tree != null)
            {
                tree.OnIndentChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="IndentChanged"/> event.
        /// </summary>
        protected void OnIndentChanged()
        {
            if(IndentChanged != null)
            {
                IndentChanged(this, new EventArgs());
            }
        }
        /// <inheritdoc/>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Top-level containers begin at indent level 1, so even root items are offset by one
            // Indent (16 by default).
            return new ListTreeViewItem(1);
        }
        /// <inheritdoc/>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ListTreeViewItem;
        }
        /// <inheritdoc/>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // Attaching the owner tree lets the item compute its indent and follow later Indent
            // changes.
            if(element is ListTreeViewItem)
            {
                ((ListTreeViewItem)element).OwnerTree = this;
            }
            base.PrepareContainerForItemOverride(element, item);
        }
        /// <inheritdoc/>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            // Detaching the owner unsubscribes the item from IndentChanged when the container is
            // cleared or recycled.
            if(element is ListTreeViewItem)
            {
                ((ListTreeViewItem)element).OwnerTree = null;
            }
            base.ClearContainerForItemOverride(element, item);
        }
    }
}
