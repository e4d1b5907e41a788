/*
 * Forward mutation that, for each AnalogInputChannel element, finds the first descendant carrying
 * a PhysicalUnits attribute and moves that value into the Units attribute of a new
 * StandardUnitModel child element. It then removes the old attribute. It returns true when at
 * least one channel was converted.
 */
using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Upgrades the flexlogger.daqmx file from 5.3.0d1 format to 5.3.0d2 format. This was required when switching from physical unit to unit model.
    /// </summary>
    internal class PhysicalUnitMutation : ForwardMutation
    {
        /// <summary>
        /// The xmlns declaration puts the child in the DAQmx namespace, and the old value is
        /// inserted as written, so "Volts" yields Units="Volts".
        /// </summary>
        private const string UnitModelTemplate = @"<StandardUnitModel Units=""{0}"" xmlns=""http://www.ni.com/FlexLogger/DAQmx"" />";

        private const string OldUnitAttribute = "PhysicalUnits";

        /// <summary>
        /// Constructor.
        /// </summary>
        public PhysicalUnitMutation() : base("5.3.0d2", new System.DateTime(2017, 10, 21))
        {
        }

        public override bool MutateForward(ref System.Xml.Linq.XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;

            var wasMutated = false;

            foreach (var element in rootElement.Descendants(XName.Get("AnalogInputChannel", "http://www.ni.com/FlexLogger/DAQmx")))
            {
                // Only the first such descendant in each channel is converted; any later elements
                // with PhysicalUnits in the same channel keep the attribute.
                var physicalUnitElement = element.Descendants()
                    .FirstOrDefault(el => el.Attribute(XName.Get(OldUnitAttribute)) != null);

                if (physicalUnitElement != null)
                {
                    var oldUnitAttribute = physicalUnitElement.Attribute(XName.Get(OldUnitAttribute));

                    var oldUnitValue = oldUnitAttribute.Value;

                    // The new unit model becomes the last child of the element that held the
                    // attribute.
                    physicalUnitElement.Add(CreateUnitModelContent(oldUnitValue));

                    oldUnitAttribute.Remove();

                    wasMutated = true;
                }
            }

            return wasMutated;
        }

        /// <summary>
        /// Builds the element by formatting the template and parsing the result, giving a
        /// standalone element in the DAQmx namespace that can then be added to the tree.
        /// </summary>
        private static XElement CreateUnitModelContent(string oldUnitValueLevel)
        {
            var unitModelContent = string.Format(CultureInfo.InvariantCulture, UnitModelTemplate, oldUnitValueLevel);

            return XElement.Parse(unitModelContent);
        }
    }
}
