using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    ///<summary>
    /// Removes sample empty waveform metdata (v4.0.0d4) for Attribute NI_ChannelName and NI_UnitDescription.
    ///</summary>
    public class RemoveEmptyWaveformAttributesMutation : IXmlMutation
    {
        static readonly Version _version = VersionExtensions.Parse("4.0.0d4");
        static readonly DateTime _date = new DateTime(2015, 11, 25);

        /// <summary>
        /// Gets the attributes associated with the mutation.
        /// </summary>
        /// <remarks>
        /// An object that describes the attributes associated with the
        /// mutation.
        /// </remarks>
        public virtual MutationAttributes Attributes
        {
            get
            {
                // The mutation may be dropped when no namespace version changes.
                return MutationAttributes.RemoveWhenNoNamespaceChanged;
            }
        }

        /// <summary>
        /// Gets the version associated with the mutation.
        /// </summary>
        /// <remarks>
        /// The version to which the mutation applies. 
        /// </remarks>
        public Version Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Gets the date that the mutation was added.
        /// </summary>
        /// <remarks>
        /// An object that contains the date on which the mutation was added.
        /// </remarks>
        public DateTime DateAdded
        {
            get
            {
                return _date;
            }
        }

        /// <summary>
        /// Does the mutation.
        /// </summary>
        /// <remarks>
        /// In some circumstances where an element is not namespace based, RootElement
        /// may be null. For this reasons, ensure your implementation checks against
        /// this case.
        /// </remarks>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // A null root, allowed by the remarks above, yields no change.
            addedNamespaces = null;
            if (rootElement == null)
            {
                return false;
            }
            bool dirty = false;

            // The descendants are copied to a list before any removal, so taking nodes out of the
            // tree does not disturb the loop. Waveforms in both the MocCommon and LabVIEW.VI
            // namespaces are covered.
            List<System.Xml.Linq.XElement> descendants = rootElement.Descendants(XName.Get("Waveform", "http://www.ni.com/MocCommon")).Descendants().ToList().Concat(rootElement.Descendants(XName.Get("Waveform", "http://www.ni.com/LabVIEW.VI")).Descendants().ToList()).ToList();
            for (int i = 0; i < descendants.Count; i++)
            {
                XElement node = descendants[i];
                if (node.Name.LocalName.Equals("Attribute"))
                {
                    XAttribute nameAttribute = node.Attribute("Name");
                    if (nameAttribute != null && nameAttribute.Value.Equals("NI_ChannelName"))
                    {
                        // An empty value and a literal pair of quote characters both count as
                        // empty metadata and are removed.
                        if (string.IsNullOrEmpty(node.Value) || node.Value.Equals("\"\""))
                        {
                            node.Remove();
                            dirty = true;
                            // The node is now detached, so the unit-description check below is
                            // skipped for it.
                            continue;
                        }
                    }
                    if (nameAttribute != null && nameAttribute.Value.Equals("NI_UnitDescription"))
                    {
                        if (string.IsNullOrEmpty(node.Value) || node.Value.Equals("\"\""))
                        {
                            node.Remove();
                            dirty = true;
                        }
                    }
                }
            }
            return dirty;
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <param name="rootElement"></param>
        /// <param name="addedNamespaces"></param>
        /// <returns></returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This upgrade only runs forward; going back to the older format is not supported.
            throw new NotSupportedException();
        }
    }
}
