using NationalInstruments.Controls.Runtime;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Type instantiated when the front panel runtime process links in
	/// a "NationalInstruments.Controls.SliderControl" control reference.
	/// This is a trivial transition to LinearNumericPointerProxy.
	/// </summary>
	[HiddenInClassHierarchyAttribute]
	public class SliderControlProxy : LinearNumericPointerProxy
    {
        private ResizingMode _resizingMode;
    }
}
