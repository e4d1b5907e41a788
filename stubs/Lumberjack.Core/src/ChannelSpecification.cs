// Stand-in for the data-logging program's core: the channel-specification types the DAQmx provider (371) names,
// written from its calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// Gives the details text of a channel-specification element and the properties whose change makes it stale.
    /// </summary>
    public interface IDetailsProvider
    {
        string GetDetails(Element model);

        IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model);
    }

    /// <summary>
    /// The details of a model that no details provider serves: none, and no property changes them.
    /// </summary>
    public sealed class NullDetailsProvider : IDetailsProvider
    {
        public static NullDetailsProvider Instance { get; } = new NullDetailsProvider();

        private NullDetailsProvider()
        {
        }

        public string GetDetails(Element model) => string.Empty;

        public IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model) => Array.Empty<string>();
    }

    /// <summary>
    /// The details of a calibration mode; the details may be shown in italics (a calibration not yet applied).
    /// </summary>
    public interface ICalibrationModeDetailsProvider : IDetailsProvider
    {
        bool ShouldItalicizeDetails(Element model);
    }

    /// <summary>
    /// The result of one calibration of a channel: what was calibrated, the value's label, the value with its unit and when.
    /// </summary>
    public class CalibrationDetails
    {
        public CalibrationDetails(string calibrationName, string valueLabel, double value, DateTime timestamp)
            : this(calibrationName, valueLabel, value, string.Empty, timestamp)
        {
        }

        public CalibrationDetails(string calibrationName, string valueLabel, double value, string unit, DateTime timestamp)
        {
            CalibrationName = calibrationName;
            ValueLabel = valueLabel;
            Value = value;
            Unit = unit ?? string.Empty;
            Timestamp = timestamp;
        }

        public string CalibrationName { get; }

        public string ValueLabel { get; }

        public double Value { get; }

        public string Unit { get; }

        public DateTime Timestamp { get; }

        /// <summary>The value with its unit, formatted in <paramref name="mode"/>.</summary>
        public string GetFormattedValueWithUnit(NationalInstruments.CBSCommon.MeasurementValueFormatter.DoubleFormattingMode mode)
        {
            var text = mode == NationalInstruments.CBSCommon.MeasurementValueFormatter.DoubleFormattingMode.None
                ? Value.ToString("R", System.Globalization.CultureInfo.CurrentCulture)
                : Value.ToString("G6", System.Globalization.CultureInfo.CurrentCulture);
            return string.IsNullOrEmpty(Unit) ? text : text + " " + Unit;
        }

        /// <summary>The time of the calibration in local time.</summary>
        public string FormattedLocalTimeStamp => Timestamp.ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// The channel-specification document (the host's document that holds the hardware and its channels); batch rules
    /// of the providers are exported for it.
    /// </summary>
    public abstract class ChannelSpecificationDefinition : Definition
    {
        /// <summary>The owner of the system's chassis models, saved in this document.</summary>
        public HardwareTopology.ChassisModelOwner ChassisModelOwner => Components.OfType<HardwareTopology.ChassisModelOwner>().FirstOrDefault();
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    using System.Linq;
    using System.Threading.Tasks;
    using NationalInstruments.Composition;
    using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// The channel providers (processing-element models) of the active system, kept by its system manager, and the
    /// channel-specification document of the active project that holds them.
    /// </summary>
    public static partial class ChannelSpecificationExtensions
    {
        public static IList<ProcessingElementModel> GetChannelProviders(this ICompositionHost host) =>
            host.ActivePefSystemManager().ChannelProviders.ToList();

        public static Task<IList<ProcessingElementModel>> GetChannelProvidersAsync(this ICompositionHost host) =>
            Task.FromResult(host.GetChannelProviders());

        /// <summary>
        /// Adds <paramref name="provider"/> to the active system and, where the active channel specification has a subsystem
        /// owner, to that document.
        /// </summary>
        public static void AddChannelProvider(this ICompositionHost host, ProcessingElementModel provider)
        {
            host.GetActiveChannelProcessingElementSubsystemOwner()?.AddProcessingElementModel(provider);
            host.ActivePefSystemManager().AddChannelProvider(provider);
        }

        /// <summary>The envoy of the active project's channel specification (a loaded envoy whose definition is one), or null.</summary>
        public static Envoy GetChannelSpecificationEnvoy(this ICompositionHost host) =>
            host.GetSharedExportedValueOrDefault<IDocumentManager>()?.ActiveProject?.GetDescendantsBreadthFirst().OfType<Envoy>()
                .FirstOrDefault(envoy => envoy.ReferenceDefinition is ChannelSpecificationDefinition);

        /// <summary>The subsystem owner in the active channel specification, or null when there is none.</summary>
        public static SourceModelSubsystemOwner GetActiveChannelProcessingElementSubsystemOwner(this ICompositionHost host) =>
            host.GetChannelSpecificationEnvoy()?.ReferenceDefinition.GetDescendantsBreadthFirst().OfType<SourceModelSubsystemOwner>().FirstOrDefault();
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    using NationalInstruments.Core;

    /// <summary>
    /// A calibration a provider offers on the document's toolbar (exported for the toolbar to find): the section it
    /// stands in and the command that switches the document to it.
    /// </summary>
    public interface IToolbarCalibrationCommandContext
    {
        ICommandEx SectionCommand { get; }

        ICommandEx CalibrationCommand { get; }
    }

    /// <summary>
    /// A channel of the document that a selection (and a calibration toolbar) can take.
    /// </summary>
    public interface ISelectableChannel
    {
    }
}
