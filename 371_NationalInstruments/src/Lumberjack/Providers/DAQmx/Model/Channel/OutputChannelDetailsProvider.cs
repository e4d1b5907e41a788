/*
 * Builds the details text for output channels. Configured channels start from the output model's
 * description, add the mapped source when the value is not setpoint controlled, and add a reset
 * value string from the concrete provider when reset is enabled. It also lists the property names
 * whose changes should rebuild that text.
 */
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System.Collections.Generic;
using System.Globalization;

using CoreStrings = NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal abstract class OutputChannelDetailsProvider<T> : DAQmxChannelDetailsProvider<T> where T : OutputChannelModel
    {
        public override string GetDetails(T model)
        {
            if (!model.Configured)
                return LocalizedStrings.Unconfigured;

            string details = model.OutputModel.GetDetails();

            // For output text D, mapped source M and reset text R, a mapped channel with reset
            // enabled produces the two-item format of (the two-item format of D and M) with R, so
            // the pairs nest.
            if (!model.IsSetpointControlled)
            {
                string mappedSource = string.Format(CultureInfo.CurrentCulture, CoreStrings.SourceMappedOutputDetailsFormat, model.MappingFullName.GetPublicName());
                details = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, details, mappedSource);
            }

            if (!model.ResetValueEnabled)
                return details;

            details = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, details, GetResetValueString(model));

            return details;
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model)
        {
            // Starts from Available and Configured, then adds the setpoint, mapping and reset
            // properties that GetDetails reads, plus the physical generation, which decides which
            // output model exists.
            var properties = new List<string>(base.GetPropertiesAffectingDetails(model)) {
                OutputChannelModel.PhysicalGenerationName,
                ConsumerSubsystemChannel.IsSetpointControlledName,
                ConsumerSubsystemChannel.MappingAliasName,
                ConsumerSubsystemChannel.ResetValueName,
                ConsumerSubsystemChannel.ResetValueEnabledName};
            properties.AddRange(model.OutputModel.GetPropertiesAffectingDetails());
            return properties;
        }

        /// <summary>
        /// Called only when ResetValueEnabled is true; each concrete provider decides how the boxed
        /// reset value is shown.
        /// </summary>
        public abstract string GetResetValueString(T model);
    }
}
