/*
 * Defines shell commands that edit the description text, foreground brush, font family, font style
 * and font size of selected documentation nodes, plus a group command that carries only a label.
 * Each editing command pairs a CanExecute handler with an Execute handler. The CanExecute handler
 * keeps only the DocumentationNodeViewModel items of the selection, disables the command when
 * there are none, and writes the current shared value into the command parameter. The Execute
 * handler reads the new value back from that parameter. Every Execute handler passes its change to
 * TransactOnViewModel, which applies it to each selected node inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using SystemDesignerLocalizedStrings = NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Provides the commands for comments (documentation nodes).
    /// </summary>
    internal static class CommentCommands
    {
        /// <summary>
        /// Has no execute or can-execute handler, only a localized label and a help id; every
        /// command's help id is built from the class name and the field name, so each one is
        /// distinct.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            LabelTitle = SystemDesignerLocalizedStrings.DecorationCommands_DocumentationNodeDescription,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "Group")
        };

        public static readonly ICommandEx Description = new ShellSelectionRelayCommand(ExecuteDescription, CanExecuteDescription)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "Description")
        };

        public static readonly ICommandEx ForegroundBrush = new ShellSelectionRelayCommand(ExecuteForegroundBrush, CanExecuteForegroundBrush)
        {
            LabelTitle = LocalizedStrings.VisualModelCommands_ForegroundColorCommandName,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "ForegroundBrush")
        };

        public static readonly ICommandEx FontFamily = new ShellSelectionRelayCommand(ExecuteFontFamily, CanExecuteFontFamily)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "FontFamily")
        };

        public static readonly ICommandEx FontStyle = new ShellSelectionRelayCommand(ExecuteFontStyle, CanExecuteFontStyle)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "FontStyle")
        };

        public static readonly ICommandEx FontSize = new ShellSelectionRelayCommand(ExecuteFontSize, CanExecuteFontSize)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "FontSize")
        };

        private static void ExecuteDescription(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Reads the text from the same parameter that CanExecuteDescription seeded with the
            // initial text.
            string newDescription = TextCommandParameter.GetText(parameter);
            // The lambda captures newDescription once, so every selected node receives the same
            // string within one transaction.
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(), TransactionPurpose.User, "Change the selected nodes foreground color", (DocumentationNodeViewModel viewModel) => { viewModel.Description = newDescription; });
        }

        /// <summary>
        /// Disabled when no comment is selected. It seeds the editor with the shared text
        /// when every selected comment agrees, and with an empty string when they differ.
        /// </summary>
        private static bool CanExecuteDescription(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<DocumentationNodeViewModel>();
            if (!viewModels.Any())
            {
                return false;
            }
            // The seed is the shared text only when the distinct descriptions number exactly one:
            // "A","A" seeds "A", while "A","B" seeds an empty string.
            var initialText = viewModels.Select(node => node.Description).Distinct().HasExactly(1) ? viewModels.First().Description : string.Empty;
            TextCommandParameter.SetText(parameter, initialText);
            return true;
        }

        private static void ExecuteForegroundBrush(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The single converted brush is assigned to every selected node.
            var newBrush = PlatformBrush.CastToBrush(parameter.GetValue());
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(), TransactionPurpose.User, "Change the selected nodes foreground color", (DocumentationNodeViewModel viewModel) => { viewModel.ForegroundBrush = newBrush; });
        }

        private static bool CanExecuteForegroundBrush(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<DocumentationNodeViewModel>();
            if (!viewModels.Any())
            {
                return false;
            }
            // A mixed selection seeds null rather than any one node's brush; a uniform selection
            // seeds the first node's brush.
            var brush = SameForegroundBrush(viewModels) ? viewModels.First().ForegroundBrush : null;
            parameter.SetValue(brush);
            return true;
        }

        private static bool SameForegroundBrush(IEnumerable<DocumentationNodeViewModel> viewModels)
        {
            // Returning false on empty input keeps First below from running on an empty sequence.
            if (!viewModels.Any())
            {
                return false;
            }
            var firstViewModel = viewModels.First();
            // Each brush is compared against the first one, so red, red, blue fails at the third
            // node.
            return viewModels.All(viewModel => EqualViewModelBrushes(viewModel.ForegroundBrush, firstViewModel.ForegroundBrush));
        }

        private static bool EqualViewModelBrushes(System.Windows.Media.Brush reference, System.Windows.Media.Brush current)
        {
            var referenceColor = GetColorFromBrush(reference);
            var compareColor = GetColorFromBrush(current);
            // Comparison is by Color value and not by brush identity, so two separate
            // SolidColorBrush objects of the same color count as equal.
            return referenceColor.Equals(compareColor);
        }

        /// <summary>
        /// Requires a SolidColorBrush; the cast throws InvalidCastException for any other Brush
        /// subclass.
        /// </summary>
        private static System.Windows.Media.Color GetColorFromBrush(System.Windows.Media.Brush brush) => ((System.Windows.Media.SolidColorBrush)brush).Color;

        private static void ExecuteFontFamily(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The chosen family name comes back through the out argument and is then applied to
            // each selected node.
            ContentFontSettingCommand.CheckFontFamilyParameter(parameter, out string fontFamily);
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(), TransactionPurpose.User, "Change font family", (DocumentationNodeViewModel viewModel) => { viewModel.FontFamily = fontFamily; });
        }

        public static bool CanExecuteFontFamily(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<DocumentationNodeViewModel>();
            if (!viewModels.Any())
            {
                return false;
            }

            // The value computed from each selected node's
            // DocumentationNode.Font.FirstFontFamilyName becomes the parameter's chosen item.
            var initialValue = viewModels.GetSelectedValueClass((DocumentationNode model) => model.Font.FirstFontFamilyName);
            parameter.SetChosen(initialValue);
            return true;
        }

        private static void ExecuteFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The out value holds the style flags combined into one SMFontStyles value, which
            // SetFontStyle applies to each node.
            ContentFontSettingCommand.CheckFontStyleParameter(parameter, out SMFontStyles combinedFontStyles);
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(), TransactionPurpose.User, "Change font style", (x) => { x.SetFontStyle(combinedFontStyles); });
        }

        private static bool CanExecuteFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<DocumentationNodeViewModel>();
            if (!viewModels.Any())
            {
                return false;
            }
            // initialValue can be null, and the null-conditional below handles that case.
            var initialValue = viewModels.GetSelectedValue((DocumentationNode model) => model.Font.Style);
            // A non-null style is split into its individual flag values so that each set flag is
            // marked as chosen; a null style yields an empty sequence, so no flag is marked.
            var flag = initialValue?.GetFlagValues() ?? Enumerable.Empty<object>();
            parameter.SetChosen(flag);
            return true;
        }

        private static void ExecuteFontSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The transaction runs only when CheckFontSizeParameter returns true; otherwise no
            // transaction is opened and no node changes.
            if (ContentFontSettingCommand.CheckFontSizeParameter(parameter, out var chosenFontSize))
            {
                TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(), TransactionPurpose.User, "Change font size", (x) => { x.FontSize = chosenFontSize; });
            }
        }

        private static bool CanExecuteFontSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<DocumentationNodeViewModel>();
            if (!viewModels.Any())
            {
                return false;
            }
            // The value computed from each node's Font.Size seeds the size picker.
            var initialValue = viewModels.GetSelectedValue((DocumentationNode model) => model.Font.Size);
            parameter.SetChosen(initialValue);
            return true;
        }

        private static void TransactOnViewModel(IEnumerable<DocumentationNodeViewModel> selected, TransactionPurpose purpose, string description, Action<DocumentationNodeViewModel> action)
        {
            // The manager comes from the first ElementViewModel in the selection, and every node
            // is changed through that one manager.
            ITransactionManager transactionManager = GetTransactionManager(selected);
            // Wrapping the loop in a single Transact call groups the changes to all selected nodes
            // under one description and purpose.
            transactionManager.Transact(description, purpose, () =>
            {
                foreach (DocumentationNodeViewModel viewModel in selected)
                {
                    action(viewModel);
                }
            });
        }

        private static ITransactionManager GetTransactionManager(IEnumerable<IViewModel> selection)
        {
            // With FirstOrDefault and the null-conditional, a selection with no ElementViewModel
            // yields null instead of throwing.
            return selection.OfType<ElementViewModel>().FirstOrDefault()?.TransactionManager;
        }
    }
}
