using System;
using System.Linq;

using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extensions for Virtual Instrument
    /// </summary>
    public static class VirtualInstrumentExtensions
    {
        /// <summary>
        /// Gets control in the VI by the name
        /// </summary>
        /// <param name="vi">The VI to search.</param>
        /// <param name="controlName">Name of the control to find.</param>
        /// <returns>The bindable control, or null if none matches.</returns>
        public static IPanelBindable FindControl(this VirtualInstrument vi, string controlName)
        {
            // Null, empty or blank names match nothing, so they return null before any search.
            if (string.IsNullOrWhiteSpace(controlName))
            {
                return null;
            }

            // Only the search key is trimmed; control names are compared exactly, so a control
            // whose name has surrounding spaces is never found.
            controlName = controlName.Trim();

            // Breadth-first search returns the shallowest match first when names repeat. A VI with
            // no front panel throws here.
            VisualModel result = vi.FrontPanel
                .GetSelfAndDescendantsBreadthFirst()
                .OfType<VisualModel>()
                .FirstOrDefault(child => child.ToPanelControl().Name == controlName);
            // Null when no control matches; otherwise the match converted to its bindable form.
            return result == null ? null : result.ToBindable();
        }
    }
}
