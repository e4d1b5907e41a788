using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for creating a Panel execution window component on a VI's Front Panel.
  /// </summary>
  class FrontPanelAddWindowComponentMutation : DynamicProperties.IXmlMutation
  {
    /// <summary>
    /// XML name for the Window.
    /// </summary>
    private static readonly XName _windowXName = XName.Get("PanelExecutionWindow", XmlConstants.LabViewNamespaceV2009);

    /// <summary>
    /// Initializes a new instance of the <see cref="FrontPanelAddWindowComponentMutation"/> class.
    /// </summary>
    public FrontPanelAddWindowComponentMutation(Version version, DateTime dateAdded)
    {
      Version = version;
      DateAdded = dateAdded;
    }

    /// <summary>
    /// Gets the mutation behavior attributes.
    /// </summary>
    public DynamicProperties.MutationAttributes Attributes => DynamicProperties.MutationAttributes.ForwardOnly;

    /// <summary>
    /// Mutation for Native Front Panel component to add a Panel execution window component.
    /// </summary>
    /// <param name="rootElement">The root element to mutate.</param>
    /// <param name="addedNamespaces">Added namespaces, set to null because new namespaces are not added.</param>
    /// <returns>True if the file "version" should be updated.</returns>
    public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      bool retVal = false;

      addedNamespaces = null;

      var allNativeFPs = rootElement.DescendantsAndSelf(XName.Get(XmlConstants.NativeFrontPanelElementName, XmlConstants.LabViewNamespaceV2009));

      // Fresh ids start one above the largest content id already in the document and go up by one
      // per window added, so added windows never reuse an id; e.g. max 41 gives 42, 43, ...
      var maxContentId = NationalInstruments.SourceModel.Mutation.MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(rootElement) + 1;

      foreach (var nativeFP in allNativeFPs)
      {
        // Skip if NativeFrontPanel does not have a parent (clipboard file).
        // Skip if NativeFrontPanel is from project file.
        // Skip if NativeFrontPanel alrealdy has window component (clipboard file).
        if (nativeFP.Parent == null || nativeFP.Parent.Name == XName.Get(NationalInstruments.SourceModel.Mutation.XmlConstants.DspDiagramModelElementName, XmlConstants.LabViewDspDiagramNamespaceV2011) || nativeFP.Element(_windowXName) != null) { continue; }

        // Create Panel Execution window and add to Native Front Panel.
        var windowComponent = new XElement(_windowXName);
        windowComponent.SetAttributeValue(XName.Get("Id"), maxContentId);
        nativeFP.Add(windowComponent);

        retVal = true;
        // Incremented only after an add, so skipped panels use up no ids.
        maxContentId++;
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
