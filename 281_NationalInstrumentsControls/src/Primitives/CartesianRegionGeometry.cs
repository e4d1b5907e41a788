using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A geometry defined by a path in either the dataspace or in screen space.
    /// </summary>
    public sealed class CartesianRegionGeometry
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="CartesianRegionGeometry"/> class.
        /// </summary>
        public CartesianRegionGeometry() 
        {
        }
    }
}
