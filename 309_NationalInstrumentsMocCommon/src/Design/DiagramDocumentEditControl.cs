namespace NationalInstruments.MocCommon.Design
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using Shell;

    /// <summary>
    /// Extends DocumentEditControl to provide information shared by all controls used to edit block diagrams.
    /// </summary>
    public abstract class DiagramDocumentEditControl : DocumentEditControl, IMessageGlyphCustomizer
    {
        /// <summary>
        /// Unique identifier of the type DiagramDocumentEditControl
        /// </summary>
        public const string DiagramDocumentEditControlIdentifier = "NationalInstruments.MocCommon.Design.DiagramDocumentEditControl";

        /// <summary>
        /// Running path keyword used for parsing paths by the ControlBindSource.
        /// </summary>
        public const string RunningKeyword = "Running";

        /// <summary>
        /// Editing path keyword used for parsing paths by the ControlBindSource.
        /// </summary>
        public const string EditingKeyword = "Editing";

        /// <summary>
        /// Initializes a new instance of the DiagramDocumentEditControl class.
        /// </summary>
        protected DiagramDocumentEditControl()
        {
            // Registers the cleanup-diagram key binding on every diagram editor.
            CommandHelpers.Add(InputBindings, DocumentCommands.CleanupDiagram);
        }

        /// <summary>
        /// Get whether or not we should be showing a glyph for a particular message in our diagraming document.
        /// </summary>
        /// <param name="message">The message to test.</param>
        /// <returns>True, if a glyph should be shown for the message; false otherwise.</returns>
        public virtual bool ShouldShowGlyphForMessage(IMessage message)
        {
            return DesignerEditControlViewModel.ShouldShowGlyphForMessage(message, this.Designer);
        }

        /// <summary>
        /// Customizes the glyph rendering when it applies to the diagraming document
        /// </summary>
        /// <param name="viewModel">The view model for the view element to customize a glyph for</param>
        public virtual void CustomizeGlyph(ViewElementViewModel viewModel)
        {
            var nodeViewModel = viewModel as NodeViewModel;

            if (nodeViewModel != null)
            {
                // Only the first message render data on the node is inspected.
                var messageData = viewModel.GlyphData.OfType<MessageRenderData>().FirstOrDefault();

                // if all messages at this node are type coercion warnings we don't
                // want to draw an additional glyph.
                if (messageData != null && 
                    messageData.Messages.All(m => m.Descriptor == AllModelsOfComputationErrorMessages.TypeCoercionWarning))
                {
                    // Clearing the vector source hides the glyph while keeping the messages.
                    messageData.VectorSource = null;
                }
            }
        }
    }
}
