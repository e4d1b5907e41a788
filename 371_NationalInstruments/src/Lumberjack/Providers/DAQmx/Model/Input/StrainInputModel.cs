/*
 * Models a strain gage input built on the bridge input model. It maps the model's strain gage
 * bridge types one-to-one onto the driver's bridge types, and it filters the datasheet's supported
 * bridge configurations through that map. Its configuration mediator is a
 * StrainConfigurationMediator built for the owning channel. The constructor is private, so
 * instances come only from Create, which initializes each one before returning it.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Strain input model. Contains configuration and measurements for strain inputs.
    /// </summary>
    public sealed class StrainInputModel : BridgeInputModel
    {
        /// <summary>
        /// Seven bridge types are paired one-to-one with the driver's bridge type values;
        /// SupportedStrainGageBridgeTypes uses it to read datasheet values back into model values.
        /// </summary>
        internal static readonly DriverValueConverter<StrainGageBridgeType, StrainGageBridgeType1> StrainGageBridgeTypeConverter =
            new DriverValueConverter<StrainGageBridgeType, StrainGageBridgeType1>(new Dictionary<StrainGageBridgeType, StrainGageBridgeType1>
            {
                {StrainGageBridgeType.QuarterBridgeI, StrainGageBridgeType1.QuarterBridgeI},
                {StrainGageBridgeType.QuarterBridgeII, StrainGageBridgeType1.QuarterBridgeII},
                {StrainGageBridgeType.HalfBridgeI,     StrainGageBridgeType1.HalfBridgeI   },
                {StrainGageBridgeType.HalfBridgeII,    StrainGageBridgeType1.HalfBridgeII  },
                {StrainGageBridgeType.FullBridgeI,     StrainGageBridgeType1.FullBridgeI   },
                {StrainGageBridgeType.FullBridgeII,    StrainGageBridgeType1.FullBridgeII  },
                {StrainGageBridgeType.FullBridgeIII,   StrainGageBridgeType1.FullBridgeIII },
            });

        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create, so elements with this name
        /// and namespace are matched to Create.
        /// </summary>
        private const string LocalName = "DAQmxStrainInput";

        /// <summary>
        /// Private so that instances are built only through Create.
        /// </summary>
        private StrainInputModel()
        {
        }

        /// <summary>
        /// The as cast gives null rather than throwing when the base mediator does not implement
        /// IStrainConfigurationMediator; CreateMediator supplies a StrainConfigurationMediator.
        /// </summary>
        internal new IStrainConfigurationMediator ConfigurationMediator => base.ConfigurationMediator as IStrainConfigurationMediator;

        /// <summary>
        /// Supported strain gage bridge types.
        /// </summary>
        private IEnumerable<StrainGageBridgeType> SupportedStrainGageBridgeTypes => StrainGageBridgeTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedStrainBridgeConfigurations);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.Xmlns);

        /// <summary>
        /// Create method for creating a new input model.
        /// </summary>
        /// <param name="info">Xml info.</param>
        /// <returns>New a new strain input model from a xml info.</returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.Xmlns)]
        public static StrainInputModel Create(IElementCreateInfo info)
        {
            // Initialize runs on the new instance before it is returned.
            var retVal = new StrainInputModel();
            retVal.Initialize(info);
            return retVal;
        }

        /// <summary>
        /// Supplies the strain mediator that the ConfigurationMediator property casts back to its
        /// strain interface.
        /// </summary>
        internal override IConfigurationMediator CreateMediator(InputChannelModel channel)
        {
            return new StrainConfigurationMediator(channel);
        }
    }
}
