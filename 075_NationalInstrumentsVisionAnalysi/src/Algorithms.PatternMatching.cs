namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Analysis.Internal;
    using NationalInstruments.Vision.Internal;

    /// <content>
    /// Contains overloads for pattern matching from the <see cref="Algorithms"/> class.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Determines whether an image contains a barcode and returns the results of reading the barcode.
        /// </overloads> 
        /// <summary>
        /// Determines whether an image contains a barcode and returns the results of reading the barcode.
        /// </summary>
        /// <param name="image">
        /// The image to be inspected.
        /// </param>
        /// <returns>
        /// The barcode reply.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static BarcodeReport ReadBarcode(VisionImage image)
        {
            // The overloads default to EAN-13, the whole image and no validation.
            return ReadBarcode(image, BarcodeTypes.Ean13, null, false);
        }

        /// <summary>
        /// Determines whether an image contains a barcode and returns the results of reading the barcode.
        /// </summary>
        /// <param name="image">
        /// The image to be inspected.
        /// </param>
        /// <param name="type">
        /// The type of barcode to read.
        /// </param>
        /// <returns>
        /// The barcode reply.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static BarcodeReport ReadBarcode(VisionImage image, BarcodeTypes type)
        {
            return ReadBarcode(image, type, null, false);
        }

        /// <summary>
        /// Determines whether an image contains a barcode and returns the results of reading the barcode.
        /// </summary>
        /// <param name="image">
        /// The image to be inspected.
        /// </param>
        /// <param name="type">
        /// The type of barcode to read.
        /// </param>
        /// <param name="roi">
        /// The region of the image to be searched.
        /// </param>
        /// <returns>
        /// The barcode reply.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static BarcodeReport ReadBarcode(VisionImage image, BarcodeTypes type, Roi roi)
        {
            return ReadBarcode(image, type, roi, false);
        }

        /// <summary>
        /// Determines whether an image contains a barcode and returns the results of reading the barcode.
        /// </summary>
        /// <param name="image">
        /// The image to be inspected.
        /// </param>
        /// <param name="type">
        /// The type of barcode to read.
        /// </param>
        /// <param name="roi">
        /// The region of the image to be searched.
        /// </param>
        /// <param name="validate">
        /// Whether to validate the barcode, if possible.
        /// </param>
        /// <returns>
        /// The barcode reply.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static BarcodeReport ReadBarcode(VisionImage image, BarcodeTypes type, Roi roi, bool validate)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            Roi.ThrowIfNonNullAndDisposed(roi);

            IntPtr cviRoi = Roi.GetIntPtr(roi);

            // The validate flag is passed to the native library as 1 or 0.
            IntPtr reply = VisionDll.imaqReadBarcode(image._image, type, cviRoi, validate ? 1 : 0);

            Utilities.ThrowError(reply);

            // The native barcode info is copied into the report and then released, as the true
            // flag asks.
            return Utilities.ConvertIntPtrToStructure<BarcodeReport, CVI_BarcodeInfo>(reply, true);
        }
    }
}
