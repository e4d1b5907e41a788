using NationalInstruments;
using NationalInstruments.Core;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SelbeDor.SystemDesigner
{
    /// <summary>
    /// Enumerates all of the nine-grid images mentioned in the .resx.
    /// </summary>
    public class NineGridImages
    {
        /// <summary>
        /// Gets the machine-readable name for the image.
        /// </summary>
        public const string PartsView_GenericImage32x32Source = "ninegridimages/partsview_genericimage32x32.xml";
        
        /// <summary>
        /// Gets the machine-readable name for the image.
        /// </summary>
        public const string Palette_GenericImage40x40Source = "ninegridimages/palette_genericimage40x40.xml";
        
        /// <summary>
        /// Gets the machine-readable name for the image.
        /// </summary>
        public const string PartsView_GenericImage24x24Source = "ninegridimages/partsview_genericimage24x24.xml";
        
        /// <summary>
        /// Gets the machine-readable name for the image.
        /// </summary>
        public const string IconView_GenericImageSource = "ninegridimages/iconview_genericimage.xml";

        /// <summary>
        /// The private constructor keeps this class from being instantiated. Everything is reached
        /// through the static constants and properties.
        /// </summary>
        private NineGridImages()
        { }
        
        /// <summary>
        /// Loads a NineGridData from a source.
        /// </summary>
        /// <param name="name">The name of the resource mentioned in the resource dictionary.</param>
        /// <returns>The NineGridData with the given source name.</returns>
        public static NineGridData GetResource(string name)
        {
            // The resource URI is built relative to this type's assembly, so each name must match
            // a nine-grid XML file embedded in that same assembly.
            NineGridData res = NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NineGridImages), name));
            if (res == null)
            {
                // If the resource cannot be loaded, null is passed on to the caller rather than an
                // exception. Every property below can therefore return null.
                return null;
            }
            else
            {
                // Both alignments are forced to Stretch on every load so the image fills whatever
                // area hosts it. Setting them on one alignment only would leave the other axis at
                // its default.
                res.HorizontalAlignment = HorizontalAlignment.Stretch;
                res.VerticalAlignment = VerticalAlignment.Stretch;
                return res;
            }
        }
        
        /// <summary>
        /// Gets NineGridData for the machine-readable nine-grid image called PartsView_GenericImage32x32.
        /// </summary>
        public static NineGridData PartsView_GenericImage32x32 {
            // Each property call loads a fresh NineGridData, and nothing is cached. Callers that
            // need the same instance should keep the result themselves.
            get { return GetResource(PartsView_GenericImage32x32Source); }
        }
        
        /// <summary>
        /// Gets NineGridData for the machine-readable nine-grid image called Palette_GenericImage40x40.
        /// </summary>
        public static NineGridData Palette_GenericImage40x40 {
            get { return GetResource(Palette_GenericImage40x40Source); }
        }
        
        /// <summary>
        /// Gets NineGridData for the machine-readable nine-grid image called PartsView_GenericImage24x24.
        /// </summary>
        public static NineGridData PartsView_GenericImage24x24 {
            get { return GetResource(PartsView_GenericImage24x24Source); }
        }
        
        /// <summary>
        /// Gets NineGridData for the machine-readable nine-grid image called IconView_GenericImage.
        /// </summary>
        public static NineGridData IconView_GenericImage {
            get { return GetResource(IconView_GenericImageSource); }
        }
    }
}
