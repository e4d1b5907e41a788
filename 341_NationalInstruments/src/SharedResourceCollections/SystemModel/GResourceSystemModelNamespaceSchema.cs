/*
 * A MEF-shared namespace schema for the GResource system model. It reports its namespace name, a
 * localized feature-set name, and its current and oldest compatible versions. Its mutation list is
 * the base mutations followed by its own, and it has none of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
  [Preserve(AllMembers = true)]
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ParsableNamespaceSchema("http://www.ni.com/GResources/SystemModel", "4.7.0f0")]
  public sealed class GResourceSystemModelNamespaceSchema : NamespaceSchema
  {
    public const string ParsableNamespaceName = "http://www.ni.com/GResources/SystemModel";
    private const string CurrentVersion = "4.7.0f0";
    public static readonly XNamespace XmlNamespace = XNamespace.Get("http://www.ni.com/GResources/SystemModel");
    /// <summary>
    /// Empty from construction, so Mutations yields only the base class's mutations; entries added
    /// here would be yielded after those.
    /// </summary>
    private readonly IXmlMutation[] _mutations = new IXmlMutation[0];

    public GResourceSystemModelNamespaceSchema()
      : base(Assembly.GetExecutingAssembly())
    {
      // The version literals repeat CurrentVersion and the attribute's version string, so a
      // version change has to touch each copy.
      this.Version = VersionExtensions.Parse("4.7.0f0");
      this.OldestCompatibleVersion = VersionExtensions.Parse("4.7.0d0");
    }

    public override string FeatureSetName
    {
      get
      {
        return LocalizedStrings.GResourceFeatureSetName;
      }
    }

    public override string NamespaceName
    {
      get
      {
        return "http://www.ni.com/GResources/SystemModel";
      }
    }

    public override IEnumerable<IXmlMutation> Mutations
    {
      get
      {
        // This is an iterator, so nothing runs until it is enumerated, and base mutations always
        // come before this schema's.
        foreach (IXmlMutation xmlMutation in base.Mutations)
          yield return xmlMutation;
        foreach (IXmlMutation xmlMutation in this._mutations)
          yield return xmlMutation;
      }
    }
  }
}
