namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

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
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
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
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode4(
            VisionImage image,
            ref float meanLight)
        {
            // As with the third version, each shorter overload supplies only the FNC1 option set
            // to 1.0.
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            // The mean light reference is passed straight through to the full overload, which
            // writes the result back to the caller.
            return ReadDataMatrixBarcode4(
                image,
                null,
                DataMatrixGradingMode.None,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions,
                ref meanLight);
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
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode4(VisionImage image, Roi roi, ref float meanLight)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode4(
                image,
                roi,
                DataMatrixGradingMode.None,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions,
                ref meanLight);
        }

        /// <param name="gradingMode">
        /// Enables grading of the barcode under ISO, AIM, or user specified criteria.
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
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode4(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            ref float meanLight)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode4(
                image,
                roi,
                gradingMode,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions,
                ref meanLight);
        }

        /// <param name="descriptionOptions">
        /// Characteristics of the DataMatrix barcodes.
        /// </param>
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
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
        public static DataMatrixReport ReadDataMatrixBarcode4(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            ref float meanLight)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode4(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions,
                ref meanLight);
        }

        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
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
        public static DataMatrixReport ReadDataMatrixBarcode4(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions,
            ref float meanLight)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode4(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                sizeOptions,
                new DataMatrixSearchOptions(),
                advancedOptions,
                ref meanLight);
        }

        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <param name="searchOptions">
        /// Contains specifications about the expected orientation of bar codes.
        /// </param>
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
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
        public static DataMatrixReport ReadDataMatrixBarcode4(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions,
            DataMatrixSearchOptions searchOptions,
            ref float meanLight)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode4(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                sizeOptions,
                searchOptions,
                advancedOptions,
                ref meanLight);
        }

        /// <param name="sizeOptions">
        /// Contains specifications about the expected size of bar codes.
        /// </param>
        /// <param name="searchOptions">
        /// Contains specifications about the expected orientation of bar codes.
        /// </param>
        /// <param name="advancedOptions">
        /// Additional options that can be used to configure advanced processing features.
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
        /// <param name="meanLight">
        /// The mean light contribution of the horizontal leg of the L shaped finder pattern.
        /// </param>
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode4(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions,
            DataMatrixSearchOptions searchOptions,
            Collection<DataMatrixAdvancedOptions> advancedOptions,
            ref float meanLight)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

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

            if (advancedOptions == null)
            {
                throw new ArgumentNullException("advancedOptions");
            }

            // A null region gives a zero pointer, which stands for the whole image.
            IntPtr cviRoi = Roi.GetIntPtr(roi);

            // Reset the mean light value
            meanLight = 0f;

            // The mean light has been set to zero before the call, so a failed read still leaves
            // the caller a zero value.
            CVI_DataMatrixDescriptionOptions cviDataMatrixDescriptionOptions =
                new CVI_DataMatrixDescriptionOptions();
            cviDataMatrixDescriptionOptions.ConvertFromExternal(descriptionOptions);

            CVI_DataMatrixSizeOptions cviDataMatrixSizeOptions =
                new CVI_DataMatrixSizeOptions();
            cviDataMatrixSizeOptions.ConvertFromExternal(sizeOptions);

            CVI_DataMatrixSearchOptions cviDataMatrixSearchOptions =
                new CVI_DataMatrixSearchOptions();
            cviDataMatrixSearchOptions.ConvertFromExternal(searchOptions);

            // The array length passed below must equal the collection count used to build it.
            IntPtr cviDataMatrixAdvancedOptions =
                Utilities.ConvertCollectionToIntPtr<DataMatrixAdvancedOptions, CVI_DataMatrixAdvancedOptions>(advancedOptions);

            try
            {
            // The native call writes the measured mean light through the reference as well as
            // returning the report.
            IntPtr reply = VisionDll.imaqReadDataMatrixBarcode4(
                image._image,
                cviRoi,
                gradingMode,
                ref cviDataMatrixDescriptionOptions,
                ref cviDataMatrixSizeOptions,
                ref cviDataMatrixSearchOptions,
                cviDataMatrixAdvancedOptions,
                advancedOptions.Count,
                ref meanLight);

            // If the read fails the exception is thrown after mean light has been reset, so the
            // caller sees zero, not a stale value.
            Utilities.ThrowError(reply);

            // The report is copied out and the native memory is released.
            return Utilities.ConvertIntPtrToStructure<DataMatrixReport, CVI_DataMatrixReport>(reply, true);
            }
            finally
            {
                if (cviDataMatrixAdvancedOptions != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(cviDataMatrixAdvancedOptions);
                }
            }
        }
    }
}
