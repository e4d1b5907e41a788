using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extension methods for working with types that derive from <see cref="UIModel"/>.
    /// </summary>
    [StableApi]
    public static class CreateDefaultValueProviderExtensions
    {
        /// <summary>
        /// Gets the <see cref="IDefaultValueProvider"/> from an existing <see cref="UIModel"/>.
        /// </summary>
        public static IDefaultValueProvider GetDefaultValueProvider(this UIModel model)
        {
            // first, does the owner provide default value providers for its children?
            if (model.Owner is ICreateDefaultValueProvider provider)
            {
                // An owner that provides defaults for its children takes priority, and the
                // bindable model's own provider is not consulted in that case.
                return provider.GetDefaultValueProviderForChild(model);
            }
            // otherwise, ask the bindable model
            return model.ToBindable().GetDefaultValueProvider();
        }
    }
}
