using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Windows.Media;
using NationalInstruments.Design;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines an interface to load images corresponding with a source model visitable.
    /// </summary>
    public interface IImageSourceMetadata
    {
        /// <summary>
        /// Gets the small image that corresponds to the visitable.
        /// </summary>
        ImageSource SmallImage { get; }

        /// <summary>
        /// Gets the large image that corresponds to the visitable.
        /// </summary>
        ImageSource LargeImage { get; }
    }
}
