using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Splits the old single DAQmxModuleModel element into bidirectional or unidirectional module
    /// elements, depending on the hardware datasheet.
    /// </summary>
    internal class BidirectionalModuleModelMutation : ForwardMutation
    {
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public BidirectionalModuleModelMutation() : base("6.2.0d2", new DateTime(2018, 6, 26))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutateOccured = false;

            var moduleElements = rootElement.Descendants(XName.Get("DAQmxModuleModel", DaqNamespace));

            foreach (var moduleElement in moduleElements)
            {
                // Modules without a readable ProductIdentifier keep the old element name.
                if (this.TryGetInteger(moduleElement, "ProductIdentifier", out var productIdentifier))
                {
                    // An empty channel name asks for module-level datasheets rather than data for
                    // one channel.
                    var hardwareIdentifier = new HardwareIdentifier((uint)productIdentifier, string.Empty);
                    if (IsBidirectionalDigitalModule(hardwareIdentifier))
                    {
                        // This is a bidirectional module, so update to the new v6.2 model.
                        moduleElement.Name = XName.Get("BidirectionalDAQmxModuleModel", DaqNamespace);
                    }
                    else
                    {
                        // This is a unidirectional module, so update to the new v6.2 model.
                        moduleElement.Name = XName.Get("UnidirectionalDAQmxModuleModel", DaqNamespace);
                    }
                    mutateOccured = true;
                }
            }

            return mutateOccured;
        }

        private bool IsBidirectionalDigitalModule(HardwareIdentifier hardwareIdentifier)
        {
            // Datasheets for digital input/output modules contain 2 lists of lines, one for input lines and one for output lines.
            // If a module supports the same physical lines for input and output, it is bidirectional.
            IDigitalOutputDatasheet outputDatasheet = DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalOutputDatasheet(hardwareIdentifier);
            IDigitalInputDatasheet inputDatasheet = DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalInputDatasheet(hardwareIdentifier);

            var outputPhysicalLines = outputDatasheet.PhysicalLines;
            // A single line present in both lists is enough to make the module bidirectional;
            // modules with no digital lines come out unidirectional.
            return inputDatasheet.PhysicalLines.Intersect(outputPhysicalLines).Any();
        }
    }
}
