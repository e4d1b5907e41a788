namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Names one stored image for a picture display.
    /// </summary>
    public class ImageInfo
    {
        public ImageInfo()
        {
            // Default constructor for imageInfo for use
        }

        public string ImageEncodedName { get; set; }
        
        /// <summary>
        /// Passed to the path resolver together with the encoded name; both must be non-empty.
        /// </summary>
        public string ImageRelativeToComponent { get; set; }
    }
}
