/*
 * Renames the fully qualified ComponentDefinition model type to its short name inside reference
 * elements when a file is loaded forward. MutateForward runs the same two steps over every
 * EmbeddedDefinitionReference and then every SourceFileReference under the root: a substring
 * replace in Bindings and an exact-match swap of ModelDefinitionType. Backward mutation throws
 * NotSupportedException, matching the BreaksBackward attribute.
 */
using System;using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  class ComponentModelDefinitionTypeMutation : IXmlMutation
  {
    static readonly Version _version = VersionExtensions.Parse("4.4.0d0");
    static readonly DateTime _date = new DateTime(2016, 2, 1);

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

	public bool MutateForward(ref System.Xml.Linq.XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
      // Update any references
      var embeddedDefinitionReferenceTagName = XName.Get("EmbeddedDefinitionReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
      var sourceFileReferenceTagName = XName.Get("SourceFileReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
      var oldName = "NationalInstruments.MocCommon.Modeling.ComponentDefinition";
      var newName = "ComponentDefinition";

      foreach (var embeddedDefinitionReferenceElement in rootElement.Descendants(embeddedDefinitionReferenceTagName))
      {
        {
          var bindingsAttribute = embeddedDefinitionReferenceElement.Attribute("Bindings");
          if (bindingsAttribute != null)
          {
            // Replace is a plain substring replace, so the old name is shortened wherever it
            // appears in the list; for example "Envoy,<old name>,FileReference" becomes
            // "Envoy,ComponentDefinition,FileReference". The attribute is written back even when
            // nothing matched.
            var newValue = bindingsAttribute.Value.Replace(oldName, newName);
            embeddedDefinitionReferenceElement.SetAttributeValue("Bindings", newValue);
          }
        }

        {
          var modelDefinitionTypeAttribute = embeddedDefinitionReferenceElement.Attribute("ModelDefinitionType");
          // Unlike Bindings, ModelDefinitionType changes only when the whole value equals the old
          // name, so a longer type name that merely contains it is left alone.
          if (modelDefinitionTypeAttribute != null && modelDefinitionTypeAttribute.Value == oldName)
          {
            embeddedDefinitionReferenceElement.SetAttributeValue("ModelDefinitionType", newName);
          }
        }
      }

      foreach (var sourceFileReferenceElement in rootElement.Descendants(sourceFileReferenceTagName))
      {
        {
          var bindingsAttribute = sourceFileReferenceElement.Attribute("Bindings");
          if (bindingsAttribute != null)
          {
            var newValue = bindingsAttribute.Value.Replace(oldName, newName);
            sourceFileReferenceElement.SetAttributeValue("Bindings", newValue);
          }
        }

        {
          var modelDefinitionTypeAttribute = sourceFileReferenceElement.Attribute("ModelDefinitionType");
          if (modelDefinitionTypeAttribute != null && modelDefinitionTypeAttribute.Value == oldName)
          {
            sourceFileReferenceElement.SetAttributeValue("ModelDefinitionType", newName);
          }
        }
      }

      // The result is true whether or not any element was touched, and addedNamespaces is always
      // null.
      addedNamespaces = null;
      return true; // successfully mutated forward
    }

    public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      throw new NotSupportedException();
    }
  }
}
