using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// This class is the source for the native VI view models.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [ExportProvideViewModels(typeof(VIDiagramControl))]
    [BindsToKeyword("UserSettings")]
    public class NativeVIViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Creates an instance of NativeVIViewModelProvider.
        /// </summary>
        public NativeVIViewModelProvider()
        {
            // Each entry maps a model type to the view model built for it on the VI diagram.
            AddSupportedModel<ActiveXMethodCall>(e =>
            {
                return new ActiveXMethodCallViewModel(e) as IElementViewModel;
            });

            AddSupportedModel<AutomationOpen>(e =>
            {
                return new AutomationOpenViewModel(e) as IElementViewModel;
            });

            AddSupportedModel<DotNetMethodCall>(e =>
            {
                return new DotNetInvokeViewModel(e) as IElementViewModel;
            });

            // Only literals whose facade is AutomationRefnum (351's AutomationReferenceBehavior) get this view model;
            // other literals are left to other providers.
            AddSupportedModel<ILiteralModel>("AutomationRefnum", e =>
            {
                return new AutomationRefnumLiteralViewModel(e) as IElementViewModel;
            });

            AddSupportedModel<RefToSession>(e =>
            {
                return new RefToSessionViewModel(e) as IElementViewModel;
            });

            AddSupportedModel<VIInterop>(e =>
            {
                return new VIInteropViewModel(e) as IElementViewModel;
            });
        }
    }
}
