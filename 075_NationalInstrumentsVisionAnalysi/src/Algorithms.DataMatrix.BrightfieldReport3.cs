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
        public static DataMatrixReport ReadDataMatrixBarcode3(VisionImage image)
        {
            // Every shorter overload builds a fresh collection holding only the FNC1 option set to
            // 1.0, so callers who skip advanced options still get FNC1 enabled.
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            // The value 1.0 enables FNC1 processing for this default.
            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode3(
                image,
                null,
                DataMatrixGradingMode.None,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions);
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
        public static DataMatrixReport ReadDataMatrixBarcode3(VisionImage image, Roi roi)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode3(
                image,
                roi,
                DataMatrixGradingMode.None,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(), 
                advancedOptions);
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
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode3(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode3(
                image,
                roi,
                gradingMode,
                new DataMatrixDescriptionOptions(),
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions);
        }

        /// <param name="descriptionOptions">
        /// Characteristics of the DataMatrix barcodes.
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
        public static DataMatrixReport ReadDataMatrixBarcode3(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode3(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                new DataMatrixSizeOptions(),
                new DataMatrixSearchOptions(),
                advancedOptions);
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
        public static DataMatrixReport ReadDataMatrixBarcode3(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions)
        {
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode3(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                sizeOptions,
                new DataMatrixSearchOptions(),
                advancedOptions);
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
        public static DataMatrixReport ReadDataMatrixBarcode3(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions,
            DataMatrixSearchOptions searchOptions)
        {
            // Even the overload that takes every other option adds the FNC1 default, so only the
            // full overload lets a caller leave FNC1 out.
            Collection<DataMatrixAdvancedOptions> advancedOptions =
                new Collection<DataMatrixAdvancedOptions>();

            advancedOptions.Add(new DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing.EnableFNC1, 1.0d));

            return ReadDataMatrixBarcode3(
                image,
                roi,
                gradingMode,
                descriptionOptions,
                sizeOptions,
                searchOptions,
                advancedOptions);
        }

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
        /// <returns>
        /// Contains DataMatrix specific information in addition 
        /// to all the fields present in the general 
        /// Barcode2DInfo structure.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static DataMatrixReport ReadDataMatrixBarcode3(
            VisionImage image,
            Roi roi,
            DataMatrixGradingMode gradingMode,
            DataMatrixDescriptionOptions descriptionOptions,
            DataMatrixSizeOptions sizeOptions,
            DataMatrixSearchOptions searchOptions,
            Collection<DataMatrixAdvancedOptions> advancedOptions)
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

            // An empty collection is accepted and passes a count of zero; only null is rejected.
            if (advancedOptions == null)
            {
                throw new ArgumentNullException("advancedOptions");
            }

            IntPtr cviRoi = Roi.GetIntPtr(roi);

            CVI_DataMatrixDescriptionOptions cviDataMatrixDescriptionOptions = new CVI_DataMatrixDescriptionOptions();
            cviDataMatrixDescriptionOptions.ConvertFromExternal(descriptionOptions);

            CVI_DataMatrixSizeOptions cviDataMatrixSizeOptions = new CVI_DataMatrixSizeOptions();
            cviDataMatrixSizeOptions.ConvertFromExternal(sizeOptions);

            CVI_DataMatrixSearchOptions cviDataMatrixSearchOptions = new CVI_DataMatrixSearchOptions();
            cviDataMatrixSearchOptions.ConvertFromExternal(searchOptions);

            // The options are marshalled into one native array whose length is passed next as the
            // collection count, so the two must stay in step.
            IntPtr cviDataMatrixAdvancedOptions =
                Utilities.ConvertCollectionToIntPtr<DataMatrixAdvancedOptions, CVI_DataMatrixAdvancedOptions>(advancedOptions);

            try
            {
            // The count comes from the managed collection, which matches the array just built from
            // it.
            IntPtr reply = VisionDll.imaqReadDataMatrixBarcode3(
                image._image,
                cviRoi,
                gradingMode,
                ref cviDataMatrixDescriptionOptions,
                ref cviDataMatrixSizeOptions,
                ref cviDataMatrixSearchOptions,
                cviDataMatrixAdvancedOptions,
                advancedOptions.Count);

            // The reply is checked before conversion, so a failed read throws instead of returning
            // a report.
            Utilities.ThrowError(reply);

            return Utilities.ConvertIntPtrToStructure<DataMatrixReport, CVI_DataMatrixReport>(reply, true);
            }
            finally
            {
                Marshal.FreeCoTaskMem(cviDataMatrixAdvancedOptions);
            }
        }
    }
}
