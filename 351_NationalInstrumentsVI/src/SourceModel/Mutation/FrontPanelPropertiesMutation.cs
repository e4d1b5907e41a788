using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for Front Panel window property values to be serialized with a "[bool]" type tag.
  /// </summary>
  class FrontPanelPropertiesMutation : DynamicProperties.IXmlMutation
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FrontPanelPropertiesMutation"/> class.
    /// </summary>
    public FrontPanelPropertiesMutation(Version version, DateTime dateAdded)
    {
      Version = version;
      DateAdded = dateAdded;
    }

    /// <summary>
    /// Gets the mutation behavior attributes.
    /// </summary>
    public DynamicProperties.MutationAttributes Attributes => DynamicProperties.MutationAttributes.ForwardOnly;

    /// <summary>
    /// Prefixes Window Property XAttribute values with the "[bool]" type tag.
    /// </summary>
    /// <param name="rootElement">The root element to mutate.</param>
    /// <param name="addedNamespaces">Added namespaces, set to null because new namespaces are not added.</param>
    /// <returns>True if the file "version" should be updated.</returns>
    public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      bool retVal = false;

      addedNamespaces = null;

      foreach (var frontPanel in rootElement.DescendantsAndSelf(XName.Get("CPFrontPanel", XmlConstants.LabViewNamespaceV2009)))
      {
        var attribute = frontPanel.Attribute(XName.Get("RunInWindow"));
        // Uses |= so that one untagged attribute is enough to report a change for the whole
        // document.
        retVal |= AddTag(attribute);

        attribute = frontPanel.Attribute(XName.Get("MatchFileName"));
        retVal |= AddTag(attribute);

        attribute = frontPanel.Attribute(XName.Get("Title"));
        retVal |= AddTag(attribute);

        attribute = frontPanel.Attribute(XName.Get("AllowClose"));
        retVal |= AddTag(attribute);

        attribute = frontPanel.Attribute(XName.Get("AllowMinimize"));
        retVal |= AddTag(attribute);
      }

      return retVal;
    }

    /// <summary>
    /// This mutation should not be available for backwards mutation.
    /// </summary>
    /// <param name="rootElement">Not used because exception is thrown.</param>
    /// <param name="addedNamespaces">Not used because exception is thrown.</param>
    /// <returns>Not used because exception is thrown.</returns>
    public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      throw new NotImplementedException();
    }

    private bool AddTag(XAttribute attribute)
    {
      // Already tagged values are left alone, which keeps a second run from producing
      // "[bool][bool]...". A missing attribute reports no change.
      if (attribute != null && !attribute.Value.Contains("[bool]"))
      {
        // E.g. "True" becomes "[bool]True".
        attribute.Value = "[bool]" + attribute.Value;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Gets the mutation version.
    /// </summary>
    public Version Version { get; }

    /// <summary>
    /// Gets the date the mutation was added.
    /// </summary>
    public DateTime DateAdded { get; }
  }
}
