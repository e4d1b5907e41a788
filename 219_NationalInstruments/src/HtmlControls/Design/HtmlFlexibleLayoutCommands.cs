/*
 * Defines the shell commands that edit flexible layout containers in the designer: direction,
 * horizontal content alignment, vertical content alignment, and the resize mode of controls placed
 * inside such a layout. Each command pairs a Set method, which writes the chosen value to every
 * selected model inside one user transaction, with a CanSet method, which reports availability and
 * also copies the selection's current value into the shared choice parameter so the UI shows it.
 * Direction and horizontal alignment depend on each other: a column direction rules out the
 * SpaceBetween and SpaceAround horizontal alignments, both when direction changes and when the
 * alignment choices are offered.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// HtmlFlexibleLayoutCommands
    /// </summary>
    public static class HtmlFlexibleLayoutCommands
    {
        /// <summary>Parameter for DirectionCommand.</summary>
        public static readonly ICommandParameter DirectionCommandParameter = new ChoiceCommandParameter()
        {
            Choices = new []
            {
                new ChoiceCommandParameterChoice(FlexibleLayoutDirection.Row, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutDirection_Row),
                new ChoiceCommandParameterChoice(FlexibleLayoutDirection.Column, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutDirection_Column),
            }
        };
        /// <summary>Sets direction of the layout.</summary>
        public static readonly ICommandEx DirectionCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetDirection, CanSetDirection)
        {
            LabelTitle = LocalizedStrings.HtmlFlexibleLayout_DirectionCommandName,
            UniqueId = "NI.HtmlFlexibleLayoutCommands:DirectionCommand",
            UIType = "choice"
        }, DirectionCommandParameter);
        
        
        /// <summary>Parameter for HorizontalContentAlignmentCommand.</summary>
        public static readonly ICommandParameter HorizontalContentAlignmentCommandParameter = new ChoiceCommandParameter()
        {
            Choices = new []
            {
                new ChoiceCommandParameterChoice(FlexibleLayoutHorizontalContentAlignment.Left, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutHorizontalContentAlignment_Left),
                new ChoiceCommandParameterChoice(FlexibleLayoutHorizontalContentAlignment.Center, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutHorizontalContentAlignment_Center),
                new ChoiceCommandParameterChoice(FlexibleLayoutHorizontalContentAlignment.Right, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutHorizontalContentAlignment_Right),
                new ChoiceCommandParameterChoice(FlexibleLayoutHorizontalContentAlignment.SpaceBetween, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutHorizontalContentAlignment_SpaceBetween),
                new ChoiceCommandParameterChoice(FlexibleLayoutHorizontalContentAlignment.SpaceAround, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutHorizontalContentAlignment_SpaceAround),
            }
        };

        /// <summary>Sets horizontal content alignment of the layout.</summary>
        public static readonly ICommandEx FlexibleLayoutHorizontalContentAlignmentCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetHorizontalContentAlignment, CanSetHorizontalContentAlignment)
        {
            LabelTitle = LocalizedStrings.HtmlFlexibleLayout_HorizontalContentAlignmentCommandName,
            UniqueId = "NI.HtmlFlexibleLayoutCommands:HorizontalContentAlignmentCommand",
            UIType = "choice"
        }, HorizontalContentAlignmentCommandParameter);

        /// <summary>Parameter for VerticalContentAlignmentCommand.</summary>
        public static readonly ICommandParameter VerticalContentAlignmentCommandParameter = new ChoiceCommandParameter()
        {
            Choices = new []
            {
                new ChoiceCommandParameterChoice(FlexibleLayoutVerticalContentAlignment.Top, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutVerticalContentAlignment_Top),
                new ChoiceCommandParameterChoice(FlexibleLayoutVerticalContentAlignment.Center, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutVerticalContentAlignment_Center),
                new ChoiceCommandParameterChoice(FlexibleLayoutVerticalContentAlignment.Bottom, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutVerticalContentAlignment_Bottom),
                new ChoiceCommandParameterChoice(FlexibleLayoutVerticalContentAlignment.SpaceBetween, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutVerticalContentAlignment_SpaceBetween),
                new ChoiceCommandParameterChoice(FlexibleLayoutVerticalContentAlignment.SpaceAround, PlatformImage.NullImage, LocalizedStrings.HtmlFlexibleLayoutCommands_FlexibleLayoutVerticalContentAlignment_SpaceAround),
            }
        };

        /// <summary>Sets vertical content alignment of the layout.</summary>
        public static readonly ICommandEx FlexibleLayoutVerticalContentAlignmentCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetVerticalContentAlignment, CanSetVerticalContentAlignment)
        {
            LabelTitle = LocalizedStrings.HtmlFlexibleLayout_VerticalContentAlignmentCommandName,
            UniqueId = "NI.HtmlFlexibleLayoutCommands:VerticalContentAlignmentCommand",
            UIType = "choice"
        }, VerticalContentAlignmentCommandParameter);

        /// <summary>Control resize command.</summary>
        public static readonly ICommandEx FlexibleLayoutControlResizeCommand = new ShellSelectionRelayCommand(SetControlResize, CanSetControlResize)
        {
            LabelTitle = LocalizedStrings.HtmlFlexibleLayout_ControlResizeCommandName,
            UniqueId = "NI.HtmlFlexibleLayoutCommands:ControlResizeCommand",
            UIType = "choice"
        };

        /// <summary>
        /// Applies the chosen direction to every selected flexible layout container and clears
        /// horizontal spacing alignments that the column direction does not allow.
        /// </summary>
        private static void SetDirection(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The parameter is the static DirectionCommandParameter, so Chosen holds one of its
            // FlexibleLayoutDirection choice values.
            var direction = (FlexibleLayoutDirection)((ChoiceCommandParameter)parameter).Chosen;
            var selectedModels = selection.GetSelectedModels<HtmlFlexibleLayoutContainerModel>();

            // First() needs at least one selected container; CanSetDirection only reports the
            // command available when there is one. The first model's transaction manager is used
            // for the whole selection.
            using (var activeTransaction = selectedModels.First().TransactionManager.BeginTransaction(
                "Change direction",
                TransactionPurpose.User))
            {

                // Every change, including the alignment correction below, happens inside the same
                // transaction.
                foreach (var selectedModel in selectedModels)
                {
                    selectedModel.Direction = direction;

                    // The correction runs only when switching to Column; switching to Row leaves
                    // the horizontal alignment untouched.
                    if (direction == FlexibleLayoutDirection.Column)
                    {
                        if (selectedModel.HorizontalContentAlignment == FlexibleLayoutHorizontalContentAlignment.SpaceBetween
                            || selectedModel.HorizontalContentAlignment == FlexibleLayoutHorizontalContentAlignment.SpaceAround)
                        {
                            // For example, a container with Row and SpaceAround switched to Column
                            // ends with Column and Center. This keeps models consistent with
                            // CanSetHorizontalContentAlignment, which disables those two choices
                            // for columns.
                            selectedModel.HorizontalContentAlignment = FlexibleLayoutHorizontalContentAlignment.Center;
                        }
                    }
                }

                // Commit is the last step, so it runs only after every selected model has been
                // updated.
                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Besides reporting availability, this keeps the direction choice parameter in step with
        /// the selection each time the command state is queried.
        /// </summary>
        private static bool CanSetDirection(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var selectedModels = selection.GetSelectedModels<HtmlFlexibleLayoutContainerModel>();
            
            // Writes the selection's direction into the shared parameter so the choice control
            // shows the current value. The default passed for GetSelectedValue is null.
            choiceParameter.Chosen = selectedModels.GetSelectedValue(null, m => m.Direction);

            // The command is available only when at least one flexible layout container is
            // selected.
            return selectedModels.Any();
        }

        /// <summary>
        /// Writes the chosen horizontal content alignment to every selected container. No direction
        /// check is made here; the restriction lives in CanSetHorizontalContentAlignment.
        /// </summary>
        private static void SetHorizontalContentAlignment(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var horizontalContentAlignment = (FlexibleLayoutHorizontalContentAlignment)((ChoiceCommandParameter)parameter).Chosen;
            var selectedModels = selection.GetSelectedModels<HtmlFlexibleLayoutContainerModel>();

            // As with direction, First() depends on a non-empty selection, and the first model's
            // transaction manager covers all models.
            using (var activeTransaction = selectedModels.First().TransactionManager.BeginTransaction(
                "Change horizontal content alignment",
                TransactionPurpose.User))
            {

                foreach (var selectedModel in selectedModels)
                {
                    selectedModel.HorizontalContentAlignment = horizontalContentAlignment;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Reflects the current horizontal alignment and enables or disables the spacing choices
        /// according to the selection's direction.
        /// </summary>
        private static bool CanSetHorizontalContentAlignment(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var selectedModels = selection.GetSelectedModels<HtmlFlexibleLayoutContainerModel>();
            choiceParameter.Chosen = selectedModels.GetSelectedValue(null, m => m.HorizontalContentAlignment);

            // Both choices exist in HorizontalContentAlignmentCommandParameter, so these First()
            // lookups always find a match. Each choice's Value is cast back to the alignment enum
            // for the comparison.
            var spaceBetweenChoice = choiceParameter.Choices.First(c => (FlexibleLayoutHorizontalContentAlignment)c.Value == FlexibleLayoutHorizontalContentAlignment.SpaceBetween);
            var spaceAroundChoice = choiceParameter.Choices.First(c => (FlexibleLayoutHorizontalContentAlignment)c.Value == FlexibleLayoutHorizontalContentAlignment.SpaceAround);

            // The direction is read from the same selected models, with null as the default passed
            // in.
            var selectedDirectionSelection = selectedModels.GetSelectedValue(null, m => m.Direction);
            // The choice objects belong to a static parameter shared by every query. IsEnabled is
            // therefore set in both branches, so a Row selection re-enables choices that an
            // earlier Column selection disabled.
            if (selectedDirectionSelection == FlexibleLayoutDirection.Column)
            {
                // In column direction, SpaceBetween and SpaceAround cannot be picked; SetDirection
                // also replaces them with Center.
                spaceBetweenChoice.IsEnabled = false;
                spaceAroundChoice.IsEnabled = false;
            }
            else
            {
                spaceBetweenChoice.IsEnabled = true;
                spaceAroundChoice.IsEnabled = true;
            }


            return selectedModels.Any();
        }

        /// <summary>
        /// Writes the chosen vertical content alignment to every selected container. Vertical
        /// alignment has no direction restriction, so all five choices stay enabled.
        /// </summary>
        private static void SetVerticalContentAlignment(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var verticalContentAlignment = (FlexibleLayoutVerticalContentAlignment)((ChoiceCommandParameter)parameter).Chosen;
            var selectedModels = selection.GetSelectedModels<HtmlFlexibleLayoutContainerModel>();

            // First() depends on CanSetVerticalContentAlignment having found at least one
            // container.
            using (var activeTransaction = selectedModels.First().TransactionManager.BeginTransaction(
                "Change Vertical content alignment",
                TransactionPurpose.User))
            {

                foreach (var selectedModel in selectedModels)
                {
                    selectedModel.VerticalContentAlignment = verticalContentAlignment;
                }

                activeTransaction.Commit();
            }
        }

        private static bool CanSetVerticalContentAlignment(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var selectedModels = selection.GetSelectedModels<HtmlFlexibleLayoutContainerModel>();
            // Shows the selection's current vertical alignment in the choice control, with null as
            // the default passed in.
            choiceParameter.Chosen = selectedModels.GetSelectedValue(null, m => m.VerticalContentAlignment);

            return selectedModels.Any();
        }

        /// <summary>
        /// Sets the resize mode on every selected visual model. Unlike the other Set methods, it
        /// works on VisualModel rather than on the layout container itself.
        /// </summary>
        private static void SetControlResize(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The parameter is cast to ChoiceCommandParameter, and Chosen is treated as a
            // ControlResizeMode.
            var resizeMode = (ControlResizeMode)((ChoiceCommandParameter)parameter).Chosen;
            var selectedModels = selection.GetSelectedModels<VisualModel>();
            // This guard skips the transaction when no visual models are selected, so First()
            // below never runs on an empty sequence.
            if (selectedModels.Any())
            {
                using (var activeTransaction = selectedModels.First().TransactionManager.BeginTransaction(
                    "Set Resize",
                    TransactionPurpose.User))
                {

                    foreach (var selectedModel in selectedModels)
                    {
                        // Each selected visual model takes the same mode, all within one
                        // transaction.
                        selectedModel.ControlResizeMode = resizeMode;
                    }

                    activeTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// The resize command applies only to controls whose parent view model is a flexible layout
        /// component.
        /// </summary>
        private static bool CanSetControlResize(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // All() returns true for an empty selection, so an empty selection passes this check.
            // SetControlResize's Any() guard then makes execution a no-op.
            if (!selection.All(vm => vm.ParentViewModel is HtmlFlexibleLayoutComponentViewModel))
            {
                // When any selected item sits outside a flexible layout, the command is
                // unavailable and the parameter is left unchanged.
                return false;
            }
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var selectedModels = selection.GetSelectedModels<VisualModel>();
            // Shows the current resize mode of the selected models, with null as the default
            // passed in, before the command is reported available.
            choiceParameter.Chosen = selectedModels.GetSelectedValue(null, model => model.ControlResizeMode);
            return true;
        }
    }
}
