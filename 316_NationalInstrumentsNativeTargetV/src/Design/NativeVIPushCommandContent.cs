using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// This class is the source for the native VI command content.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
    [BindsToKeyword("ProjectOpen")]
    public class NativeVIPushCommandContent : PushCommandContent
    {
        /// <summary>
        /// Creates an instance of NativeVIPushCommandContent.
        /// </summary>
        public NativeVIPushCommandContent()
        {
        }

        /// <inheritdoc />
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            // Adds the automation refnum configuration pane on the VI diagram and when a project
            // is open.
            AutomationTypeSelectionCommands.AddConfigurationPaneContentForAutomationRefnum(context);
        }
    }
}
