/*
 * Pushes a single show-system-diagram toolbar command into studio window content. Its
 * ExportIdentifier metadata is the same identifier that RFCommsFeatureSet passes to its license
 * status provider.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.RFComms.Core.Services
{
    /// <summary>
    /// UI elements in the product's ribbon bar.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    public class RFCommsPushRibbonContent : PushCommandContent
    {
        /// <inheritdoc/>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            context.Add(ToolbarCommands.ShowSystemDiagram);
        }
    }
}
