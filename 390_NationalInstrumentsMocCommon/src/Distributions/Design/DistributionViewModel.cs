using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// The view model of a distribution definition in the distribution editor: its groups (one per exported group
    /// factory, made when the editor first asks for them), its output's view model, its version, and the edits the
    /// editor's dialogs and commands make to the distribution (adding members, adding or updating package dependencies),
    /// each in one transaction. Written new (declared in no part) from its callers in 259 and 390; the distribution
    /// editor's view model provider makes it for the distribution definition.
    /// </summary>
    public class DistributionViewModel : DistributionElementViewModel
    {
        private readonly Dictionary<string, DistributionGroupViewModel> _groupViewModels = new Dictionary<string, DistributionGroupViewModel>();

        /// <summary>Initializes a new instance of the <see cref="DistributionViewModel"/> class.</summary>
        /// <param name="element">The distribution definition.</param>
        public DistributionViewModel(Element element)
            : base(element)
        {
        }

        /// <summary>Gets the distribution definition.</summary>
        public DistributionDefinition DistributionDefinition => Model as DistributionDefinition;

        /// <summary>Gets the distribution editor this view model is shown in.</summary>
        public new DistributionDocumentEditControl DocumentEditor => base.DocumentEditor as DistributionDocumentEditControl;

        /// <summary>Gets the view model of the distribution's output.</summary>
        public DistributionOutputViewModel DistributionOutputViewModel
        {
            get
            {
                var output = DistributionDefinition?.DistributionOutput;
                return output == null ? null : EditControl?.FindOrCreateViewModelForModel(this, output) as DistributionOutputViewModel;
            }
        }

        /// <summary>Gets or sets the distribution's version; setting it, as each property here, is one undoable transaction.</summary>
        public Version Version
        {
            get => DistributionDefinition?.Version;
            set => SetInTransaction("Set distribution version", () => DistributionDefinition.Version = value);
        }

        /// <summary>Gets or sets the target the distribution is built for.</summary>
        public QualifiedName BuildTarget
        {
            get => DistributionDefinition?.BuildTarget ?? QualifiedName.Empty;
            set => SetInTransaction("Set distribution build target", () => DistributionDefinition.BuildTarget = value);
        }

        /// <summary>Gets or sets the distribution's company.</summary>
        public string Company
        {
            get => DistributionDefinition?.Company;
            set => SetInTransaction("Set distribution company", () => DistributionDefinition.Company = value);
        }

        /// <summary>Gets or sets the distribution's product.</summary>
        public string Product
        {
            get => DistributionDefinition?.Product;
            set => SetInTransaction("Set distribution product", () => DistributionDefinition.Product = value);
        }

        /// <summary>Gets or sets the directory the distribution is built to.</summary>
        public string OutputDirectory
        {
            get => DistributionDefinition?.OutputDirectory;
            set => SetInTransaction("Set distribution output directory", () => DistributionDefinition.OutputDirectory = value);
        }

        /// <summary>Gets or sets the distribution's description.</summary>
        public string Description
        {
            get => DistributionDefinition?.Description;
            set => SetInTransaction("Set distribution description", () => DistributionDefinition.Description = value);
        }

        /// <summary>Gets or sets the product the distribution is built for.</summary>
        internal DistributionBuildProductTarget TargetedProduct
        {
            get => DistributionDefinition?.TargetedProduct ?? default(DistributionBuildProductTarget);
            set => SetInTransaction("Set distribution targeted product", () => DistributionDefinition.TargetedProduct = value);
        }

        /// <summary>Gets the view models of the distribution's package dependencies, as its groups show them.</summary>
        internal IEnumerable<DistributionDependencyItemViewModel> Dependencies
            => GroupViewModels.SelectMany(group => group.Items).OfType<DistributionDependencyItemViewModel>();

        /// <summary>Gets the view models of the groups made so far.</summary>
        public IEnumerable<DistributionGroupViewModel> GroupViewModels => _groupViewModels.Values;

        /// <summary>
        /// Gets the view model of a group, made by the exported group factory of that identifier the first time.
        /// </summary>
        /// <param name="groupId">The group's identifier.</param>
        /// <returns>The group's view model, or null when no factory makes that group.</returns>
        public DistributionGroupViewModel GetGroupViewModel(string groupId)
        {
            if (!_groupViewModels.TryGetValue(groupId, out var groupViewModel))
            {
                var factory = Host?.GetSharedExportedValues<DistributionGroupFactory>().FirstOrDefault(f => f.GroupId == groupId);
                groupViewModel = factory?.CreateViewModel();
                if (groupViewModel == null)
                {
                    return null;
                }
                groupViewModel.Initialize(this);
                _groupViewModels[groupId] = groupViewModel;
            }
            return groupViewModel;
        }

        /// <summary>
        /// Makes the information a new member for an envoy is created with, its member content type chosen.
        /// </summary>
        /// <param name="envoy">The envoy the member depends on.</param>
        /// <returns>The information.</returns>
        public async Task<DistributionMemberContentTypeInitializationInfo> CreateItemInitializationInfoAsync(Envoy envoy)
        {
            var initializationInfo = DistributionMemberContentTypeInitializationInfo.Create(envoy, DistributionDefinition);
            await initializationInfo.GetDefaultDistributionMemberContentTypeIdAsync();
            return initializationInfo;
        }

        private void SetInTransaction(string name, Action set)
        {
            using (var transaction = TransactionManager.BeginTransaction(name, TransactionPurpose.User))
            {
                set();
                transaction.Commit();
            }
        }

        /// <summary>Adds members to the distribution in one transaction.</summary>
        /// <param name="members">The members.</param>
        public void AddItemsToDistribution(IEnumerable<IDistributionMemberContent> members)
        {
            using (var transaction = TransactionManager.BeginTransaction("Add items to distribution", TransactionPurpose.User))
            {
                foreach (var member in members)
                {
                    DistributionDefinition.AddItemToDistribution(member);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Adds the dependencies a calculation found to the distribution, in one transaction, and updates the version of
        /// those it already has when <paramref name="updateVersions"/> is set (an automatic calculation only adds). The
        /// transaction carries a <see cref="PackageManagement.Design.PackageDependenciesUpdateTag"/> with what changed and
        /// the calculation's messages, which the distribution editor shows in an alert.
        /// </summary>
        /// <param name="result">The calculation's result; null changes nothing.</param>
        /// <param name="updateVersions">Whether a dependency already held gets the calculated package's version.</param>
        public void AddOrUpdateDependenciesOnPackagesWithTag(PackageDependencyCalculationResult result, bool updateVersions = true)
        {
            if (result == null)
            {
                return;
            }
            AddOrUpdateDependenciesOnPackages(result.Dependencies, updateVersions, result.Messages);
        }

        /// <summary>
        /// Adds dependencies on packages (those the user chose, or a calculation found) in one transaction, updating the
        /// version of those the distribution already has when <paramref name="updateVersions"/> is set.
        /// </summary>
        /// <param name="packages">The packages.</param>
        /// <param name="updateVersions">Whether a dependency already held gets the package's version.</param>
        public void AddOrUpdateDependenciesOnPackages(IEnumerable<Package> packages, bool updateVersions = true)
        {
            AddOrUpdateDependenciesOnPackages(packages, updateVersions, null);
        }

        private void AddOrUpdateDependenciesOnPackages(IEnumerable<Package> packages, bool updateVersions, IEnumerable<PackageDependencyMessage> calculationMessages)
        {
            using (var transaction = TransactionManager.BeginTransaction("Update distribution dependencies", TransactionPurpose.User))
            {
                var added = new List<Package>();
                var updated = new List<Package>();
                foreach (var package in packages)
                {
                    bool isNew = DistributionDefinition.FindDependencyOnPackage(package) == null;
                    if (updateVersions || isNew)
                    {
                        DistributionDefinition.AddOrUpdateDependencyOnPackage(package);
                        (isNew ? added : updated).Add(package);
                    }
                }
                if (calculationMessages != null)
                {
                    transaction.AddTag(new PackageManagement.Design.PackageDependenciesUpdateTag(added, updated, calculationMessages));
                }
                transaction.Commit();
            }
        }
    }
}
