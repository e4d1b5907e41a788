namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Analysis.Internal;
    using NationalInstruments.Vision.Internal;

    /// <content>
    /// Contains members from the <see cref="Algorithms"/> class 
    /// that identify and read QR barcodes.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Reads a QR (Quick Response) barcode in the specified image and regions.
        /// </overloads>
        /// <summary>
        /// Reads a QR (Quick Response) barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a QR barcode.
        /// </param>
        /// <returns>
        /// Contains QR specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static QRReport ReadQRCode(VisionImage image)
        {
            // The shorter overloads fill in a null region and default-built option objects, so
            // only the full overload does the validation.
            return ReadQRCode(image, null, new QRDescriptionOptions(), new QRSizeOptions(), new QRSearchOptions());
        }

        /// <summary>
        /// Reads a QR (Quick Response) barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a QR barcode.
        /// </param>
        /// <param name="roi">
        /// The area to search for the QR barcode.
        /// </param>
        /// <returns>
        /// Contains QR specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static QRReport ReadQRCode(VisionImage image, Roi roi)
        {
            return ReadQRCode(image, roi, new QRDescriptionOptions(), new QRSizeOptions(), new QRSearchOptions());
        }

        /// <summary>
        /// Reads a QR (Quick Response) barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a QR barcode.
        /// </param>
        /// <param name="roi">
        /// The area to search for the QR barcode.
        /// </param>
        /// <param name="descriptionOptions">
        /// Characteristics of the QR barcodes.
        /// </param>
        /// <returns>
        /// Contains QR specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static QRReport ReadQRCode(
            VisionImage image,
            Roi roi,
            QRDescriptionOptions descriptionOptions)
        {
            return ReadQRCode(image, roi, descriptionOptions, new QRSizeOptions(), new QRSearchOptions());
        }

        /// <summary>
        /// Reads a QR (Quick Response) barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a QR barcode.
        /// </param>
        /// <param name="roi">
        /// The area to search for the QR barcode.
        /// </param>
        /// <param name="descriptionOptions">
        /// Characteristics of the QR barcodes.
        /// </param>
        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <returns>
        /// Contains QR specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static QRReport ReadQRCode(
            VisionImage image,
            Roi roi,
            QRDescriptionOptions descriptionOptions,
            QRSizeOptions sizeOptions)
        {
            return ReadQRCode(image, roi, descriptionOptions, sizeOptions, new QRSearchOptions());
        }

        /// <summary>
        /// Reads a QR (Quick Response) barcode in the specified image and regions.
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a QR barcode.
        /// </param>
        /// <param name="roi">
        /// The area to search for the QR barcode.
        /// </param>
        /// <param name="descriptionOptions">
        /// Characteristics of the QR barcodes.
        /// </param>
        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <param name="searchOptions">
        /// Contains specifications about the expected orientation of bar codes.
        /// </param>
        /// <returns>
        /// Contains QR specific information in addition to all the fields 
        /// present in the general Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static QRReport ReadQRCode(
            VisionImage image,
            Roi roi,
            QRDescriptionOptions descriptionOptions,
            QRSizeOptions sizeOptions,
            QRSearchOptions searchOptions)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            // A null region is accepted and means the whole image; only an already disposed region
            // is rejected.
            Roi.ThrowIfNonNullAndDisposed(roi);

            if (descriptionOptions == null)
            {
                throw new ArgumentNullException("descriptionOptions");
            }

            if (sizeOptions == null)
            {
                throw new ArgumentNullException("sizeOptions");
            }

            if (searchOptions == null)
            {
                throw new ArgumentNullException("searchOptions");
            }

            // The region pointer is zero when no region is given.
            IntPtr currentRoi = Roi.GetIntPtr(roi);

            // Each options object is copied into its native layout and passed by reference in the
            // order the native call expects.
            CVI_QRCodeDescriptionOptions qrDescriptionOptions = new CVI_QRCodeDescriptionOptions();
            qrDescriptionOptions.ConvertFromExternal(descriptionOptions);

            CVI_QRCodeSizeOptions qrSizeOptions = new CVI_QRCodeSizeOptions();
            qrSizeOptions.ConvertFromExternal(sizeOptions);

            CVI_QRCodeSearchOptions qrSearchOptions = new CVI_QRCodeSearchOptions();
            qrSearchOptions.ConvertFromExternal(searchOptions);

            // The third argument is fixed at 0 and is not exposed to callers.
            IntPtr report = VisionDll.imaqReadQRCode(
                image._image,
                currentRoi,
                0,
                ref qrDescriptionOptions,
                ref qrSizeOptions,
                ref qrSearchOptions);
            // Checking the report before converting it keeps a failed read from being parsed.
            Utilities.ThrowError(report);

            // The report is copied and the native memory is released, so the pointer is not valid
            // after this line.
            return Utilities.ConvertIntPtrToStructure<QRReport, CVI_QRCodeReport>(report, true);
        }
    }
}
