using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Implements the edit control for a live system diagram (<see cref="LiveSystemDocument"/>).
    /// </summary>
    internal sealed class LiveSystemEditControl : SystemDiagramEditControl
    { 
        /// <summary>
        /// LiveSystemDocument refers to this id when it creates its default edit control, so a
        /// change here must be made there too.
        /// </summary>
        public const string EditControlUniqueId = "NI.SystemDesigner.SystemManagementEditControl";
        public const string TypeString = "SystemManagementEditControl";

        internal override BindingKeyword SystemDiagramEditControlType => EditControlUniqueId;

        protected override void Initialize()
        {
            base.Initialize();
            // zoom controls aren't supported
            ZoomEnabled = false;

            // Disable the buffered area outside of the display area.
            Designer.EnableBufferedViewPadding = false;

            // This control is only ever hosted by LiveSystemDocument; any other document type
            // fails this cast.
            var document = (LiveSystemDocument)Document;
            document.SetLiveSystemToolBarStyle();

            // Command-line selection arguments take priority. The target controller is selected
            // only when those arguments select nothing.
            if (!CommandLineUtilities.ProcessCommandLineSelectionArguments(CommandLineArguments.FromCommandLine, document, false))
            {
                // Select the currently targeted controller, if there is one
                document.SelectSystemControllerAsync().IgnoreAwait();
            }

            // Canvas will default to a transparent background when it is inactive
            // This helps ensure that the backdrop has a consistent background
            _systemDiagramCanvas.Background = PlatformBrushes.NIBackdropGray;
        }
    }
}
