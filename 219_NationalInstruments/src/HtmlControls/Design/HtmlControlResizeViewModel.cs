using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Creates a view model for the reference element identifying the resizing functionality of the control in a Flexible Layout container.
    /// </summary>
    public class HtmlControlResizeViewModel : SecondaryElementViewModel
    {
        /// <summary>
        /// Only the reference is stored, and it is enumerated each time command content is built.
        /// The choices keep the order of this sequence, and a null value throws at that point.
        /// </summary>
        private readonly IEnumerable<NationalInstruments.SourceModel.ControlResizeMode> _supportedControlResizeModes;

        /// <summary>
        /// Initializes a new instance of the HtmlControlResizeViewModel class.
        /// </summary>
        /// <param name="model">The reference element that is used to identify the resizability of the control in Html Array.</param>
        /// <param name="container">The primary element view model.</param>
        /// <param name="effectiveResizeModes">The supported modes the control can be resized in, within a Html Array.</param> 
        public HtmlControlResizeViewModel(Element model, IElementViewModel container, IEnumerable<NationalInstruments.SourceModel.ControlResizeMode> effectiveResizeModes) :
            base(model, container)
        {
            _supportedControlResizeModes = effectiveResizeModes;
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The resize command is offered only when the primary element uses flexible layout
            // behavior. Otherwise only the base commands appear.
            if (((Element)PrimaryViewModel.Model).IsUsingFlexibleLayoutBehavior())
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                    {
                        var supportedResizeModes = GetSupportedControlResizeModes();
                        // The command's choices are limited to the modes passed to the
                        // constructor, not every ControlResizeMode value.
                        context.Add(HtmlFlexibleLayoutCommands.FlexibleLayoutControlResizeCommand.SetWeight(0.62).SetParameter(supportedResizeModes));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ChoiceCommandParameter containing all supported resize modes.
        /// </summary>
        private ChoiceCommandParameter GetSupportedControlResizeModes()
        {
            var commandChoices = new List<ChoiceCommandParameterChoice>();
            foreach (var resizeMode in _supportedControlResizeModes)
            {
                var displayName = GetDisplayName(resizeMode);
                // Each choice carries the resize mode itself as its value and has no image.
                commandChoices.Add(new ChoiceCommandParameterChoice(resizeMode, PlatformImage.NullImage, displayName));
            }

            var choicesParameter = new ChoiceCommandParameter
            {
                Choices = commandChoices
            };
            return choicesParameter;
        }

        /// <summary>
        /// Gets the resource localized display name for all ControlResizeModes.
        /// </summary>
        private string GetDisplayName(NationalInstruments.SourceModel.ControlResizeMode resizeMode)
        {
            switch (resizeMode)
            {
                case NationalInstruments.SourceModel.ControlResizeMode.Fixed:
                    return LocalizedStrings.HtmlFlexibleLayoutCommands_ControlResize_FixedSizeCommandName;
                case NationalInstruments.SourceModel.ControlResizeMode.Horizontal:
                    return LocalizedStrings.HtmlFlexibleLayoutCommands_ControlResize_HorizontalCommandName;
                case NationalInstruments.SourceModel.ControlResizeMode.MaintainAspectRatio:
                    return LocalizedStrings.HtmlFlexibleLayoutCommands_ControlResize_MaintainAspectRatioCommandName;
                case NationalInstruments.SourceModel.ControlResizeMode.Both:
                    return LocalizedStrings.HtmlFlexibleLayoutCommands_ControlResize_BothDirectionsCommandName;
                // A mode without a localized name is still listed, but with an empty display name.
                default:
                    return string.Empty;
            }
        }
    }
}
