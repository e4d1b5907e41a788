/*
 * Abstract base for excitation view models that hands the excitation model to the configuration
 * base and exposes it back to subclasses with its excitation type.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal abstract class ExcitationViewModel : ConfigurationViewModel
    {
        protected ExcitationViewModel(ExcitationModel model) : base(model)
        {
        }

        /// <summary>
        /// The as cast yields null if the base model is not an excitation model.
        /// </summary>
        protected ExcitationModel Model => base.Model as ExcitationModel;
    }
}
