using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.View
{
    /// <summary>
    /// A document edit control for DSP icons.
    /// </summary>
    public class DspIconDocumentEditControl : IconAndConnectorPaneDocumentEditControl, ICloneDocumentEditControl
    {
        /// <summary>
        /// Gets the instance of a command to open an editor to the DSP Icon.
        /// </summary>
        public static readonly ICommandEx OpenDspIconEditorCommand = VIMethodCallViewModel.CreateOpenEditorToIconCommand(typeof(DspIconDocumentEditControl), false);

        /// <summary>
        /// This is the Unique Identifier that the control infos will use to identify the Document Edit Control that these control infos are servicing.
        /// </summary>
        public const string DspIconDocumentEditControlUniqueId = "NI.DspDiagram.DspIconDocumentEditor";

        /// <summary>
        /// Gets or sets the ClonePath property of the control. This indicates which clone the editor should display.
        /// </summary>
        public ClonePath ClonePath
        {
            // Backed by the platform dependency property, so reads and writes go through the
            // property system instead of a field.
            get { return (ClonePath)GetValue(ClonePathProperty); }
            set { SetValue(ClonePathProperty, value); }
        }

        /// <summary>
        /// The clone path property uses a PlatformDependencyProperty so it maps properly to the platform dependency property.
        /// </summary>
        public static readonly PlatformDependencyProperty ClonePathProperty =
            PlatformDependencyProperty.Register<ClonePath>(
            nameof(ClonePath),
            typeof(DspIconDocumentEditControl),
            null);

        /// <summary>
        /// Adds the various alert strings to the DspIconDocumentEditControl.
        /// </summary>
        protected override void AddDocumentAlert()
        {
        }

        /// <summary>
        /// Creates custom content for this document edit control.
        /// </summary>
        /// <param name="context">Serves as the presentation context for creating and managing commands.</param>
        /// <param name="document">Represents a document that the user can open in the shell and interact with to perform tasks.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Add the base content first.
            base.CreateCommandContentForDocument(context, document);

            // Run, pause and abort are added after the base content, inside the document toolbar's
            // left group.
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Routed through the designer with this control as the target, so run acts on
                    // the icon document this control is editing.
                    context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(
                        DebuggingCommands.Run,
                        this),
                        ShellToolBarButtonVisualFactory.NoMask);
                    // Pause is added without the NoMask argument that run and abort pass, so it
                    // gets the default button visual.
                    context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(
                        DebuggingCommands.Pause,
                        this));
                    // Abort is routed the same way as run and also uses NoMask.
                    context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(
                        DebuggingCommands.Abort,
                        this),
                        ShellToolBarButtonVisualFactory.NoMask);
                }
            }
        }
    }
}
