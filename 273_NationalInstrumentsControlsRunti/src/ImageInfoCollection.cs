using System.Collections.ObjectModel;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Concrete, non-generic type so it can be used as an attached property value in bindings.
    /// </summary>
    public class ImageInfoCollection : Collection<ImageInfo>
    {
        public ImageInfoCollection()
        {
            // Default constructor for the bindable image info collection
        }
    }
}
