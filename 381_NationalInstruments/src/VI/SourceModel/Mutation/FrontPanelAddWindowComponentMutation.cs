/*
 * Adds a PanelExecutionWindow child to each NativeFrontPanel element in the document that lacks
 * one, giving every new window its own Id. Ids start one above the highest content Id found in the
 * whole document and rise by one for each window added. Panels with no parent, or whose parent is
 * a DspDiagramModel, are skipped. The method returns true only when at least one window was added,
 * and the mutation runs forward only.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    internal class FrontPanelAddWindowComponentMutation : IXmlMutation
    {
        private static readonly XName _windowXName = XName.Get("PanelExecutionWindow",
            "http://www.ni.com/LabVIEW.VI");

        public FrontPanelAddWindowComponentMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
        }

        public MutationAttributes Attributes => MutationAttributes.MutateForward;
        public Version Version { get; }

        public DateTime DateAdded { get; }


        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var dirty = false;
            addedNamespaces = null;
            var panels = rootElement.DescendantsAndSelf(
                XName.Get("NativeFrontPanel", "http://www.ni.com/LabVIEW.VI"));

            // Worked out once, before the loop, so added windows never reuse an Id; if the highest
            // existing Id is 41, the windows get 42, 43 and so on.
            var nextFreeId = MutationHelpers.FindMaxContentId(rootElement) + 1;


            foreach (var panel in panels)
            {
                // Skipping panels that already hold a window means a second run adds nothing and
                // returns false.
                if (panel.Parent == null ||
                    panel.Parent.Name ==
                    XName.Get("DspDiagramModel", "http://www.ni.com/LabVIEW.DspDiagram") ||
                    panel.Element(_windowXName) != null)
                    continue;

                var window = new XElement(_windowXName);
                window.SetAttributeValue(XName.Get("Id"), nextFreeId);
                panel.Add(window);
                dirty = true;
                nextFreeId++;
            }

            return dirty;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Undoing the change is not supported, so any backward call fails.
            throw new NotSupportedException();
        }
    }
}
