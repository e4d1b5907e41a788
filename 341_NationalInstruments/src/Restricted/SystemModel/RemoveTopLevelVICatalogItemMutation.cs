using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Replace references to TopLevelViCatalogItem with Vi starting in SD 3.0.
    /// </summary>
    public class RemoveTopLevelVICatalogItemMutation : IXmlMutation
    {
        /// <summary>
        /// Names are kept in the expanded "{namespace}local" form so they match attribute values
        /// written in that form.
        /// </summary>
        private static readonly string _topLevelCatalogName = "{http://www.ni.com/SystemDesigner/Vi}TopLevelViCatalogItem";
        private static readonly string _viCatalogName = "{http://www.ni.com/SystemDesigner/Vi}Process.Vi";
        private readonly Version _version;
        private readonly DateTime _date;

        /// <summary>
        /// It doesn't really need to mutate back, but we need to allow reading 
        /// projects that have been saved with this mutation.
        /// </summary>
        public MutationAttributes Attributes => MutationAttributes.SaveIntroduced;

        /// <summary>
        /// Returns the version of this mutation.
        /// </summary>
        public Version Version => _version;

        /// <summary>
        /// Returns the date this mutation was added.
        /// </summary>
        public DateTime DateAdded => _date;

        /// <summary>
        /// Constructor
        /// </summary>
        public RemoveTopLevelVICatalogItemMutation(Version version, DateTime dateAdded)
        {
            _version = version;
            _date = dateAdded;
        }

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // this does not need to mutate backwards, because this mutation only cleans up after opening 
            // old projects and loading old diagrams, it shouldn't prevent saving as an older version.
            addedNamespaces = null;
            // Returning false tells the caller nothing changed, so saving to an older version
            // leaves the document untouched.
            return false;
        }

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool changed = false;

            // check the releferenced vi catalog item.
            // looks like this:
            // <SystemModelCore:ReferencedComponent xmlns:Core="http://www.ni.com/Core/Proxy" Proxy="true" Assembly="NationalInstruments.SystemDesigner.SystemViCatalog" Source="{http://www.ni.com/SystemDesigner/Vi}TopLevelViCatalogItem">
            //  <SystemModelCore:Symbols Core:Path="NationalInstruments.SystemModel.Catalog.ViCatalogItem<NationalInstruments.SystemModel.Catalog.Vi>">
            foreach (var e in rootElement.DescendantsAndSelf().Where(e => e.Name == XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore")))
            {
                var source = e.Attribute(XName.Get("Source"));
                // Only an exact match on Source is rewritten. A value that merely contains the
                // name is left as it is.
                if (source != null && source.Value == _topLevelCatalogName)
                {
                    e.SetAttributeValue(XName.Get("Source"), _viCatalogName);
                    changed = true;

                    // The Symbols child is optional. A missing one leaves the Source rewrite in
                    // place and does nothing more.
                    var symbolsElement = e.Element(XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"));
                    if (symbolsElement != null)
                    {
                        source = symbolsElement.Attribute(XName.Get("Path", "http://www.ni.com/Core/Proxy"));
                        // This test looks for the full expanded name, but the replacement swaps
                        // only the bare local name inside the path.
                        if (source != null && source.Value.Contains(_topLevelCatalogName))
                        {
                            // Replace changes every occurrence of the local name in the path, not
                            // just the first.
                            symbolsElement.SetAttributeValue(XName.Get("Path", "http://www.ni.com/Core/Proxy"), source.Value.Replace("TopLevelViCatalogItem","Process.Vi"));
                        }
                    }

                }
            }

            // check system configuration
            foreach (var sce in rootElement.DescendantsAndSelf().Where(e => e.Name == XName.Get("SystemHardware", "http://www.ni.com/SystemDesigner/SystemDiagram")))
            {
                var sysConfig = sce.Attribute(XName.Get("SystemModelContent"));
                // The content is treated as plain text, so every occurrence of the local name is
                // swapped, including any outside the expanded name.
                if (sysConfig != null && sysConfig.Value.Contains(_topLevelCatalogName))
                {
                    changed = true;
                    sce.SetAttributeValue(XName.Get("SystemModelContent"), sysConfig.Value.Replace("TopLevelViCatalogItem", "Process.Vi"));
                }
            }

            // True if either pass changed anything, so the caller knows whether the document was
            // modified.
            return changed;
        }

    }
}
