using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Shell;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.VI.Design;
using System.Windows;

namespace NationalInstruments.Restricted.LabVIEW.VI.Designer
{
    /// <summary>
    /// Document edit control for the VI icon.
    /// </summary>
    public class VIIconDocumentEditControl : IconAndConnectorPaneDocumentEditControl, ICloneDocumentEditControl
    {
        /// <summary>
        /// The identifier for the VIIconDocumentEditControl.
        /// </summary>
        public const string VIIconDocumentEditControlUniqueId = "NI.VI.VIIconDocumentEditor";

        /// <summary>Initializes a new instance of the <see cref="VIIconDocumentEditControl"/> class. </summary>
        public VIIconDocumentEditControl()
        {
            // set up the commands for capturing recording data
            Loaded += HandleLoaded;
        }

        // The InputBindings on this control don't exist until after InitializeComponent is called, 
        // so we need to add the capture from document command after InitializeComponent is called.
        private void HandleLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // remove the eventhandler on future loads of this control
            Loaded -= HandleLoaded;
            // The handler has already removed itself, so this binding is added only once even if
            // the control is loaded again.
            InputBindings.Add(RecordingDataCommands.CaptureFromDocumentCommand);
        }

        #region ICloneDocumentEditControl Members

        /// <summary>
        /// A dependency property to store the clone path.
        /// </summary>
        public static readonly PlatformDependencyProperty ClonePathProperty = PlatformDependencyProperty.Register<ClonePath>(
            "ClonePath",
            typeof(VIIconDocumentEditControl),
            null);

        #endregion


        #region ICloneDocumentEditControl Members

        /// <inheritdoc />
        public ClonePath ClonePath
        {
            // Backed by ClonePathProperty so the value takes part in dependency property change
            // handling and binding.
            get => (ClonePath)GetValue(ClonePathProperty);
            set => SetValue(ClonePathProperty, value);
        }

        #endregion

        #region Overriden Virtuals

        /// <summary>Initializes this instance. </summary>
        protected override void Initialize()
        {
            // The base initialization runs first so EditorInfo is set before the document's
            // command bindings are attached; assumes the document is always a VIDocument.
            base.Initialize();
            ((VIDocument)EditorInfo.Document).AddCommandBindings(this);
        }

        /// <summary>Adds the document alert for this control. </summary>
        protected override void AddDocumentAlert()
        {
            // We don't want the console behavior, or anything else.
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Base toolbar content is added first, then the debugging commands go into the left
            // group of the document toolbar.
            base.CreateCommandContentForDocument(context, document);
            using (ShellCommands.AddDocumentToolBarContent(context))
            using (context.AddGroup(ShellToolBar.LeftGroupCommand))
            {
                VIDocument.CreateToolBarDebuggingCommands(this, context);
            }
        }
        #endregion
    }
}
