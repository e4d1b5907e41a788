using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

// Written new: members 309's debugging commands call on a selection's view model and on a designer's selection (the
// context menu's info set on the view model while the menu's commands are asked whether they can run; the one model
// selected, which a breakpoint or probe command acts on; a searchable presentation's lookup without a callback).
namespace NationalInstruments.Design
{
    /// <summary>Helpers of the designers' view models and selections.</summary>
    public static class ElementViewModelServiceExtensions
    {
        /// <summary>Sets a service on a view model (it answers it before its element's services).</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="viewModel">The view model.</param>
        /// <param name="service">The service.</param>
        public static void SetService<T>(this IElementViewModel viewModel, T service)
            where T : class
        {
            if (viewModel is ElementViewModel elementViewModel)
            {
                elementViewModel.SetService(service);
            }
            else
            {
                (viewModel as IServiceAggregator)?.SetService<T>(service);
            }
        }

        /// <summary>Takes a service off a view model.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="service">The service.</param>
        /// <returns>Whether the service was on it.</returns>
        public static bool RemoveService(this IElementViewModel viewModel, object service)
        {
            return viewModel is ElementViewModel elementViewModel
                ? elementViewModel.RemoveService(service)
                : (viewModel as IServiceAggregator)?.RemoveService(service) ?? false;
        }

        /// <summary>Finds the view model of a model element in a presentation, with no callback.</summary>
        /// <param name="presentation">The presentation.</param>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">How to show, select and highlight it.</param>
        public static void FindViewModelForModelElement(this ISearchablePresentation presentation, Element modelElement, FindViewModelOptions options)
        {
            presentation.FindViewModelForModelElement(modelElement, options, null);
        }
    }

    public partial class SelectionToolViewModel
    {
        /// <summary>Gets the one model selected: among the command parameter's selection, else the designer's; null when
        /// none or more than one connectable is selected.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="designer">The designer.</param>
        /// <returns>The model, or null.</returns>
        public static Connectable GetSingleSelectedModel(object parameter, DesignerEditControl designer)
        {
            var selection = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault()?.SelectedItems?.ToList();
            var models = selection != null && selection.Any()
                ? selection.Select(viewModel => viewModel.Model).OfType<Connectable>().ToList()
                : (designer?.ViewModel == null ? null : GetSelectionTool(designer.ViewModel))?.SelectedElements.OfType<Connectable>().ToList();
            return models != null && models.Count == 1 ? models[0] : null;
        }
    }
}
