/*
 * Moves the two digital filter attributes of counter input models into a child filter element.
 * This happens only within modules whose product identifier leads to a datasheet reporting digital
 * filter support. MutateForward walks each module model, looks up its datasheet, then visits every
 * descendant of the listed model types inside that module. Modules without a readable
 * ProductIdentifier are left untouched, and the result turns true once any filter element has been
 * added.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
  /// <summary>
  /// Moves the digital filter attributes of counter input models into a digital filter model element
  /// when the module supports digital filtering per the datasheet.
  /// </summary>
  public class DigitalFilterModelMutation : ForwardMutation
  {
    private const string DaqNamespace = "http://www.vendor.example/FlexLogger/DAQmx";
    private static readonly XName _digitalFilterModelXName = XName.Get("DigitalFilterModel", DaqNamespace);
    /// <summary>
    /// Only instances of these model types receive a filter element; other models under a module
    /// keep their attributes.
    /// </summary>
    private static readonly IList<XName> _modelTypesSupportingDigitalFiltering = new List<XName> 
    { 
      XName.Get("DAQmxAngularPositionEncoderInputModel", DaqNamespace), 
      XName.Get("DAQmxAngularVelocityEncoderInput", DaqNamespace), 
      XName.Get("DAQmxEdgeCounterInput", DaqNamespace), 
      XName.Get("DAQmxFrequencyInput", DaqNamespace), 
      XName.Get("DAQmxLinearPositionEncoderInputModel", DaqNamespace), 
      XName.Get("DAQmxLinearVelocityEncoderInput", DaqNamespace), 
      XName.Get("DAQmxPulseWidthInput", DaqNamespace), 
    };

    private readonly ICompositionHost _host;

    /// <summary>
    /// Initializes a new instance of the <see cref="DigitalFilterModelMutation"/> class.
    /// </summary>
    /// <param name="host">Composition host.</param>
    public DigitalFilterModelMutation(ICompositionHost host) : base("8.3.0d4", new DateTime(2020, 7, 22))
    {
      _host = host;
    }

    /// <inheritdoc />
    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      bool wasMutated = false;

      foreach (XElement model in rootElement.Descendants(XName.Get("DAQmxModuleModel", DaqNamespace)))
      {
        if (this.TryGetInteger(model, "ProductIdentifier", out int productIdentifier))
        {
          // Looked up once per module and shared by every matching model beneath it, so the filter
          // decision is made per module, not per channel.
          CounterInput datasheet = this.GetCounterInputDatasheet(productIdentifier);

          foreach (XName xName in _modelTypesSupportingDigitalFiltering)
          {
            foreach (XElement groupingLevelToUpdate in model.Descendants(xName))
            {
              // Both attributes are read before the new element is added, and either may be
              // missing, in which case that value is simply not copied.
              XAttribute digitalFilterTypeAttribute = groupingLevelToUpdate.Attribute("DigitalFilterType");
              XAttribute digitalFilterMinimumPulseWidthAttribute = groupingLevelToUpdate
                .Attribute("DigitalFilterMinimumPulseWidth");

              if (datasheet.SupportsDigitalFilter)
              {
                // The filter element is added even when neither attribute exists. Element then
                // fetches the first filter child by name so it can receive the copied values.
                groupingLevelToUpdate.Add(new XElement(_digitalFilterModelXName));
                XElement digitalFilterModelElement = groupingLevelToUpdate.Element(_digitalFilterModelXName);
                if (digitalFilterTypeAttribute != null)
                {
                  digitalFilterModelElement.SetAttributeValue("DigitalFilterType", digitalFilterTypeAttribute.Value);
                  digitalFilterTypeAttribute.Remove();
                }

                if (digitalFilterMinimumPulseWidthAttribute != null)
                {
                  digitalFilterModelElement.SetAttributeValue("DigitalFilterMinimumPulseWidth",
                    digitalFilterMinimumPulseWidthAttribute.Value);
                  digitalFilterMinimumPulseWidthAttribute.Remove();
                }

                // Set once per updated model, so a module whose datasheet lacks filter support
                // adds nothing to the result.
                wasMutated = true;
              }
            }
          }
        }
      }

      return wasMutated;
    }
  }
}
