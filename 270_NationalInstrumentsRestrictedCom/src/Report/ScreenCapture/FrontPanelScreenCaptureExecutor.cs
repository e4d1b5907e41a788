using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.Report.ScreenCapture
{
    /// <summary>
    /// Contains logic that is specific to the front panel, used to execute screen capture tasks
    /// </summary>
    public class FrontPanelScreenCaptureExecutor : PanelScreenCaptureExecutor
    {
        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="rootElement">The top-level selected element</param>
        /// <param name="contentWrappers">A collection of contentWrappers for elements that have changes/have sub element changes</param>
        /// <param name="generator">The current screen capture generator</param>
        public FrontPanelScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator)
            : base(rootElement, contentWrappers, generator)
        {
        }

        /// <summary>
        /// Gets the visual container of the front panel which is the guideline panel
        /// </summary>
        /// <param name="editor">editor associated with the root visual element being retrieved</param>
        /// <returns>The visual container of the front panel</returns>
        protected override FrameworkElement GetRootVisualContainer(NationalInstruments.Shell.DocumentEditControl editor)
        {
            // Captures are taken relative to the GuidelinePanel inside the editor, not the editor
            // control itself.
            return NationalInstruments.Core.VisualTreeWalker.FindVisualChild<NationalInstruments.Controls.GuidelinePanel>(editor);
        }

        /// <summary>
        /// Checks if given editor type is supported
        /// </summary>
        /// <param name="editControl">the editor to be tested</param>
        /// <returns>true is editor is a supported type</returns>
        protected override bool IsSupportedEditorType(NationalInstruments.Shell.DocumentEditControl editControl)
        {
            // The check compares the full type name string, so only an exact VIPanelControl
            // matches. A derived editor type has a different name and is rejected.
            return editControl.GetType().ToString().Equals("NationalInstruments.VI.Design.VIPanelControl");
        }
    }
}
