using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.VI.Design;
using System.Collections.ObjectModel;
using System.Windows;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// Exports HTML VI-specific command content for the configuration pane.
    /// </summary>
    /// <seealso cref="NationalInstruments.VI.Design.FrontPanelMixedSelectionCommandContent" />
    public class HtmlFrontPanelMixedSelectionCommandContent : FrontPanelMixedSelectionCommandContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlFrontPanelMixedSelectionCommandContent"/> class.
        /// </summary>
        /// <param name="fontFamilies">The font families.</param>
        public HtmlFrontPanelMixedSelectionCommandContent(ReadOnlyCollection<string> fontFamilies) :
            base(fontFamilies)
        {}

        /// <summary>
        /// Creates the command content for the system configuration pane.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // first create the FP commands
            base.CreateCommandContent(context);

            // The base commands are created first, so the HTML additions go into groups that
            // already exist and the removal below finds its item.
            using (context.AddConfigurationPaneContent())
            {
                // The separator goes after HtmlClassAttributeCommand to divide the HTML styling
                // commands from the ones that follow.
                using (context.AddGroup(NationalInstruments.Design.ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    // Add the HTML-specific Styling stuff
                    HtmlStylingCommands.AddHtmlStylingContent(context);

                    // Add a separator after the additional HTML styling commands.
                    context.AddAfter(CommandHelpers.SeparatorItem, HtmlStylingCommands.HtmlClassAttributeCommand);
                }

                using (context.AddGroup(NationalInstruments.Design.ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // HTML panels do not offer the control state command in the Behavior group.
                    context.Remove(VisualViewModel.ControlStateCommand);
                }
            }
        }
    }
}
