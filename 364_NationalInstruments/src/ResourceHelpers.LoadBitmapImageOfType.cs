using System.Windows.Media.Imaging;

namespace NationalInstruments
{
    // Written new: the generic form of LoadBitmapImage that 362's command and view-model files call.
    public static partial class ResourceHelpers
    {
        /// <summary>
        /// Loads a bitmap image from a resource of the assembly that holds <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">A type of the assembly that holds the resource.</typeparam>
        /// <param name="resourcePath">The path of the resource in that assembly.</param>
        /// <returns>Null if the image cannot be loaded.</returns>
        public static BitmapImage LoadBitmapImage<T>(string resourcePath)
        {
            return LoadBitmapImage(typeof(T), resourcePath);
        }
    }
}
