using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This mutation replaces each occurrence of Symbols.VisibleSymbol with Symbols.ShowInDiagramSymbol or Symbols.ShowInPaletteSymbol
    /// The mutation uses MappingManager to determine if a symbols element belongs to a software instance or a software call envoy and
    /// generates the appropriate published symbol element based on that information. This has been done so to fix previous SafePort 
    /// naming related bugs. This mutation preserves the original identifier text from Symbols.VisibleSymbol and puts them in the newly generated 
    /// attribute.
    /// </summary>
    internal sealed class ReplaceVisibleSymbolWithInDiagramOrInPaletteMutation : ForwardMutation
    {
        private readonly string _systemModelCoreNamespaceString = "http://www.ni.com/SystemDesigner/SystemModelCore";

        /// <summary>
        /// Initializes a new instance of the ReplaceVisibleSymbolWithInDiagramOrInPaletteMutation.
        /// </summary>
        /// <param name="version">The version of the mutation.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        public ReplaceVisibleSymbolWithInDiagramOrInPaletteMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// This mutation goes through each symbol element in the mapping manager. If the VisibleSymbol attribute exists, and the symbol element
        /// belongs to a software instance, the ShowInDiagramSymbol attribute will be added. If the VisibleSymbol attribute exists, and the symbol 
        /// element belongs to a call envoy, then the ShowInPaletteSymbol attribute will be added. The mutation preserves the original identifier text
        /// from VisibleSymbol when creating ShowInDiagramSymbol or ShowInPaletteSymbol
        /// </summary>
        /// <param name="rootElement">Root element of system.</param>
        /// <param name="addedNamespaces">Output dictionary containing the list of namespaces added during mutation if any.</param>
        /// <returns>True if mutation occurs. Otherwise, false.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            bool mutated = false;
            // Never null here, unlike in other mutations; it stays empty when nothing changes.
            addedNamespaces = new Dictionary<string, System.Version>();
            XElement mappingManager = rootElement.Descendants(XName.Get("MappingManager", _systemModelCoreNamespaceString)).FirstOrDefault();

            if (mappingManager != null)
            {
                foreach (XElement element in mappingManager.Elements())
                {
                    // Only direct Symbols children of each mapping entry are looked at; deeper
                    // ones are ignored.
                    var symbolElements = element.Elements().Where(e => e.Name == XName.Get("Symbols", _systemModelCoreNamespaceString));
                    foreach (var symbolsElement in symbolElements)
                    {
                        XAttribute visibleSymbolAttribute = symbolsElement.Attributes().FirstOrDefault(att => att.Name.Equals(MutationHelper.VisibleSymbolXName));
                        if (visibleSymbolAttribute != null)
                        {
                            string value = visibleSymbolAttribute.Value;
                            // The old attribute is removed before the new one is added, so the
                            // same element never holds both the old and new forms.
                            visibleSymbolAttribute.Remove();
                            // Anything not recognised as a software instance is treated as a call
                            // envoy and gets the palette attribute.
                            if (MutationHelper.IsSoftwareInstance(element))
                            {
                                var showInDiagramAttribute = new XAttribute(MutationHelper.ShowInDiagramSymbolXName, value);
                                symbolsElement.Add(showInDiagramAttribute);
                                // The indexer is used, not Add, because many elements can report
                                // the same namespace and Add would throw on the second one.
                                addedNamespaces["http://www.ni.com/SystemDesigner/MetaDiagram"] = "5.0.0d0".Parse();
                            }
                            else
                            {
                                var showInPaletteAttribute = new XAttribute(MutationHelper.ShowInPaletteSymbolXName, value);
                                symbolsElement.Add(showInPaletteAttribute);
                                addedNamespaces["http://www.ni.com/SystemDesigner/SystemDiagram"] = "5.0.0d0".Parse();
                            }
                            mutated = true;
                        }
                    }
                }
            }

            return mutated;
        }
    }
}
