using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for removing event structure "Timeout" IN nodes that are not bound to an attached event source.
  /// </summary>
  internal class EventTimeoutNodeRemovalMutation : DynamicProperties.IXmlMutation
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public EventTimeoutNodeRemovalMutation(Version version, System.DateTime dateAdded)
    {
      Version = version;
      DateAdded = dateAdded;
      Attributes = DynamicProperties.MutationAttributes.ForwardOnly;
    }

    /// <summary>
    /// Gets the version in which the mutation occured.
    /// </summary>
    public Version Version { get; }

    /// <summary>
    /// Gets the <see cref="System.DateTime"/> when this mutation was added.
    /// </summary>
    public System.DateTime DateAdded { get; }

    /// <summary>
    /// Gets the mutation behavior attribute.
    /// </summary>
    public DynamicProperties.MutationAttributes Attributes { get; }

    /// <summary>
    /// Mutates the specified root element and removes unbound "Timeout" event IN nodes without attached events.
    /// </summary>
    /// <param name="rootElement">Root element.</param>
    /// <param name="addedNamespaces">Added namespaces, set to null because new namespaces are not added.</param>
    /// <returns>True if successfully mutated, false otherwise.</returns>
    public bool MutateForward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;

      // If the file in question is the project file itself, no action is necessary.
      if (NationalInstruments.SourceModel.Mutation.MutationHelpers.IsProjectFile(rootElement)) { return false; }

      bool retVal = false;

      foreach (var eventStructure in rootElement.Descendants(XName.Get("EventStructure", XmlConstants.LabViewNamespaceV2009)))
      {
        var timeoutTerminal = eventStructure.Elements(XName.Get("EventStructure.EventTimeout", XmlConstants.LabViewNamespaceV2009)).FirstOrDefault();

        if (timeoutTerminal != null)
        {
          // A timeout case counts as bound only when an attached event under the structure carries
          // this exact EventId; the match is a case-sensitive string compare.
          var boundTimeoutEvent = eventStructure.Descendants(XName.Get("EventStructure.AttachedEvent", XmlConstants.LabViewNamespaceV2009)).Any(e => e.Attribute("EventId")?.Value == "{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}");
          if (!boundTimeoutEvent)
          {
            // Removing while iterating over Descendants is allowed here because only a child of
            // the current structure is removed, not the structure itself.
            timeoutTerminal.Remove();
            retVal = true;
          }
        }
      }

      return retVal;
    }

    /// <summary>
    /// "Timeout" event nodes are not being reinserted into the structure during backward mutation.
    /// </summary>
    public bool MutateBackward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
    {
      throw new System.NotImplementedException();
    }
  }
}
