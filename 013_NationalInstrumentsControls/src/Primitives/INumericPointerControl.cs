using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides a mechanism for placing non-data graphic points along the numeric scale. 
    /// </summary>
    public interface INumericPointerControl
    {
        /// <summary>
        /// Gets or sets a value that determines when the control is updated as interaction occurs. 
        /// </summary>
        /// <value>The coercion mode.</value>
        NumericPointerCoercionMode CoercionMode { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether and in what ways the value of the control can be modified
        /// via unconventional input methods.
        /// </summary>
        NumericPointerInteractionModes InteractionMode { get; set; } 
        
        /// <summary>
        /// Gets or sets a value indicating how the ON / OFF states of the NumericPointerState
        /// change in response to being dragged or pressed.
        /// </summary>
        MechanicalAction MechanicalAction { get; set; }

        /// <summary>
        /// Gets or sets the numeric scale on which the <see cref="NumericPointerControl{TValue,TOffset}.Value"/> is 
        /// displayed. 
        /// </summary>
        INumericScale Scale { get; set; }

        /// <summary>
        /// Gets or sets the value that indicates the tone of the pointer.
        /// </summary>
        Brush PointerBrush { get; set; }
    }
}
