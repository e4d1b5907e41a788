using System;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// IO.Model extension methods for <see cref="VirtualInstrument"/>
    /// </summary>
    public static class VirtualInstrumentExtensions
    {
        /// <summary>
        /// Finds the front panel control with the given name.
        /// </summary>
        public static IPanelBindable FindControl(this VirtualInstrument vi, string controlName)
        {
            // Null or empty names yield null rather than matching an unnamed control.
            if (string.IsNullOrWhiteSpace(controlName))
            {
                return null;
            }
            // Surrounding whitespace is dropped, so " Knob " matches a control named "Knob"; the
            // comparison is otherwise exact and case-sensitive.
            controlName = controlName.Trim();

            // Breadth-first search returns the shallowest match when several controls share a
            // name.
            var control = vi.FrontPanel.GetSelfAndDescendantsBreadthFirst()
                .OfType<UIModel>()
                .FirstOrDefault(child => child.ToPanelControl().Name == controlName);
            return control?.ToBindable();
        }
    }
}
