using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Adds a BrickwallFilterModel to every analog input model of unidirectional modules whose
    /// datasheet lists Brickwall among its supported filter responses.
    /// </summary>
    public class AddLowpassFilterMutation : ForwardMutation
    {
        private readonly ICompositionHost _host;

        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        /// <summary>
        /// Initializes a AddLowpassFilterMutation.
        /// </summary>
        public AddLowpassFilterMutation(ICompositionHost host) : base("7.0.0d2", new System.DateTime(2019, 4, 10))
        {
            _host = host;
        }

        /// <summary>
        /// Applies the mutation to the xdocument. This adds a brickwall filter model to the analog input models of unidirectional modules that support it.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">A dictionary containing any xml namespaces added to the XML.</param>
        /// <returns>True, if a mutation occurs.</returns>
        public override bool MutateForward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            var hasMutated = false;

            // Only unidirectional modules are considered; bidirectional modules get no filter
            // model.
            var moduleElements = rootElement.Descendants(XName.Get("UnidirectionalDAQmxModuleModel", DaqNamespace));

            foreach (var moduleElement in moduleElements)
            {
                if (this.TryGetInteger(moduleElement, "ProductIdentifier", out var productIdentifier))
                {
                    AnalogInput datasheet = this.GetAnalogInputDatasheet(productIdentifier);

                    // Support is checked once per module, so all inputs of a module are treated
                    // alike.
                    if (TryGetDefaultLowpassFilterModelXElement(datasheet, out var filterModelXElement))
                    {
                        // The factory maps elements to model types so that only AnalogInputModel
                        // elements, including derived ones, are picked from the module's
                        // descendants.
                        ParsedElementFactory parsedElementFactory = _host.GetSharedExportedValue<ParsedElementFactory>();
                        var inputModelElements = moduleElement.Descendants()
                            .ElementsOfType(typeof(AnalogInputModel), parsedElementFactory);

                        foreach (var inputModelElement in inputModelElements)
                        {
                            // Update Filter property to Brickwall
                            inputModelElement.SetAttributeValue("Filter", "[Filter]Brickwall");

                            // Add the BrickwallFilterModel element to the XML for the input model.
                            inputModelElement.Add(filterModelXElement);
                            hasMutated = true;
                        }
                    }
                }
            }

            return hasMutated;
        }

        private bool TryGetDefaultLowpassFilterModelXElement(AnalogInput datasheet, out XElement filterModelXElement)
        {
            if (!datasheet.SupportedFilterResponses.Contains(FilterResponse1.Brickwall))
            {
                filterModelXElement = null;
                return false;
            }
            else
            {
                string inputModelXElementString = @"<BrickwallFilterModel xmlns=""http://www.ni.com/FlexLogger/DAQmx"" />";
                filterModelXElement = XElement.Parse(inputModelXElementString);
                return true;
            }
        }
    }
}
