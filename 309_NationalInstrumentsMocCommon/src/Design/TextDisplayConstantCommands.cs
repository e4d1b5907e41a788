/*
 * Provides a toggle command that turns size-to-content on or off for the selected Text Display
 * constants. HandleCanExecuteSizeToContent, which can also be called from elsewhere in the
 * assembly, sets the check state from GetIsSizeToContent. It enables the command only when every
 * selected model supports ISizeToContentModel and none sits inside an array. ExecuteSizeToContent
 * writes the opposite of that state to each model in one transaction.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Commands associated with the Text Display constant.
    ///</summary>
    public static class TextDisplayConstantCommands
    {
        #region Size To Content

        private static void ExecuteSizeToContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only a selection that is already fully sized to content turns it off; a mixed
            // selection, e.g. one on and one off, turns it on for both.
            var setSizeToContent = !GetIsSizeToContent(selection);

            var first = selection.OfType<ElementViewModel>().FirstOrDefault();
            // Without an ElementViewModel there is no transaction manager, so nothing changes; an
            // empty selection also ends here.
            if (first == null)
            {
                return;
            }

            using (var txn = first.TransactionManager.BeginTransaction("setting size to content"))
            {
                foreach (var selected in selection)
                {
                    var sizeToContentModel = selected.Model.QueryService<ISizeToContentModel>().FirstOrDefault();
                    if (sizeToContentModel == null)
                    {
                        continue;
                    }
                    sizeToContentModel.SizeToContent = setSizeToContent;

                    // Force a layout update. Also, note the View may be null with the DocumentExplorer.
                    SelectionToolViewModel.RefreshAdorners(selected.View);
                }
                txn.Commit();
            }
        }

        private static bool CanExecuteSizeToContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return HandleCanExecuteSizeToContent(parameter, selection);
        }

        internal static bool HandleCanExecuteSizeToContent(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = GetIsSizeToContent(selection);

            // An empty selection is enabled, since All is true and Any is false.
            return selection.All(vm => vm.Model.QueryService<ISizeToContentModel>().FirstOrDefault() != null) &&
                !selection.Any(vm => IsContainedWithinArray(vm.Model as Element));
        }

        private static bool IsContainedWithinArray(Element model)
        {
            // A model that is not an Element gives null here and counts as outside an array.
            return model?.GetFirstAncestorOfType<IArrayModel>() != null;
        }

        private static bool GetIsSizeToContent(IEnumerable<IViewModel> selection)
        {
            return selection.All(p =>
            {
                var sizeToContentModel = p.Model.QueryService<ISizeToContentModel>().FirstOrDefault();
                // && binds tighter than ||, so items without ISizeToContentModel count as sized,
                // and a sized item inside an array counts as not sized.
                return sizeToContentModel == null || sizeToContentModel.SizeToContent && !IsContainedWithinArray(sizeToContentModel as Element);
            });
        }

        /// <summary>
        /// Toggles size to content for the selected elements
        /// </summary>
        public static readonly ICommandEx SizeToContentCommand = new ShellSelectionRelayCommand(ExecuteSizeToContent, CanExecuteSizeToContent)
        {
            UniqueId = "TextDisplayConstantCommands.SizeToContentCommand",
            LabelTitle = LocalizedStrings.TextDisplayConstantCommands_SizeToContentCommandName,
            UIType = "toggle"
        };
        #endregion
    }
}
