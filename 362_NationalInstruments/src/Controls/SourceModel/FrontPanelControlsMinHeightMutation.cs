using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System.Globalization;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Adds a MinHeight property to all logical controls
    /// </summary>
    public class FrontPanelControlsMinHeightMutation : IXmlMutation
    {
        private  const string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        private XName _minHeightName = XName.Get("MinHeight");
        private XName _heightName = XName.Get("Height");

        private Dictionary<string, float> _mappings = new Dictionary<string, float>() {{"NumericText",24}, {"TimeStampTextBox",24},
                                                                                       {"StringControl",24}, {"PathSelector",24}, {"EnumSelector",24}, {"ComboboxSelector",24}, {"RingSelector",24}, {"IONameControl",24},
                                                                                       {"LVLinearProgressBar",24}};

        /// <summary>
        /// Gets whether or not this mutation requires an update to the language version of the panel in order for panels to later be opened with this mutation applied to them
        /// </summary>
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.BackwardCompatibleOnly;
            }
        }
        /// <summary>
        /// Gets a System.Version object that contains the major, minor, and release version numbers
        /// for the mutation. The version must not change between an alpha and beta
        /// release of LabVIEW.
        /// </summary>
        public Version Version
        {
            get
            {
                return VersionExtensions.Parse("4.9.0f0");
            }
        }

        /// <summary>
        /// Gets the date when the mutation was added.
        /// </summary>
        public DateTime DateAdded
        {
            get
            {
                return new DateTime(2017, 3, 1);
            }
        }

        /// <summary>
        /// Mutates a source model XML to the current version.
        /// </summary>
        /// <param name="rootElement">XElement root containing the source model.</param>
        /// <param name="addedNamespaces">Tells which namespaces were added and the version they were added in.</param>
        /// <returns><see langword="true"/> if any changes were made, <see langword="false"/> otherwise.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            //Declare a container to track any changes that we are performing
            bool changesMade = false;

            // Each key is matched by local name in the controls design namespace only, so elements
            // of the same name in other namespaces are left untouched.
            foreach (string localName in _mappings.Keys)
            {
                foreach (XElement element in rootElement.Descendants(XName.Get(localName, ParsableNamespaceName)))
                {
                    float minHeight = _mappings[localName];
                    // The attribute is written as a type-tagged string, e.g. 24 becomes
                    // "[float]24".
                    string minHeightStr = "[float]" + minHeight;
                    XAttribute minHeightAttr = element.Attribute(_minHeightName);
                    if (minHeightAttr == null)
                    {
                        //MinHeight doesn't exist, add it
                        element.SetAttributeValue(_minHeightName, minHeightStr);
                        changesMade = true;
                    }
                    else if (ParseFloatTag(minHeightAttr.Value) != minHeight)
                    {
                        //MinHeight is not set as expected, update it
                        minHeightAttr.Value = minHeightStr;
                        changesMade = true;
                    }
                    XAttribute heightAttr = element.Attribute(_heightName);
                    // Only an explicit Height below the minimum is raised to the minimum, e.g.
                    // Height "[float]18" becomes "[float]24"; a missing Height is left absent.
                    if ((heightAttr != null) && (ParseFloatTag(heightAttr.Value) < minHeight))
                    {
                        //Height is below MinHeight, raise it
                        heightAttr.Value = minHeightStr;
                        changesMade = true;
                    }
                }
            }
            return changesMade;
        }

        /// <summary>
        /// Mutates a source model XML to the previous version. 
        /// </summary>
        /// <param name="rootElement">XElement root containing the source model.</param>
        /// <param name="addedNamespaces">Tells which namespaces were added and the version they were added in.</param>
        /// <returns><see langword="true"/> if any changes were made, <see langword="false"/> otherwise.</returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation is forward-only; its attributes mark it backward compatible only, so
            // no downgrade path exists.
            throw new NotSupportedException();
        }

        private float ParseFloatTag(string input)
        {
            string output;
            NationalInstruments.SourceModel.Mutation.MutationHelpers.ParseTagString(input, "float", out output);
            // Invariant culture keeps "24.5" readable on machines whose locale uses a comma as the
            // decimal separator; a malformed value throws here.
            return float.Parse(output, CultureInfo.InvariantCulture);
        }
    }
}
