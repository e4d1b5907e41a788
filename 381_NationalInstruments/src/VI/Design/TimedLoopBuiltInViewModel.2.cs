using System.Collections.Generic;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Implements the view-model for the designer representation of 
    /// <see cref="NationalInstruments.VI.SourceModel.TimedLoopBuiltIn"/> functions.
    /// </summary>
    public class TimedLoopBuiltInViewModel : BorderNodeViewModel
    {
        /// <summary>
        /// Creates a view-model for the TimedLoopBuiltInViewModel.
        /// </summary>
        /// <param name="element">The element this view-model will wrap.</param>
        public TimedLoopBuiltInViewModel(TimedLoopBuiltIn element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the source model element being wrapped by this view-model.
        /// </summary>
        public TimedLoopBuiltIn TimedLoopBuiltIn => (TimedLoopBuiltIn)Element;

        /// <summary>
        /// Gets the data used to render this element.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // One nine-sliced background image whose 4-unit borders keep the corners unscaled
                // while the middle stretches vertically.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/ViewModel/Resources/TimedLoopBuiltInBackground"),
                    Slicing = new SMThickness(4, 4, 4, 4),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Stretch,
                };
            }
        }

        /// <summary>
        /// Gets whether this element is reparentable (when the user drags the element to a new parent).
        /// </summary>
        /// <remarks>
        /// This is an advanced scenario and most dragged elements will not support reparentablility.
        /// We suggest 'false' as the default return value for this property.
        /// </remarks>
        public override bool Reparentable => false;

        /// <summary>
        /// Gets whether this element supports terminal configuration.
        /// </summary>
        public override bool SupportsTerminalConfiguration => true;

        /// <summary>
        /// Creates and initializes the context help services for the given terminal.
        /// </summary>
        /// <param name="terminal">The newly created <see cref="TerminalViewModel"/></param>
        public override void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
        {
            base.CreateContextHelpServicesForTerminal(terminal);
            // Replaces the base context help service with one built for this terminal; it must
            // come after the base call so it is not overwritten.
            terminal.SetService<IContextHelpInfoService>(new TerminalContextHelpInfoService(terminal, true));
        }

        /// <summary>
        /// Call back into the view-model to set command content properties.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Adds only documentation commands, context help and reference help, to the
            // configuration pane.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(
                    ConfigurationPaneCommands.DocumentationGroupCommand,
                    WrapPanelLayoutFactory.ForConfigurationPane))
                {
                    context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
                    context.Add(HelpCommonHelpers.ReferenceHelpCommand);
                }
            }
        }
    }
}
