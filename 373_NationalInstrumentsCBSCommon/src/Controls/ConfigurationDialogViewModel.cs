/*
 * Adapts an ICreateCustomCommandContent and a model element into the IProvideCommandContent shape
 * needed to get a command content context; building the content is delegated to the wrapped
 * provider.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    public class ConfigurationDialogViewModel : ViewModelBase, IProvideCommandContent
    {
        private readonly ICreateCustomCommandContent _customProvider;

        public ConfigurationDialogViewModel(ICreateCustomCommandContent customProvider, NationalInstruments.SourceModel.Element model)
        {
            _customProvider = customProvider;
            Model = model;
        }

        public double GetWeight<T>()
        {
            // Fixed weight for any T.
            return 1.0;
        }

        public bool GetHandled<T>()
        {
            // Reports not handled for any T.
            return false;
        }

        public void CreateCommandContent(ICommandPresentationContext context)
        {
            _customProvider.CreateCustomCommandContent(context);
        }

        public string EditingContext => GetType().FullName;
    }
}
