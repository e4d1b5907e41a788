using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the array a designer's array adorner stands on (309's array
    // constant), with the layout the adorner shows and sets.

    /// <summary>
    /// The view model of an array that an array adorner edits.
    /// </summary>
    public interface IArrayAdornerTarget
    {
        /// <summary>
        /// Gets whether a one-dimensional array may be laid out horizontally.
        /// </summary>
        bool AllowHorizontal1DArrays { get; }

        /// <summary>
        /// Gets or sets the orientation of the array's elements.
        /// </summary>
        SMOrientation Orientation { get; set; }

        /// <summary>
        /// Gets or sets the visibility of the array's index display.
        /// </summary>
        SMVisibility IndexVisibility { get; set; }
    }
}
