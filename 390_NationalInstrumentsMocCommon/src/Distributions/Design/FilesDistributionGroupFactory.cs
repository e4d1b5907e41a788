using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Represents the factory for constructing the <see cref="FilesDistributionGroupViewModel"/>.
    /// </summary>
    [ExportDistributionGroupFactory("FilesDistributionGroupViewModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FilesDistributionGroupFactory : DistributionGroupFactory
    {
        /// <inheritdoc />
        public override string GroupId => "FilesDistributionGroupViewModel";

        /// <inheritdoc />
        public override double Weight => 0.1;

        /// <inheritdoc />
        public override DistributionGroupViewModel CreateViewModel() =>
            new FilesDistributionGroupViewModel();

        /// <inheritdoc />
        public override PlatformVisual CreateItemsVisual(DocumentEditSite editSite) =>
            (PlatformVisual)(DependencyObject)new DistributionFilesTable();
    }
}
