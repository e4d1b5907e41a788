/*
 * A MEF-shared namespace schema for the shared resource collection system model. It reports its
 * namespace and feature-set names and its current and oldest compatible versions. It sets up its
 * own mutation list only after MEF has satisfied its imports. Mutations enumerates the base
 * mutations first and then its own.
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

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
  [Preserve(AllMembers = true)]
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ParsableNamespaceSchema("http://www.ni.com/SharedResourceCollection/SystemModel", "4.7.0f0")]
  public sealed class SharedResourceCollectionSystemModelNamespaceSchema : NamespaceSchema, IPartImportsSatisfiedNotification
  {
    public const string ParsableNamespaceName = "http://www.ni.com/SharedResourceCollection/SystemModel";
    private const string CurrentVersion = "4.7.0f0";
    public static readonly XNamespace XmlNamespace = XNamespace.Get("http://www.ni.com/SharedResourceCollection/SystemModel");
    /// <summary>
    /// This is null until OnImportsSatisfied runs, so Mutations must not be enumerated before that
    /// or its second loop throws.
    /// </summary>
    private IXmlMutation[] _mutations;

    public SharedResourceCollectionSystemModelNamespaceSchema()
      : base(Assembly.GetExecutingAssembly())
    {
      this.Version = VersionExtensions.Parse("4.7.0f0");
      this.OldestCompatibleVersion = VersionExtensions.Parse("4.7.0d0");
    }

    public override string FeatureSetName
    {
      get
      {
        return LocalizedStrings.SharedResourceCollectionSystemModelNS_FeatureSetName;
      }
    }

    public override string NamespaceName
    {
      get
      {
        return "http://www.ni.com/SharedResourceCollection/SystemModel";
      }
    }

    public override IEnumerable<IXmlMutation> Mutations
    {
      get
      {
        foreach (IXmlMutation xmlMutation in base.Mutations)
          yield return xmlMutation;
        foreach (IXmlMutation xmlMutation in this._mutations)
          yield return xmlMutation;
      }
    }

    public override void OnImportsSatisfied()
    {
      // Base handling runs first; the own list is then set to an empty array, so only base
      // mutations are yielded.
      base.OnImportsSatisfied();
      this._mutations = new IXmlMutation[0];
    }
  }
}
