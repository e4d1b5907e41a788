using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for Method Call node on the hotspot between terminals in List View of SharedLibraryInterface.
  /// </summary>
  internal class MethodCallSharedLibraryInterfaceHotspotMutation : DynamicProperties.IXmlMutation
  {
    readonly XName _blockDiagramXName = XName.Get(XmlConstants.BlockDiagramElementName, XmlConstants.LabViewNamespaceV2009);
    readonly XName _methodCallXName = XName.Get(XmlConstants.MethodCallElementName, XmlConstants.MocCommonNamespaceV2008);
    readonly XName _terminalXName = XName.Get(XmlConstants.TerminalElementName, XmlConstants.PlatformNamespaceV2009);
    readonly XName _hotspotXName = XName.Get(XmlConstants.HotspotAttributeName);
    readonly XName _targetXName = XName.Get(XmlConstants.TargetAttributeName);
    readonly XName _templateXName = XName.Get(XmlConstants.MethodCallTemplateAttributeName);

    /// <summary>
    /// Initializes a new instance of the <see cref="MethodCallSharedLibraryInterfaceHotspotMutation"/> class.
    /// </summary>
    /// <param name="version">The version of the mutation.</param>
    /// <param name="dateAdded">The date the mutation was added.</param>
    public MethodCallSharedLibraryInterfaceHotspotMutation(Version version, System.DateTime dateAdded)
    {
      Version = version;
      DateAdded = dateAdded;
      Attributes = DynamicProperties.MutationAttributes.ForwardOnly;
    }

    /// <summary>
    /// Gets the mutation attributes for this instance.
    /// </summary>
    public DynamicProperties.MutationAttributes Attributes { get; private set; }

    /// <summary>
    /// Gets the mutation version.
    /// </summary>
    public Version Version { get; private set; }

    /// <summary>
    /// Gets the date the mutation was added.
    /// </summary>
    public DateTime DateAdded { get; private set; }

    /// <summary>
    /// Performs the mutation of the rootElement from an older version to a newer version.
    /// </summary>
    /// <param name="rootElement">In and out parameter, the file content of the xml that will be mutated.</param>
    /// <param name="addedNamespaces">Out parameter, this will be set to a non null value if the mutation added namespaces to the document, in which case the set contains the namespaces and the version of when the namespace was added if it was added in that version.</param>
    /// <returns>Returns true if the mutation succeeded, false if it did not.</returns>
    public bool MutateForward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      return Mutate(ref rootElement);
    }

    /// <summary>
    /// Performs the mutation of the rootElement from a newer version to an older version.
    /// </summary>
    /// <param name="rootElement">In and out parameter, the file content of the xml that will be mutated.</param>
    /// <param name="addedNamespaces">Out parameter, this will be set to a non null value if the mutation added namespaces to the document, in which case the set contains the namespaces and the version of when the namespace was added if it was added in that version.</param>
    /// <returns>Returns true if the mutation succeeded, false if it did not.</returns>
    public bool MutateBackward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
    {
      throw new NotSupportedException();
    }

    private bool Mutate(ref XElement rootElement)
    {
      bool hasChanged = false;

      // Only the first block diagram in the document is searched; method calls outside it are not
      // touched.
      var blockDiagram = rootElement.Descendants(_blockDiagramXName).FirstOrDefault();
      if (blockDiagram == null)
      {
          // With no block diagram there is nothing to change, so the version is not updated.
          return false;
      }

      foreach (XElement node in blockDiagram.Descendants())
      {
        if (node.Name.Equals(_methodCallXName))
        {
          var targetAttribute = node.Attribute(_targetXName);
          var templateAttribute = node.Attribute(_templateXName);

          // Only method calls whose target holds ".sli:" and whose template is exactly "List" are
          // affected; other templates keep their hotspots.
          if (targetAttribute != null && targetAttribute.Value.Contains(".sli:") && templateAttribute != null && templateAttribute.Value == "List")
          {
            hasChanged |= NationalInstruments.SourceModel.Mutation.SharedLibraryInterfaceListViewHotspotMutationHelper.Mutate(node.Descendants(_terminalXName), _hotspotXName, null); // Method Call terminals, same underlying data model as Set/Get Control value nodes.
          }
        }
      }

      return hasChanged;
    }
  }
}
