using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Upgrades the file to the 5.3.0d5 format by replacing the module's marketing name with a device label.
    /// </summary>
    /// <example>
    /// The modification is to replace marketingName with deviceLabel.
    /// The DeviceLabel is requested from the AnalogInputDatasheet.
    ///
    /// Before:
    /// &lt;daqMod:ModuleModel MarketingName="cDAQ-9174" ProductIdentifier="0xC52EC2A4"&gt;
    /// 
    /// After:
    /// &lt;daqMod:ModuleModel ProductIdentifier="0xC52EC2A4" DeviceLabel="[string]cDAQ-9174"&gt;
    /// </example>
    public class MarketingNameToDeviceLabelMutation : ForwardMutation
    {
        /// <summary>
        /// This runs as the 5.3.0d5 step, so it comes after the 5.3.0d0 and 5.3.0d2 mutations in
        /// this folder.
        /// </summary>
        public MarketingNameToDeviceLabelMutation() : base("5.3.0d5", new System.DateTime(2017, 12, 04)) { }

        public override bool MutateForward(ref System.Xml.Linq.XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;

            var wasMutated = false;

            foreach (var element in rootElement.Descendants(XName.Get("ModuleModel", "http://www.ni.com/FlexLogger/DAQmx")))
            {
                // remove marketingName, as it will be replaced by an alias.
                var marketingNameAttribute = element.Attribute(XName.Get("MarketingName"));
                // The attribute is removed even when no datasheet is found, so such a module ends
                // up with neither a name nor a label.
                if (marketingNameAttribute != null)
                {
                    marketingNameAttribute.Remove();
                    wasMutated = true;
                }
                // get deviceLabel from datasheets
                int productIdentifier;
                if (this.TryGetInteger(element, "ProductIdentifier", out productIdentifier))
                {
                    // The value from "[string]0xC52EC2A4" has to parse as an int for a label to be
                    // written; the lookup uses the product identifier only.
                    var analogInput = this.GetAnalogInputDatasheet(productIdentifier);
                    if (analogInput != null)
                    {
                        // set deviceLabel from the analog input datasheet
                        element.SetAttributeValue(XName.Get("DeviceLabel"), "[string]" + analogInput.DeviceLabel);
                        wasMutated = true;
                    }
                }
 
            }

            return wasMutated;
        }
    }
}
