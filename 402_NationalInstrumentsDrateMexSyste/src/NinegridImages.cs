using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.DrateMex.SystemDesigner
{
    /// <summary>
    /// Contains links to all nine grid images used by instrument type plugin.
    /// </summary>
    public class NineGridImages
    {
        /// <summary>
        /// Links to PartsView_GenericImage32x32.xml.
        /// </summary>
        public const string PartsView_GenericImage32x32Source = "ninegridimages/partsview_genericimage32x32.xml";

        /// <summary>
        /// Links to Palette_GenericImage40x40.xml.
        /// </summary>
        public const string Palette_GenericImage40x40Source = "ninegridimages/palette_genericimage40x40.xml";

        /// <summary>
        /// Links to PartsView_GenericImage24x24.xml.
        /// </summary>
        public const string PartsView_GenericImage24x24Source = "ninegridimages/partsview_genericimage24x24.xml";

        /// <summary>
        /// Links to IconView_GenericImage.xml.
        /// </summary>
        public const string IconView_GenericImageSource = "ninegridimages/iconview_genericimage.xml";

        /// <summary>
        /// The private constructor keeps this a holder of constants and static accessors; it is
        /// never instantiated.
        /// </summary>
        private NineGridImages()
        {
        }

        /// <summary>
        /// Gets the Nine Grid image specified by name.
        /// </summary>
        /// <param name="name">Represents the link to the image.</param>
        /// <returns>NineGridData object associated with the uri.</returns>
        public static NineGridData GetResource(string name)
        {
            // The path is resolved against the assembly that defines NineGridImages, so a name
            // must match an embedded resource path in that assembly, lower-case as in the
            // constants above.
            NineGridData ngd = NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NineGridImages), name));
            // A name that resolves to no nine grid image gives null, and callers get null back
            // rather than an exception.
            if (ngd == null)
            {
                return null;
            }

            // Both alignments are set to Stretch on every call so the image fills whatever area
            // the palette or diagram gives it.
            ngd.HorizontalAlignment = HorizontalAlignment.Stretch;
            ngd.VerticalAlignment = VerticalAlignment.Stretch;
            return ngd;
        }

        /// <summary>
        /// Gets the 32x32 NineGridData icon.
        /// </summary>
        public static NineGridData PartsView_GenericImage32x32
        {
            // Each getter builds a fresh NineGridData on every read, so the returned object is not
            // shared between callers.
            get
            {
                return GetResource(PartsView_GenericImage32x32Source);
            }
        }

        /// <summary>
        /// Gets the instrument type palette icon.
        /// </summary>
        public static NineGridData Palette_GenericImage40x40
        {
            get
            {
                return GetResource(Palette_GenericImage40x40Source);
            }
        }

        /// <summary>
        /// Gets the 24x24 NineGridData icon.
        /// </summary>
        public static NineGridData PartsView_GenericImage24x24
        {
            get
            {
                return GetResource(PartsView_GenericImage24x24Source);
            }
        }

        /// <summary>
        /// Gets the NineGridData icon.
        /// </summary>
        public static NineGridData IconView_GenericImage
        {
            get
            {
                return GetResource(IconView_GenericImageSource);
            }
        }
    }
}
