/*
 * Works out which properties of a DAQmx object type a property browser should show, then hands
 * them out inside a custom type descriptor. Filter picks properties either from the type's own
 * public instance properties or from attribute IDs that the native DAQmx layer reports, for all
 * configured devices or for the devices in a task. Translate turns those IDs into property names
 * by removing the owner type's full name. An optional volatile flag narrows the result to
 * runtime-changeable attributes. Each Filter call appends to one shared collection, which
 * GetICustomTypeDescriptor passes to every descriptor it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    internal class DaqFilteredTypeDescriptor
    {
        /// <summary>
        /// Collects descriptors across all Filter calls; nothing here removes or deduplicates
        /// entries, so filtering again can add the same property a second time.
        /// </summary>
        private readonly PropertyDescriptorCollection _props;
        private readonly ILogger m_logger;
        
        public DaqFilteredTypeDescriptor(ILogger logger)
        {
            m_logger = logger;
            _props = new PropertyDescriptorCollection(null);
        }

        /// <summary>
        /// Enum.IsDefined only accepts values that are named members, so a combination of flags
        /// with no member of its own is rejected with an invalid-enum exception before anything is
        /// added. The task argument is read only for DevicesInTask. A filter type other than the
        /// three handled here leaves the result empty.
        /// </summary>
        public void Filter(PropertyFilterType filterType, PropertyFilterFlags filterFlags, Type ownerType, Task task, string category)
        {
            PropertyDescriptorCollection newprops;
            int[] filteredIDs = null;
            int iNumberOfAttributes;
            int i;
            string devstr;
            List<string> prodText;
            Device dev;
            string s;
            string attributename = null;
            string attrName;

            if (!Enum.IsDefined(typeof(PropertyFilterType), filterType))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("filterType", (int)filterType, typeof(PropertyFilterType));
            }
            if (!Enum.IsDefined(typeof(PropertyFilterFlags), filterFlags))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("filterFlags", (int)filterFlags, typeof(PropertyFilterFlags));
            }

            newprops = new PropertyDescriptorCollection(null);
            if (filterType == PropertyFilterType.All)
            {
                // DeclaredOnly limits this to properties written on ownerType itself, so inherited
                // public properties are left out, and static ones are excluded as well.
                PropertyInfo[] properties = ownerType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                for (i = 0; i < properties.Length; ++i)
                {
                    var propInfo = properties[i];
                    newprops.Add(new DaqPropertyDescriptor(propInfo, category));
                }   // end generating prop descriptors for attributes in ownerType
            }
            else
            {
                if (filterType == PropertyFilterType.ConfiguredDevices)
                {
                    // An empty device list together with ShowAllConfiguredDeviceAttributes asks
                    // for the attributes of every configured device; the returned count is not
                    // used.
                    string devnames = "";
                    iNumberOfAttributes = 0;
                    filteredIDs = null;
                    NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredAttributeIDs(devnames, FilterOption.ShowAllConfiguredDeviceAttributes, out filteredIDs, out iNumberOfAttributes, m_logger);
                    Translate(newprops, filteredIDs, ownerType, category);

                }
                else if (filterType == PropertyFilterType.DevicesInTask)
                {
                    // Each device is described as its product type, a colon and its quoted ID, and
                    // the entries are joined with ", "; e.g. two devices give TypeA: "Dev1",
                    // TypeB: "Dev2".
                    prodText = new List<string>();
                    foreach (string devname in task.Devices)
                    {
                        dev = DaqSystem.Local.LoadDevice(devname);
                        s = dev.ProductType + ": \"" + dev.DeviceID + "\"";
                        prodText.Add(s);
                    }
                    string devnames = string.Join(", ", prodText);
                    iNumberOfAttributes = 0;
                    filteredIDs = null;
                    NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredAttributeIDs(devnames, FilterOption.ShowSelectedDeviceAttributes, out filteredIDs, out iNumberOfAttributes, m_logger);
                    Translate(newprops, filteredIDs, ownerType, category);
                }
            }   // end of else

            // Volatile replaces the result with only those already selected properties whose
            // attribute is runtime changeable. The new order follows RuntimeChangeableAttributes
            // rather than the earlier selection, and names that do not start with the owner type's
            // name are ignored.
            if ((filterFlags & PropertyFilterFlags.Volatile) != 0)
            {
                PropertyDescriptorCollection rtprops = new PropertyDescriptorCollection(null);
                string leadingText = ownerType.ToString() + ".";
                foreach (Id rtattr in DmxaConstants.RuntimeChangeableAttributes)
                {
                    attributename = null;
                    // Convert the attribute id to a name.
                    NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetAttributeName((int)rtattr, ADE.MStudio, Language.Eng, out attributename, m_logger);

                    attrName = attributename;
                    if (attributename.StartsWith(leadingText))
                    {
                        // Replace removes every occurrence of the prefix text, and Find matches
                        // the remaining name case-sensitively.
                        attrName = attrName.Replace(leadingText, "");
                        PropertyDescriptor newProp = newprops.Find(attrName, false);
                        if (newProp != null)
                            rtprops.Add(newProp);
                    }
                }
                newprops = rtprops;
            }

            // Appends rather than replaces, so descriptors from earlier calls stay in the
            // collection.
            foreach (PropertyDescriptor prop in newprops)
            {
                _props.Add(prop);
            }
        }

        /// <summary>
        /// Pairs the owner with the collection built by earlier Filter calls; call Filter first, or
        /// the collection handed over is empty.
        /// </summary>
        public ICustomTypeDescriptor GetICustomTypeDescriptor(object owner)
        {
            return new DaqCustomTypeDescriptor(owner, _props);
        }

        /// <summary>
        /// Looks up the English name of each ID for the MStudio environment and keeps only names
        /// made of ownerType's full name, a dot and a property name; e.g. with owner Ns.Channel,
        /// Ns.Channel.Gain becomes Gain. GetProperty with no binding flags also finds inherited
        /// public properties, unlike the All branch. IDs with no matching property are skipped, and
        /// filteredIDs must not be null.
        /// </summary>
        private void Translate(PropertyDescriptorCollection newprops, int[] filteredIDs, Type ownerType, string category)
        {
            int i;
            string attributename = null;
            string attrName;
            string leadingText = ownerType.ToString() + ".";
            for (i = 0; i < filteredIDs.Length; ++i)
            {
                int attributeID = filteredIDs[i];
                attributename = null;
                // Convert the attribute id to a name.
                NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetAttributeName(attributeID, NationalInstruments.DAQmx.Api.Internal.ADE.MStudio, Language.Eng, out attributename, m_logger);
                attrName = attributename;
                if (attributename.StartsWith(leadingText))
                {
                    attrName = attrName.Replace(leadingText, "");
                    PropertyInfo propInfo = ownerType.GetProperty(attrName);
                    if (propInfo != null)
                    {
                        newprops.Add(new DaqPropertyDescriptor(propInfo, category));
                    }
                }
            }   // end of for loop
        }

        /// <summary>
        /// Returns the raw attribute name, which still carries the owning type's prefix.
        /// </summary>
        private string GetDotNetPropertyName(int attributeID)
        {
            string attributename = null;
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetAttributeName(attributeID, ADE.MStudio, Language.Eng, out attributename, m_logger);
            return attributename;
        }

        /// <summary>
        /// Makes the same native query as Filter's device branches but returns only the IDs; the
        /// count output is dropped.
        /// </summary>
        private int[] GetFilteredAttributeIDs(string fullDevNames, FilterOption option)
        {
            int[] filteredIDs;
            int iNumberOfAttributes = 0;
            filteredIDs = null;
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredAttributeIDs(fullDevNames, option, out filteredIDs, out iNumberOfAttributes, m_logger);
            return filteredIDs;
        }
    }
}
