/*
 * Loads nine-grid image definitions that are embedded as resources in this assembly, and stretches
 * them to fill their layout slot. Four constants hold the relative resource paths, and each
 * matching static property passes its constant to GetResource. GetResource builds a resource URI
 * from this type and the path, then loads it through Core.NineGridData.FromUri. The class has no
 * state, and no call order is needed.
 */
namespace NationalInstruments.TelveRex.SystemDesigner
{
    using System.Resources;

    
    public class NineGridImages
    {
        public const string PartsView_GenericImage32x32Source = @"ninegridimages/partsview_genericimage32x32.xml";
        public const string Palette_GenericImage40x40Source = @"ninegridimages/palette_genericimage40x40.xml";
        public const string PartsView_GenericImage24x24Source = @"ninegridimages/partsview_genericimage24x24.xml";
        public const string IconView_GenericImageSource = @"ninegridimages/iconview_genericimage.xml";

        /// <summary>
        /// A private constructor stops instances, because every member is static.
        /// </summary>
        private NineGridImages()
        {
        }

        public static Core.NineGridData GetResource(string name)
        {
            var result = Core.NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NineGridImages), name));
            // If loading yields null, null is returned before any alignment is set, so callers of
            // any property must handle a null image.
            if (result == null)
                return null;

            // Stretch on both axes lets the nine-grid fill whatever space the host gives it,
            // instead of keeping its own size.
            result.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            result.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            
            return result;
        }

        /// <summary>
        /// Nothing is cached, so each read calls GetResource again.
        /// </summary>
        public static Core.NineGridData PartsView_GenericImage32x32
        {
            get
            {
                return GetResource(PartsView_GenericImage32x32Source);
            }
        }

        public static Core.NineGridData Palette_GenericImage40x40
        {
            get
            {
                return GetResource(Palette_GenericImage40x40Source);
            }
        }

        public static Core.NineGridData PartsView_GenericImage24x24
        {
            get
            {
                return GetResource(PartsView_GenericImage24x24Source);
            }
        }

        public static Core.NineGridData IconView_GenericImage
        {
            get
            {
                return GetResource(IconView_GenericImageSource);
            }
        }
    }
}
