/*
 * Checks which visual DiagramScreenCaptureGenerator takes as the root for a diagram editor whose
 * edit panel is a plain Grid: the edit panel's own framework element.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Tests.Comparison
{
    public class DiagramScreenCaptureTests
    {
        /// <summary>
        /// Overrides Designer with one whose edit panel wraps a Grid rather than a virtual canvas.
        /// </summary>
        private sealed class GridDiagramEditControl : DiagramDocumentEditControl
        {
            private readonly DesignerEditControl _designer = new DesignerEditControl { EditPanel = new PlatformVisual(new Grid()) };

            public override DesignerEditControl Designer => _designer;
        }

        /// <summary>
        /// Subclasses the generator only to expose its protected GetRootVisual.
        /// </summary>
        private sealed class RootVisualProbe : DiagramScreenCaptureGenerator
        {
            public FrameworkElement RootVisualOf(DocumentEditControl editor) => GetRootVisual(editor);
        }

        [Fact]
        public void ADiagramWhoseEditPanelIsNoVirtualCanvasIsCapturedFromItsEditPanel()
        {
            var editor = new GridDiagramEditControl();

            Assert.Same(editor.Designer.EditPanel.AsFrameworkElement, new RootVisualProbe().RootVisualOf(editor));
        }
    }
}
