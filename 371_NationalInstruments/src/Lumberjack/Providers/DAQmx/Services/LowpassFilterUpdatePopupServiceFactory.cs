/*
 * Registers an envoy service factory for the model definition type named by
 * Model.Constants.ChannelSpecificationDefinitionTypeName. Because of BindOnTargeted, it binds when
 * such a definition is targeted and then supplies a
 * LowpassFilterCutoffFrequencyUpdateAlertService.
 */
using NationalInstruments.Linking;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Design;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    /// <summary>
    /// Service factory that supplies an instance of the <see cref="LowpassFilterCutoffFrequencyUpdateAlertService"/> service.
    /// </summary>
    [BindsToModelDefinitionType(Model.Constants.ChannelSpecificationDefinitionTypeName)]
    [BindOnTargeted]
    [ExportEnvoyServiceFactory(typeof(LowpassFilterCutoffFrequencyUpdateAlertService))]
    public class LowpassFilterUpdatePopupServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service using the Core injector.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // The instance comes from the composition host rather than from new, so that host
            // supplies any dependencies the service declares.
            return Host.CreateInstance<LowpassFilterCutoffFrequencyUpdateAlertService>();
        }
    }
}
