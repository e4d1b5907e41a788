/*
 * Strips the EventTimeout child from each EventStructure in a VI's XML, unless an attached event
 * with one specific EventId appears anywhere beneath that structure. Project files are recognised
 * first and returned unchanged with false. The result is true once any timeout element has been
 * removed, and addedNamespaces is always null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// This mutation removes the Event Timeout node from any Event Structure in a LabVIEW VI.
    /// </summary>
    internal class EventTimeoutNodeRemovalMutation : IXmlMutation
    {
        private const string LabVIEWNamespaceUri = "http://www.ni.com/LabVIEW.VI";

        public EventTimeoutNodeRemovalMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
            Attributes = MutationAttributes.IsCommittable;
        }

        public Version Version { get; }

        public DateTime DateAdded { get; }

        public MutationAttributes Attributes { get; }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool modified = false;
            foreach (var structElement in rootElement.Descendants(XName.Get("EventStructure", LabVIEWNamespaceUri)))
            {
                // Only the first direct EventTimeout child is considered, so any further ones stay
                // in place.
                var timeoutElement = structElement.Elements(XName.Get("EventStructure.EventTimeout", LabVIEWNamespaceUri)).FirstOrDefault();
                if (timeoutElement != null)
                {
                    // Descendants searches the whole subtree, so an attached event inside a nested
                    // structure also keeps this structure's timeout.
                    if (!structElement.Descendants(XName.Get("EventStructure.AttachedEvent", LabVIEWNamespaceUri))
                        .Any(e => e.Attribute("EventId")?.Value == "{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}"))
                    {
                        timeoutElement.Remove();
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
    }
}
