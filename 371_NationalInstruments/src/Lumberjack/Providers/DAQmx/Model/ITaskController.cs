using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// DAQmx TaskController.
    /// </summary>
    public interface ITaskController
    {
        /// <summary>
        /// Gets a read-only collection of Processing Element Common Controllers associated with this task.
        /// </summary>
        IReadOnlyCollection<IProcessingElementCommonController> Controllers { get; }

        /// <summary>
        ///  The error category for IPE related message.
        /// </summary>
        string ErrorCategory { get; }

        /// <summary>
        ///  The error category identifier for IPE related message.
        /// </summary>
        string ErrorCategoryIdentifier { get; }

        /// <summary>
        /// Gets the model.
        /// </summary>
        DAQmxProcessingElementModel Model { get; }

        /// <summary>
        /// Gets the channels with which this controller is associated.
        /// </summary>
        IReadOnlyCollection<IChannelModel> ActiveChannels { get; }

        /// <summary>
        /// Gets a collection of aliases for this ProcessingElementController which are the aliases of the processing elements.
        /// </summary>
        IReadOnlyCollection<string> ProcessingElementAliases { get; }

        /// <summary>
        /// Tries to add processing element controllers for the given channels.
        /// </summary>
        /// <param name="channels">The collection of channels  to get processing elements for. Try to use the least number of Processing Element Controllers associated with these channels.</param>
        /// <param name="getControllers">The delegate to create the controllers.</param>
        bool TryAddControllers(List<IChannelModel> channels, GetControllersForChannel getControllers);

        /// <summary>
        /// Tries to get a controller with a given name.
        /// </summary>
        bool TryGetController(string aliasName, out IProcessingElementCommonController controller);

        /// <summary>
        /// Tries to make the controller dirty for procesing element.
        /// </summary>
        bool TryDirtyController(IProcessingElementCommonController controller, bool force);

        /// <summary>
        /// Remove a controller with a given alias name.
        /// </summary>
        bool TryRemoveController(IProcessingElementCommonController controller);

        /// <summary>
        /// Task that performs initialization which actions must occur before it is able to collect configurations   
        /// Tries to initialize DAQmx configurations and scales, and waits for DAQmx to be ready, if it is not already initialized.
        /// </summary>
        Task<bool> TryInitializeAsync(CancellationToken cancellationToken, bool waitForReconfigure = false);
        
        /// <summary>
        /// Tries to collect processing elements configuration and scale based of the given channel collection.
        /// </summary>
        /// <remarks>
        /// Returns a <see cref="bool"/> to indicate if setup completed.
        /// The cancellation token must be observed frequently. The caller may immediately cancel this task for example, if required hardware could not be found.
        /// </remarks>
        bool TryCollectConfiguration(IMessageContext context, CancellationToken cancellationToken);

        /// <summary>
        /// Sets the start new configuration enabled.
        /// </summary>
        Task SetAutoStartAsync(bool autoStart, CancellationToken cancellationToken);

        /// <summary>
        /// Update the link node information to all the IEs.
        /// </summary>
        void UpdateLinkNodeInfo();
        
        /// <summary>
        /// Sets the validation used for validation IE logic.
        /// </summary>
        void SetValid(bool valid);
        
        /// <summary>
        /// Clears the errors.
        /// </summary>
        void ClearErrors(IMessageContext context);
        
        /// <summary>
        /// Used for simulating errors.
        /// </summary>
        Task SimulateDAQPeExceptionForTestAsync(CancellationToken cancellationToken, string errorLocation, int errorCode, string errorText, bool? isWarning = null);

        /// <summary>
        /// Calibrates channels.
        /// </summary>
        /// <param name="channelsToCalibrate">The channels to perform calibration on.</param>
        /// <param name="context">The context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<ICalibrationResult> CalibrateChannelsAsync(IEnumerable<ICalibrationRequester> channelsToCalibrate, IMessageContext context, CancellationToken cancellationToken);

        /// <summary>
        /// Applies a calibration result.
        /// </summary>
        /// <param name="calibrationResult">The calibration result.</param>
        void ApplyCalibrationResult(ICalibrationResult calibrationResult);

        /// <summary>
        /// Requests a TEDS scan from the specified scan requesters.
        /// </summary>
        /// <param name="tedsScanRequesters">The TEDS scan requesters.</param>
        /// <param name="context">The message context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<IDictionary<ITedsScanRequester, TedsInformation>> RequestTedsScanAsync(IEnumerable<ITedsScanRequester> tedsScanRequesters, IMessageContext context, CancellationToken cancellationToken);

        /// <summary>
        /// Applies the TEDS scan result.
        /// </summary>
        /// <param name="tedsInformationMap">The TEDS information map.</param>
        void ApplyTedsScanResult(IDictionary<ITedsScanRequester, TedsInformation> tedsInformationMap);

        /// <summary>
        /// Handles processing element errors.
        /// </summary>
        /// <param name="errorCode">The error information.</param>
        void HandleError(int errorCode);

        /// <summary>
        /// Removes the processing elements.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task RemoveProcessingElementsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Returns true if processing element (or defunct IPE) is owned by this TaskController.
        /// </summary>
        bool OwnsProcessingElement(IProcessingElement processingElement);

        /// <summary>
        /// Returns the IPE configuration for the corresponding tasks that the IPE runs.
        /// </summary>
        IReadOnlyList<ProcessingElementConfiguration> GetProcessingElementConfigurations(string nodeAlias);

        /// <summary>
        /// Updates the processing element(s) with the specified configuration.
        /// </summary>
        /// <param name="processingElements">The processing elements.</param>
        void UpdateProcessingElementConfigurations(IReadOnlyList<IProcessingElement> processingElements);

        /// <summary>
        /// Configures DAQmx setup links.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task SetupLinksAsync(CancellationToken cancellationToken);
    }
}
