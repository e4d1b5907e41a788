using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Sets the size of timing nodes on the block diagram.
    /// </summary>
    internal class TimingNodesBoundsMutation : IXmlMutation
    {
        private const int TimingNodeWidth = 40;
        private const int TimingNodeHeight = 40;

        /// <summary>
        /// Constructs <see cref="TimingNodesBoundsMutation"/>
        /// </summary>
        /// <param name="version">LabVIEW version containing this mutation</param>
        /// <param name="dateAdded">Date mutation was added to project</param>
        /// <param name="attributes">Attributes which apply to this mutation</param>
        public TimingNodesBoundsMutation(Version version, DateTime dateAdded, MutationAttributes attributes)
        {
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc cref="IMutation.Attributes"/>
        public MutationAttributes Attributes { get; private set; }

        /// <inheritdoc cref="IMutation.Version"/>
        public Version Version { get; private set; }

        /// <inheritdoc cref="IMutation.DateAdded"/>
        public DateTime DateAdded { get; private set; }

        /// <inheritdoc cref="IXmlMutation.MutateForward"/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // -----------------------------------------------------------------
            // Initialize variables
            // -----------------------------------------------------------------
            addedNamespaces = null;
            bool hasMutated = false;

            // -----------------------------------------------------------------
            // Get block diagram to find timing nodes
            // -----------------------------------------------------------------
            var blockDiagram = rootElement.Descendants(XName.Get("BlockDiagram", "http://www.ni.com/LabVIEW.VI")).FirstOrDefault();
            // Only the first BlockDiagram element is searched. A file without one has no timing
            // nodes to resize and is reported as unchanged.
            if (blockDiagram == null)
            {
                return false;
            }

            // -----------------------------------------------------------------
            // Get timing nodes (Tick Count, Loop Timer, Wait Until Next Multiple, Wait)
            // and set their size on the block diagram.
            // -----------------------------------------------------------------
            var tickCountName = XName.Get("TickCount", "http://www.ni.com/LabVIEW.VI");
            var loopTimerName = XName.Get("LoopTimer", "http://www.ni.com/LabVIEW.VI");
            var waitUntilNextMultipleName = XName.Get("WaitUntilNextMultiple", "http://www.ni.com/LabVIEW.VI");
            var waitName = XName.Get("Wait", "http://www.ni.com/LabVIEW.VI");

            // Descendants walks every depth, so timing nodes nested inside structures on the
            // diagram are also resized.
            foreach (var instanceNode in blockDiagram.Descendants())
            {
                if (instanceNode.Name.Equals(tickCountName) || instanceNode.Name.Equals(loopTimerName) || instanceNode.Name.Equals(waitUntilNextMultipleName) || instanceNode.Name.Equals(waitName))
                {
                    var dimensionAttribute = instanceNode.Attribute(XName.Get("Bounds"));

                    // The position is kept as it was; only the size is changed.
                    string[] dimensions = dimensionAttribute.Value.Split(' ');
                    // Bounds is read as space-separated entries, and the first two are taken as
                    // left and top. Parsing uses the invariant culture so that it matches how the
                    // value is written back.
                    float left = float.Parse(dimensions[0], CultureInfo.InvariantCulture);
                    float top = float.Parse(dimensions[1], CultureInfo.InvariantCulture);

                    // Keeps left and top from the old value and writes the fixed size, so "10 20
                    // 32 32" becomes "10 20 40 40". The invariant culture always writes the
                    // decimal separator as '.', whatever the machine's locale.
                    var updatedDimensions = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", left, top, TimingNodeWidth, TimingNodeHeight);
                    dimensionAttribute.SetValue(updatedDimensions);
                    hasMutated = true;
                }
            }

            // This is true once at least one timing node was resized, and false if none was found.
            return hasMutated;
        }

        /// <inheritdoc cref="IXmlMutation.MutateBackward"/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Going back to an older format leaves the sizes as they are and reports no change.
            addedNamespaces = null;
            return false;
        }
    }
}
