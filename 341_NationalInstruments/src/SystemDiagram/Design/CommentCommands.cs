/*
 * Builds the shell commands that edit documentation nodes in the current selection: their
 * description text and their font family, style and size. The static constructor creates each
 * command once, pairing an execute handler with a can-execute handler, plus a group command that
 * carries only a label. Each can-execute handler keeps only the documentation node view models in
 * the selection, returns false when there are none, and otherwise writes the value those nodes
 * share into the command parameter. Each execute handler reads the chosen value back from the
 * parameter and applies it to every selected node inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Contains documentation node shell commands
    /// </summary>
    internal static class CommentCommands
    {
        /// <summary>
        /// The Group documentation shell command
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Groups all commands declared")]
        public static readonly ICommandEx Group;

        /// <summary>
        /// The Description command
        /// </summary>
        public static readonly ICommandEx Description;

        /// <summary>
        ///  The FontFamily command 
        /// </summary>
        public static readonly ICommandEx FontFamily;

        /// <summary>
        ///  The FontStyle command 
        /// </summary>
        public static readonly ICommandEx FontStyle;

        /// <summary>
        ///  The FontSize command 
        /// </summary>
        public static readonly ICommandEx FontSize;

        /// <summary>
        /// All five read-only fields are assigned here and nowhere else. Each UniqueId is derived
        /// through nameof from the class and field names, so renaming a field also changes that
        /// command's help id.
        /// </summary>
        static CommentCommands()
        {
            // The group command has no execute or can-execute handler; it supplies only the label,
            // the help id and the weight.
            Group = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeDescription,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommentCommands), nameof(Group)),
                Weight = 0,
            };

            // The can-execute handler stores the shared description in the parameter, and the
            // execute handler later reads whatever text the parameter holds, so both handlers must
            // use the same text parameter.
            Description = new ShellSelectionRelayCommand(ExecuteDescription, CanExecuteDescription)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommentCommands), nameof(Description))
            };

            FontFamily = new ShellSelectionRelayCommand(ExecuteFontFamily, CanExecuteFontFamily)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommentCommands), nameof(FontFamily))
            };

            FontStyle = new ShellSelectionRelayCommand(ExecuteFontStyle, CanExecuteFontStyle)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommentCommands), nameof(FontStyle))
            };

            FontSize = new ShellSelectionRelayCommand(ExecuteFontSize, CanExecuteFontSize)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommentCommands), nameof(FontSize))
            };
        }

        #region CommentCommands.Description

        /// <summary>
        /// The new text is assigned to every selected documentation node inside one transaction, so
        /// one edit changes all of them together.
        /// </summary>
        private static void ExecuteDescription(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Get selected documentation node's description
            var newDescription = TextCommandParameter.GetText(parameter);

            // Iterate over all selected documentation node
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(),
                TransactionPurpose.User,
                "Change the selected nodes description",
                viewModel => viewModel.Description = newDescription);
        }

        /// <summary>
        /// Description is disabled when no documentation node is selected.
        /// </summary>
        private static bool CanExecuteDescription(
             ICommandParameter parameter,
             IEnumerable<IViewModel> selection,
             ICompositionHost host,
             DocumentEditSite site)
        {
            // This filtered sequence is not materialized, so Any, the Distinct query and First
            // below each enumerate the selection again.
            var documentationNodeViewModels = selection.OfType<DocumentationNodeViewModel>();
            if (!documentationNodeViewModels.Any())
            {
                // With no documentation node selected, the command is disabled and the parameter
                // text is left as it was.
                return false;
            }

            // If all documentation nodes have the same description, use that in the parameter
            var firstDistinctDescription = documentationNodeViewModels
                .Select(node => node.Description)
                .Distinct();

            // A single distinct description is shown as is. Mixed descriptions show as empty.
            var commonDescription = firstDistinctDescription.HasExactly(1) ?
                documentationNodeViewModels.First().Description :
                string.Empty;

            TextCommandParameter.SetText(parameter, commonDescription);
            return true;
        }

        #endregion

        #region Font Commands

        #region CommentCommands.FontFamily

        /// <summary>
        /// The family is read from the choice parameter and assigned to each selected documentation
        /// node in one "Change font family" transaction.
        /// </summary>
        private static void ExecuteFontFamily(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Get selected documentation node's font family and apply it in the source
            ContentFontSettingCommand.CheckFontFamilyParameter(parameter, out var fontFamily);

            // Iterate over all selected documentation nodes
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(),
                 TransactionPurpose.User,
                 "Change font family",
                 viewModel => viewModel.FontFamily = fontFamily);
        }

        /// <summary>
        /// The can-execute handler for <see cref="FontFamily"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Conventions for our codebase")]
        public static bool CanExecuteFontFamily(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // ToArray filters the selection once, and the same array is used by both Any and the
            // common-value lookup.
            var documentationNodeViewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (!documentationNodeViewModels.Any())
            {
                // No documentation node selected disables the command and leaves the chosen value
                // unchanged.
                return false;
            }

            // The selector reads only the first family name of each node's font, so any later
            // family names in a font have no effect on the choice that is shown.
            var commonFontFamily = documentationNodeViewModels.GetSelectedValueClass<DocumentationNode, string>(model => model.Font.FirstFontFamilyName);

            // The common family becomes the parameter's chosen value, which is what
            // ExecuteFontFamily later reads.
            ChoiceCommandParameter.SetChosen(parameter, commonFontFamily);
            return true;
        }
        #endregion

        #region CommentCommands.FontStyle

        /// <summary>
        /// The combined style flags are applied through SetFontStyle on each view model rather than
        /// by assigning a property.
        /// </summary>
        private static void ExecuteFontStyle(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Get selected documentation node's font style and apply it in the source
            ContentFontSettingCommand.CheckFontStyleParameter(parameter, out var combinedFontStyles);

            // Iterate over all selected documentation nodes
            TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(),
                TransactionPurpose.User,
                "Change font style",
                viewModel => viewModel.SetFontStyle(combinedFontStyles));
        }

        /// <summary>
        /// The can-execute handler for <see cref="FontStyle"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Conventions for our codebase")]
        private static bool CanExecuteFontStyle(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Materialized once, so Any and the style lookup below work on the same filtered
            // nodes.
            var documentationNodeViewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (!documentationNodeViewModels.Any())
            {
                return false;
            }

            // When the helper yields null, the null-conditional chain yields null, and the
            // fallback gives an empty sequence, so no style is marked as chosen. Otherwise
            // GetFlagValues splits the flags into separate values, one for each chosen entry.
            var commonFontStyles = ShellCommandHelpers
                .GetSelectedValue<DocumentationNode, SMFontStyles>(documentationNodeViewModels, model => model.Font.Style)
                ?.GetFlagValues()
                ?? Enumerable.Empty<object>();

            // A multiple-choice parameter is used here because several style flags can be set at
            // the same time.
            MultipleChoiceCommandParameter.SetChosen(parameter, commonFontStyles);

            return true;
        }

        #endregion

        #region CommentCommands.FontSize


        /// <summary>
        /// The transaction runs only when the size check succeeds, so a parameter without a usable
        /// size changes no node and opens no transaction.
        /// </summary>
        private static void ExecuteFontSize(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Get selected documentation node's font size and apply it in the source
            if (ContentFontSettingCommand.CheckFontSizeParameter(parameter, out var chosenFontSize))
            {
                // Iterate over all selected documentation nodes
                TransactOnViewModel(selection.OfType<DocumentationNodeViewModel>(),
                    TransactionPurpose.User,
                    "Change font size",
                    viewModel => viewModel.FontSize = chosenFontSize);
            }
        }

        /// <summary>
        /// The can-execute handler for <see cref="FontSize"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Conventions for our codebase")]
        private static bool CanExecuteFontSize(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var documentationNodeViewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (!documentationNodeViewModels.Any())
            {
                return false;
            }

            // The float size is read from each node's model font and handed to the choice
            // parameter as its chosen value.
            var commonFontSize = documentationNodeViewModels.GetSelectedValue<DocumentationNode, float>(model => model.Font.Size);
            ChoiceCommandParameter.SetChosen(parameter, commonFontSize);
            return true;
        }
        #endregion

        #endregion

        #region Helpers

        /// <summary>
        /// Runs the action on every selected node inside one Transact call that carries the given
        /// description and purpose. The transaction manager is taken from the same selection.
        /// </summary>
        private static void TransactOnViewModel(
            IEnumerable<DocumentationNodeViewModel> selected,
            TransactionPurpose purpose,
            string description,
            Action<DocumentationNodeViewModel> action)
        {
            // The selection is enumerated twice, once to find the transaction manager and once in
            // the loop inside the transaction.
            selected.GetTransactionManager().Transact(description, purpose, () =>
            {
                foreach (var viewModel in selected)
                {
                    action(viewModel);
                }
            });
        }

        /// <summary>
        /// Takes the transaction manager of the first element view model in the selection, and
        /// yields null when the selection contains no element view model.
        /// </summary>
        private static ITransactionManager GetTransactionManager(this IEnumerable<IViewModel> selection)
        {
            return selection.OfType<ElementViewModel>().FirstOrDefault()?.TransactionManager;
        }

        #endregion
    }
}
