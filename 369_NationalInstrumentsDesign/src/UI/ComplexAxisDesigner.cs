using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// The designer for Complex Axes
    /// </summary>
    internal class ComplexAxisDesigner : AxisDesigner
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ComplexAxisDesigner() : base()
        { }

        protected override AxisMode GetCurrentMode(IComponent component)
        {
            // The direct cast assumes this designer is only attached to ComplexAxis components.
            ComplexAxis complexAxis = (ComplexAxis) component;
            return complexAxis.Mode;
        }
    }
}
