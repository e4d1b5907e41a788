/*
 * Rewrites the source of window-close events in a VI's XML so that it names the panel's window by
 * Id instead of by the name "Panel". MutateForward walks every event case, checks whether its
 * attached event carries the closed or closing event Id, and for those whose SourceName is "Panel"
 * copies the Id of the document's single PanelExecutionWindow into SourceContent. It then renames
 * the source to "Window" and resets the event data's property path order. It returns true if at
 * least one case changed, and reports no added namespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// This mutation changes the source content for close events in a LabVIEW VI from the panel name to the panel's Id.
    /// </summary>
    internal class CloseEventChangeSourceContentMutation : IXmlMutation
    {
        public CloseEventChangeSourceContentMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
        }

        /// <summary>
        /// Committable only; auto-mutation is not disabled here.
        /// </summary>
        public MutationAttributes Attributes => MutationAttributes.IsCommittable;

        public Version Version { get; }

        public DateTime DateAdded { get; }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool modified = false;
            addedNamespaces = null;

            // Only event cases that have a direct AttachedEvent child are considered; cases
            // without one are skipped silently.
            foreach (var structElement in rootElement.Descendants(_eventCaseXName))
            {
                var eventElement = structElement.Element(_attachedEventXName);
                if (eventElement != null)
                {
                    var eventIdAttribute = eventElement.Attribute("EventId");
                    var sourceNameAttribute = eventElement.Attribute("SourceName");

                    // Both checks use null-propagation, so a missing EventId gives null, matches
                    // neither Id, and the case is skipped.
                    if (eventIdAttribute?.Value != ClosedDiagramEvent.ClosedEventId && eventIdAttribute?.Value != ClosingDiagramEvent.ClosingEventId)
                    {
                        continue;
                    }

                    // A case that already has some other SourceName, such as "Window", is left
                    // alone.
                    if (sourceNameAttribute?.Value == "Panel")
                    {
                        // Single() throws if the document has no PanelExecutionWindow or more than
                        // one, and Value throws if that window lacks an Id. The lookup runs again
                        // for each matching case.
                        var windowAttribute = rootElement.Descendants(_windowXName).Single().Attribute("Id");
                        eventElement.SetAttributeValue("SourceContent", windowAttribute.Value);
                        eventElement.SetAttributeValue("SourceName", "Window");
                        // The EventData element must be a direct child of the event case, or this
                        // line throws.
                        structElement.Element(_eventDataXName).SetAttributeValue("PropertyPathsInSemanticOrder", "Time,Index,Window Reference");
                        modified = true;
                    }
                }
            }
            
            return modified;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Matching needs both the local name and the LabVIEW.VI namespace URI.
        /// </summary>
        private static readonly XName _eventCaseXName = XName.Get("EventStructure.EventCase", "http://www.ni.com/LabVIEW.VI");
        private static readonly XName _attachedEventXName = XName.Get("EventStructure.AttachedEvent", "http://www.ni.com/LabVIEW.VI");
        private static readonly XName _windowXName = XName.Get("PanelExecutionWindow", "http://www.ni.com/LabVIEW.VI");
        private static readonly XName _eventDataXName = XName.Get("EventStructure.EventData", "http://www.ni.com/LabVIEW.VI");
    }
}
