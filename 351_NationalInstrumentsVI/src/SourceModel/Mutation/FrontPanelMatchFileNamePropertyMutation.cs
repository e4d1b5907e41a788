using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Converts the "Match File name" property region property to "Window title display options".
  /// </summary>
  class FrontPanelMatchFileNamePropertyMutation : DynamicProperties.IXmlMutation
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FrontPanelMatchFileNamePropertyMutation"/> class.
    /// </summary>
    public FrontPanelMatchFileNamePropertyMutation(Version version, DateTime dateAdded)
    {
      Version = version;
      DateAdded = dateAdded;
    }

    /// <summary>
    /// Gets the mutation behavior attributes.
    /// </summary>
    public DynamicProperties.MutationAttributes Attributes => DynamicProperties.MutationAttributes.ForwardOnly;

    /// <summary>
    /// Mutation for Front Panel component to convert "Match File name" property region to "Window title display options".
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
        var newAttributeName = "WindowTitleOption";
        var oldAttributeName = "MatchFileName";

        var oldAttribute = frontPanel.Attribute(XName.Get(oldAttributeName));
        var existingAttribute = frontPanel.Attribute(XName.Get(newAttributeName));

        // The old attribute is removed even when the new one already exists, so the new value
        // always wins over the legacy one.
        if (oldAttribute != null)
        {
          if (existingAttribute == null)
          {
            // Note that the inbound attribute is a string, even though it represents a bool value.
            var titleOption = "[WindowTitleOption]";
            // Contains rather than equality, because the value may carry a type tag such as
            // "[bool]True"; the check is case-sensitive against "True".
            if (oldAttribute.Value.Contains(bool.TrueString))
            {
              titleOption += "Filename";
              frontPanel.SetAttributeValue(newAttributeName, titleOption);
            }
            else if (oldAttribute.Value.Contains(bool.FalseString))
            {
              titleOption += "Title";
              frontPanel.SetAttributeValue(newAttributeName, titleOption);
            }
          }

          oldAttribute.Remove();
          retVal = true;
        }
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
