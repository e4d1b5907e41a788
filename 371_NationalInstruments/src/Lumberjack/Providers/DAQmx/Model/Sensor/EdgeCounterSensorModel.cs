/*
 * Models an edge-counting sensor that is saved under the EventCounterSensor element name, offers
 * only the pulse-counter scale and starts with a physical range of 0 to 10. On top of the base
 * configuration checks, it validates the initial count value. It also validates the PFI reset
 * value, but only when reset on a PFI line is enabled. Each checked value is run back through the
 * scale to a raw count. When RoundToUint32 reports true, an error is posted: a range error if the
 * raw value lies outside 0 to uint.MaxValue, a step-size error otherwise. Each error is tagged
 * with the command that edits that value.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Datasheet;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Represents a DAQmx EdgeCounter Sensor as a <see cref="SensorModel"/> object.
    /// </summary>
    public class EdgeCounterSensorModel : RangeSensorModel
    {
        #region Fields & Constants

        /// <summary>
        /// Category of the error.
        /// </summary>
        public const string EdgeCounterStepSizeErrorCategory = "DAQEdgeCounterStepSizeErrorCategory";

        /// <summary>
        /// Category of the error.
        /// </summary>
        public const string EdgeCounterRangeErrorCategory = "DAQEdgeCounterRangeErrorCategory";

        /// <summary>
        /// Both the parser attribute and XmlElementName use this name for saving and loading.
        /// </summary>
        private const string LocalName = "EventCounterSensor";

        #endregion

        #region Construction

        /// <summary>
        /// Create a new EdgeCounterSensorModel.
        /// </summary>
        protected EdgeCounterSensorModel()
        {
        }

        #endregion

        /// <summary>
        /// A hard cast is used here, so reading this property throws InvalidCastException if the
        /// base mediator is not an IEdgeCounterConfigurationMediator.
        /// </summary>
        internal IEdgeCounterConfigurationMediator ConfigurationMediator => (IEdgeCounterConfigurationMediator) base.ConfigurationMediator;
        internal override string MinMaxErrorHint => string.Empty;

        /// <inheritdoc/>
        public override IEnumerable<ScaleType> SupportedScaleTypes
        {
            get
            {
                // PulseCounter is the only scale type offered. A new list is built on each read.
                return new List<ScaleType>
                {
                    ScaleType.PulseCounter
                };
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxModelConstants.XmlNamespace);

        /// <summary>
        /// This attribute belongs to Create and ties it to the element name, so loading from XML
        /// and creating a new sensor share one path.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxModelConstants.XmlNamespace)]
        #region Public API Surface

        /// <summary>
        /// Creates a new EdgeCounterSensorModel with the <see cref="IElementCreateInfo"/> info.
        /// </summary>
        /// <param name="info"> An ISelement create context that provides creation information to objects.</param>
        /// <returns> Returns the <see cref="EdgeCounterSensorModel"/>.</returns>
        public static EdgeCounterSensorModel Create(IElementCreateInfo info)
        {
            var edgeCounter = new EdgeCounterSensorModel();
            edgeCounter.Initialize(info);

            return edgeCounter;
        }

        #endregion

        internal override void InitializeDefaults()
        {
            // The base defaults run first, so the 0 to 10 physical range set next replaces
            // whatever range the base assigned.
            base.InitializeDefaults();
            PhysicalMinimum = 0;
            PhysicalMaximum = 10;
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            var result = base.SetConfigurationErrorIfNeeded(originatingSource, context);
            // The |= operator, unlike ||, keeps later checks running after an earlier one fails,
            // so each bad value posts its own message.
            result |= SetStepSizeErrorIfNeeded(originatingSource, context, ConfigurationMediator.InitialValue, SetInitialValueCommand.Instance.UniqueId);
            // The PFI reset value is checked only when resetting on a PFI line is enabled.
            if (ConfigurationMediator.ResetCountOnPFILine)
            {
                result |= SetStepSizeErrorIfNeeded(originatingSource, context, ConfigurationMediator.PFIResetValue, SetPFIResetValueCommand.Instance.UniqueId);
            }

            return result;
        }

        private bool SetStepSizeErrorIfNeeded(Element originatingSource, IMessageContext context, double value, string commandId)
        {
            // The entered value is expressed in scaled units, so it is converted back to the raw
            // count before the integer and range checks.
            var reverseScaleValue = ScaleModel.ReverseScale(value);

            // When RoundToUint32 gives false, this value reports no error and contributes false to
            // the combined result.
            if (!reverseScaleValue.RoundToUint32(out uint roundedValue))
            {
                return false;
            }

            var numericFormatter = new NumericValueFormatter();
            string message;
            string category;
            // Here the raw value is negative or larger than uint.MaxValue. For example, a raw
            // value of -3 takes this branch, and the message lists the scaled rounded value, the
            // entered value, the unit and the bounds 0 and uint.MaxValue.
            if (reverseScaleValue > uint.MaxValue || reverseScaleValue < 0)//MaxValue represents u4 which is largest range of Edge Counter Available
            {
                category = EdgeCounterRangeErrorCategory;
                message = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.MinMaxErrorStringFormat,
                    numericFormatter.FormatValue(ScaleModel.ApplyScale(roundedValue)),
                    numericFormatter.FormatValue(value),
                    ConfigurationMediator.PhysicalUnits.ToAbbreviation(),
                    numericFormatter.FormatValue(0),
                    numericFormatter.FormatValue(uint.MaxValue));
            }
            else
            {
                // Here the raw value is in range. The message shows the scaled rounded value and
                // the entered value beside IncrementPerPulse in units per pulse, so the user can
                // compare the entry with the step size.
                category = EdgeCounterStepSizeErrorCategory;
                message = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.StepsizeErrorStringFormat,
                    numericFormatter.FormatValue(ScaleModel.ApplyScale(roundedValue)),
                    ConfigurationMediator.PhysicalUnits.ToAbbreviation(),
                    numericFormatter.FormatValue(value),
                    numericFormatter.FormatValue(ConfigurationMediator.IncrementPerPulse),
                    ConfigurationMediator.PhysicalUnits.ToRatiometricAbbreviation(Unit.Pulses));
            }

            // The error is tied to the source element and to the command id of the value that
            // failed. Returning true tells SetConfigurationErrorIfNeeded that an error was set.
            context.ReportMessage(originatingSource, category, originatingSource, 0, message, MessageSeverity.Error, commandId);
            return true;
        }
    }
}
