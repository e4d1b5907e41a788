using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A growable array of any element type.
    /// </summary>
    internal interface IResizableArray
    {
        /// <summary>Gets the element type.</summary>
        Type DataType { get; }

        /// <summary>Gets or sets the number of elements in use.</summary>
        int Count { get; set; }
    }
}
