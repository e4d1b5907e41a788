/*
 * Rewrites the EventIndex attribute of attached-event elements in the event-structure namespace
 * that carry one fixed EventId. MutateForward turns index "1" into "2" and MutateBackward turns
 * "2" into "1". Both use the same walk over every matching descendant. The tree is edited in
 * place, and each direction reports whether any attribute changed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an xml mutation rule to change EventIndex attribute of Vision attached Events with EventId "ROI Value Change"
    /// </summary>
    public class VisionROIEventValueMutation : IXmlMutation
    {
        /// <summary>
        /// These fields hold the Version and DateAdded of this instance.
        /// </summary>
        Version _version;
        /// <summary>
        /// Both values come from the constructor and are only read back through Version and
        /// DateAdded.
        /// </summary>
        DateTime _dateAdded;
        const string NamespaceName = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// Class constructor.
        /// </summary>
        public VisionROIEventValueMutation(Version version, DateTime dateAdded)
        {
            _version = version;
            _dateAdded = dateAdded;
            // Every instance gets the IsUnsafe attribute, and the private setter keeps it fixed.
            Attributes = MutationAttributes.IsUnsafe;
        }

        /// <inheritdoc/>
        public MutationAttributes Attributes { get; private set; }

        /// <inheritdoc/>
        public Version Version { get { return _version; } }

        /// <inheritdoc/>
        public DateTime DateAdded { get { return _dateAdded; } }

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation adds no namespaces, so the out value is null.
            addedNamespaces = null;
            return ChangeEventIndexForAllVisionAttachedEvents(ref rootElement, "1", "2");
        }
        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return ChangeEventIndexForAllVisionAttachedEvents(ref rootElement, "2", "1");
        }
        /// <summary>
        /// Returns true if at least one attribute was rewritten. Going forward, an element with
        /// EventIndex="1" becomes "2", while one with "3" or with no EventIndex is left alone. The
        /// comparison is exact and case-sensitive.
        /// </summary>
        bool ChangeEventIndexForAllVisionAttachedEvents(ref XElement rootElement, string oldValue, string newValue)
        {
            var isChanged = false;
            //Find all the IMAQ ROIValueChanged AttachedEvent elements
            foreach (XElement e in rootElement.Descendants(XName.Get("EventStructure.AttachedEvent", NamespaceName)))
            {
                if (IsROIValueChangedEvent(e))
                {
                    XAttribute eventIndexAttribute = e.Attribute("EventIndex");
                    // The null-conditional makes a missing attribute compare unequal to oldValue,
                    // so the assignment below never runs on a null attribute.
                    if (eventIndexAttribute?.Value == oldValue)
                    {
                        eventIndexAttribute.Value = newValue;
                        isChanged = true;
                    }
                }
            }
            return isChanged;
        }
        bool IsROIValueChangedEvent(XElement element)
        {
            // Matches the attribute by exact string comparison; an element without EventId yields
            // null and does not match.
            return element.Attribute("EventId")?.Value == "{45CB190F-4B5A-41D6-8FC3-ED51A92201F5}";
        }
    }
}
