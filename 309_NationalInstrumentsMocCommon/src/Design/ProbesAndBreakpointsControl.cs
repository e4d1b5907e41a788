using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    // Written new: the probes and breakpoints pane of the debugging window (the template part PART_ProbesAndBreakpoints
    // of DebuggingWindowControl); its rows' cells are the value column controls, which find it as their ancestor.

    /// <summary>
    /// The control of the probes and breakpoints pane.
    /// </summary>
    internal sealed class ProbesAndBreakpointsControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProbesAndBreakpointsControl"/> class.
        /// </summary>
        public ProbesAndBreakpointsControl()
        {
            DefaultStyleKey = typeof(ProbesAndBreakpointsControl);
        }

        /// <summary>Gets or sets the pane's view model (set when the view model binds to the control).</summary>
        public ProbesAndBreakpointsViewModel ViewModel { get; set; }

        /// <summary>
        /// Shows the probes and breakpoints of the edit site's project.
        /// </summary>
        /// <param name="editSite">The edit site of the window.</param>
        public void Initialize(DocumentEditSite editSite)
        {
            ViewModel?.Load(editSite?.Host?.GetSharedExportedValue<IDocumentManager>()?.ActiveProject);
        }

        /// <summary>
        /// Closes the value flyout a row of the pane opened.
        /// </summary>
        public void Cleanup()
        {
            ProbeValueColumnControl.CloseDebuggingFlyout();
        }
    }
}
