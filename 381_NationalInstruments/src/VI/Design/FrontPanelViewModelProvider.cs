/*
 * Exported to supply view models for document edit controls. It maps front panels and menu models
 * to their view models. After any view model is created, it attaches a controller service chosen
 * by the model and the editor's document info.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.VI.Design
{
    [ExportProvideViewModels(typeof(DocumentEditControl))]
    public class FrontPanelViewModelProvider : ViewModelProvider
    {
        public FrontPanelViewModelProvider()
        {
            AddSupportedModel<FrontPanel>(e => new FrontPanelViewModel(e));
            AddSupportedModel<MenuModel>(e => new RuntimeMenuViewModel(e));
        }
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            base.OnAnyViewModelCreated(model, viewModel);

            IUIViewModel uiViewModel = viewModel as IUIViewModel;
            if (uiViewModel != null)
            {
                // The VI reference check comes first, so a VI reference refnum control gets only
                // the reference controller, even inside a panel or type definition editor.
                if (model is OpaqueRefnumModel && VITypes.IsVIReference(((OpaqueRefnumModel)model).RefnumType))
                {
                    var referenceControlController = new VIReferenceControlViewModel(model, uiViewModel);
                    viewModel.AttachService(referenceControlController);
                }
                else if (viewModel.EditControl != null)
                {
                    if (viewModel.EditControl.DocumentEditControlViewModel.Info is VIPanelDocumentEditControlInfo)
                    {
                        viewModel.AttachService(new FrontPanelControlViewModel(model, uiViewModel));
                    }
                        
                    // The two info checks are separate ifs, not else-if, so an info object that
                    // matches both types gets both services.
                    if (viewModel.EditControl.DocumentEditControlViewModel.Info is ControlDefinitionDocumentEditControlInfo)
                    {
                        viewModel.AttachService(new VITypeDefinitionControlViewModel(model, uiViewModel));
                    }
                }
            }
        }
    }
}
