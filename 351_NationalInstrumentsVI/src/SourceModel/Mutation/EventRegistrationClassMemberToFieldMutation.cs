using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// This mutation addresses the breaking change introduced in LabVIEW 2023 Q1 whereby class-members
  /// of an EventRegistration type are subsequently always rendered as read/write fields.
  /// </summary>
  class EventRegistrationClassMemberToFieldMutation : IXmlMutation
  {
    /// <summary>
    /// The XML namespace for this backup document.
    /// </summary>
    private const string Namespace = XmlConstants.PlatformNamespaceV2009;

    /// <summary>
    /// Initializes a new instance of the <see cref="EventRegistrationClassMemberToFieldMutation"/> class.
    /// </summary>
    public EventRegistrationClassMemberToFieldMutation(Version version, DateTime dateAdded)
    {
      Version = version;
      DateAdded = dateAdded;
    }

    /// <summary>
    /// Gets the mutation behavior attributes.
    /// </summary>
    public MutationAttributes Attributes => MutationAttributes.ForwardOnly;

    /// <summary>
    /// Replaces the attributed members of event registration class types with read/write fields of the same name and type.
    /// </summary>
    /// <param name="rootElement">The root element to mutate.</param>
    /// <param name="addedNamespaces">Gets a dictionary containing the namespaces and the highest version
    /// of each namespace that the mutation added.</param>
    /// <returns>True if the file "version" should be updated.</returns>
    public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;

      bool retVal = false;

      // Each reference table is handled on its own: the type lookups below search only inside the
      // table that holds the composite, never across tables.
      foreach (var dataTypeReferenceTable in rootElement.DescendantsAndSelf(XName.Get("DataTypeReferenceTable", Namespace)))
      {
        foreach (var eventRegClassType in dataTypeReferenceTable.Descendants(XName.Get("Composite", Namespace)).Where(e => e.Attribute("Name") != null && e.Attribute("Name").Value.Equals("CoreRuntime.EventRegistrationRefnum")))
        {
          var dataMemberContainer = eventRegClassType.Descendants(XName.Get("Members", Namespace)).FirstOrDefault();
          if (dataMemberContainer is not null)
          {
            // NOTE: ".ToList" to avoid collection changed exceptions.
            foreach (var attrMember in dataMemberContainer.Descendants(XName.Get("Attributed", Namespace)).ToList())
            {
              var attributeTypeId = attrMember.Attribute("AttributedType");
              if (attributeTypeId is not null)
              {
                var attributedType = attributeTypeId.Value;
                // Drops everything up to and including the first '@'; with no '@' IndexOf gives
                // -1, so the whole value is kept.
                var strippedAttributeType = attributedType.Substring(attributedType.IndexOf('@') + 1);

                // Looks up the type whose TypeId equals the stripped id; only the first match is
                // used, and a missing match leaves eventName null so the member is skipped.
                var typeReference = dataTypeReferenceTable.Descendants(XName.Get("p.TypeReference", Namespace)).Where(t => t.Attribute("TypeId") is not null
                                                                                                                           && t.Attribute("TypeId").Value.Equals(strippedAttributeType)).FirstOrDefault();
                var eventDef = typeReference?.Descendants(XName.Get("Event", Namespace)).FirstOrDefault();
                var eventName = eventDef?.Attribute("Name");
                if (eventName is not null)
                {
                  var nameValue = eventName.Value;
                  // This second lookup matches the full attributed-type value, '@' included, and
                  // takes the TypeId of the first type reference wrapping it as the new field's
                  // data type.
                  var dataType = dataTypeReferenceTable.Descendants(XName.Get("p.TypeReference", Namespace)).Where(t => t.Descendants(XName.Get("Attributed", Namespace)).FirstOrDefault()?.Attribute("AttributedType") is XAttribute attribute
                                                                                                                      && attribute.Value == attributedType).FirstOrDefault()?.Attribute("TypeId");
                  // A member is replaced only when both the event name and its data type resolve;
                  // otherwise it stays as it was and retVal is not set.
                  if (dataType is not null)
                  {
                    ReplaceAttributedMemberWithField(attrMember, nameValue, dataType.Value);
                    retVal = true;
                  }
                }
              }
            }
          }
        }
      }

      return retVal;
    }

    /// <summary>
    /// Replaces the attributed member (which is invisible to calling nodes) with a field of the same name and type.
    /// The latter is visible to calling nodes and represents the "intended renderable state".
    /// </summary>
    /// <param name="attributedMember">The attributed member to be replaced.</param>
    /// <param name="fieldName">Field name.</param>
    /// <param name="fieldType">Type id of the field.</param>
    private void ReplaceAttributedMemberWithField(XElement attributedMember, string fieldName, string fieldType)
    {
      // Determine a unique (temporary "_X" scheme) class field name.
      var existingFieldNames = attributedMember.Parent.Descendants(XName.Get("Field", Namespace)).Select(f => f.Attribute("Name").Value).ToList();
      // The unique name is built from the field names already present in this container, including
      // fields added earlier in this same loop, so two members with the same event name do not
      // collide.
      var newFieldname = EventDataTypes.MakeEventRegistrationClassFieldNameUnique(existingFieldNames, fieldName);

      // Add a field with the same name and type as the existing attributed member.
      var field = new XElement(XName.Get("Field", Namespace));
      field.Add(new XAttribute(XName.Get("FieldAccessPolicy"), "ReadWrite"));
      field.Add(new XAttribute(XName.Get("Name"), newFieldname));
      // Type ids are stored with a leading '@', matching how the attributed-type value was read
      // above.
      field.Add(new XAttribute(XName.Get("DataType"), "@" + fieldType));

      // Replace the attributed member with the field.
      attributedMember.ReplaceWith(field);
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
