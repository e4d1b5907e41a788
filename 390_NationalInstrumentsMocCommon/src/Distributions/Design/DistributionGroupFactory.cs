using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Abstract base class for a distribution group which contains one or more distribution items.
    /// </summary>
    public abstract class DistributionGroupFactory : IDistributionGroupFactory
    {
        /// <summary>
        /// Required unique id to be used for distribution group factories.
        /// </summary>
        public abstract string GroupId { get; }

        /// <inheritdoc/>
        public abstract double Weight { get; }

        /// <inheritdoc/>
        public abstract DistributionGroupViewModel CreateViewModel();

        /// <inheritdoc/>
        public virtual PlatformVisual CreateItemsVisual(DocumentEditSite editSite)
        {
            // Default items view binds ItemsSource to the group view model's Items, so it relies
            // on the DataContext being that view model.
            var itemsControl = new DistributionGroupListView();
            var binding = new Binding(nameof(DistributionGroupViewModel.Items));
            itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, binding);
            return itemsControl;
        }

        internal Control CreateHeader(DistributionGroupViewModel groupViewModel)
        {
            // The header takes the factory's GroupId together with the group's header command and
            // display name.
            return new DistributionGroupHeader(this.GroupId, groupViewModel.HeaderRootCommand) { Title = groupViewModel.DisplayName };
        }
    }
}
