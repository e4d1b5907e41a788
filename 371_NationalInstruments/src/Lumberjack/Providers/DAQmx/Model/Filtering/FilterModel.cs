using System;
using NationalInstruments.CBSCommon;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Base model for digital performance filter models.
    /// </summary>
    public abstract class FilterModel : ConfigurationModel
    {
        /// <summary>
        /// Gets the filter type.
        /// </summary>
        internal abstract Filter Filter { get; }

        /// <summary>
        /// Gets the datasheet.
        /// </summary>
        internal IAnalogFilterCapabilities Datasheet
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes the model.
        /// </summary>
        /// <param name="datasheet">Datasheet.</param>
        /// <param name="host">Host.</param>
        internal virtual void InitializeModel(IAnalogFilterCapabilities datasheet, ICompositionHost host)
        {
            Datasheet = datasheet;
        }

        /// <summary>
        /// Called when the filter type changes to configure the appropriate filter on configuration models.
        /// </summary>
        /// <param name="filter">Filter.</param>
        internal virtual void InitializeFilter(Filter filter)
        {
            // Do nothing
        }

        /// <summary>
        /// Configures the digital filter settings.
        /// </summary>
        /// <param name="task">Daqmx task.</param>
        /// <param name="physicalChannelName">Physical channel name.</param>
        /// <param name="filter">Filter.</param>
        internal abstract void ConfigureHardwareFilter(
            IDaqTask task,
            string physicalChannelName,
            Filter filter);

        /// <summary>
        /// Gets whether the given filter model is equivalent to the filter model.
        /// </summary>
        /// <param name="otherFilterModel">The other filter model.</param>
        /// <returns>True if the filter model is equivalent, and false if it doesn't.</returns>
        public virtual bool IsEquivalentFilter(FilterModel otherFilterModel)
        {
            // Both the filter type and the exact runtime type must match, so a subclass never
            // counts as equivalent to its base type.
            return (Filter == otherFilterModel.Filter) &&
                GetType().Equals(otherFilterModel.GetType());
        }

        /// <summary>
        /// Gets whether the configuration model can receive the model it is being compared to. This is different than
        /// IsEquivalent, because this determines if the other model can be _configured_ to be equivalent.
        /// </summary>
        /// <param name="otherModel">The other filter model.</param>
        /// <param name="userAlias">The user alias of the task creating the filter.</param>
        /// <returns>A configuration status.</returns>
        internal virtual ConfigurationStatus CanReceiveConfiguration(
            FilterModel otherModel,
            string userAlias)
        {
            // Consider every cross configuration here successfull
            return ConfigurationStatus.ConfigurationSucceeded;
        }

        /// <summary>
        /// Configures this model to match the given model.
        /// </summary>
        /// <param name="otherModel">The model with which this one is being configured to match.</param>
        internal virtual void ReceiveConfiguration(FilterModel otherModel)
        {
            // Do nothing
        }

        /// <summary>
        /// Gets the filter type metadata.
        /// </summary>
        internal virtual string FilterTypeMetadata
        {
            get
            {
                // Subclasses whose filter names are not in the DAQmx metadata override this, as
                // HardwareDefinedFilterModel does.
                return Filter.ToString();
            }
        }
    }
}
