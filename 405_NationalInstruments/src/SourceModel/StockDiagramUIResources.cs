using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The stock images of the diagram's data types (written new from its callers; 206's composition cache exports it).
    /// The images of the data types are not in the tree: a blank placeholder stands for each.
    /// </summary>
    [Export(typeof(StockDiagramUIResources))]
    public partial class StockDiagramUIResources
    {
        /// <summary>
        /// Gets the small wide image of a data type (the image of its terminals and items in lists).
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <returns>The image.</returns>
        public static PlatformImage GetSmallWideImage(ValriTor type)
        {
            return PlatformImage.NullImage;
        }

        /// <summary>
        /// Gets the image of a data type as an element shows it (309's debugging rows show the type of a probed or
        /// breakpointed element): its small wide image.
        /// </summary>
        /// <param name="element">The element, or null.</param>
        /// <param name="type">The data type.</param>
        /// <returns>The image.</returns>
        public System.Windows.Media.ImageSource GetImageSource(Element element, ValriTor type)
        {
            return GetSmallWideImage(type).Image;
        }

        /// <summary>
        /// Gets the small image of a runtime type (205's test panel's sample data).
        /// </summary>
        /// <param name="runtimeType">The runtime type.</param>
        /// <returns>The image.</returns>
        public static PlatformImage GetSmallImage(System.Type runtimeType)
        {
            return PlatformImage.NullImage;
        }
    }
}
