using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.LabVIEW.VI.Designer
{
    /// <summary>
    /// Represents an editor for the LabVIEW icon document.
    /// </summary>
    public class VIIconDocumentEditControl : IconAndConnectorPaneDocumentEditControl, ICloneDocumentEditControl
    {
        /// <summary>
        /// Unique Id for the VI Icon document used with <see cref="NationalInstruments.Shell.DocumentConfigurationManager"/>s
        /// </summary>
        public const string VIIconDocumentEditControlUniqueId = "NI.VI.VIIconDocumentEditor";

        /// <summary>
        /// The ClonePath property.
        /// </summary>
        public static readonly PlatformDependencyProperty ClonePathProperty =
            PlatformDependencyProperty.Register<ClonePath>("ClonePath", typeof(VIIconDocumentEditControl), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="VIIconDocumentEditControl"/> class.
        /// </summary>
        public VIIconDocumentEditControl()
        {
            // The input binding is added once the control has loaded rather than in the
            // constructor.
            Loaded += HandleLoaded;
        }

        private void HandleLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Unsubscribing means a later Loaded event, such as the control being added to the
            // visual tree again, does not add the binding a second time.
            Loaded -= HandleLoaded;
            CommandHelpers.Add(InputBindings, RecordingDataCommands.CaptureFromDocumentCommand);
        }

        /// <summary>
        /// The clone path for this cloned editor. Default is <see langword="null"/>
        /// </summary>
        public ClonePath ClonePath
        {
            // This defaults to null when no clone path has been set.
            get { return (ClonePath)GetValue(ClonePathProperty); }
            set { SetValue(ClonePathProperty, value); }
        }

        /// <summary>
        /// Called after <see cref="DocumentEditControl.EditorInfo"/> is set.
        /// </summary>
        protected override void Initialize()
        {
            // The base runs first. The cast assumes the edited document is a VIDocument and throws
            // InvalidCastException otherwise.
            base.Initialize();
            ((VIDocument)EditorInfo.Document).AddCommandBindings(this);
        }

        /// <summary>
        /// Creates the command content for document.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="document">The document.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // Both scopes close in reverse order when the block ends. Every button added inside
            // lands in the left group of the document toolbar.
            using (ShellCommands.AddDocumentToolBarContent(context))
            using (context.AddGroup(ShellToolBar.LeftGroupCommand))
            {
                // Run
                context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(DebuggingCommands.Run, this), ShellToolBarButtonVisualFactory.NoMask);

                // Pause
                context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(DebuggingCommands.Pause, this));

                // Abort
                context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(DebuggingCommands.Abort, this), ShellToolBarButtonVisualFactory.NoMask);

                // The recording buttons are appended after Abort, in the same left group.
                VIDocument.CreateRecordingCommandContentCore(this, context);
            }
        }
    }
}
