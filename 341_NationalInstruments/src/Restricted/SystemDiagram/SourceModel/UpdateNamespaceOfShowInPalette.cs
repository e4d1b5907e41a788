/*
 * Runs as a forward file mutation that moves the ShowInPalette attribute of Symbols elements from
 * the SystemDiagram namespace to the MetaDiagram namespace, keeping its value. Only the first
 * MappingManager is searched, and only Symbols elements that are direct children of its direct
 * children. Every move records the MetaDiagram namespace with its version in addedNamespaces. It
 * returns true when at least one attribute was moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MetaDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SouceModel.Mutation;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    //This migration mutation is for the backward compatible.
    //Open a SystemDiagram file, change the "ShowInPalette" property to 
    //"http://www.ni.com/SystemDesigner/MetaDiagram" so that the ShowInPettleProperty can be used by style usage of 
    //palette (MetaPaletteCategoryUsage) , and then we can delete the duplicated property in SystemDiagramEnvoy
    internal class UpdateNamespaceOfShowInPalette : ForwardMutation
    {
        private string _systemModelCoreNamespaceString = "http://www.ni.com/SystemDesigner/SystemModelCore";
        public UpdateNamespaceOfShowInPalette(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var needsVersionUpdate = false;
            // The dictionary is always created, so callers get an empty one rather than null when
            // nothing changes.
            addedNamespaces = new Dictionary<string, Version>();
            var mappingManagerElement =
                rootElement.Descendants(XName.Get("MappingManager", _systemModelCoreNamespaceString)).FirstOrDefault();
            if (mappingManagerElement != null)
            {
                foreach (XElement instance in mappingManagerElement.Elements())
                {
                    foreach (XElement symbol in
                        instance.Elements().Where(e => e.Name == XName.Get("Symbols", _systemModelCoreNamespaceString)))
                    {
                        var oldShowInPaletteSymbolXName = XName.Get("ShowInPalette",
                            "http://www.ni.com/SystemDesigner/SystemDiagram");
                        var showInPaletteSymbolAttribute =
                            symbol.Attributes()
                                .FirstOrDefault(att => att.Name.Equals(oldShowInPaletteSymbolXName));
                        if (showInPaletteSymbolAttribute != null)
                        {
                            var value = showInPaletteSymbolAttribute.Value;
                            // The old attribute is removed and a new one is added, because an
                            // attribute's name cannot be changed in place; the new attribute goes
                            // to the end of the attribute list.
                            showInPaletteSymbolAttribute.Remove();
                            var newXAttribute = new XAttribute(XName.Get("ShowInPalette",
                                "http://www.ni.com/SystemDesigner/MetaDiagram"), value);
                            symbol.Add(newXAttribute);
                            // Assigning by key rather than calling Add lets many moved attributes
                            // record the same namespace without a duplicate-key error.
                            addedNamespaces["http://www.ni.com/SystemDesigner/MetaDiagram"] = "5.0.0f0".Parse();
                            needsVersionUpdate = true;
                        }
                    }
                }
            }

            return needsVersionUpdate;
        }
    }
}
