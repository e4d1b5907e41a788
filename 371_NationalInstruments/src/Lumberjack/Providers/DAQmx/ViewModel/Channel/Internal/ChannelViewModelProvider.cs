/*
 * Generic base for channel view model providers. IsSupported matches a model only when its runtime
 * type is exactly TModel. The public CreateViewModel casts the model to TModel and hands it to the
 * subclass's typed factory.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal abstract class ChannelViewModelProvider<TModel> : IChannelViewModelProvider where TModel : IChannelModel
    {
        public virtual bool IsSupported(IChannelModel model)
        {
            // A model of a type derived from TModel returns false here, even though it would pass
            // the cast below.
            return model.GetType() == typeof(TModel);
        }

        public virtual PopupChannelViewModel CreateViewModel(IChannelModel model, IChannelProviderStrategy strategy)
        {
            // The cast throws InvalidCastException for a model that is neither TModel nor derived
            // from it.
            return CreateViewModel((TModel) model, strategy);
        }

        protected abstract PopupChannelViewModel CreateViewModel(TModel model, IChannelProviderStrategy strategy);
    }
}
