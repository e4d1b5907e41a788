namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Analysis.Internal;
    using NationalInstruments.Vision.Internal;

    /// <content>
    /// Contains members from the <see cref="Algorithms"/> class that are used to read PDF417 barcodes.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Reads a PDF417 barcode in the specified image and regions.
        /// </overloads>
        /// <summary>
        /// Reads a PDF417 barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a PDF417 barcode.
        /// </param>
        /// <returns>
        /// Contains PDF417 specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static Collection<Pdf417Report> ReadPdf417Barcode(VisionImage image)
        {
            // The shorter overloads search the whole image in single mode.
            return ReadPdf417Barcode(image, null, Pdf417SearchMode.Single);
        }

        /// <summary>
        /// Reads a PDF417 barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a PDF417 barcode.
        /// </param>
        /// <param name="roi">
        /// The area to search for the PDF417 barcode.
        /// </param>
        /// <returns>
        /// Contains PDF417 specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static Collection<Pdf417Report> ReadPdf417Barcode(VisionImage image, Roi roi)
        {
            return ReadPdf417Barcode(image, roi, Pdf417SearchMode.Single);
        }

        /// <summary>
        /// Reads a PDF417 barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a PDF417 barcode.
        /// </param>
        /// <param name="roi">
        /// The area to search for the PDF417 barcode.
        /// </param>
        /// <param name="searchMode">
        /// Sets how the search locates a PDF417 barcode in the region defined by the ROI.
        /// </param>
        /// <returns>
        /// Contains PDF417 specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static Collection<Pdf417Report> ReadPdf417Barcode(VisionImage image, Roi roi, Pdf417SearchMode searchMode)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            Roi.ThrowIfNonNullAndDisposed(roi);

            IntPtr cviRoi = Roi.GetIntPtr(roi);

            // The native call writes the number of barcodes found into this count, and the
            // collection is sized from it.
            uint reply = 0;

            IntPtr results = VisionDll.imaqReadPDF417Barcode(
                image._image,
                cviRoi,
                searchMode,
                out reply);

            // Results are checked before conversion; on success each native entry becomes one
            // report and the native array is released.
            Utilities.ThrowError(results);

            return
                Utilities.ConvertIntPtrToCollection
                <Pdf417Report, CVI_Barcode2DInfo>(results, reply, true);
        }
    }
}
