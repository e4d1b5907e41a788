using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// PushCommandContent class for Hardware and Management toolbars intelligliphs
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    public class SyncStateIntelliglyphPushCommandContent : PushCommandContent
    {
        /// <summary>
        /// Creates the toolbar button command content for the specified document.
        /// </summary>
        /// <remarks>
        /// Do not implement or call FilterDocumentCommands from within this method.
        /// </remarks>
        /// <param name="context">The presentation context.</param>
        /// <param name="document">A document to create command content for.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {    
            // Base content is added first so the intelliglyph lands after the standard commands.
            base.CreateCommandContentForDocument(context, document);
            // The using scope marks what is added inside it as intelliglyph content; anything
            // added after disposal is not.
            using (IntelliglyphHelpers.AddIntelliglyphContent(context))
            {
                // The match-state glyph reuses the configuration pane image.
                context.Add(HardwareMatchingCommands.MatchStateIntelliglyph, ImageFactory.ForConfigurationPane);
            }
        }
    }
}
