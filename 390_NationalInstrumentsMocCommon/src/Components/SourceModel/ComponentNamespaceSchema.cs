/*
 * Declares the shared schema that the persistence layer uses for the component XML namespace. It
 * reports the feature set name, the namespace name, the current and oldest compatible versions,
 * and the list of XML mutations that upgrade older files. The constructor fixes the versions, and
 * the parameterless constructor points the base class at the assembly that holds
 * ComponentDefinition. The mutation list stays null until OnImportsSatisfied builds it, so
 * Mutations should only be read after the part's imports are satisfied.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// A NamespaceSchema for the GComponent namespace
  /// </summary>
  [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
  [PartCreationPolicy(CreationPolicy.Shared)]
  sealed class ComponentNamespaceSchema : NamespaceSchema
  {
    /// <summary>
    /// The id of the feature set parsed by this schema
    /// </summary>
    public static readonly string ComponentFeatureSetName = "GComponentFeatureSet";

    /// <summary>
    /// Base XML namespaces for new items.
    /// </summary>
    public const string ParsableNamespaceName = "http://www.ni.com/GComponent.xsd";
    /// <summary>
    /// Both the ParsableNamespaceSchema attribute and the Version property set in the constructor
    /// come from this one constant, so changing it moves both together.
    /// </summary>
    const string CurrentVersion = "9.0.0f0";

    /// <summary>
    /// Gets the assembly that holds the GComponentFeatureSet and the current MocCommon components
    /// </summary>
    public static Assembly GCompAssembly
    {
      get
      {
        // Resolves to whichever assembly defines ComponentDefinition, which the parameterless
        // constructor hands to the base class.
        return Assembly.GetAssembly(typeof(ComponentDefinition));
      }
    }

    /// <summary>
    /// Null from construction until OnImportsSatisfied assigns the array; if that method runs
    /// again, the array is replaced, not appended to.
    /// </summary>
    private IXmlMutation[] _mutations;

    /// <summary>
    /// Initializes a new instance of the <see cref="ComponentNamespaceSchema" /> class.
    /// </summary>
    /// <param name="assembly">the assembly that defines third party feature set</param>
    public ComponentNamespaceSchema(Assembly assembly)
      : base(assembly)
    {
      Version = VersionExtensions.Parse(CurrentVersion);
      // OldestCompatibleVersion is a separate literal rather than derived from CurrentVersion, so
      // the two must be updated independently when the current version moves.
      OldestCompatibleVersion = VersionExtensions.Parse("9.0.0d0");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComponentNamespaceSchema" /> class.
    /// This defaults to the GComponentFeatureSet which is defined in this assembly (MocCommon)
    /// </summary>
    public ComponentNamespaceSchema()
      : this(GCompAssembly)
    {
    }

    /// <summary>
    /// Gets the name of the feature set parsed by this schema
    /// </summary>
    public override string FeatureSetName
    {
      // Both this getter and NamespaceName return public constants, so other code can use
      // ComponentFeatureSetName and ParsableNamespaceName without an instance.
      get { return ComponentFeatureSetName; }
    }

    /// <summary>
    /// Gets the name of the namespace parsed by this schema
    /// </summary>
    public override string NamespaceName
    {
      get { return ParsableNamespaceName; }
    }

    /// <summary>
    /// Gets the mutations required by this NamespaceSchema
    /// </summary>
    public override IEnumerable<IXmlMutation> Mutations
    {
      get
      {
        // Returns the array built by OnImportsSatisfied as it stands, so before that call this
        // yields null rather than an empty sequence.
        return _mutations;
      }
    }

    /// <summary>
    /// Builds the list of mutations once the imports have been satisfied.
    /// </summary>
    public override void OnImportsSatisfied()
    {
      // The base implementation runs before the array is built. The two qualified-name mutations
      // below receive this.Host when the array is created, so they get the Host value held at that
      // moment.
      base.OnImportsSatisfied();
      // Each entry carries its own version and most carry a date. Several types appear more than
      // once with different arguments: UserDefinedBuildSpecifictionNameMutation at two versions,
      // ElementRenameMutation for four names moved from the component namespace into the platform
      // framework namespace, and BindingRenameMutation for both SourceFileReference and
      // EmbeddedDefinitionReference. The BindingRenameMutation entries replace the bare keyword
      // ComponentBaseType_Library with its expanded XName form
      // "{namespace}ComponentBaseType_Library". The AttributeValueForwardMutation lambda maps a
      // MemberContentType of "{namespace}Palette" to "{namespace}SupportFile" and returns any
      // other value unchanged.
      _mutations = new IXmlMutation[]
        {
          new PackageReferencesMutations(),
          new UserDefinedBuildSpecifictionNameMutation(VersionExtensions.Parse("4.0.0d32"), new DateTime(2016, 01, 04)),
          new ComponentModelDefinitionTypeMutation(),
          new MutatePackageReferencesUnderProject(),
          new MutatePackageReferenceStoragePaths(),
          new ComponentItemMissingBindingKeywordsMutation(),
          new MutateAnalysisReferences(),
          new UserDefinedBuildSpecifictionNameMutation(VersionExtensions.Parse("4.5.0d0"), new DateTime(2016, 02, 02)),
          new ComponentDefinitionAddIconMutation(MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.6.0d3"), new DateTime(2016, 6, 6)),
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
          new AttributeRenameMutation(XName.Get("PackageInterfaceDefinitionContents", ComponentNamespaceSchema.ParsableNamespaceName), XName.Get("ComponentDefinitionNames"), XName.Get("Contents"), VersionExtensions.Parse("4.9.0f0"), new DateTime(2017, 1, 24), MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.9.0f0")),
          new ElementRenameMutation(XName.Get("PackageInterfaceDefinition", ComponentNamespaceSchema.ParsableNamespaceName), XName.Get("PackageInterfaceDefinition", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName), VersionExtensions.Parse("4.9.0f0"), new DateTime(2017, 1, 25), MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.9.0f0")),
          new ElementRenameMutation(XName.Get("PackageInterfaceDefinitionContents", ComponentNamespaceSchema.ParsableNamespaceName), XName.Get("PackageInterfaceDefinitionContents", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName), VersionExtensions.Parse("4.9.0f0"), new DateTime(2017, 1, 25), MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.9.0f0")),
          new ElementRenameMutation(XName.Get("PackageInterfaceDependencyContent", ComponentNamespaceSchema.ParsableNamespaceName), XName.Get("PackageInterfaceDependencyContent", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName), VersionExtensions.Parse("4.9.0f0"), new DateTime(2017, 1, 25), MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.9.0f0")),
          new ElementRenameMutation(XName.Get("PackageReferencesDefinition", ComponentNamespaceSchema.ParsableNamespaceName), XName.Get("PackageReferencesDefinition", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName), VersionExtensions.Parse("4.9.0f0"), new DateTime(2017, 1, 25), MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.9.0f0")), 
          new RemoveNoneAndZipDistributionOutputTypesMutation(),
          new UseAbsoluteQualifiedNameInDistributionMemberTarget(),
          new DistributionContentTypeFromStringToEnumMutation(),
          new BindingRenameMutation(XName.Get("SourceFileReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName), "ComponentBaseType_Library", XName.Get("ComponentBaseType_Library", ParsableNamespaceName).ToString(), VersionExtensions.Parse("5.1.0d1"), new DateTime(2017, 5, 5)),
          new BindingRenameMutation(XName.Get("EmbeddedDefinitionReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName), "ComponentBaseType_Library", XName.Get("ComponentBaseType_Library", ParsableNamespaceName).ToString(), VersionExtensions.Parse("5.1.0d1"), new DateTime(2017, 5, 5)),
          new DistributionContentTypeFromStringToEnumMutation(),
          new DistributionAddBuildTargetMutation(),
          new DistributionDependencyUriMutation(),
          new RemoveAlwaysIncludedAttributeFromLibraryMembersMutation(),
          new ConvertApplicationAndLibraryMemberContentTypesToComponent(),
          new AttributeRenameMutation(XName.Get("ComponentConfiguration", ParsableNamespaceName), XName.Get("ComponentOutputType"), XName.Get("ComponentSubtypeIdentifier"), VersionExtensions.Parse("6.0.0d0"), new DateTime(2018,2,23), MutationAttributes.BreaksBackward),
          new ConvertDistributionOutputTypeToPluginInterface(),
          new QualifiedNameEncodingMutation(this.Host, "6.1.0d0", new DateTime(2018, 4, 24), ParsableNamespaceName),
          new QualifiedNameDelimiterMutation(this.Host, "6.1.0d0", new DateTime(2018, 4, 25), ParsableNamespaceName),
          new RemoveInvalidWeakDefaultComponentConfigurationReferenceMutation(),
          new DistributionOutputForceStrictVersionInInstallerMutation("6.2.0f0", new DateTime(2019, 3, 27)),
          new DistributionOutputPackageNameMutation("7.0.0d0", new DateTime(2019, 4, 1)),
          new RemoveAttributeMutation(XName.Get("DistributionOutput", ParsableNamespaceName), XName.Get("OverrideVelleviaPackageName", ParsableNamespaceName), "7.0.0d0", new DateTime(2019, 4, 2)),
          new RemoveBuildSpecificationReferencesMutation(),
          new DistributionTargetedProductMutation("7.0.0d2", new DateTime(2019, 5, 1)),
          new ReplaceDistributionMemberContentTypeMutation("7.0.0d3", new DateTime(2019, 5, 8)),
          new RemoveAttributeMutation(XName.Get("DistributionDefinition", ParsableNamespaceName), XName.Get("ContentType"), "7.0.0d4", new DateTime(2019, 5, 14)),
          new ElementRenameMutation(XName.Get("NativeApplicationOutputTypeProperties", ParsableNamespaceName), XName.Get("NativeApplicationOutputTypeProperties", "http://www.ni.com/LabVIEW.NativeBackEndCompiler"), VersionExtensions.Parse("7.0.0f0"), new DateTime(2019, 5, 27), MutationAttributes.BreaksBackward, VersionExtensions.Parse("4.5.0f0")),
          new AttributeValueForwardMutation(XName.Get("DistributionMemberDependencySource", ParsableNamespaceName), XName.Get("MemberContentType"), (m) => m == XName.Get("Palette", ParsableNamespaceName).ToString() ? XName.Get("SupportFile", ParsableNamespaceName).ToString() : m, "7.1.0d0", new DateTime(2019, 6, 18)),
          new RemoveHlsComponentConfigurationInDefaultComponentMutation(),
          new AddNativeExecutionComponentBindingKeywordMutation(),
          new RemoveSourceLibraryComponentSubtypeMutation(),
          new ReplaceGllConfigurationMutation(),
        };
    }
  }
}
