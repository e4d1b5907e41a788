/*
 * Fills in a missing Bindings attribute on SourceFileReference elements of component definition
 * files during forward loading. MutateForward skips project files and any document without a
 * ComponentDefinition element in the component namespace. It then walks every SourceFileReference
 * under the root and, where Bindings is absent or empty, writes a fixed keyword list chosen by the
 * element's ModelDefinitionType. The mutation only goes forward: MutateBackward throws
 * NotSupportedException, and Attributes reports BreaksBackward.
 */
using System;using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;
using System.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  class ComponentItemMissingBindingKeywordsMutation : IXmlMutation
  {
    static readonly Version _version = VersionExtensions.Parse("4.6.0d1");
    static readonly DateTime _date = new DateTime(2016,6,1);

    public MutationAttributes Attributes
    {
      get
      {
        return MutationAttributes.BreaksBackward;
      }
    }

    public Version Version
    {
      get
      {
        return _version;
      }
    }

    public DateTime DateAdded
    {
      get
      {
        return _date;
      }
    }

    /// <summary>
    /// Returns true only when at least one attribute was written. A file whose references all carry
    /// bindings, or whose empty references have an unrecognized ModelDefinitionType, comes back
    /// unchanged with false. addedNamespaces is always null.
    /// </summary>
    public bool MutateForward(ref System.Xml.Linq.XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;

      if (MutationHelpers.IsProjectFile(rootElement))
      {
        return false;
      }

      var moCFile = rootElement.Descendants(XName.Get("ComponentDefinition", ComponentNamespaceSchema.ParsableNamespaceName)).FirstOrDefault();
      if (moCFile == null)
      {
        return false;
      }

      var mutated = false;
      var fileReferenceXName = XName.Get("SourceFileReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
      // The search starts from the root element, not from the ComponentDefinition element found
      // above, so references anywhere in the document are visited.
      foreach (var sourceFile in rootElement.Descendants(fileReferenceXName))
      {
        var bindingKeywordElement = sourceFile.Attribute("Bindings");
        if (string.IsNullOrEmpty(bindingKeywordElement?.Value)) // missing binding keyword
        {
          var modelDefinitionTypeElement = sourceFile.Attribute("ModelDefinitionType");
          if (modelDefinitionTypeElement != null)
          {
            // Each of the three recognized types gets a comma-separated list that starts with
            // Envoy and DefinitionReference, names the type (plus its .Moc form for two of them),
            // and ends with FileReference and SourceFileReference. An existing non-empty Bindings
            // value is never overwritten.
            if (modelDefinitionTypeElement.Value == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")
            {
              sourceFile.SetAttributeValue("Bindings", "Envoy,DefinitionReference,NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument,NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc,FileReference,SourceFileReference");
              mutated = true;
            }
            else if (modelDefinitionTypeElement.Value == "NationalInstruments.MocCommon.Modeling.TypeDefinition")
            {
              sourceFile.SetAttributeValue("Bindings", "Envoy,DefinitionReference,NationalInstruments.MocCommon.Modeling.TypeDefinition,FileReference,SourceFileReference");
              mutated = true;
            }
            else if (modelDefinitionTypeElement.Value == "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary")
            {
              sourceFile.SetAttributeValue("Bindings", "Envoy,DefinitionReference,NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary,NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary.Moc,FileReference,SourceFileReference");
              mutated = true;
            }
          }
        }
      }

      return mutated;
    }

    public bool MutateBackward(ref System.Xml.Linq.XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      throw new NotSupportedException();
    }
  }
}
