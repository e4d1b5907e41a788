using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    /// <summary>
    /// A singleton implementation of <see cref="OutputModel"/>.
    /// </summary>
    /// <exclude />
    public class NullOutputModel : OutputModel
    {
        /// <summary>
        /// The private constructor keeps Instance as the only object of this type.
        /// </summary>
        private NullOutputModel() { }

        /// <summary>
        /// Gets a valid singleton instance of the <see cref="OutputModel"/>.
        /// </summary>
        public static readonly OutputModel Instance = new NullOutputModel();

        /// <summary>
        /// Configuring this model adds no channel to the task, so it can stand in where no real
        /// output exists.
        /// </summary>
        internal override void ConfigureChannel(NationalInstruments.DAQmx.Api.Internal.IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            //do nothing
        }
    }
}
