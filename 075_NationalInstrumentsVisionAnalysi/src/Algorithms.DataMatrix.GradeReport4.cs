namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Analysis.Internal;
    using NationalInstruments.Vision.Internal;

    /// <content>
    /// Contains members from the <see cref="Algorithms"/> class 
    /// that are used to read DataMatrix barcodes.
    /// </content>
    public static partial class Algorithms
    {
        /// <summary>
        /// Returns a grading of the quality of the DataMatrix barcode located in
        /// the given region of interest by the AIM(Automatic Identification Manufacturers) algorithm.  
        /// <para>
        /// The grading parameters are listed in the AIMGradeReport, with corresponding
        /// errors listed in the compliance reply.  AIMDetails will return details
        /// on where errors occurred.
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to analyze.
        /// </param>
        /// <returns>
        /// Contains information about the grading criteria.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static AimGradeReport GradeDataMatrixBarcodeAim(VisionImage image)
        {
            // These grading calls take no region; they read the image only.
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            CVI_AIMGradeReport cviReport;

            // The AIM report is returned by value, so there is no native pointer to release
            // afterwards.
            Errors error =
                VisionDll.imaqGradeDataMatrixBarcodeAIM(
                    image._image,
                    out cviReport);

            Utilities.ThrowError(error);

            return cviReport.ConvertToExternal();
        }

        /// <summary>
        /// Returns a grading of the quality of the DataMatrix barcode located in
        /// the given region of interest by the AIM(Automatic Identification Manufacturers) algorithm.  
        /// <para>
        /// The grading parameters are listed in the AIMDpmGradeReport, with corresponding
        /// errors listed in the compliance reply.  AIMDetails will return details
        /// on where errors occurred.
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to analyze.
        /// </param>
        /// <returns>
        /// Contains information about the grading criteria.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static AimDpmGradeReport GradeDataMatrixBarcodeAimDpm(
            VisionImage image)
        {
            return GradeDataMatrixBarcodeAimDpm(image, new CalibReflectanceStruct());
        }

        /// <summary>
        /// Returns a grading of the quality of the DataMatrix barcode located in
        /// the given region of interest by the AIM(Automatic Identification Manufacturers) algorithm.  
        /// <para>
        /// The grading parameters are listed in the AIMDpmGradeReport, with corresponding
        /// errors listed in the compliance reply.  AIMDetails will return details
        /// on where errors occurred.
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to analyze.
        /// </param>
        /// <param name="calibReflectance">
        /// Grays scale calibration image contains the strip of gray levels that we used for calibration. 
        /// </param>
        /// <returns>
        /// Contains information about the grading criteria.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static AimDpmGradeReport GradeDataMatrixBarcodeAimDpm(
            VisionImage image,
            CalibReflectanceStruct calibReflectance)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            // The report is filled by the native call as an out argument, so this starting value
            // is overwritten on success.
            CVI_AIMDPMGradeReport cviReport = new CVI_AIMDPMGradeReport();

            // The reflectance structure is converted to its native layout and passed by reference.
            CVI_CalibReflectanceStruct cviCalibReflectance = new CVI_CalibReflectanceStruct();
            cviCalibReflectance.ConvertFromExternal(calibReflectance);

            Errors error =
                VisionDll.imaqGradeDataMatrixBarcodeAIMDPM(
                    image._image,
                    ref cviCalibReflectance,
                    out cviReport);

            // The conversion below runs only after a successful status.
            Utilities.ThrowError(error);

            return cviReport.ConvertToExternal();
        }

        /// <summary>
        /// Performs a complete grading of the quality of the DataMatrix barcode located in
        /// the given region of interest according to the ISO 15415 2-D Symbol Print Quality standard.  
        /// <para>
        /// The results are provided in a GradeReportISO15415.
        /// </para>
        /// </summary>
        /// <param name="image">
        /// The image to analyze.
        /// </param>
        /// <returns>
        /// Contains information about the grading results.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2111:PointersShouldNotBeVisible", Justification = "Memory is freed in collection.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Result is not ignored.")]
        public static GradeReportISO15415 GradeDataMatrixBarcodeISO15415(VisionImage image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            // The ISO 15415 report is returned by value, with no native pointer kept, so nothing
            // needs releasing.
            CVI_GradeReportISO15415 cviReport = new CVI_GradeReportISO15415();

            Errors error =
                VisionDll.imaqGradeDataMatrixBarcodeISO15415(
                    image._image,
                    out cviReport);

            Utilities.ThrowError(error);

            return cviReport.ConvertToExternal();
        }
    }
}
