/*
 * Adds the hardware detection intelliglyph command, shown with the configuration pane image, to
 * the push-command content of documents bound to the "SystemManagementDefinition" keyword. The
 * base content is added first.
 */
#nullable enable
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    [ExportPushCommandContent]
    [BindsToKeyword("SystemManagementDefinition")]
    internal sealed class HardwareDetectionIntelliglyphPushCommandContent : PushCommandContent
    {
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            // The disposable returned here scopes the additions, so the command added inside the
            // block becomes intelliglyph content.
            using (IntelliglyphHelpers.AddIntelliglyphContent(context))
            {
                context.Add(HardwareMatchingCommands.HardwareDetectionIntelliglyph, ImageFactory.ForConfigurationPane);
            }
        }
    }
}
