// Stand-in for the data-logging program's core: the calibration state of a channel's scale, as the DAQmx
// provider (371) names it, written from its calls only.
namespace NationalInstruments.Lumberjack.Core.Services
{
    /// <summary>
    /// Whether a scale's calibration holds: not yet known, not calibrated, calibrated.
    /// </summary>
    public enum CalibrationState
    {
        Invalid,
        NotCalibrated,
        Calibrated,
    }

    /// <summary>
    /// A model whose values a calibration sets.
    /// </summary>
    public interface ICalibratable
    {
        CalibrationState CalibrationState { get; }
    }
}

namespace NationalInstruments.Lumberjack.Core.CalibrationToolbar
{
    using System.Collections.Generic;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;

    /// <summary>
    /// What the calibration toolbar shows for one kind of calibration (the providers' toolbar strategies implement it).
    /// </summary>
    public interface ICalibrationToolBarCommandStrategy
    {
        void CreateCommandContentForCalibrationToolBar(ICommandPresentationContext context, ICompositionHost host);

        IReadOnlyCollection<string> PropertiesCausingRefresh { get; }

        void RefreshCommandContent();
    }

    /// <summary>
    /// A channel whose calibrations the calibration toolbar shows: their details, and the news that they changed.
    /// </summary>
    public interface ICalibrationDetailsProvider
    {
        IReadOnlyCollection<ChannelSpecification.CalibrationDetails> CalibrationDetailsCollection { get; }

        event System.EventHandler<System.EventArgs> CalibrationDetailsChanged;
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// The details a channel shows while the calibration of one toolbar strategy's kind is under way.
    /// </summary>
    public interface ICalibrationModeDetailsProviderFactory
    {
        System.Type SupportedToolBarStrategyType { get; }

        ICalibrationModeDetailsProvider DetailsProvider { get; }
    }
}

namespace NationalInstruments.Lumberjack.Core.Services
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Lumberjack.Core.CalibrationToolbar;
    using NationalInstruments.Lumberjack.Core.ChannelSpecification;
    using NationalInstruments.SourceModel.Envoys;

    public class ToolBarStrategyChangedEventArgs : EventArgs
    {
        public ToolBarStrategyChangedEventArgs(ICalibrationToolBarCommandStrategy toolBarStrategy, ICalibrationToolBarCommandStrategy oldStrategy = null)
        {
            ToolBarStrategy = toolBarStrategy;
            OldStrategy = oldStrategy?.GetType();
        }

        public ICalibrationToolBarCommandStrategy ToolBarStrategy { get; }

        /// <summary>The type of the strategy that was set before, or null.</summary>
        public Type OldStrategy { get; }
    }

    /// <summary>
    /// The calibration mode of the channel-specification document: on while a calibration toolbar strategy is set; the
    /// channels then show the details of that strategy's kind of calibration. The document's views refresh on
    /// <see cref="ToolBarStrategyChanged"/>.
    /// </summary>
    public sealed class CalibrationModeEnvoyService : EnvoyService
    {
        public ICalibrationToolBarCommandStrategy ToolBarStrategy { get; private set; }

        public bool IsCalibrationModeEnabled => ToolBarStrategy != null;

        /// <summary>
        /// Whether the calibration toolbar is about to be dismissed on its own (after a finished calibration): the commands that
        /// would start another calibration wait meanwhile. The toolbar that dismisses itself sets it.
        /// </summary>
        public bool WaitingForAutoDismiss { get; set; }

        /// <summary>
        /// The details provider exported for the current strategy's type, or null.
        /// </summary>
        public ICalibrationModeDetailsProvider CurrentDetailsProvider =>
            ToolBarStrategy == null ? null : AssociatedEnvoy?.Host.GetSharedExportedValues<ICalibrationModeDetailsProviderFactory>()
                .FirstOrDefault(f => f.SupportedToolBarStrategyType == ToolBarStrategy.GetType())?.DetailsProvider;

        public event EventHandler<ToolBarStrategyChangedEventArgs> ToolBarStrategyChanged;

        public Task UpdateToolBarStrategyAndRefreshDocumentAsync(ICalibrationToolBarCommandStrategy toolBarStrategy)
        {
            var oldStrategy = ToolBarStrategy;
            ToolBarStrategy = toolBarStrategy;
            ToolBarStrategyChanged?.Invoke(this, new ToolBarStrategyChangedEventArgs(toolBarStrategy, oldStrategy));
            return Task.CompletedTask;
        }
    }

    [BindsToKeyword("NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition")]
    [ExportEnvoyServiceFactory(typeof(CalibrationModeEnvoyService))]
    public sealed class CalibrationModeEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new CalibrationModeEnvoyService();
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    using System.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Lumberjack.Core.Services;

    public static class CalibrationModeHostExtensions
    {
        /// <summary>
        /// The calibration-mode service of the active project's channel-specification document, or null.
        /// </summary>
        public static CalibrationModeEnvoyService GetCalibrationModeEnvoyService(this ICompositionHost host) =>
            host.GetChannelSpecificationEnvoy()?.QueryService<CalibrationModeEnvoyService>().FirstOrDefault();
    }
}
