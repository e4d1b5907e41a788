using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Abstract class for the different input types supported by DAQmx. Provides built-in support for
    /// change propagation, keeping channel lists in sync with model hierarchies, enforcing hardware limits
    /// on the original configuration, and compiling a DAQmx task when the project is compiled.
    /// </summary>
    public abstract class InputModel : ConfigurationModel, IElectricalRangeUpdatingPropertyOwner
    {
        /// <summary>
        /// The sensor specification the input was set up from (a load cell input takes its sticky voltage sensor's).
        /// </summary>
        public string DefaultSpec { get; set; }

        /// <summary>
        /// This is the string representing the datasheet name in the CLS file.
        /// </summary>
        public const string DatasheetName = "Datasheet";

        /// <summary>
        /// This object is used to update models as configurations require.
        /// </summary>
        internal IConfigurationMediator ConfigurationMediator { get; private set; }

        /// <summary>
        /// Reference to the datasheet for this model.  This is a runtime-only object.
        /// </summary>
        internal IDatasheet Datasheet
        {
            // The datasheet is a non-persisted immediate value, so it is absent after loading
            // until InitializeModel sets it.
            get { return this.ImmediateValueOrDefault<IDatasheet>(DatasheetSymbol); }
            private set { this.SetOrReplaceImmediateValue(DatasheetSymbol, value); }
        }

        #region PersistedProperties

        /// <summary>
        /// Maps the model's terminal configurations to driver values; a value missing from this map
        /// cannot be converted.
        /// </summary>
        internal static readonly Lumberjack.Providers.DAQmx.Model.Internal.DriverValueConverter<TerminalConfiguration, InputTermCfg>
            TerminalConfigurationConverter = new Lumberjack.Providers.DAQmx.Model.Internal.DriverValueConverter<TerminalConfiguration, InputTermCfg>(new Dictionary<TerminalConfiguration, InputTermCfg>
            {
                { TerminalConfiguration.Rse, InputTermCfg.Rse },
                { TerminalConfiguration.Nrse, InputTermCfg.Nrse },
                { TerminalConfiguration.Differential, InputTermCfg.Differential },
                { TerminalConfiguration.Pseudodifferential, InputTermCfg.Pseudodifferential }
            });

        /// <summary>
        /// Maps booleans to the driver's integer form: false to 0, true to 1.
        /// </summary>
        internal static readonly Lumberjack.Providers.DAQmx.Model.Internal.DriverValueConverter<bool, int> BooleanConverter = new Lumberjack.Providers.DAQmx.Model.Internal.DriverValueConverter<bool, int>(new Dictionary<bool, int>
            {
                { false, 0 },
                { true, 1 }
            });

        #endregion

        #region ImplementationDetailsProperties

        /// <summary>
        /// This property allows other models in the system to avoid comparing to the string name "Datasheet".
        /// </summary>
        public static readonly PropertySymbol DatasheetSymbol = UIModel.ExposeNonPersistedPropertySymbol<InputModel>(DatasheetName, null);

        #endregion

        /// <summary>
        /// Gets the channel model
        /// </summary>
        internal Channel.InputChannelModel ChannelModel
        {
            get
            {
                Channel.InputChannelModel result;
                // The ancestor lookup runs under the model read lock so the hierarchy cannot
                // change during the walk; the result is null when no channel ancestor exists.
                using (this.AcquireModelReadLock())
                {
                    result = GetFirstAncestorOfType<Channel.InputChannelModel>();
                }
                return result;
            }
        }
        #region Configuration

        /// <summary>
        /// Only a change to the datasheet is reported as affecting the electrical range.
        /// </summary>
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange => new[] { DatasheetName };

        #endregion

        #region Internal Configuration

        /// <summary>
        /// Performs one-time initialization of the model.
        /// </summary>
        /// <param name="host">The compositionHost.</param>
        /// <param name="datasheet">The datasheet.</param>
        /// <param name="configurationMediator">The configuration mediator.</param>
        internal virtual void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            // The mediator is assigned before the datasheet, since setting the datasheet may
            // trigger range updates that read the mediator.
            this.ConfigurationMediator = configurationMediator;
            this.Datasheet = datasheet;
        }

        /// <summary>
        /// When a model is added to the UI, we want to add it to the channels that need to be configured.
        /// </summary>
        public override void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
            // The `as` cast yields null when the owner is not an input channel, and that null is
            // passed on unchanged.
            context.AddPendingChannelToAdd(owner as Channel.InputChannelModel);
        }

        /// <summary>
        /// When a model is removed from the UI, we want to remove it from the channels that need to be configured.
        /// </summary>
        public override void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
            context.AddPendingChannelToRemove(owner as Channel.InputChannelModel);
        }

        /// <summary>
        /// When the datasheet missing error is set, this method will get called during revalidation.  Since we wipe out the component messages as part of that revalidation
        /// we need to check and see if the datasheet still exists, and if not then we can't let the conflict detection or hardware shrinkage code perpetuate any other messages,
        /// because the datasheet is missing.  Really, we just want to stop that, we can't stop it from running.  This allows us to clear the component issues at revalidation
        /// without triggering a compositional reconfiguration error due to no longer conflicting with the hardware location because the datasheet is missing.
        /// </summary>
        /// <param name="originatingSource">The element that has the issues being set.  Should be this.</param>
        /// <param name="context">The validation context.</param>
        internal virtual bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // By default no configuration error is set; subclasses that track a missing datasheet
            // return true.
            return false;
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected InputModel()
        {
        }

        #region Abstract Methods

        /// <summary>
        /// Creates the <see cref="IConfigurationMediator"/> based in the current input channel model.
        /// </summary>
        internal abstract IConfigurationMediator CreateMediator(Channel.InputChannelModel channel);

        /// <summary>
        /// Determines if the this InputModel can receive the configuration from the otherInputModel.
        /// </summary>
        /// <param name="otherInputModel">The InputModel whose configuration could be copied to this InputModel.</param>
        /// <param name="userAlias">The user-specified name for the <see cref="Channel.InputChannelModel"/> and associated <see cref="Sensor.SensorModel"/>.</param>
        /// <param name="copiedSensorModel">The existing sensor model that owns otherInputModel, or null if otherInputModel is not owned by a sensor model.</param>
        internal abstract ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, Sensor.SensorModel copiedSensorModel);

        /// <summary>
        /// Receives a configuration from another input model.
        /// </summary>
        /// <param name="otherInputModel">The InputModel whose configuration will be copied to this InputModel.</param>
        internal abstract void ReceiveConfiguration(InputModel otherInputModel);

        /// <summary>
        /// Configures the whole input channel calling the proper method.
        /// </summary>
        /// <param name="task">The DAQmx task.</param>
        /// <param name="physicalChannel">The physical channel name.</param>
        /// <param name="nameToAssignToChannel">The name of the channel to be created.</param>
        internal abstract void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel);

        /// <summary>
        /// Queries the DAQmx task based on the channel name.
        /// </summary>
        /// <param name="task">The DAQmx task.</param>
        /// <param name="channelName">The name of the channel to be querried.</param>
        internal abstract void QueryChannel(IDaqTask task, string channelName);

        /// <summary>
        /// Sample rate bounds are supplied per input type.
        /// </summary>
        internal abstract double MinimumSampleRate { get; }

        internal abstract double MaximumSampleRate { get; }
        #endregion
    }
}
