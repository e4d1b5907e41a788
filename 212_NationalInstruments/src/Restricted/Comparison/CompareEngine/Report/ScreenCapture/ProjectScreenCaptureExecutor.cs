using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
    /// <summary>
    /// Screen capture executor for project editor
    /// </summary>
    public class ProjectScreenCaptureExecutor : ScreenCaptureExecutor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectScreenCaptureExecutor"/> class.
        /// </summary>
        public ProjectScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator)
            : base(rootElement, contentWrappers, generator)
        {
        }

        #region Screen Capture Methods

        /// <summary>
        /// Captures screen shot for single one screen capture task; invoked copy related menu of diff view element
        /// </summary>
        public override Task ExecuteOneScreenCaptureTaskAsync(ScreenCaptureTask task, IViewModel viewModel)
        {
            // Only project diff file view models are captured. Any other view model completes at
            // once and no image file is written.
            if (viewModel is ProjectDiffFileViewModel projectDiffFileViewModel)
            {
                // The image is rendered from the enclosing Border, using the StackPanel's bounds
                // in the Border's coordinates. Only that workspace region lands in the image, at
                // scale 1.
                var workspace = projectDiffFileViewModel.View.FindSelfOrAncestorOfType<StackPanel>();
                var parent = workspace.FindAncestorOfType<Border>();
                Rect rect = PlatformSupport.GetVisualRect(workspace, parent as FrameworkElement);
                return ScreenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(parent, rect, task.ScreenCapturePath, 1);
            }

            return Task.CompletedTask;
        }

        #endregion
    }
}
