using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new: the replacement of an element by a palette item dropped on it, from its users (the panel control view
// models of part 318, the literal view models of part 309).
namespace NationalInstruments.Design
{
    public static partial class ContextPaletteHelper
    {
        /// <summary>
        /// Gets the items of the palette categories with the given ids, found in the palettes that offer what can replace
        /// an element (309's data accessor offers the cluster category for a cluster): the categories' children, in the
        /// order of the ids.
        /// </summary>
        /// <param name="paletteIds">The unique ids of the categories.</param>
        /// <param name="target">The view model of the element replaced.</param>
        /// <returns>The items.</returns>
        public static IEnumerable<IPaletteItemViewModel> GetReplacementPaletteItemViewModelsByIds(string[] paletteIds, ElementViewModel target)
        {
            var all = new List<IPaletteItemViewModel>();
            var pending = new Queue<IPaletteItemViewModel>(GetReplacementRootPalettes(target, null, null, null, null));
            while (pending.Count > 0)
            {
                var item = pending.Dequeue();
                all.Add(item);
                foreach (var child in item.Children)
                {
                    pending.Enqueue(child);
                }
            }
            return paletteIds.SelectMany(id => all.Where(item => item.UniqueId == id).Take(1)).SelectMany(category => category.Children).ToList();
        }

        /// <summary>
        /// Replaces an element by the content of a palette item, in one transaction: the item's merge script
        /// (<see cref="IPaletteItemViewModel.Target"/>) is merged into the element's owner, the merged element takes the
        /// element's place (and position) and what the owner's <see cref="IUIModelReplacementService"/> passes on, and it
        /// is selected in the designer. Nothing happens when the owner takes no
        /// merge or the script adds nothing.
        /// </summary>
        /// <param name="target">The view model of the element replaced.</param>
        /// <param name="item">The palette item.</param>
        /// <returns>A task that completes when the element is replaced.</returns>
        public static Task ReplaceWithPaletteItemAndSelectAsync(ElementViewModel target, IPaletteItemViewModel item)
        {
            var element = target?.Element;
            var owner = element?.Owner;
            if (owner == null || string.IsNullOrEmpty(item?.Target))
            {
                return AsyncHelpers.CompletedTask;
            }
            var host = element.Host;
            var resolver = new MergeScriptResolver(MergeScript.FromString(item.Target, host), host);
            Element replacement = null;
            element.TransactionManager.TransactUser("Replace", () =>
            {
                replacement = resolver.Merge(owner)?.ElementsAdded?.FirstOrDefault();
                if (replacement == null)
                {
                    return;
                }
                // The owner's replacement service passes what a replaced panel model hands on (its name, bindings,
                // guideline attachments) to the replacement.
                var replaced = element as UIModel;
                var replacementModel = replacement as UIModel;
                var service = replaced != null && replacementModel != null ? owner.QueryService<IUIModelReplacementService>().FirstOrDefault() : null;
                service?.TransferProperties(replaced, replacementModel, null);
                owner.RemoveComponent(replacement);
                var targetView = element as IViewElement;
                var replacementView = replacement as IViewElement;
                if (targetView != null && replacementView != null)
                {
                    replacementView.Left = targetView.Left;
                    replacementView.Top = targetView.Top;
                }
                element.Replace(replacement);
                service?.OnComponentsTransferred(replaced, replacementModel);
            });
            var designer = target.EditControl;
            var viewModel = replacement == null ? null : designer?.FindOrCreateViewModelForModel(null, replacement) as IViewElementViewModel;
            if (viewModel != null)
            {
                designer.FindTool<SelectionToolViewModel>()?.SelectItems(new[] { viewModel });
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
