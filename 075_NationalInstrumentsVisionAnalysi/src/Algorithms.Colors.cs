namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Internal;
    using NationalInstruments.Vision.Analysis.Internal;

    /// <content>
    /// Contains color members from the <see cref="Algorithms"/> class.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Learns the spectral information from a region in the given image.
        /// </overloads>
        /// <summary>
        /// Learns the spectral information from a region in the given image.  
        /// </summary>
        /// <param name="image">
        /// The RGB image from which the spectral information is to be learned.
        /// </param>
        /// <returns>
        /// The learn color reply. 
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static ColorInformation LearnColor(VisionImage image)
        {
            // The shorter overloads all fall through to the full one with a null region, low
            // sensitivity and a saturation of 80.
            return LearnColor(image, null, ColorSensitivity.Low, 80);
        }

        /// <summary>
        /// Learns the spectral information from a region in the given image.  
        /// </summary>
        /// <param name="image">
        /// The RGB image from which the spectral information is to be learned.
        /// </param>
        /// <param name="roi">
        /// The region from which the color is to be learned.
        /// </param>
        /// <returns>
        /// The learn color reply. 
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static ColorInformation LearnColor(VisionImage image, Roi roi)
        {
            return LearnColor(image, roi, ColorSensitivity.Low, 80);
        }

        /// <summary>
        /// Learns the spectral information from a region in the given image.  
        /// </summary>
        /// <param name="image">
        /// The RGB image from which the spectral information is to be learned.
        /// </param>
        /// <param name="roi">
        /// The region from which the color is to be learned.
        /// </param>
        /// <param name="sensitivity">
        /// Sets the sensitivity of color matching.
        /// </param>
        /// <returns>
        /// The learn color reply. 
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static ColorInformation LearnColor(VisionImage image, Roi roi, ColorSensitivity sensitivity)
        {
            // The saturation default of 80 lies inside the documented range of 0 to 255.
            return LearnColor(image, roi, sensitivity, 80);
        }

        /// <param name="saturation">
        /// Saturation, computed in HSL or HSI space, below which detected color is 
        /// treated as white or black, regardless of hue.
        /// Range [0, 255]  
        /// </param>
        /// <summary>
        /// Learns the spectral information from a region in the given image.  
        /// </summary>
        /// <param name="image">
        /// The RGB image from which the spectral information is to be learned.
        /// </param>
        /// <param name="roi">
        /// The region from which the color is to be learned.
        /// </param>
        /// <param name="sensitivity">
        /// Sets the sensitivity of color matching.
        /// </param>
        /// <returns>
        /// The learn color reply. 
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static ColorInformation LearnColor(VisionImage image, Roi roi, ColorSensitivity sensitivity, int saturation)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            // A null region is allowed and stands for the whole image; only a region that was
            // given and already disposed is rejected.
            Roi.ThrowIfNonNullAndDisposed(roi);

            // The native call allocates the reply and returns a pointer to it, or a null pointer
            // on failure.
            IntPtr reply = VisionDll.imaqLearnColor(
                image._image,
                Roi.GetIntPtr(roi),
                sensitivity,
                saturation);

            // The reply is checked before it is read, so a failed learn never reaches the
            // conversion step.
            Utilities.ThrowError(reply);

            // The flag passed as true asks the conversion to release the native reply after
            // copying it, so the pointer must not be used afterwards.
            return Utilities.ConvertIntPtrToStructure<ColorInformation, CVI_ColorInformation>(reply, true);
        }

        /// <summary>
        /// Identifies pixels in an RGB image whose spectral information matches the provided 
        /// spectral information.  
        /// </summary>
        /// <param name="image">
        /// The RGB image to be searched.
        /// </param>
        /// <param name="colorInformation">
        /// The colors to match.
        /// </param>
        /// <returns>
        /// The match color reply.
        /// </returns>
        public static Collection<int> MatchColor(VisionImage image, ColorInformation colorInformation)
        {
            // A null region here means the whole image is searched.
            return MatchColor(image, colorInformation, null);
        }

        /// <summary>
        /// Identifies pixels in an RGB image whose spectral information matches the provided 
        /// spectral information.  
        /// </summary>
        /// <param name="image">
        /// The RGB image to be searched.
        /// </param>
        /// <param name="colorInformation">
        /// The colors to match.
        /// </param>
        /// <param name="roi">
        /// The region of the image to be searched.
        /// </param>
        /// <returns>
        /// The match color reply.
        /// </returns> 
        public static Collection<int> MatchColor(VisionImage image, ColorInformation colorInformation, Roi roi)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (colorInformation == null)
            {
                throw new ArgumentNullException("colorInformation");
            }

            // The color information is checked for null before the region check, so a null
            // argument is reported ahead of a disposed region.
            Roi.ThrowIfNonNullAndDisposed(roi);

            // The converted color information may hold native memory of its own, so it is disposed
            // in the finally block whether or not the call succeeds.
            CVI_ColorInformation cviColorInformation = new CVI_ColorInformation();

            cviColorInformation.ConvertFromExternal(colorInformation);

            try
            {
                // The native call fills in how many scores the returned array holds; the
                // collection is built from exactly that count.
                int numberOfScores;

                IntPtr reply = VisionDll.imaqMatchColor(
                    image._image,
                    ref cviColorInformation,
                    Roi.GetIntPtr(roi),
                    out numberOfScores);

                Utilities.ThrowError(reply);

                // The scores are copied into a managed collection and the native array is
                // released, as the true flag asks.
                return Utilities.ConvertIntPtrToCollection<int>(reply, numberOfScores, true);
            }
            finally
            {
                cviColorInformation.Dispose();
            }
        }
    }
}
