using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <area>Event Structure</area>
    internal class ReplaceSourceNameOfAttachedTimeoutEventMutation : IXmlMutation
    {
        private readonly Version _version;
        private readonly DateTime _date;

        public ReplaceSourceNameOfAttachedTimeoutEventMutation(Version version, DateTime dateAdded)
        {
            _version = version;
            _date = dateAdded;
        }

        /// <summary>
        /// The persistence attributes that will apply to any mutated nodes.
        /// </summary>
        public virtual MutationAttributes Attributes
        {
            get { return MutationAttributes.IsPersistent; }
        }

        /// <summary>
        /// The version of this mutation.
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// The DateTime when this mutation was added in UTC.
        /// </summary>
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <summary>
        /// Sets the source content and source name of the attached timeout events of event structures.
        /// </summary>
        /// <param name="rootElement">Root element of LabVIEW.VI namespace</param>
        /// <returns>Mutated: true, non-mutated: false</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            //We only care about changes to .vi and .ctl files
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
            bool mutated = false;
            foreach (XElement eventStruct in rootElement.Descendants(XName.Get("EventStructure", "http://www.ni.com/LabVIEW.VI")))
            {
                uint structId = 0;
                // Value is read without a null check, so an EventStructure with no Id attribute
                // throws. A non-numeric Id only trips the assert and leaves structId at 0, which
                // is then written as the SourceContent.
                Log.Assert(388235407, uint.TryParse(eventStruct.Attribute("Id").Value, out structId), "event structure has invalid ContentId");

                // Descendants also reaches attached events of event structures nested inside this
                // one, so those get the outer structure's Id; the outer loop then visits the inner
                // structure later and overwrites them with its own Id.
                foreach (XElement attachedEvent in eventStruct.Descendants(XName.Get("EventStructure.AttachedEvent", "http://www.ni.com/LabVIEW.VI")))
                {
                    XAttribute eventId = attachedEvent.Attribute("EventId");
                    // The GUID is matched with ordinal, case-sensitive Equals, so a copy of it in
                    // different letter case is not seen as a timeout event.
                    if (eventId != null && eventId.Value.Equals("{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}")) // {DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A} is the GUID of the timeout event of the event cases
                    {
                        // Invariant culture keeps the number free of culture-specific formatting,
                        // for example 42 is always written as "42".
                        attachedEvent.SetAttributeValue("SourceContent", structId.ToString(CultureInfo.InvariantCulture));
                        // The source name comes from localized resources, so the text written to
                        // the file depends on the UI language at the time of loading.
                        attachedEvent.SetAttributeValue("SourceName", LocalizedStrings.TimeoutEventSourceName);
                        mutated = true;
                    }
                }
            }
            return mutated;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="rootElement"></param>
        /// <param name="addedNamespaces"></param>
        /// <returns></returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Throws instead of returning false, so callers must never run this step backward.
            throw new NotSupportedException();
        }
    }
}
