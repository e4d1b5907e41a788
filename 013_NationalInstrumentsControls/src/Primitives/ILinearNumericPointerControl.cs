using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides a mechanism for placing visual markers along a numeric scale with linear 
    /// orientation/presentation.
    /// </summary>
    public interface ILinearNumericPointerControl : INumericPointerControl
    {
        /// <summary>
        /// Gets or sets a value indicating whether the direction of slide is inverted. 
        /// </summary>
        /// <value>A value indicating whether the direction of slide is inverted</value>
        bool IsInverted { get; set; }
        
        /// <summary>
        /// Gets or sets the orientation of the slider.
        /// </summary>
        Orientation Orientation { get; set; }

        /// <summary>
        /// Gets or sets the brush that is used to fill the track based upon the slider’s value.
        /// </summary>
        /// <value>The brush that is used to fill the track based upon the slider’s value.</value>
        Brush Fill { get; set; }
        
        /// <summary>
        /// Gets or sets the FillMode to specify which numeric pointer on a pointercontrol will be using the fill. By default fill will use only the first pointer.
        /// </summary>
        /// <value>An object of type NumericFillMode. This can be UseFirstPointer, UseAverageOfPointers, UseDistanceOfPointers, UseLastPointer or UseToValue.</value>
        /// <remarks>This value is only used if more than one pointer is present on the scale. When UseToValue is set, the start point of fill will be indicated by the value of ToValue property.</remarks>
        NumericFillMode FillMode { get; set; }
    
        /// <summary>
        /// Gets or sets a value indicating on which side of the pointer the scale should be placed. Range of enum values is <see cref="RelativeLocation.Left"/> / <see cref="RelativeLocation.Right"/>.
        /// </summary>
        RelativeLocation ScaleLocation { get; set; }
    }
}
