namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Analysis.Internal;
    using NationalInstruments.Vision.Internal;

    /// <content>
    /// Contains members from the <see cref="Algorithms"/> 
    /// class that read DataMatrix barcodes.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Reads a DataMatrix barcode in the specified image. 
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </overloads>
        /// <summary>
        /// Reads a DataMatrix barcode in the specified image. 
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a DataMatrix barcode.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode(
            VisionImage image)
        {
            // These overloads default to no grading, the whole image and freshly built option
            // objects.
            return ReadDataMatrixBarcode(
                image,
                null,
                DataMatrixGradingMode.None,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions());
        }

        /// <summary>
        /// Reads a DataMatrix barcode in the specified image. 
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a DataMatrix barcode.
        /// </param>
        /// <param name="roi">
        /// The region of interest to search for the DataMatrix barcode.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode(
            VisionImage image,
            Roi roi)
        {
            return ReadDataMatrixBarcode(
                image,
                roi,
                DataMatrixGradingMode.None,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions());
        }

        /// <summary>
        /// Reads a DataMatrix barcode in the specified image. 
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a DataMatrix barcode.
        /// </param>
        /// <param name="roi">
        /// The region of interest to search for the DataMatrix barcode.
        /// </param>
        /// <param name="gradingMode">
        /// Enables grading of the barcode under ISO, AIM, or user specified criteria.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode)
        {
            return ReadDataMatrixBarcode(
                image,
                roi,
                gradingMode,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions());
        }

        /// <summary>
        /// Reads a DataMatrix barcode in the specified image. 
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a DataMatrix barcode.
        /// </param>
        /// <param name="roi">
        /// The region of interest to search for the DataMatrix barcode.
        /// </param>
        /// <param name="gradingMode">
        /// Enables grading of the barcode under ISO, AIM, or user specified criteria.
        /// </param>
        /// <param name="descriptionOptions">
        /// Characteristics of the DataMatrix barcodes.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions)
        {
            return ReadDataMatrixBarcode(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions());
        }

        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <summary>
        /// Reads a DataMatrix barcode in the specified image. 
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a DataMatrix barcode.
        /// </param>
        /// <param name="roi">
        /// The region of interest to search for the DataMatrix barcode.
        /// </param>
        /// <param name="gradingMode">
        /// Enables grading of the barcode under ISO, AIM, or user specified criteria.
        /// </param>
        /// <param name="descriptionOptions">
        /// Characteristics of the DataMatrix barcodes.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions)
        {
            return ReadDataMatrixBarcode(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                sizeOptions,
                new DataMatrixSearchOptions());
        }

        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <param name="searchOptions">
        /// Contains specifications about the expected orientation of bar codes.
        /// </param>
        /// <summary>
        /// Reads a DataMatrix barcode in the specified image and regions.
        /// <para> 
        /// This algorithm is appropriate for barcodes that are 
        /// marked on to their subtrate material. 
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to inspect for a DataMatrix barcode.
        /// </param>
        /// <param name="roi">
        /// The region of interest to search for the DataMatrix barcode.
        /// </param>
        /// <param name="gradingMode">
        /// Enables grading of the barcode under ISO, AIM, or user specified criteria.
        /// </param>
        /// <param name="descriptionOptions">
        /// Characteristics of the DataMatrix barcodes.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions,
            DataMatrixSearchOptions searchOptions)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            // A null region is allowed and searches the whole image.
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

            // The region pointer is taken after all checks, so no native handle is used before
            // every argument has been validated.
            IntPtr cviRoi = Roi.GetIntPtr(roi);

            // The description, size and search options are converted in the same order the native
            // call takes them.
            CVI_DataMatrixDescriptionOptions cviDataMatrixDescriptionOptions = new CVI_DataMatrixDescriptionOptions();
            cviDataMatrixDescriptionOptions.ConvertFromExternal(descriptionOptions);

            CVI_DataMatrixSizeOptions cviDataMatrixSizeOptions = new CVI_DataMatrixSizeOptions();
            cviDataMatrixSizeOptions.ConvertFromExternal(sizeOptions);

            CVI_DataMatrixSearchOptions cviDataMatrixSearchOptions = new CVI_DataMatrixSearchOptions();
            cviDataMatrixSearchOptions.ConvertFromExternal(searchOptions);

            // This routine uses the second version of the native reader, which takes no advanced
            // options.
            IntPtr reply = VisionDll.imaqReadDataMatrixBarcode2(
                image._image,
                cviRoi,
                gradingMode,
                ref cviDataMatrixDescriptionOptions,
                ref cviDataMatrixSizeOptions,
                ref cviDataMatrixSearchOptions);

            // The reply pointer is checked before it is read.
            Utilities.ThrowError(reply);

            // The report is copied into managed memory and the native reply is released.
            return Utilities.ConvertIntPtrToStructure<DataMatrixReport, CVI_DataMatrixReport>(reply, true);
        }
    }
}
