using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// View-model for <see cref="DotNetInterfaceDefinition"/>
    /// </summary>
    public class DotNetInterfaceViewModel : ElementViewModel
    {
        /// <summary>
        /// Created lazily so the table view-model is only built when first read; the data source
        /// behind it is filled eagerly in the constructor.
        /// </summary>
        private readonly Lazy<DotNetInterfaceTableViewModel> _sourceTableViewModel;
        /// <summary>
        /// Scanning assembly providers can be costly, so the list is built on first access and then
        /// reused for the life of this view-model.
        /// </summary>
        private readonly Lazy<IReadOnlyList<DotNetAssemblyFilteredTreeViewItem>> _dniAssemblyViewItems;

        internal DotNetInterfaceTableViewModel TableViewModel
        {
            get { return _sourceTableViewModel.Value; }
        }

        /// <summary>
        /// Gets the associated <see cref="DotNetInterfaceDefinition"/>
        /// </summary>
        public DotNetInterfaceDefinition Definition
        {
            // The cast holds because the provider only registers this view-model for
            // DotNetInterfaceDefinition elements.
            get { return (DotNetInterfaceDefinition)Element; }
        }

        /// <summary>
        /// Gets the full path to the dni file
        /// which is the file name used in the model
        /// </summary>
        public string AssemblyFileName => Definition.AssemblyFileName;

        /// <summary>
        /// Gets or sets the fully qualified name of assembly that the dni file represents
        /// </summary>
        public string FullyQualifiedAssemblyName
        {
            get { return Definition.FullyQualifiedAssemblyName; }
            set
            {
                // Skipping an unchanged value avoids opening an empty undoable transaction.
                if (value != Definition.FullyQualifiedAssemblyName)
                {
                    // Going through a user transaction makes the change undoable; without Commit
                    // the transaction is disposed uncommitted.
                    using (var transaction = Definition.TransactionManager.BeginTransaction(
                        "Setting fully qualified assembly name", TransactionPurpose.User))
                    {
                        Definition.FullyQualifiedAssemblyName = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the qualified name of the Target
        /// </summary>
        public QualifiedName Target
        {
            get { return Definition.Target; }
        }

        internal IReadOnlyList<DotNetAssemblyFilteredTreeViewItem> DniAssemblies => _dniAssemblyViewItems.Value;

        /// <summary>
        /// Initializes a new instance of <see cref="DotNetInterfaceViewModel"/> class
        /// </summary>
        /// <param name="definition">  Model for which the view model is to be constructed </param>
        public DotNetInterfaceViewModel(ExternalLibraryDefinition definition) : base(definition)
        {
            // The cast throws if a different ExternalLibraryDefinition subtype is passed, even
            // though the parameter type allows it.
            var dataSource = new DotNetInterfaceDocumentDataSource(
                (DotNetInterfaceDefinition)definition);
            // The source table is populated before the lazy table view-model exists, so the first
            // read of TableViewModel sees complete rows.
            dataSource.PopulateSourceTable();
            _sourceTableViewModel = new Lazy<DotNetInterfaceTableViewModel>(() => new DotNetInterfaceTableViewModel(dataSource));

            _dniAssemblyViewItems = new Lazy<IReadOnlyList<DotNetAssemblyFilteredTreeViewItem>>(GetDniAssemblyItems);
        }

        private IReadOnlyList<DotNetAssemblyFilteredTreeViewItem> GetDniAssemblyItems()
        {
            var dniAssemblies = new List<DotNetAssemblyFilteredTreeViewItem>();
            // The feature toggle picks the source: only GAC assemblies when off, every exported
            // IDotNetAssemblyListProvider when on.
            var assemblyListProviders = !ExternalCodeFeatureToggles.IsShowAssembliesFromDotNetAssemblyListProvidersEnabled
                ? Host.GetSharedExportedValues<GacAssemblyManager>()
                : Host.GetSharedExportedValues<IDotNetAssemblyListProvider>();

            foreach (var assemblyNameProvider in assemblyListProviders)
            {
                foreach (var assemblyName in assemblyNameProvider.AssemblyNames)
                {
                    // Items are keyed by the full assembly name, so the same assembly from two
                    // providers yields equal names.
                    dniAssemblies.Add(new DotNetAssemblyFilteredTreeViewItem(assemblyName.FullName));
                }
            }
            // Items may appear multiple times in the list, remove the duplicates 
            return dniAssemblies.Distinct().ToList().AsReadOnly();
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // The base runs first; only these three property names are forwarded, and any other
            // name is ignored here.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == nameof(DotNetInterfaceDefinition.AssemblyFileName))
            {
                NotifyPropertyChanged(nameof(AssemblyFileName));
            }
            else if (propertyName ==  nameof(DotNetInterfaceDefinition.FullyQualifiedAssemblyName))
            {
                NotifyPropertyChanged(nameof(FullyQualifiedAssemblyName));
            }
            else if (propertyName == nameof(DotNetInterfaceDefinition.AllowEditing))
            {
                // AllowEditing has no matching view-model property, so it is pushed into every row
                // instead of raising a notification.
                NotifyAllowSelectionToExport();
            }
        }

        /// <summary>
        /// Updates the <see cref="DotNetInterfaceDefinition.Target"/> and dependencies
        /// </summary>
        /// <param name="target">New target</param>
        /// <param name="referencedAssemblyEnvoys">List of assemblies</param>
        public void UpdateTargetAndSetDependencies(
            QualifiedName target, IEnumerable<Envoy> referencedAssemblyEnvoys)
        {
            // Target and dependencies change in one transaction, so a single undo reverts both
            // together.
            using (var transaction = Definition.TransactionManager.BeginTransaction(
                "Setting Target value and dependencies", TransactionPurpose.User))
            {
                Definition.UpdateTargetAndSetDependencies(target, referencedAssemblyEnvoys);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets the DotNetTypeRowViewModel for given .NET type.
        /// </summary>
        /// <param name="nameSpaceName">Namespace of the .NET type. Example: if the type is System.String then namespace will be System</param>
        /// <param name="typeName">Name of the .NET type. Example: if the type is System.String then type is String</param>
        public DotNetTypeRowViewModel GetDotNetTypeRowViewModel(string nameSpaceName, string typeName)
        {
            // Throws InvalidOperationException if no namespace row matches.
            var dotneNamespaceRowViewModel = GetNameSpaceRowViewModel(nameSpaceName);
            // First throws when no type row has that name; the match is exact and case-sensitive.
            return dotneNamespaceRowViewModel.Children.OfType<DotNetTypeRowViewModel>().First(c => c.DotNetTypeRowContent.DotNetType.Name.Equals(typeName));
        }

        /// <summary>
        /// Get <see cref="DotNetNamespaceRowViewModel"/> by given name
        /// </summary>
        public DotNetNamespaceRowViewModel GetNameSpaceRowViewModel(string nameSpaceName)
        {
            // Currently, DotNet interface table has just one group so its always safe to query the first group
            var dotNetNamespaceRows = TableViewModel.VisibleGroups.First().Rows;
            // Matching is an exact, ordinal string comparison on the namespace name, and First
            // throws when none matches.
            return dotNetNamespaceRows.OfType<DotNetNamespaceRowViewModel>().First(c =>
                c.NamespaceRowContent.DotNetNamespace.Equals(nameSpaceName));
        }

        /// <summary>
        /// Type rows are nested under namespace rows, so both levels must be updated to keep the
        /// table consistent.
        /// </summary>
        private void NotifyAllowSelectionToExport()
        {
            // Currently, DotNet interface table has just one group so its always safe to query the first group
            var dotNetNamespaceRows = TableViewModel.VisibleGroups.First().Rows;

            foreach (var namespaceRow in dotNetNamespaceRows.OfType<DotNetNamespaceRowViewModel>())
            {
                namespaceRow.AllowSelectionToExport = Definition.AllowEditing;
                foreach (var typeRow in namespaceRow.Children.OfType<DotNetTypeRowViewModel>())
                {
                    typeRow.AllowSelectionToExport = Definition.AllowEditing;
                }
            }
        }
    }
}
