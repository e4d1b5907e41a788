/*
 * A ListView whose default style is keyed to its own type and whose item containers are
 * DistributionGroupListViewItem, which binds each item's view model to its container.
 */
using NationalInstruments.Controls.Shell;
using System.Windows;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a custom ListView control.
    /// </summary>
    public class DistributionGroupListView : ListView
    {
        static DistributionGroupListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionGroupListView), new FrameworkPropertyMetadata(typeof(DistributionGroupListView)));
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DistributionGroupListViewItem();
        }
    }
}
