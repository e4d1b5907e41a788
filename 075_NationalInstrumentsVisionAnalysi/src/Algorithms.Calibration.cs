namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Internal;
    using NationalInstruments.Vision.Analysis.Internal;

    /// <content>
    /// Contains calibration members from the <see cref="Algorithms"/> class.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Sets up the calibration information struct.
        /// </overloads>
        /// <summary>
        /// Sets up the calibration information structure.
        /// </summary>
        /// <param name="image">
        /// The source image.
        /// </param>
        /// <param name="calibrationLearnSetupInfo">
        /// The calibration learning setup information.
        /// </param>
        /// <param name="correctionRoi">
        /// The correction area inside the Roi.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "The algorithms, make changes to the input image")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "The native vision library requires this parameter")]
        public static void CalibrationCorrectionLearnSetup(
            VisionImage image,
            CalibrationLearnSetupInfo calibrationLearnSetupInfo,
            Roi correctionRoi)
        {
            // Every check runs before any conversion or native call, so a bad argument throws
            // without touching native state.
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            // A disposed image would hand a released handle to the native library, so it is
            // rejected here rather than left to fail natively.
            image.ThrowIfDisposed();

            if (correctionRoi == null)
            {
                throw new ArgumentNullException("correctionRoi");
            }

            // Unlike the other routines, the correction region is required here and a null one is
            // rejected instead of standing for the whole image.
            correctionRoi.ThrowIfDisposed();

            if (calibrationLearnSetupInfo == null)
            {
                throw new ArgumentNullException("calibrationLearnSetupInfo");
            }

            // The managed setup info is copied into its native layout and passed by reference so
            // the native call reads the same field order it expects.
            CVI_CalibrationLearnSetupInfo cviCalibrationLearnSetupInfo = new CVI_CalibrationLearnSetupInfo();

            cviCalibrationLearnSetupInfo.ConvertFromExternal(calibrationLearnSetupInfo);

            Errors error = VisionDll.imaqCalibrationCorrectionLearnSetup(
                image._image,
                ref cviCalibrationLearnSetupInfo,
                correctionRoi._roi);

            // The native status code is turned into an exception; on success the method returns
            // nothing and the image itself carries the result.
            Utilities.ThrowError(error);
        }
    }
}
