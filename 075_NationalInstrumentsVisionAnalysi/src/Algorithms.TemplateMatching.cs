using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Provides advanced measurement algorithms that combine the results of multiple analysis functions
    /// to carry out standard vision tasks.
    /// </summary>
    public static partial class Algorithms
    {
        #region GoldenTemplateComparison

        #region TransformRoi

        /// <summary>
        /// Applies the specified transform to an ROI.
        /// </summary>
        /// <param name="roi">
        ///   The ROI to transform.
        /// </param>
        /// <param name="transform">
        ///   Specifies the transform to be used.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   The roi or transform argument is null.
        /// </exception>
        public static void TransformRoi(Roi roi, CoordinateTransform transform)
        {
            if (roi == null)
            {
                throw new ArgumentNullException("roi");
            }

            roi.ThrowIfDisposed();

            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            // The reference and measurement systems are converted separately and passed by ref to
            // the native transform.
            CVI_CoordinateSystem referenceNative = new CVI_CoordinateSystem();
            referenceNative.ConvertFromExternal(transform.ReferenceSystem);

            CVI_CoordinateSystem measurementNative = new CVI_CoordinateSystem();
            measurementNative.ConvertFromExternal(transform.MeasurementSystem);

            Utilities.ThrowError(VisionDll.imaqTransformROI2(roi._roi, ref referenceNative, ref measurementNative));

            // The native call changes the ROI in place through roi._roi, so the managed Roi is
            // told afterwards. A failed call throws first and skips this.
            roi.PointerUpdated();
        }

        #endregion

        #region LabelToRoi

        /// <summary>
        /// Converts the pixel values of a labeled image to a collection of contours.
        /// </summary>
        /// <param name="image">
        /// The source image. Must have an 8 bit or 16 bit pixel depth.
        /// </param>
        /// <returns>
        /// A LabelToROIReport object at the start of a cluster containing the results of the ROI.
        /// </returns>
        public static LabelToROIReport LabelToRoi(VisionImage image)
        {
            return LabelToRoi(image, new Collection<uint>(), 2500, true);
        }

        /// <summary>
        /// Converts the pixel values of a labeled image to a collection of contours.
        /// </summary>
        /// <param name="image">
        /// The source image. Must have an 8 bit or 16 bit pixel depth.
        /// </param>
        /// <param name="labelsIn">
        /// Specifies a filter to restrict which labels to include in the contours collection. Pass an empty collection to
        /// include all available labels.
        /// </param>
        /// <returns>
        /// A LabelToROIReport object at the start of a cluster containing the results of the ROI.
        /// </returns>
        public static LabelToROIReport LabelToRoi(VisionImage image, Collection<uint> labelsIn)
        {
            return LabelToRoi(image, labelsIn, 2500, true);
        }

        /// <summary>
        /// Converts the pixel values of a labeled image to a collection of contours.
        /// </summary>
        /// <param name="image">
        /// The source image. Must have an 8 bit or 16 bit pixel depth.
        /// </param>
        /// <param name="labelsIn">
        /// Specifies a filter to restrict which labels to include in the contours collection. Pass an empty collection to
        /// include all available labels.
        /// </param>
        /// <param name="maxNumberOfVectors">
        /// Specifies the maximum number of line segments or border vectors that can be used when describing each border.
        /// Increase this value if you experience missing contours in the contours collection.
        /// </param>
        /// <returns>
        /// A LabelToROIReport object at the start of a cluster containing the results of the ROI.
        /// </returns>
        public static LabelToROIReport LabelToRoi(VisionImage image, Collection<uint> labelsIn, int maxNumberOfVectors)
        {
            return LabelToRoi(image, labelsIn, maxNumberOfVectors, true);
        }

        /// <summary>
        /// Converts the pixel values of a labeled image to a collection of contours.
        /// </summary>
        /// <param name="image">
        /// The source image. Must have an 8 bit or 16 bit pixel depth.
        /// </param>
        /// <param name="labelsIn">
        /// Specifies a filter to restrict which labels to include in the contours collection. Pass an empty collection to
        /// include all available labels.
        /// </param>
        /// <param name="maxNumberOfVectors">
        /// Specifies the maximum number of line segments or border vectors that can be used when describing each border.
        /// Increase this value if you experience missing contours in the contours collection.
        /// </param>
        /// <param name="isExternalEdges">
        /// If true, includes each object's borders that are distinct from the objects around it. If false, includes the
        /// borders of holes in objects.
        /// </param>
        /// <returns>
        /// A LabelToROIReport object at the start of a cluster containing the results of the ROI.
        /// </returns>
        public static LabelToROIReport LabelToRoi(VisionImage image, Collection<uint> labelsIn, int maxNumberOfVectors, bool isExternalEdges)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (labelsIn == null)
            {
                throw new ArgumentNullException("labelsIn");
            }

            Int32 numbersToConvert = labelsIn.Count;
            IntPtr labelsInPtr = IntPtr.Zero;
            // An empty filter leaves labelsInPtr as IntPtr.Zero with a count of 0, which the
            // native call takes as "all labels". Only a non-empty collection is copied to
            // unmanaged memory.
            if (numbersToConvert > 0)
            {
                labelsInPtr = Utilities.ConvertCollectionToIntPtr(labelsIn);
            }

            // The native function takes the flag as a 32-bit integer, so true becomes 1 and false
            // becomes 0.
            Int32 isExternalEdgesAsInt32 = isExternalEdges ? 1 : 0;

            // numbersToConvert must equal the number of labels behind labelsInPtr, because the
            // native side reads that many values.
            IntPtr returnPtr = VisionDll.imaqLabelToROI(image._image, labelsInPtr, numbersToConvert, maxNumberOfVectors, isExternalEdgesAsInt32);
            // ThrowError runs before the conversion so a failed call never has its result read as
            // a report.
            Utilities.ThrowError(returnPtr);
            LabelToROIReport report = Utilities.ConvertIntPtrToStructure<LabelToROIReport, CVI_LabelToROIReport>(returnPtr, true);
            return report;
        }

        #endregion

        #region CompareGoldenTemplate
        /// <summary>
        /// Compares a test image to the golden template that is previously learned using LearnGoldenTemplate.
        /// </summary>
        /// <param name="image">
        /// Specifies the test image containing the pattern with defects.
        /// </param>
        /// <param name="goldenTemplate">
        /// Specifies the golden template created by the LearnGoldenTemplate method.
        /// </param>
        /// <param name="defects">
        /// Specifies the image that contains defects that caused the test image not to match the golden template.
        /// </param>
        /// <param name="alignment">
        /// Specifies if and how the inspection process is influenced by the golden template origin.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The alignment parameter is null
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The image parameter is null.
        /// </para>
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The goldenTemplate parameter is null.
        /// </para>
        /// </exception>
        public static void CompareGoldenTemplate(VisionImage image, VisionImage goldenTemplate, VisionImage defects, InspectionAlignment alignment)
        {
            // One defects image is passed as both the bright and the dark output, so both kinds of
            // defect land in the same image.
            CompareGoldenTemplate(image, goldenTemplate, defects, defects, alignment, new InspectionOptions());
        }

        /// <summary>
        /// Compares a test image to the golden template that is previously learned using LearnGoldenTemplate.
        /// </summary>
        /// <param name="image">
        /// Specifies the test image containing the pattern with defects.
        /// </param>
        /// <param name="goldenTemplate">
        /// Specifies the golden template created by the LearnGoldenTemplate method.
        /// </param>
        /// <param name="brightDefects">
        /// Specifies the image that contains defects that are brighter than golden template.
        /// </param>
        /// <param name="darkDefects">
        /// Specifies the image that contains defects that are darker than golden template.
        /// </param>
        /// <param name="alignment">
        /// Specifies if and how the inspection process is influenced by the golden template origin.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The alignment parameter is null
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The image parameter is null.
        /// </para>
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The goldenTemplate parameter is null.
        /// </para>
        /// </exception>
        public static void CompareGoldenTemplate(VisionImage image, VisionImage goldenTemplate, VisionImage brightDefects, VisionImage darkDefects, InspectionAlignment alignment)
        {
            // Default inspection options are supplied here, so only the six-argument overload ever
            // sees a caller's options.
            CompareGoldenTemplate(image, goldenTemplate, brightDefects, darkDefects, alignment, new InspectionOptions());
        }

        /// <summary>
        /// Compares a test image to the golden template that is previously learned using LearnGoldenTemplate.
        /// </summary>
        /// <param name="image">
        /// Specifies the test image containing the pattern with defects.
        /// </param>
        /// <param name="goldenTemplate">
        /// Specifies the golden template created by the LearnGoldenTemplate method.
        /// </param>
        /// <param name="defects">
        /// Specifies the image that contains defects that caused the test image not to match the golden template.
        /// </param>
        /// <param name="alignment">
        /// Specifies if and how the inspection process is influenced by the golden template origin.
        /// </param>
        /// <param name="options">
        /// Specifies the options to use for this inspection.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The options parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The alignment parameter is null
        /// </para>
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The image parameter is null.
        /// </para>
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The goldenTempate parameter is null.
        /// </para>
        /// </exception>
        public static void CompareGoldenTemplate(VisionImage image, VisionImage goldenTemplate, VisionImage defects, InspectionAlignment alignment, InspectionOptions options)
        {
            // As with the four-argument overload, the single defects image fills both output
            // slots.
            CompareGoldenTemplate(image, goldenTemplate, defects, defects, alignment, options);
        }

        /// <summary>
        /// Compares a test image to the golden template that is previously learned using LearnGoldenTemplate.
        /// </summary>
        /// <param name="image">
        /// Specifies the test image containing the pattern with defects.
        /// </param>
        /// <param name="goldenTemplate">
        /// Specifies the golden template created by the LearnGoldenTemplate method.
        /// </param>
        /// <param name="brightDefects">
        /// Specifies the image that contains defects that are brighter than golden template.
        /// </param>
        /// <param name="darkDefects">
        /// Specifies the image that contains defects that are darker than golden template.
        /// </param>
        /// <param name="alignment">
        /// Specifies if and how the inspection process is influenced by the golden template origin.
        /// </param>
        /// <param name="options">
        /// Specifies the options to use for this inspection.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The options parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The alignment parameter is null
        /// </para>
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The image parameter is null.
        /// </para>
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The goldenTempate parameter is null.
        /// </para>
        /// </exception>
        public static void CompareGoldenTemplate(VisionImage image, VisionImage goldenTemplate, VisionImage brightDefects, VisionImage darkDefects, InspectionAlignment alignment, InspectionOptions options)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (goldenTemplate == null)
            {
                throw new ArgumentNullException("goldenTemplate");
            }

            goldenTemplate.ThrowIfDisposed();
            
            if (alignment == null)
            {
                throw new ArgumentNullException("alignment");
            }

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Either defect image may be null; only a supplied image is checked for disposal.
            VisionImage.ThrowIfNonNullAndDisposed(brightDefects);
            VisionImage.ThrowIfNonNullAndDisposed(darkDefects);

            CVI_InspectionAlignment alignmentStruct = new CVI_InspectionAlignment();
            alignmentStruct.ConvertFromExternal(alignment);

            CVI_InspectionOptions optionsStruct = new CVI_InspectionOptions();
            optionsStruct.ConvertFromExternal(options);

            // alignmentStruct and optionsStruct are passed by ref into the native comparison.
            Utilities.ThrowError(VisionDll.imaqCompareGoldenTemplate(image._image, goldenTemplate._image, VisionImage.GetIntPtr(brightDefects), VisionImage.GetIntPtr(darkDefects), ref alignmentStruct, ref optionsStruct));
        }

        /// <summary>
        /// Creates a golden template pattern.
        /// </summary>
        /// <param name="image">
        /// The source image.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// </exception>
        public static void LearnGoldenTemplate(VisionImage image)
        {
            // The default origin is (0, 0) and there is no mask. The cast picks the PointContour
            // overload with a null VisionImage mask.
            LearnGoldenTemplate(image, new PointContour(0, 0), (VisionImage)null);
        }

        /// <summary>
        /// Creates a golden template pattern.
        /// </summary>
        /// <param name="image">
        /// The source image.
        /// </param>
        /// <param name="originOffset">
        /// A single point specifying the location of the pattern origin.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGoldenTemplate(VisionImage image, PointContour originOffset)
        {
            LearnGoldenTemplate(image, originOffset, (VisionImage)null);
        }

        /// <summary>
        /// Creates a golden template pattern.
        /// </summary>
        /// <param name="image">
        /// The source image.
        /// </param>
        /// <param name="originOffset">
        /// An ROI containing A single point specifying the location of the pattern origin.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGoldenTemplate(VisionImage image, Roi originOffset)
        {
            // The cast to VisionImage resolves the overload with a null mask.
            LearnGoldenTemplate(image, originOffset, (VisionImage)null);
        }

        /// <summary>
        /// Creates a golden template pattern.
        /// </summary>
        /// <param name="image">
        /// The source image.
        /// </param>
        /// <param name="originOffset">
        /// An ROI containing a single point specifying the location of the pattern origin.
        /// </param>
        /// <param name="mask">
        /// Specifies the pixels of the pattern image to use as the template.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGoldenTemplate(VisionImage image, Roi originOffset, VisionImage mask)
        {
            if (originOffset == null)
            {
                throw new ArgumentNullException("originOffset");
            }

            originOffset.ThrowIfDisposed();

            // The ROI must hold exactly one point. The index-0 access and the cast to PointContour
            // below depend on this check having passed.
            Utilities.ThrowIfNotSinglePoint(originOffset);

            // This delegates to the PointContour overload, which validates image and mask. The
            // image null check therefore happens after the ROI checks.
            LearnGoldenTemplate(image, (PointContour)originOffset[0].Shape, mask);
        }

        /// <summary>
        /// Creates a golden template pattern.
        /// </summary>
        /// <param name="image">
        /// The source image.
        /// </param>
        /// <param name="originOffset">
        /// A single point specifying the location of the pattern origin.
        /// </param>
        /// <param name="mask">
        /// The pixels of the pattern image to use as the template.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGoldenTemplate(VisionImage image, PointContour originOffset, VisionImage mask)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (originOffset == null)
            {
                throw new ArgumentNullException("originOffset");
            }

            // The mask is optional; it is checked for disposal only when supplied.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CVI_PointFloat structNative = new CVI_PointFloat();
            structNative.ConvertFromExternal(originOffset);

            // The origin struct is passed by value, while the mask is passed as a pointer that may
            // be null.
            Utilities.ThrowError(VisionDll.imaqLearnGoldenTemplate(image._image, structNative, VisionImage.GetIntPtr(mask)));
        }

        #endregion

        #endregion

        #region GeometricPatternMatching

        #region LearnGeometricPattern

        /// <summary>
        /// Learns the pattern for feature-based pattern matching.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// If mask is Nothing  in Visual Basic or NULL in C/C++, whole image is selected as the template.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// </exception>
        public static void LearnGeometricPatternFeatureBased(VisionImage template)
        {
            // The defaults are origin (0, 0), default curve and advanced options, and no mask.
            LearnGeometricPatternFeatureBased(template, new PointContour(), new CurveOptions(), new LearnGeometricPatternFeatureBasedAdvancedOptions(), (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern for feature-based pattern matching.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// If mask is Nothing  in Visual Basic or NULL in C/C++, whole image is selected as the template.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternFeatureBased(VisionImage template, PointContour originOffset)
        {
            LearnGeometricPatternFeatureBased(template, originOffset, new CurveOptions(), new LearnGeometricPatternFeatureBasedAdvancedOptions(), (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern for feature-based pattern matching.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// If mask is Nothing  in Visual Basic or NULL in C/C++, whole image is selected as the template.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternFeatureBased(VisionImage template, PointContour originOffset, CurveOptions curveOptions)
        {
            LearnGeometricPatternFeatureBased(template, originOffset, curveOptions, new LearnGeometricPatternFeatureBasedAdvancedOptions(), (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern for feature-based pattern matching.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// If mask is Nothing  in Visual Basic or NULL in C/C++, whole image is selected as the template.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option used when learning a pattern for feature-based pattern matching.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternFeatureBased(VisionImage template, PointContour originOffset, CurveOptions curveOptions, LearnGeometricPatternFeatureBasedAdvancedOptions options)
        {
            LearnGeometricPatternFeatureBased(template, originOffset, curveOptions, options, (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern for feature-based pattern matching.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// If mask is Nothing  in Visual Basic or NULL in C/C++, whole image is selected as the template.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option used when learning a pattern for feature-based pattern matching.
        /// </param>
        /// <param name="mask">
        /// Specifies the pixels of the pattern image to use as the template.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternFeatureBased(VisionImage template, PointContour originOffset, CurveOptions curveOptions, LearnGeometricPatternFeatureBasedAdvancedOptions options, VisionImage mask)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            template.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CVI_LearnGeometricPatternAdvancedOptions advancedOptionsNative = new CVI_LearnGeometricPatternAdvancedOptions();
            advancedOptionsNative.ConvertFromExternal(options);

            CVI_CurveOptions curveOptionsNative = new CVI_CurveOptions();
            curveOptionsNative.ConvertFromExternal(curveOptions);

            CVI_PointFloat originOffsetNative = new CVI_PointFloat();
            originOffsetNative.ConvertFromExternal(originOffset);

            // The origin is passed by value; the curve and advanced options are passed by ref.
            Utilities.ThrowError(VisionDll.imaqLearnGeometricPattern(template._image, originOffsetNative, ref curveOptionsNative, ref advancedOptionsNative, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Learns the pattern containing a regular recurring pattern that you want to locate.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// </exception>
        public static void LearnGeometricPatternEdgeBased(VisionImage template)
        {
            // The defaults are origin (0, 0), an angle offset of 0, default curve and advanced
            // options, and no mask.
            LearnGeometricPatternEdgeBased(template, new PointContour(), 0, new CurveOptions(), new LearnGeometricPatternEdgeBasedAdvancedOptions(), (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern containing a regular recurring pattern that you want to locate.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="angleOffset">
        /// Specifies the offset of the pattern's angle that you want to use to learn edge thresholds.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternEdgeBased(VisionImage template, PointContour originOffset, double angleOffset)
        {
            LearnGeometricPatternEdgeBased(template, originOffset, angleOffset, new CurveOptions(), new LearnGeometricPatternEdgeBasedAdvancedOptions(), (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern containing a regular recurring pattern that you want to locate.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="angleOffset">
        /// Specifies the offset of the pattern's angle that you want to use to learn edge thresholds.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternEdgeBased(VisionImage template, PointContour originOffset, double angleOffset, CurveOptions curveOptions)
        {
            LearnGeometricPatternEdgeBased(template, originOffset, angleOffset, curveOptions, new LearnGeometricPatternEdgeBasedAdvancedOptions(), (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern containing a regular recurring pattern that you want to locate.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="angleOffset">
        /// Specifies the offset of the pattern's angle that you want to use to learn edge thresholds.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option used when learning a pattern for edge-based pattern matching.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternEdgeBased(VisionImage template, PointContour originOffset, double angleOffset, CurveOptions curveOptions, LearnGeometricPatternEdgeBasedAdvancedOptions options)
        {
            LearnGeometricPatternEdgeBased(template, originOffset, angleOffset, curveOptions, options, (VisionImage)null);
        }

        /// <summary>
        /// Learns the pattern containing a regular recurring pattern that you want to locate.
        /// </summary>
        /// <param name="template">
        /// Specifies the image pattern that the Vision Development Module uses to find similar patterns.
        /// </param>
        /// <param name="originOffset">
        /// Specifies the offset from the top-left of the source image to the origin of the pattern.
        /// </param>
        /// <param name="angleOffset">
        /// Specifies the offset of the pattern's angle that you want to use to learn edge thresholds.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option used when learning a pattern for edge-based pattern matching.
        /// </param>
        /// <param name="mask">
        /// Specifies the pixels of the pattern image to use as the template.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The template parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The originOffset parameter is null.
        /// </para>
        /// </exception>
        public static void LearnGeometricPatternEdgeBased(VisionImage template, PointContour originOffset, double angleOffset, CurveOptions curveOptions, LearnGeometricPatternEdgeBasedAdvancedOptions options, VisionImage mask)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            template.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The edge-based learn uses the "2" advanced options struct and
            // imaqLearnGeometricPattern2. The feature-based learn uses the plain struct and
            // function.
            CVI_LearnGeometricPatternAdvancedOptions2 advancedOptionsNative = new CVI_LearnGeometricPatternAdvancedOptions2();
            advancedOptionsNative.ConvertFromExternal(options);

            CVI_CurveOptions curveOptionsNative = new CVI_CurveOptions();
            curveOptionsNative.ConvertFromExternal(curveOptions);

            CVI_PointFloat originOffsetNative = new CVI_PointFloat();
            originOffsetNative.ConvertFromExternal(originOffset);

            // angleOffset goes straight to the native call as a double, with no conversion.
            Utilities.ThrowError(VisionDll.imaqLearnGeometricPattern2(template._image, originOffsetNative, angleOffset, ref curveOptionsNative, ref advancedOptionsNative, VisionImage.GetIntPtr(mask)));
        }

        #endregion

        #region MatchGeometricPattern

        /// <summary>
        /// Finds a gray-level feature pattern within an image based on the feature pattern trained previously.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <returns>
        /// Returns an array of GeometricFeatureBasedPatternMatch objects.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image or template parameter is null.
        /// </exception>
        public static Collection<GeometricFeatureBasedPatternMatch> MatchGeometricPatternFeatureBased(VisionImage image, VisionImage template)
        {
            // Passing a null ROI to the full overload searches the whole image.
            return MatchGeometricPatternFeatureBased(image, template, new CurveOptions(), new MatchGeometricPatternFeatureBasedOptions(), (Roi)null);
        }

        /// <summary>
        /// Finds a gray-level feature pattern within an image based on the feature pattern trained previously.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <returns>
        /// Returns an array of GeometricFeatureBasedPatternMatch objects.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricFeatureBasedPatternMatch> MatchGeometricPatternFeatureBased(VisionImage image, VisionImage template, CurveOptions curveOptions)
        {
            return MatchGeometricPatternFeatureBased(image, template, curveOptions, new MatchGeometricPatternFeatureBasedOptions(), (Roi)null);
        }

        /// <summary>
        /// Finds a gray-level feature pattern within an image based on the feature pattern trained previously.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option to use when matching pattern for feature-based pattern matching.
        /// </param>
        /// <returns>
        /// Returns an array of GeometricFeatureBasedPatternMatch objects.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricFeatureBasedPatternMatch> MatchGeometricPatternFeatureBased(VisionImage image, VisionImage template, CurveOptions curveOptions, MatchGeometricPatternFeatureBasedOptions options)
        {
            return MatchGeometricPatternFeatureBased(image, template, curveOptions, options, (Roi)null);
        }

        /// <summary>
        /// Finds a gray-level feature pattern within an image based on the feature pattern trained previously.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option to use when matching pattern for feature-based pattern matching.
        /// </param>
        /// <param name="roi">
        /// Specifies the regions or points of rotation that defines how to limit the search. To search the entire image, pass in a null value.
        /// </param>
        /// <returns>
        /// Returns an array of GeometricFeatureBasedPatternMatch objects.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricFeatureBasedPatternMatch> MatchGeometricPatternFeatureBased(VisionImage image, VisionImage template, CurveOptions curveOptions, MatchGeometricPatternFeatureBasedOptions options, Roi roi)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            template.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            if (curveOptions == null)
            {
                throw new ArgumentNullException("curveOptions");
            }

            // The ROI is optional; a null ROI searches the entire image, and only a supplied ROI
            // is checked for disposal.
            Roi.ThrowIfNonNullAndDisposed(roi);

            CVI_CurveOptions curveOptionsNative = new CVI_CurveOptions();
            curveOptionsNative.ConvertFromExternal(curveOptions);

            // this struct contains an IntPtr in it, so it needs to be disposed
            CVI_MatchGeometricPatternOptions optionsNative = new CVI_MatchGeometricPatternOptions();
            optionsNative.ConvertFromExternal(options);

            // The try starts right after optionsNative is filled. That way it is disposed even if
            // converting the advanced options, the native call or the result conversion throws.
            try
            {
                CVI_MatchGeometricPatternAdvancedOptions2 advancedOptions2 = new CVI_MatchGeometricPatternAdvancedOptions2();
                advancedOptions2.ConvertFromExternal(options.Advanced);

                IntPtr extraInfo;
                // extraInfo is an out value from the native call and is passed along with
                // returnPtr, so both feed the match collection built below.
                IntPtr returnPtr = VisionDll.imaqMatchGeometricPattern2(image._image, template._image, ref curveOptionsNative, ref optionsNative, ref advancedOptions2, Roi.GetIntPtr(roi), out extraInfo);
                Utilities.ThrowError(returnPtr);
                // The result is only converted after ThrowError, so a failed call never reaches
                // the conversion.
                Collection<GeometricFeatureBasedPatternMatch> report = Utilities.ConvertIntPtrToCollection<GeometricFeatureBasedPatternMatch, CVI_GeometricPatternMatch2>(returnPtr, extraInfo, true);
                return report;
            }
            finally
            {
                optionsNative.Dispose();
            }
        }

        /// <summary>
        /// Finds a pattern specified as an existing array of edges within an image.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <returns>
        /// An array of GeometricEdgeBasedPatternMatch objects. 
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricEdgeBasedPatternMatch> MatchGeometricPatternEdgeBased(VisionImage image, VisionImage template)
        {
            // Passing a null ROI to the full overload searches the whole image.
            return MatchGeometricPatternEdgeBased(image, template, new CurveOptions(), new MatchGeometricPatternEdgeBasedOptions(), (Roi)null);
        }

        /// <summary>
        /// Finds a pattern specified as an existing array of edges within an image.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <returns>
        /// An array of GeometricEdgeBasedPatternMatch objects. 
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricEdgeBasedPatternMatch> MatchGeometricPatternEdgeBased(VisionImage image, VisionImage template, CurveOptions curveOptions)
        {
            return MatchGeometricPatternEdgeBased(image, template, curveOptions, new MatchGeometricPatternEdgeBasedOptions(), (Roi)null);
        }

        /// <summary>
        /// Finds a pattern specified as an existing array of edges within an image.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option to use when matching pattern for edge-based pattern matching.
        /// </param>
        /// <returns>
        /// An array of GeometricEdgeBasedPatternMatch objects. 
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricEdgeBasedPatternMatch> MatchGeometricPatternEdgeBased(VisionImage image, VisionImage template, CurveOptions curveOptions, MatchGeometricPatternEdgeBasedOptions options)
        {
            return MatchGeometricPatternEdgeBased(image, template, curveOptions, options, (Roi)null);
        }

        /// <summary>
        /// Finds a pattern specified as an existing array of edges within an image.
        /// </summary>
        /// <param name="image">
        /// Specifies the image to inspect for similar patterns.
        /// </param>
        /// <param name="template">
        /// Specifies the template image to find within the source image.
        /// </param>
        /// <param name="curveOptions">
        /// Specifies how and what type of curves to extract from the image and template image.
        /// </param>
        /// <param name="options">
        /// Specifies the option to use when matching pattern for edge-based pattern matching.
        /// </param>
        /// <param name="roi">
        /// Specifies the regions or points of rotation that defines how to limit the search. To search the entire image, pass in a null value.
        /// </param>
        /// <returns>
        /// An array of GeometricEdgeBasedPatternMatch objects. 
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        /// - or -
        /// </para>
        /// <para>
        /// The template parameter is null.
        /// </para>
        /// </exception>
        public static Collection<GeometricEdgeBasedPatternMatch> MatchGeometricPatternEdgeBased(VisionImage image, VisionImage template, CurveOptions curveOptions, MatchGeometricPatternEdgeBasedOptions options, Roi roi)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            template.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            if (curveOptions == null)
            {
                throw new ArgumentNullException("curveOptions");
            }

            // The ROI is optional and is checked only when supplied.
            Roi.ThrowIfNonNullAndDisposed(roi);

            CVI_CurveOptions curveOptionsNative = new CVI_CurveOptions();
            curveOptionsNative.ConvertFromExternal(curveOptions);

            // this struct contains an IntPtr in it, so it needs to be disposed
            CVI_MatchGeometricPatternOptions optionsNative = new CVI_MatchGeometricPatternOptions();
            // Converted outside the try; if this conversion throws, the finally below is never
            // reached.
            optionsNative.ConvertFromExternal(options);

            // Same layout as the feature-based match: the try covers everything after
            // optionsNative is filled, so the finally disposes it on every path.
            try
            {
                CVI_MatchGeometricPatternAdvancedOptions3 advancedOptions3 = new CVI_MatchGeometricPatternAdvancedOptions3();
                advancedOptions3.ConvertFromExternal(options.Advanced);

                IntPtr extraInfo;
                // This edge-based path pairs the third native variant with its own advanced
                // options struct and CVI_GeometricPatternMatch3. The feature-based path uses the
                // "2" set; the two sets are not interchangeable.
                IntPtr returnPtr = VisionDll.imaqMatchGeometricPattern3(image._image, template._image, ref curveOptionsNative, ref optionsNative, ref advancedOptions3, Roi.GetIntPtr(roi), out extraInfo);
                Utilities.ThrowError(returnPtr);
                Collection<GeometricEdgeBasedPatternMatch> report = Utilities.ConvertIntPtrToCollection<GeometricEdgeBasedPatternMatch, CVI_GeometricPatternMatch3>(returnPtr, extraInfo, true);
                return report;
            }
            finally
            {
                optionsNative.Dispose();
            }
        }

        #endregion // MatchGeometricPattern

        #endregion // GeometricPatternMatching

        #region TextureClassification

        #region ExtractTextureFeatures

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <returns>Returns a Texture Feature Report containing all relative features</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        /// <!-- this method overload includes all default parameters -->
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage)
        {
            // The defaults are a new, empty Roi, default window, wavelet and co-occurrence
            // options, no wavelet bands, and the window enabled.
            return ExtractTextureFeatures(sourceImage, new Roi(), new WindowOptions(), new WaveletOptions(), new Collection<Int32>(), new CooccurrenceOptions(), true);
        }

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <param name="roi">The ROI for  Texture Feature Extraction</param>
        /// <returns>Returns a Texture Feature Report containing all relative features</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        /// <!-- this method overload includes all default parameters -->
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage, Roi roi)
        {
            return ExtractTextureFeatures(sourceImage, roi, new WindowOptions(), new WaveletOptions(), new Collection<Int32>(), new CooccurrenceOptions(), true);
        }

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <param name="roi">The ROI for Texture Feature Extraction</param>
        /// <param name="windowOptions">Window Option of Texture Feature Extraction</param>
        /// <returns>Returns a Texture Feature Report containing all relative features</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage, Roi roi, WindowOptions windowOptions)
        {
            return ExtractTextureFeatures(sourceImage, roi, windowOptions, new WaveletOptions(), new Collection<Int32>(), new CooccurrenceOptions(), true);
        }

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <param name="roi">The ROI for Texture Feature Extraction</param>
        /// <param name="windowOptions">Window Option of Texture Feature Extraction</param>
        /// <param name="waveletOptions">Wavelet Option of Texture Feature Extraction</param>
        /// <returns>Returns a Texture Feature Report containing all relative features</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage, Roi roi, WindowOptions windowOptions, WaveletOptions waveletOptions)
        {
            return ExtractTextureFeatures(sourceImage, roi, windowOptions, waveletOptions, new Collection<Int32>(), new CooccurrenceOptions(), true);
        }

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <param name="roi">The ROI for Texture Feature Extraction</param>
        /// <param name="windowOptions">Window Option of Texture Feature Extraction</param>
        /// <param name="waveletOptions">Wavelet Option of Texture Feature Extraction</param>
        /// <param name="waveletBands">Wavelet Band of Texture Feature Extraction</param>
        /// <returns>Returns a Texture Feature Report containing all relative features</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The waveletBands parameter is null.
        /// </para>
        /// </exception>
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage, Roi roi, WindowOptions windowOptions, WaveletOptions waveletOptions, Collection<Int32> waveletBands)
        {
            return ExtractTextureFeatures(sourceImage, roi, windowOptions, waveletOptions, waveletBands, new CooccurrenceOptions(), true);
        }

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <param name="roi">The ROI for Texture Feature Extraction</param>
        /// <param name="windowOptions">Window Option of Texture Feature Extraction</param>
        /// <param name="waveletOptions">Wavelet Option of Texture Feature Extraction</param>
        /// <param name="waveletBands">Wavelet Band of Texture Feature Extraction</param>
        /// <param name="cooccurrenceOptions">Co-occurrence Option of Texture Feature Extraction</param>
        /// <returns>Returns a Texture Feature Report containing all relative features</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The waveletBands parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The cooccurrenceOptions parameter is null.
        /// </para>
        /// </para>
        /// </exception>
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage, Roi roi, WindowOptions windowOptions, WaveletOptions waveletOptions, Collection<Int32> waveletBands, CooccurrenceOptions cooccurrenceOptions)
        {
            return ExtractTextureFeatures(sourceImage, roi, windowOptions, waveletOptions, waveletBands, cooccurrenceOptions, true);
        }

        /// <summary>
        /// Extracts various texture features from an image based on the spatial co-occurrence and wavelet techniques.
        /// </summary>
        /// <param name="sourceImage">The source (grayscale) image to extract features from.</param>
        /// <param name="roi">The ROI for Texture Feature Extraction.</param>
        /// <param name="windowOptions">Window Option of Texture Feature Extraction.</param>
        /// <param name="waveletOptions">Wavelet Option of Texture Feature Extraction.</param>
        /// <param name="waveletBands">Wavelet Band of Texture Feature Extraction.</param>
        /// <param name="cooccurrenceOptions">Co-occurrence Option of Texture Feature Extraction.</param>
        /// <param name="useWindow">If the Window Option of Texture Feature Extraction. true is enable window option,false is disable window option</param>
        /// <returns>Returns a Texture Feature Report containing all relative features.</returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The windowOptions parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The waveletOptions parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The waveletBands parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The cooccurrenceOptions parameter is null.
        /// </para>
        /// </para>
        /// </para>
        /// </para>
        /// </exception>
        public static TextureFeaturesReport ExtractTextureFeatures(VisionImage sourceImage, Roi roi, WindowOptions windowOptions, WaveletOptions waveletOptions, Collection<Int32> waveletBands, CooccurrenceOptions cooccurrenceOptions, Boolean useWindow)
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException("sourceImage");
            }

            sourceImage.ThrowIfDisposed();

            // The ROI may be null; only a supplied ROI is checked for disposal.
            Roi.ThrowIfNonNullAndDisposed(roi);

            if (windowOptions == null)
            {
                throw new ArgumentNullException("windowOptions");
            }

            if (waveletOptions == null)
            {
                throw new ArgumentNullException("waveletOptions");
            }

            if (waveletBands == null)
            {
                throw new ArgumentNullException("waveletBands");
            }

            if (cooccurrenceOptions == null)
            {
                throw new ArgumentNullException("cooccurrenceOptions");
            }

            CVI_WindowOptions windowOptionsStruct = new CVI_WindowOptions();
            windowOptionsStruct.ConvertFromExternal(windowOptions);

            CVI_WaveletOptions waveletOptionsStruct = new CVI_WaveletOptions();
            waveletOptionsStruct.ConvertFromExternal(waveletOptions);

            CVI_CooccurrenceOptions cooccurrenceOptionsStruct = new CVI_CooccurrenceOptions();
            cooccurrenceOptionsStruct.ConvertFromExternal(cooccurrenceOptions);
            
            // The native function takes this flag as a char holding 0 or 1 rather than as a bool.
            char useWindowStruct = (char)(useWindow ? 1 : 0);

            // The bands are copied into a plain int array, and waveletBandsCount ends up equal to
            // the number copied. For example, bands {2, 5} give the array [2, 5] and a count of 2.
            int[] waveletBandsStruct = new int[waveletBands.Count];
            int waveletBandsCount = 0;
            // An empty collection skips the copy, leaving a zero-length array and a count of 0.
            if (waveletBands.Count != 0)
            {
                foreach (Int32 elementBand in waveletBands)
                {
                    waveletBandsStruct.SetValue(elementBand, waveletBandsCount++);
                }
            }
            
            // The array is still converted when it is empty, and the native side is also told the
            // count of 0.
            IntPtr waveletBandsPointer = Utilities.ConvertArrayToIntPtr(waveletBandsStruct);

            IntPtr returnPtr = VisionDll.imaqExtractTextureFeatures(sourceImage._image, Roi.GetIntPtr(roi),
                                                                    ref windowOptionsStruct,
                                                                    ref waveletOptionsStruct,
                                                                    waveletBandsPointer,
                                                                    waveletBandsCount,
                                                                    ref cooccurrenceOptionsStruct,
                                                                    useWindowStruct);
            Utilities.ThrowError(returnPtr);
            // The report is built only after ThrowError has accepted returnPtr.
            return Utilities.ConvertIntPtrToStructure<TextureFeaturesReport, CVI_TextureFeaturesReport>(returnPtr, true);
        }

        #endregion

        #region ExtractWaveletBands

        /// <summary>
        /// Decomposes the input image into various frequency regions.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image on which the wavelet transform is applied.
        /// </param>
        /// <returns>
        /// Returns a new image array containing images of the various frequency bands specified by the user.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        /// <!-- this method overload includes all default parameters -->
        public static WaveletBandsReport ExtractWaveletBands(VisionImage sourceImage)
        {
            // The defaults are wavelet options and an empty band list.
            return ExtractWaveletBands(sourceImage, new WaveletOptions(), new Collection<Int32>());
        }

        /// <summary>
        /// Decomposes the input image into various frequency regions.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image on which the wavelet transform is applied.
        /// </param>
        /// <param name="waveletOptions">
        /// Specifies all the available parameters for the wavelet transform.
        /// </param>
        /// <returns>
        /// Returns a new image array containing images of the various frequency bands specified by the user.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The waveletOptions parameter is null.
        /// </para>
        /// </exception>
        /// <!-- this method overload includes all default parameters -->
        public static WaveletBandsReport ExtractWaveletBands(VisionImage sourceImage, WaveletOptions waveletOptions)
        {
            return ExtractWaveletBands(sourceImage, waveletOptions, new Collection<Int32>());
        }

        /// <summary>
        /// Decomposes the input image into various frequency regions.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image on which the wavelet transform is applied.
        /// </param>
        /// <param name="waveletOptions">
        /// Specifies all the available parameters for the wavelet transform.
        /// </param>
        /// <param name="waveletBands">
        /// Specifies the bands to be extracted from the wavelet transform.
        /// </param>
        /// <returns>
        /// Returns a new image array containing images of the various frequency bands specified by the user.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The waveletOptions parameter is null.
        /// </para>
        /// </exception>
        public static WaveletBandsReport ExtractWaveletBands(VisionImage sourceImage, WaveletOptions waveletOptions, Collection<Int32> waveletBands)
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException("sourceImage");
            }

            sourceImage.ThrowIfDisposed();

            if (waveletOptions == null)
            {
                throw new ArgumentNullException("waveletOptions");
            }

            // The copy works the same way as in ExtractTextureFeatures: the band collection is
            // flattened to an int array and the counter becomes the band count.
            int[] waveletBandsStruct = new int[waveletBands.Count];
            int waveletBandsCount = 0;
            if (waveletBands.Count != 0)
            {
                foreach (Int32 elementBand in waveletBands)
                {
                    waveletBandsStruct.SetValue(elementBand, waveletBandsCount++);
                }
            }
           
            IntPtr waveletBandsPointer = Utilities.ConvertArrayToIntPtr(waveletBandsStruct);

            CVI_WaveletOptions waveletOptionsStruct = new CVI_WaveletOptions();
            waveletOptionsStruct.ConvertFromExternal(waveletOptions);

            IntPtr returnPtr = VisionDll.imaqExtractWaveletBands(sourceImage._image,
                                                                 ref waveletOptionsStruct,
                                                                 waveletBandsPointer,
                                                                 waveletBandsCount);
            Utilities.ThrowError(returnPtr);
            // The report is built only after ThrowError has accepted returnPtr.
            return Utilities.ConvertIntPtrToStructure<WaveletBandsReport, CVI_WaveletBandsReport>(returnPtr, true);
        }

        #endregion

        #region CooccurrenceMatrixAnalysis

        /// <summary>
        /// Performs the co-occurrence matrix analysis to the original image.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image.
        /// </param>
        /// <param name="levelPixel">
        /// Specifies the number of cells in the co-occurrence matrix.
        /// </param>
        /// <returns>
        /// Returns a Coocurrence Matrix Report object containing information about the co-occurrence matrix and all texture information.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        public static CooccurrenceMatrixReport CooccurrenceMatrixAnalysis(VisionImage sourceImage, int levelPixel)
        {
            // The defaults are an empty Roi, a default displacement vector and an empty feature
            // list.
            return CooccurrenceMatrixAnalysis(sourceImage, levelPixel, new Roi(), new DisplacementVector(), new Collection<CooccurrenceFeature>());
        }

        /// <summary>
        /// Performs the co-occurrence matrix analysis to the original image.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image.
        /// </param>
        /// <param name="levelPixel">
        /// Specifies the number of cells in the co-occurrence matrix.
        /// </param>
        /// <param name="roi">
        /// Specifies the ROI within which to perform co-occurrence matrix analysis.
        /// </param>
        /// <returns>
        /// Returns a Coocurrence Matrix Report object containing information about the co-occurrence matrix and all texture information.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// </exception>
        public static CooccurrenceMatrixReport CooccurrenceMatrixAnalysis(VisionImage sourceImage, int levelPixel, Roi roi)
        {
            return CooccurrenceMatrixAnalysis(sourceImage, levelPixel, roi, new DisplacementVector(), new Collection<CooccurrenceFeature>());
        }

        /// <summary>
        /// Performs the co-occurrence matrix analysis to the original image.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image.
        /// </param>
        /// <param name="levelPixel">
        /// Specifies the number of cells in the co-occurrence matrix.
        /// </param>
        /// <param name="roi">
        /// Specifies the ROI within which to perform co-occurrence matrix analysis.
        /// </param>
        /// <param name="displacementVector">
        /// Specifies the distance and direction between two pixels.
        /// </param>
        /// <returns>
        /// Returns a Coocurrence Matrix Report object containing information about the co-occurrence matrix and all texture information.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The displacementVector parameter is null.
        /// </para>
        /// </exception>
        public static CooccurrenceMatrixReport CooccurrenceMatrixAnalysis(VisionImage sourceImage, int levelPixel, Roi roi, DisplacementVector displacementVector)
        {
            return CooccurrenceMatrixAnalysis(sourceImage, levelPixel, roi, displacementVector, new Collection<CooccurrenceFeature>());
        }

        /// <summary>
        /// Performs the co-occurrence matrix analysis to the original image.
        /// </summary>
        /// <param name="sourceImage">
        /// The source image.
        /// </param>
        /// <param name="levelPixel">
        /// Specifies the number of cells in the co-occurrence matrix.
        /// </param>
        /// <param name="roi">
        /// Specifies the ROI within which to perform co-occurrence matrix analysis.
        /// </param>
        /// <param name="displacementVector">
        /// Specifies the distance and direction between two pixels.
        /// </param>
        /// <param name="featureOption">
        /// Allows you to specify the parameters you want to calculate
        /// </param>
        /// <returns>
        /// Returns a Coocurrence Matrix Report object containing information about the co-occurrence matrix and all texture information.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The sourceImage parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The displacementVector parameter is null.
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The featureOption parameter contains more than 7 CooccurrenceFeature elements.
        /// </exception>
        public static unsafe CooccurrenceMatrixReport CooccurrenceMatrixAnalysis(VisionImage sourceImage, int levelPixel, Roi roi, DisplacementVector displacementVector, Collection<CooccurrenceFeature> featureOption)
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException("sourceImage");
            }

            sourceImage.ThrowIfDisposed();

            if (displacementVector == null)
            {
                throw new ArgumentNullException("displacementVector");
            }

            // At most 7 features may be requested; more raises ArgumentOutOfRangeException before
            // any native work.
            if (featureOption.Count > 7)
            {
                throw new ArgumentOutOfRangeException("featureOption");
            }

            IntPtr properties = IntPtr.Zero;
            int count = 0;
            // Each feature enum is stored as its int value, in collection order. For example,
            // three features give a three-element array and count = 3.
            int[] propertiesInput = new int[featureOption.Count];
            foreach (CooccurrenceFeature feature in featureOption)
            {
                propertiesInput.SetValue((int)feature, count++);
            }
            properties = Utilities.ConvertArrayToIntPtr(propertiesInput);
            CVI_DisplacementVector strDisplacementVector = new CVI_DisplacementVector();
            strDisplacementVector.ConvertFromExternal(displacementVector);
            // matrix, featuresPointer and the row and column counts start at zero and are filled
            // by the native call through ref.
            IntPtr matrix = IntPtr.Zero;
            IntPtr featuresPointer = IntPtr.Zero;
            Int32 featurerow = 0;
            Int32 matrixRows = 0, matrixColumns = 0;
            Utilities.ThrowError(
                VisionDll.imaqCooccurrenceMatrix(sourceImage._image, Roi.GetIntPtr(roi), levelPixel,
                                                 ref strDisplacementVector, properties, count, ref matrix,
                                                 ref matrixRows, ref matrixColumns,
                                                 ref featuresPointer, ref featurerow)
                );
            // The matrix is read as matrixRows by matrixColumns doubles. For example, 8 rows by 8
            // columns gives a 64-element double[8, 8].
            double[,] matrixArray = Utilities.ConvertIntPtrIndirectTo2DArrayDouble(matrix, matrixRows, matrixColumns,
                                                                                   true);
            // featurerow from the native call gives the number of feature values to read.
            double[] featuresArray = Utilities.ConvertIntPtrTo1DStructureArray<double>(featuresPointer, featurerow,
                                                                                       true);
            // The report pairs the full matrix with the feature values in the order the native
            // call returned them.
            CooccurrenceMatrixReport report = new CooccurrenceMatrixReport(matrixArray, featuresArray);
            return report;
        }

        #endregion

        #endregion

        #region CircularEdgeDetection

        /// <summary>
        /// Finds the center, radius, and calibration points (if specified) of a circular edge. 
        /// </summary>
        /// <param name="image">The image to find the circular edge on.</param>
        /// <param name="roi">The ROI that defines the area of the circular edge.</param>
        /// <returns>A FindCircularEdgeReport object, which contains information about the circular edge you have found.</returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The roi parameter is null.
        /// </para>
        /// </exception>
        /// <exception cref="InvalidImageException">The image is an invalid image type.</exception>
        /// <exception cref="VisionException">A Vision Development Module error occurred.</exception>
        public static FindCircularEdgeReport FindCircularEdge(VisionImage image, Roi roi)
        {
            // The defaults are find and fit options plus an empty CoordinateTransform.
            return FindCircularEdge(image, roi, new FindCircularEdgeOptions(), new CircularEdgeFitOptions(), new CoordinateTransform());
        }
        
        /// <summary>
        /// Finds the center, radius, and calibration points (if specified) of a circular edge. 
        /// </summary>
        /// <param name="image">The image to find the circular edge on.</param>
        /// <param name="roi">The ROI that defines the area of the circular edge.</param>
        /// <param name="findCircularEdgeOptions">Options that control the edge detection for the find circular edges function, such as direction and the number of search lines.</param>
        /// <returns>A FindCircularEdgeReport object, which contains information about the circular edge you have found.</returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The roi parameter is null.
        /// </para>
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The findCircularEdgeOptions parameter is null.
        /// </para>
        /// </exception>
        /// <exception cref="InvalidImageException">The image is an invalid image type.</exception>
        /// <exception cref="VisionException">A Vision Development Module error occurred.</exception>
        public static FindCircularEdgeReport FindCircularEdge(VisionImage image, Roi roi, FindCircularEdgeOptions findCircularEdgeOptions)
        {
            return FindCircularEdge(image, roi, findCircularEdgeOptions, new CircularEdgeFitOptions(), new CoordinateTransform());
        }

        /// <summary>
        /// Finds the center, radius, and calibration points (if specified) of a circular edge. 
        /// </summary>
        /// <param name="image">The image to find the circular edge on.</param>
        /// <param name="roi">The ROI that defines the area of the circular edge.</param>
        /// <param name="findCircularEdgeOptions">Options that control the edge detection for the find circular edges function, such as direction and the number of search lines.</param>
        /// <param name="circularEdgeFitOptions">Input/output structure that defines the required and found attributes of the found circular edge, including radius and center position.</param>
        /// <returns>A FindCircularEdgeReport object, which contains information about the circular edge you have found.</returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The roi parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The findCircularEdgeOptions parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The circularEdgeFitOptions parameter is null.
        /// </para>
        /// </para>
        /// </para>
        /// </exception>
        /// <exception cref="InvalidImageException">The image is an invalid image type.</exception>
        /// <exception cref="VisionException">A Vision Development Module error occurred.</exception>
        public static FindCircularEdgeReport FindCircularEdge(VisionImage image, Roi roi, FindCircularEdgeOptions findCircularEdgeOptions, CircularEdgeFitOptions circularEdgeFitOptions)
        {
            return FindCircularEdge(image, roi, findCircularEdgeOptions, circularEdgeFitOptions, new CoordinateTransform());
        }

        /// <summary>
        /// Finds the center, radius, and calibration points (if specified) of a circular edge. 
        /// </summary>
        /// <param name="image">The image to find the circular edge on.</param>
        /// <param name="roi">The ROI that defines the area of the circular edge.</param>
        /// <param name="findCircularEdgeOptions">Options that control the edge detection for the find circular edges function, such as direction and the number of search lines.</param>
        /// <param name="circularEdgeFitOptions">Input/output structure that defines the required and found attributes of the found circular edge, including radius and center position.</param>
        /// <param name="transform">A CoordinateTransform object that contains the transform between calibration grids.</param>
        /// <returns>A FindCircularEdgeReport object, which contains information about the circular edge you have found.</returns>
        /// <exception cref="ArgumentNullException">
        /// The image parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The roi parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The findCircularEdgeOptions parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The circularEdgeFitOptions parameter is null.
        /// <para>
        ///  - or -
        /// </para>
        /// <para>
        /// The transform parameter is null.
        /// </para>
        /// </para>
        /// </para>
        /// </para>
        /// </para>
        /// </exception>
        /// <exception cref="InvalidImageException">The image is an invalid image type.</exception>
        /// <exception cref="VisionException">A Vision Development Module error occurred.</exception>
        public static FindCircularEdgeReport FindCircularEdge(VisionImage image, Roi roi, FindCircularEdgeOptions findCircularEdgeOptions, CircularEdgeFitOptions circularEdgeFitOptions, CoordinateTransform transform)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (roi == null)
            {
                throw new ArgumentNullException("roi");
            }

            roi.ThrowIfDisposed();

            if (findCircularEdgeOptions == null)
            {
                throw new ArgumentNullException("findCircularEdgeOptions");
            }

            // The nested edge options get their own check because the null check on the outer
            // options does not cover them. The exception names the dotted path so the caller can
            // tell which one is missing.
            if (findCircularEdgeOptions.EdgeOptions == null)
            {
                throw new ArgumentNullException("findCircularEdgeOptions.EdgeOptions");
            }

            if (circularEdgeFitOptions == null)
            {
                throw new ArgumentNullException("circularEdgeFitOptions");
            }

            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            // Each options object is converted to its native struct before the call, and all of
            // them are passed by ref.
            CVI_FindCircularEdgeOptions circularEdgeOptionsNative = new CVI_FindCircularEdgeOptions();
            circularEdgeOptionsNative.ConvertFromExternal(findCircularEdgeOptions);
            
            // As in TransformRoi, the transform is split into its reference and measurement
            // systems, each converted separately.
            CVI_CoordinateSystem referenceStruct = new CVI_CoordinateSystem();
            referenceStruct.ConvertFromExternal(transform.ReferenceSystem);

            CVI_CoordinateSystem measurementStruct = new CVI_CoordinateSystem();
            measurementStruct.ConvertFromExternal(transform.MeasurementSystem);

            CVI_CircularEdgeFitOptions circularEdgeFitOptionsNative = new CVI_CircularEdgeFitOptions();
            circularEdgeFitOptionsNative.ConvertFromExternal(circularEdgeFitOptions);

            // roi._roi is passed directly, so the non-null check on roi above is required.
            IntPtr returnPtr = VisionDll.imaqFindCircularEdge2(image._image, roi._roi, ref referenceStruct, ref measurementStruct, ref circularEdgeOptionsNative, ref circularEdgeFitOptionsNative);
            Utilities.ThrowError(returnPtr);
            // This conversion uses the single-type form and then calls ConvertToExternal on the
            // native struct, unlike the two-type form used by the other reports.
            return Utilities.ConvertIntPtrToStructure<CVI_FindCircularEdgeReport>(returnPtr, true).ConvertToExternal();
        }
        #endregion
    }       
}
