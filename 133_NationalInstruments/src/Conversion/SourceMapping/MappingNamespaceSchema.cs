using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// An Xml namespace schema that models the migration mapping files.
  /// All the elements from those mapping files are contained in this schema.
  /// </summary>
  [Preserve(AllMembers = true)]
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
  public class MappingNamespaceSchema : NamespaceSchema
  {
    /// <summary>
    /// The name of this parsable namespace.
    /// </summary>
    public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.Migration";

    /// <summary>
    /// The minimum version of this parsable namespace.
    /// </summary>
    public const string MinimumVersion = "6.1.0d0";

    /// <summary>
    /// The current schema version.
    /// </summary>
    private const string CurrentVersion = "6.1.0f0";

    /// <summary>
    /// Stays null until OnImportsSatisfied runs, so Mutations returns null before then.
    /// </summary>
    private IXmlMutation[] _mutations;

    /// <summary>
    /// Initializes a new instance of the <see cref="MappingNamespaceSchema"/> class.
    /// </summary>
    public MappingNamespaceSchema()
      : base(Assembly.GetExecutingAssembly())
    {
      // Files older than OldestCompatibleVersion are not upgradable through this schema.
      Version = CurrentVersion.Parse();
      OldestCompatibleVersion = MinimumVersion.Parse();
    }

    /// <summary>
    /// Gets the feature set name.
    /// </summary>
    public override string FeatureSetName
    {
      get { return "LabVIEW Migration"; }
    }

    /// <summary>
    /// Gets a value indicating the full uri of the xml namespace for this parsable namespace.
    /// </summary>
    public override string NamespaceName
    {
      get { return ParsableNamespaceName; }
    }

    /// <summary>
    /// Gets the mutations.
    /// </summary>
    public override IEnumerable<IXmlMutation> Mutations
    {
      get { return _mutations; }
    }

    /// <summary>
    /// Executed when imports have been satisfied.
    /// </summary>
    public override void OnImportsSatisfied()
    {
      base.OnImportsSatisfied();
      // The mutations upgrade older mapping files to the current version; each carries the version
      // at which it applies.
      _mutations = new IXmlMutation[] {
        new RemoveAttributeMutation(XName.Get("FilePathSource", ParsableNamespaceName), "IsFpga", "4.5.0f0", new DateTime(2017,2,7)),
        new QualifiedNameEncodingMutation(Host, "5.0.0f0", new DateTime(2018, 4, 24), NamespaceName),
        new QualifiedNameDelimiterMutation(Host, "5.0.0f0", new DateTime(2018, 4, 25), NamespaceName)};
    }
  }
}
