/*
 * Returns the execution monitor tied to an editor view. It creates the monitor on first request
 * from the composition host stored in the view's property bag, then caches it there under its own
 * type key, so later calls on the same view get the same instance.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Design
{
    /// <summary>
    /// Provides extension methods for extending functionality of editor objects.
    /// </summary>
    public static class EditorExtensions
    {
        /// <summary>
        /// Gets the execution monitor for an editor view
        /// </summary>
        public static IExecutionMonitor GetExecutionMonitor(this IEditorView view)
        {
            // With no composition host in the view's properties, the method returns null instead
            // of creating a monitor.
            if (!view.Properties.ContainsKey(typeof(ICompositionHost)))
            {
                return null;
            }

            var hostService = view.Properties[typeof(ICompositionHost)] as ICompositionHost;

            if (view.Properties.ContainsKey(typeof(IExecutionMonitor)))
            {
                return view.Properties[typeof(IExecutionMonitor)] as IExecutionMonitor;
            }

            var executionMonitor = hostService.GetNonSharedExportedValue<IExecutionMonitor>();

            view.Properties[typeof(IExecutionMonitor)] = executionMonitor;

            return executionMonitor;
        }
    }
}
