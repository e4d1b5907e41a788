using System.ComponentModel;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a factory for creating new instances of ICollectionView.
    /// </summary>
    public interface ICollectionViewFactory
    {
        /// <summary>
        /// Creates a new instance of ICollectionView.
        /// </summary>
        /// <returns>A new instance of ICollectionView</returns>
        ICollectionView CreateView();
    }
}
