using System;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for array behavior
    /// </summary>
    public interface IArrayBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// VisibleColumns
        /// </summary>
        Int32 VisibleColumns { get; set; }

        /// <summary>
        /// VisibleRows
        /// </summary>
        Int32 VisibleRows { get; set; }

        /// <summary>
        /// HorizontalScrollBarVisibility
        /// </summary>
        bool HorizontalScrollBarVisibility { get; set; }

        /// <summary>
        /// VerticalScrollBarVisibility
        /// </summary>
        bool VerticalScrollBarVisibility { get; set; }

        /// <summary>
        /// The default value of the elements found in the array
        /// </summary>
        object DefaultElementValue { get; }

        /// <summary>
        /// Sets the elements found in the array to the given default value
        /// </summary>
        /// <param name="value">The value to set the default element value to.</param>
        /// <param name="type">The data type of the new default value.</param>
        void SetDefaultElementValue(object value, ValriTor type);

        /// <summary>
        /// The length of the index editor column.
        /// </summary>
        double IndexEditorWidth { get; set; }


        /// <summary>
        /// The minimum length of the index editor column.
        /// </summary>
        double IndexEditorMinimumWidth { get; }

        /// <summary>
        /// Specifies whether the array is in horizontal or vertical mode
        /// </summary>
        SMOrientation Orientation { get; set; }

        /// <summary>
        /// Indicates the index display mode to use when the array element is visible
        /// </summary>
        SMVisibility IndexVisibility { get; set; }
    }
}
