/*
 * Describes the on-disk XML schema for component documents: the namespace, the current and oldest
 * compatible versions, the feature set name, and the ordered list of XML mutations that upgrade
 * older files. It is registered as a shared MEF part, so one instance serves its container. It is
 * built either from the assembly holding ComponentDefinition or from a given assembly. The
 * mutation array stays null until OnImportsSatisfied runs. After that, Mutations returns the array
 * in declaration order, and several entries reuse one parameterized mutation class with different
 * element names, versions or attribute names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Defines the schema for a component G document on disk.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ComponentNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Serves both as the XML namespace for this schema's element and attribute names and as
        /// the prefix for the bare-to-qualified binding renames in the mutation list.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/GComponent.xsd";
        /// <summary>
        /// The constructor parses this value into Version, and the ParsableNamespaceSchema
        /// attribute also receives it, so both always report the same current version.
        /// </summary>
        public const string CurrentVersion = "6.2.0f0";

        const string ElementName = "GCompNamespaceSchema";

        /// <summary>
        /// Set only by OnImportsSatisfied, which replaces the whole array each time it runs.
        /// </summary>
        private IXmlMutation[] _mutations;

        public static readonly string ComponentFeatureSetName = LocalizationHelpers.NotLocalized("GComponentFeatureSet");
        /// <summary>
        /// Each read looks up the assembly that contains ComponentDefinition; the parameterless
        /// constructor passes it to the base class.
        /// </summary>
        public static Assembly GCompAssembly { get { return Assembly.GetAssembly(typeof(ComponentDefinition)); } }

        public ComponentNamespaceSchema(Assembly assembly)
            : base(assembly)
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            // Declares 6.1.0d1 as the oldest compatible version while CurrentVersion stays the
            // version reported. The mutation list below still carries upgrades registered at
            // versions as early as 4.0.0d32.
            OldestCompatibleVersion = VersionExtensions.Parse("6.1.0d1");
        }

        /// <summary>
        /// CA2214 warns about overridable members called during construction; the chained
        /// constructor assigns Version and OldestCompatibleVersion.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ComponentNamespaceSchema()
            : this(GCompAssembly)
        {
        }

        #region UpgradeAction

        /// <summary>
        /// Returns null until OnImportsSatisfied has built the array, so a caller that reads it
        /// earlier gets no sequence at all.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations { get { return _mutations; } }

        public override void OnImportsSatisfied()
        {
            // The base handling runs first, so whatever the base class prepares is in place before
            // Host is read for the qualified-name mutations at the end of the list.
            base.OnImportsSatisfied();
            // Entries are kept in the order listed. Some classes appear more than once with
            // different arguments. UserDefinedBuildSpecifictionNameMutation is registered at
            // 4.0.0d32 and again at 4.5.0d0. Four ElementRenameMutation entries move package
            // interface and package reference element names from this schema's namespace into the
            // platform framework namespace. Two BindingRenameMutation entries turn a bare
            // ComponentBaseType_Library binding into one prefixed with this namespace in braces,
            // once for SourceFileReference and once for EmbeddedDefinitionReference.
            // AttributeRenameMutation renames ComponentConfiguration's ComponentOutputType
            // attribute to ComponentSubtypeIdentifier.
            _mutations = new IXmlMutation[]
            {
                    new PackageReferencesMutations(),
                    new UserDefinedBuildSpecifictionNameMutation(
                        VersionExtensions.Parse("4.0.0d32"),
                        new DateTime(2016, 1, 4)),
                    new ComponentModelDefinitionTypeMutation(),
                    new MutatePackageReferencesUnderProject(),
                    new MutatePackageReferenceStoragePaths(),
                    new ComponentItemMissingBindingKeywordsMutation(),
                    new MutateAnalysisReferences(),
                    new UserDefinedBuildSpecifictionNameMutation(
                        VersionExtensions.Parse("4.5.0d0"),
                        new DateTime(2016, 2, 2)),
                    new ComponentDefinitionAddIconMutation(
                        MutationAttributes.MutateForward,
                        VersionExtensions.Parse("4.6.0d3"),
                        new DateTime(2016, 6, 6)),
                    new ComponentEnvoyManagerFileTypeMutation(),
                    new RemoveUntrackedPackageReferencesMutation(),
                    new AddConfigurationContentReferenceMutation(),
                    new AddComponentSupportFileRootMutation(),
                    new DistributionMemberRootLocationMutation(),
                    new AssociatePalettesWithConfigurationsMutation(),
                    new PackageSourceFileReferenceNameIsVersionFixMutation(),
                    new DistributionMemberContentTypeMutation(),
                    new PackageReferencesMovedToRealTargetMutation(),
                    new DistributionAutoIncrementBuildVersionMutation(),
                    new AddComponentTypeBindingKeyword(),
                    new ReferencedComponentsMissingComponentMocBindingKeywordMutation(),
                    new PackageReferenceDefinitionMutation(),
                    new AddRootNamespaceMutation(),
                    new RemoveComponentSupportFileRootMutation(),
                    new AttributeRenameMutation(
                        XName.Get("PackageInterfaceDefinitionContents", ParsableNamespaceName),
                        XName.Get("ComponentDefinitionNames"),
                        XName.Get("Contents"),
                        VersionExtensions.Parse("4.9.0f0"),
                        new DateTime(2017, 1, 24),
                        MutationAttributes.MutateForward,
                        VersionExtensions.Parse("4.9.0f0")),
                    // These mutations are to fix what appears to be a breaking change for our users

                    new ElementRenameMutation(
                        XName.Get("PackageInterfaceDefinition", ParsableNamespaceName),
                        XName.Get("PackageInterfaceDefinition", "http://www.ni.com/PlatformFramework"),
                        VersionExtensions.Parse("4.9.0f0"),
                        new DateTime(2017, 1, 25),
                        MutationAttributes.MutateForward,
                        VersionExtensions.Parse("4.9.0f0")),
                    new ElementRenameMutation(
                        XName.Get("PackageInterfaceDefinitionContents", ParsableNamespaceName),
                        XName.Get("PackageInterfaceDefinitionContents", "http://www.ni.com/PlatformFramework"),
                        VersionExtensions.Parse("4.9.0f0"),
                        new DateTime(2017, 1, 25),
                        MutationAttributes.MutateForward,
                        VersionExtensions.Parse("4.9.0f0")),
                    new ElementRenameMutation(
                        XName.Get("PackageInterfaceDependencyContent", ParsableNamespaceName),
                        XName.Get("PackageInterfaceDependencyContent", "http://www.ni.com/PlatformFramework"),
                        VersionExtensions.Parse("4.9.0f0"),
                        new DateTime(2017, 1, 25),
                        MutationAttributes.MutateForward,
                        VersionExtensions.Parse("4.9.0f0")),
                    new ElementRenameMutation(
                        XName.Get("PackageReferencesDefinition", ParsableNamespaceName),
                        XName.Get("PackageReferencesDefinition", "http://www.ni.com/PlatformFramework"),
                        VersionExtensions.Parse("4.9.0f0"),
                        new DateTime(2017, 1, 25),
                        MutationAttributes.MutateForward,
                        VersionExtensions.Parse("4.9.0f0")),
                    new RemoveNoneAndZipDistributionOutputTypesMutation(),
                    new UseAbsoluteQualifiedNameInDistributionMemberTarget(),
                    new DistributionContentTypeFromStringToEnumMutation(),
                    // Each mutation builds off of the result of the previous mutation
                    // so we need to go from the oldest known string to the current
                    // string directly, skipping any middle strings that may have been
                    // released now or in the past.
                    new BindingRenameMutation(
                        XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework"),
                        "ComponentBaseType_Library",
                        "{" + ParsableNamespaceName + "}ComponentBaseType_Library",
                        VersionExtensions.Parse("5.1.0d1"),
                        new DateTime(2017, 5, 5)),
                    new BindingRenameMutation(
                        XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework"),
                        "ComponentBaseType_Library",
                        "{" + ParsableNamespaceName + "}ComponentBaseType_Library",
                        VersionExtensions.Parse("5.1.0d1"),
                        new DateTime(2017, 5, 5)),
                    new DistributionContentTypeFromStringToEnumMutation(),
                    new DistributionAddBuildTargetMutation(),
                    new DistributionDependencyUriMutation(),
                    new RemoveAlwaysIncludedAttributeFromLibraryMembersMutation(),
                    new ConvertApplicationAndLibraryMemberContentTypesToComponent(),
                    new AttributeRenameMutation(
                        XName.Get("ComponentConfiguration", ParsableNamespaceName),
                        "ComponentOutputType",
                        "ComponentSubtypeIdentifier",
                        VersionExtensions.Parse("6.0.0d0"),
                        new DateTime(2018, 02, 23),
                        MutationAttributes.MutateForward),
                    new ConvertDistributionOutputTypeToPluginInterface(),
                    new QualifiedNameEncodingMutation(Host, "6.1.0d0", new DateTime(2018, 4, 24), ParsableNamespaceName),
                    new QualifiedNameDelimiterMutation(Host, "6.1.0d0", new DateTime(2018, 4, 25), ParsableNamespaceName),
                    new RemoveInvalidWeakDefaultComponentConfigurationReferenceMutation()
                };
        }
        #endregion

        /// <summary>
        /// Returns the same GComponentFeatureSet name held in the static ComponentFeatureSetName
        /// field.
        /// </summary>
        public override string FeatureSetName => ComponentFeatureSetName;

        /// <summary>
        /// Reports the same constant that the schema attribute uses and that the element names in
        /// the mutation list are qualified with.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
