/*
 * Upgrades stored USRP property paths in VI XML. Every PropertyItemTerminal in the LabVIEW.VI
 * namespace whose Path attribute, with backslashes removed, is a key of the static propertyMap
 * gets the mapped value. The element holding that terminal also receives a TypeDefinitionTargets
 * child naming the Usrp class. Only the forward direction does anything; MutateBackward changes
 * nothing and reports false. The map and namespace are static and shared by all instances, while
 * version and date belong to each instance.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Implements IXmlMutation itself, so Version, DateAdded and Attributes are stored and exposed
    /// here.
    /// </summary>
    internal class ConvertUsrpPropertyNode : IXmlMutation
    {
        /// <summary>
        /// These fields belong to each instance, so every instance keeps its own Version and
        /// DateAdded.
        /// </summary>
        private  Version _version;
        private DateTime _dateAdded;

        /// <summary>
        /// Mutated node is persistent
        /// </summary>
        public MutationAttributes Attributes { get; private set; }

        /// <summary>
        /// Create property node for USRP
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public ConvertUsrpPropertyNode(Version version, DateTime dateAdded)
        {
            _version = version;
            _dateAdded = dateAdded;
            // Attributes is only set here, so every instance reports IsPersistent.
            Attributes = MutationAttributes.IsPersistent;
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
            get { return _dateAdded; }
        }

        /// <summary>
        /// Type definition target added to a property node whose property paths are mapped.
        /// </summary>
        private string _addTypedefTargetString = @"<p.TypeDefinitionTargets xmlns=""http://www.ni.com/PanelCommon"">
					        <TypeDefinitionTarget TargetName=""Usrp:niUSRPClass"" />
				        </p.TypeDefinitionTargets>";

        /// <summary>
        /// Maps the property paths of USRP property items to their new values.
        /// </summary>
        /// <param name="rootElement">Root element to mutate.</param>
        /// <param name="addedNamespaces">Namespaces that were added</param>
        /// <returns>True if the element was mutated.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespaces are ever added, so the out parameter is always null.
            addedNamespaces = null;
            bool mutated = false;
            // Holds the parents that already received a type definition target during this call,
            // so several matching terminals under one parent produce a single
            // TypeDefinitionTargets element.
            var propertyNodesWithTarget = new HashSet<XElement>();
            foreach (var pin in rootElement.Descendants(XName.Get("PropertyItemTerminal", NamespaceName)))
            {
                // Matches only the unqualified Path attribute; an element cannot repeat an
                // attribute name, so this yields at most one attribute per terminal.
                IEnumerable<XAttribute> attributes = pin.Attributes()
                                                            .Where(xAttribute => xAttribute.Name == "Path");
                // Limits the insertion attempt to one per terminal. It is set even when the parent
                // was already handled, so later matches on the same terminal skip the parse.
                bool addedTypedefTargetNodeToProject = false;
                foreach (XAttribute xAttribute in attributes)
                {
                    // Backslashes are stripped before lookup, so an escaped path such as Clocking
                    // and Synchronization:Start Trigger Time (whole seconds\) matches its key and
                    // becomes Start Trigger Time (whole seconds)_118C81. No mapped value is also a
                    // key, so running the mutation again finds no match and changes nothing.
                    if (propertyMap.TryGetValue(xAttribute.Value.Replace("\\", string.Empty), out string newValue))
                    {
                        if (!addedTypedefTargetNodeToProject)
                        {
                            // A new element is parsed for each insertion, so no two parents share
                            // one XElement instance.
                            XElement targetNode = XElement.Parse(_addTypedefTargetString);
                            // The target goes to the terminal's parent, not the terminal itself.
                            // HashSet.Add returns false for a parent already seen, which blocks a
                            // second insertion.
                            if (xAttribute.Parent != null && xAttribute.Parent.Parent != null && propertyNodesWithTarget.Add(xAttribute.Parent.Parent))
                            {
                                // AddFirst places the TypeDefinitionTargets element ahead of the
                                // parent's existing children.
                                xAttribute.Parent.Parent.AddFirst(targetNode);
                            }
                            addedTypedefTargetNodeToProject = true;
                        }

                        // Two keys, the plain and the Advanced Number of Channels in Session
                        // paths, map to the same new value.
                        xAttribute.Value = newValue; mutated = true;
                    }
                }
            }

            // True once any path was rewritten; a document with no matching terminal is left
            // untouched and false is returned.
            return mutated;
        }

        /// <summary>
        /// Backward mutation leaves the element as is and returns false.
        /// </summary>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }

        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated key would throw when
        /// the static map is built. Keys are colon-joined category paths; values are leaf names
        /// with a suffix.
        /// </summary>
        private static Dictionary<string, string> FillPropertyMap()
        {
            return new()
            {
                { "Clocking and Synchronization" + ":" + "Start Trigger Type", "Start Trigger Type_118C80" },
                { "Clocking and Synchronization" + ":" + "Start Trigger Time (whole seconds)", "Start Trigger Time (whole seconds)_118C81" },
            { "Clocking and Synchronization" + ":" + "Start Trigger Time (fractional seconds)", "Start Trigger Time (fractional seconds)_118C82" },
            { "Clocking and Synchronization" + ":" + "Reference Frequency Source", "Reference Frequency Source_118C38" },
            { "Clocking and Synchronization" + ":" + "Exported Reference Frequency Output Terminal", "Exported Reference Frequency Output Terminal_118C83" },
            { "Clocking and Synchronization" + ":" + "Timebase Clock Source", "Timebase Clock Source_118C39" },
            { "Clocking and Synchronization" + ":" + "Exported Timebase Clock Output Terminal", "Exported Timebase Clock Output Terminal_118C84" },
            { "Clocking and Synchronization" + ":" + "Timebase Clock Polarity", "Timebase Clock Polarity_118C3A" },
            { "Clocking and Synchronization" + ":" + "GPS Disciplined Clock" + ":" + "Has GPS Disciplined Clock?", "Has GPS Disciplined Clock?_118D36" },
            { "Clocking and Synchronization" + ":" + "GPS Disciplined Clock" + ":" + "GPS Time (seconds)", "GPS Time (seconds)_118D60" },
            { "Clocking and Synchronization" + ":" + "GPS Disciplined Clock" + ":" + "GPS Lock Status", "GPS Lock Status_118D61" },
            { "Clocking and Synchronization" + ":" + "GPS Disciplined Clock" + ":" + "GPS Sentence GGA", "GPS Sentence GGA_118D62" },
            { "Clocking and Synchronization" + ":" + "GPS Disciplined Clock" + ":" + "GPS Sentence RMC", "GPS Sentence RMC_118D63" },
            { "Configuration" + ":" + "Enabled Channels", "Enabled Channels_118C40" },
            { "Configuration" + ":" + "Number of Samples Is Finite", "Number of Samples Is Finite_118C31" },
            { "Configuration" + ":" + "Number of Samples", "Number of Samples_118C32" },
            { "Configuration" + ":" + "IQ Rate", "IQ Rate_118C33" },
            { "Configuration" + ":" + "Carrier Frequency", "Carrier Frequency_118C34" },
            { "Configuration" + ":" + "Bandwidth", "Bandwidth_118C35" },
            { "Configuration" + ":" + "Gain", "Gain_118C36" },
            { "Configuration" + ":" + "Active Antenna", "Active Antenna_118C37" },
            { "Configuration" + ":" + "Number of Channels in Session", "Number of Channels in Session_118D80" },
            { "Configuration" + ":" + "Advanced" + ":" + "Host Data Type", "Host Data Type_118C3F" },
            { "Configuration" + ":" + "Advanced" + ":" + "Sample Width", "Sample Width_118C3C" },
            { "Configuration" + ":" + "Advanced" + ":" + "Expected Peak", "Expected Peak_118C3D" },
            { "Configuration" + ":" + "Advanced" + ":" + "LO Frequency", "LO Frequency_118C3E" },
            { "Configuration" + ":" + "Advanced" + ":" + "Warning Policy", "Warning Policy_118E30" },
            { "Configuration" + ":" + "Advanced" + ":" + "Number of Channels in Session", "Number of Channels in Session_118D80" },
            { "Meta Information" + ":" + "Driver Identification" + ":" + "Current Driver Version", "Current Driver Version_118D30" },
            { "Meta Information" + ":" + "Instrument Identification" + ":" + "Model", "Model_118D31" },
            { "Meta Information" + ":" + "Instrument Identification" + ":" + "Current Firmware Version", "Current Firmware Version_118D32" },
            { "Meta Information" + ":" + "Instrument Identification" + ":" + "Oldest Compatible Firmware Version", "Oldest Compatible Firmware Version_118D33" },
            { "Meta Information" + ":" + "Instrument Identification" + ":" + "Current FPGA Version", "Current FPGA Version_118D34" },
            { "Meta Information" + ":" + "Instrument Identification" + ":" + "Oldest Compatible FPGA Version", "Oldest Compatible FPGA Version_118D35" }
            };
        }

        /// <summary>
        /// Namespace of the PropertyItemTerminal elements searched by MutateForward. The property
        /// map does not use it, so the order in which the two statics are initialized does not
        /// matter.
        /// </summary>
        private static readonly string NamespaceName = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// Maps old property paths to their new values.
        /// </summary>
        private static readonly Dictionary<string, string> propertyMap = FillPropertyMap();
    }
}
