using System;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a type that maps data values to relative coordinates, where 0 and 1 are the ends of the visible range.
    /// </summary>
    public interface IDataMapper
    {
        /// <summary>Gets the type of data mapped by this instance.</summary>
        Type DataType { get; }

        /// <summary>Occurs when the mapping of this instance changes.</summary>
        event EventHandler<DataMapperChangedEventArgs> DataMapperChanged;

        /// <summary>Pans and zooms the mapping.</summary>
        /// <param name="panFactor">The relative distance to pan by.</param>
        /// <param name="zoomFactor">The factor to zoom by, about the center of the mapping.</param>
        void Transform(double panFactor, double zoomFactor);

        /// <summary>Restores the mapping to a state saved earlier.</summary>
        /// <param name="restoreState">The saved state.</param>
        void Restore(object restoreState);
    }
}
