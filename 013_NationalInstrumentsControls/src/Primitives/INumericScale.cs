using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides a mechanism for a primitive to be placed on a scale that computes its actual bounds dynamically.
    /// </summary>
    public interface INumericScale : IScale
    {
        /// <summary>
        /// Gets a collection of divisions where each division is represented by its position along a linear
        /// scale (in absolute coordinates) relative to the top-left of the scale.
        /// </summary>
        IList<TData> GetDivisions<TData>(object context);

        /// <summary>
        /// Releases any resources allocated during the <see cref="INumericScale.GetDivisions{TData}"/> call.
        /// </summary>
        void CleanScale(object context);
    }
}
