/*
 * For every DAQmxModuleModel whose ProductIdentifier reads as an integer, looks up that module's
 * analog input datasheet and then changes every analog input model inside the module. Each one
 * gets its Filter attribute set to None. When the datasheet lists ADC timing modes, each one also
 * gets an empty PredefinedAdcTimingModeBasedFilterModel child. Modules without a readable
 * identifier are skipped and left as they are. The composition host supplies the
 * ParsedElementFactory that recognises analog input elements by model type rather than by element
 * name. The method returns true when any analog input was changed.
 */
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    public class AddFilterMutation : ForwardMutation
    {
        private readonly ICompositionHost _host;

        public AddFilterMutation(ICompositionHost host)
            : base("6.2.0d1", new DateTime(2018, 6, 15))
        {
            _host = host;
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutationWasDone = false;
            const string daqNamespace = "http://www.ni.com/FlexLogger/DAQmx";
            var moduleModel = XName.Get("DAQmxModuleModel", daqNamespace);
            foreach (var daqmxModuleModel in rootElement.Descendants(moduleModel))
            {
                int productIdentifier;
                if (!this.TryGetInteger(daqmxModuleModel, "ProductIdentifier", out productIdentifier))
                {
                    continue;
                }

                var analogInputDataSheet = this.GetAnalogInputDatasheet(productIdentifier);
                XElement defaultFilterModelElement;
                // The filter element is built once per module and reused for each of that module's
                // analog inputs.
                var canCreateDefaultFilter = TryGetDefaultFilterModelXElement(analogInputDataSheet, out defaultFilterModelElement);
                var parsedElementFactory = _host.GetSharedExportedValue<ParsedElementFactory>();
                var analogInputModels = MutationHelpers.ElementsOfType(
                    daqmxModuleModel.Descendants(),
                    typeof(AnalogInputModel),
                    parsedElementFactory);
                foreach (var element in analogInputModels)
                {
                    // The value uses the bracketed type-tag form, with the type in brackets
                    // followed by the value, that these log attributes use.
                    element.SetAttributeValue("Filter", "[Filter]None");
                    if (canCreateDefaultFilter)
                    {
                        // XContainer.Add copies an element that already has a parent, so every
                        // analog input after the first gets its own copy of the shared filter
                        // element.
                        element.Add(defaultFilterModelElement);
                    }

                    mutationWasDone = true;
                }
            }

            return mutationWasDone;
        }

        private bool TryGetDefaultFilterModelXElement(AnalogInput datasheet, out XElement filterModelXElement)
        {
            const string daqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

            // If there are no timing modes, no filter model is produced, and the caller only sets
            // the Filter attribute.
            if (datasheet.SupportedADCTimingModes.IsEmpty())
            {
                filterModelXElement = null;
                return false;
            }

            var incorrectElementString = string.Format(
                CultureInfo.InvariantCulture,
                "<PredefinedAdcTimingModeBasedFilterModel xmlns=\"{0}\" />",
                daqNamespace);
            // The parsed element has no attributes; it carries only the DAQmx namespace.
            filterModelXElement = XElement.Parse(incorrectElementString);
            return true;
        }
    }
}
