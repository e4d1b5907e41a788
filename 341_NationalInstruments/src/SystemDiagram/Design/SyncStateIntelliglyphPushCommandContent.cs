/*
 * Adds the match-state intelliglyph to system diagram definition documents. After the base push
 * command content is created, the hardware-matching command is placed inside an intelliglyph
 * content scope and rendered with the configuration-pane image factory.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design;

[ExportPushCommandContent]
[BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
internal sealed class SyncStateIntelliglyphPushCommandContent : PushCommandContent
{
    public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
    {
        base.CreateCommandContentForDocument(context, document);

        // The scope returned by `AddIntelliglyphContent` is disposed after the add, so only this
        // command falls inside the intelliglyph section.
        using (context.AddIntelliglyphContent())
        {
            context.Add(HardwareMatchingCommands.MatchStateIntelliglyph, ImageFactory.ForConfigurationPane);
        }
    }
}
