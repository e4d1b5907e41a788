/*
 * Supplies a do-nothing excitation model for channels that need an ExcitationModel but have no
 * excitation: it reports no units and no metadata, accepts every configuration and leaves tasks,
 * settings and defaults untouched.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Hmi.Core.SystemReflection;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class NullExcitationModel : ExcitationModel
    {
        /// <summary>
        /// Private, so the shared Instance is the only object made from this class.
        /// </summary>
        private NullExcitationModel()
        {
        }

        public override Unit ExcitationUnits
        {
            get
            {
                return Unit.None;
            }
        }

        public override IEnumerable<IMetadataItem> MetadataItems 
        {
            get
            {
                return Enumerable.Empty<IMetadataItem>();
            }
        }

        public static readonly ExcitationModel Instance = new NullExcitationModel();

        /// <summary>
        /// Returns success for any other model and any alias, so checks against this model never
        /// block a change.
        /// </summary>
        internal override ConfigurationStatus CanReceiveConfiguration(ExcitationModel otherModel, string userAlias)
        {
            return ConfigurationStatus.ConfigurationSucceeded;
        }

        internal override void ReceiveConfiguration(ExcitationModel otherModel)
        {
        }

        /// <summary>
        /// Leaves the task and the channel name untouched, so no excitation setting reaches the
        /// driver.
        /// </summary>
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
        }

        internal override void InitializeDefaults()
        {
        }
    }
}
