/*
 * Replaces a single Direction setting on bidirectional module models with one DirectionModel child
 * per group of lines that can both read and write. For each module, GetDirectionModelGroups
 * derives the line groups from digital input and output datasheets looked up by the module's
 * ProductIdentifier. CreateDirectionModels then formats and parses one child element per group. If
 * the module had a Direction attribute, it is removed and the same value is written on every new
 * child; otherwise the children get no Direction. Modules with no groups are left unchanged.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class PerChannelBidirectionalModuleModelMutation : ForwardMutation
    {
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";
        /// <summary>
        /// The first placeholder takes the whole Direction attribute text or an empty string, and
        /// the second takes the comma-separated source list, so the result must parse as a single
        /// empty element.
        /// </summary>
        private const string DirectionModelFormat = "<DirectionModel {0} Sources=\"[IEnumerable:string]{1}\"" + " xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
        private const string DirectionPropertyFormat = "Direction=\"[ChannelDirection]{0}\"";

        public PerChannelBidirectionalModuleModelMutation()
            : base("6.2.0f0", new DateTime(2018, 8, 27))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            var modules = rootElement.Descendants(XName.Get("BidirectionalDAQmxModuleModel", DaqNamespace));
            foreach (var module in modules)
            {
                var directionModelGroups = GetDirectionModelGroups(module);
                if (directionModelGroups.IsEmpty())
                {
                    // Cannot create direction models.
                    continue;
                }

                string directionPropertyValue;
                var hasDirectionProperty = this.TryGetValueAsString(
                    module,
                    "Direction",
                    "ChannelDirection",
                    out directionPropertyValue);
                if (!hasDirectionProperty)
                {
                    // There is no Direction attribute to carry over.
                    this.CreateDirectionModels(module, directionModelGroups, string.Empty);
                    mutated = true;
                    continue;
                }
                
                // The attribute is removed only after its value has been captured, so the value
                // moves onto the new children instead of being lost.
                module.Attribute(XName.Get("Direction")).Remove();
                var directionPropertyString = string.Format(
                    CultureInfo.InvariantCulture,
                    DirectionPropertyFormat,
                    directionPropertyValue);

                this.CreateDirectionModels(module, directionModelGroups, directionPropertyString);
                mutated = true;
            }

            return mutated;
        }

        private void CreateDirectionModels(
            XElement module,
            IEnumerable<string> groups,
            string directionPropertyString)
        {
            foreach (var group in groups)
            {
                var directionModelString = string.Format(
                CultureInfo.InvariantCulture,
                DirectionModelFormat,
                directionPropertyString,
                group);

                // Each group produces its own element, so a module with three groups gains three
                // DirectionModel children, each carrying the same Direction text.
                var directionModelElement = XElement.Parse(directionModelString);
                module.Add(directionModelElement);
            }
        }

        private IEnumerable<string> GetDirectionModelGroups(
            XElement module)
        {
            int productIdentifier;
            // Without an integer identifier no datasheet can be looked up, and the empty result
            // makes the caller skip the module.
            if (!this.TryGetInteger(module, "ProductIdentifier", out productIdentifier))
            {
                return Enumerable.Empty<string>();
            }

            var hardwareIdentifier = new HardwareIdentifier(
                    (uint)productIdentifier,
                    string.Empty);

            var doDatasheet = DatasheetFactoryManager
                .Instance
                .DatasheetFactory
                .CreateDigitalOutputDatasheet(hardwareIdentifier);

            var diDatasheet = DatasheetFactoryManager
                    .Instance
                    .DatasheetFactory
                    .CreateDigitalInputDatasheet(hardwareIdentifier);

            var doLines = doDatasheet.PhysicalLines;

            // Intersect keeps the lines that appear in both datasheets, in input order with
            // duplicates dropped, and each name then gets a leading slash.
            var bidirectionalLines = diDatasheet
                .PhysicalLines
                .Intersect(doLines)
                .Select(s => "/" + s)
                .ToList();

            var groupSize = doDatasheet.LineDirectionGroupSize;
            List<string> sortedGroups = new List<string>();
            // Lines are cut into consecutive runs of the output datasheet's group size, and each
            // run is joined with a comma and a space; for example, lines a, b, c, d with size 2
            // give "/a, /b" and "/c, /d".
            for (int diCounter = 0; diCounter < bidirectionalLines.Count; diCounter = diCounter + groupSize)
            {
                List<string> group = bidirectionalLines.GetRange(diCounter, groupSize);
                sortedGroups.Add(string.Join(", ", group));
            }
            return sortedGroups;
        }
    }
}
