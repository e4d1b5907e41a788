using System.Collections.ObjectModel;

using NationalInstruments.Vision.Internal;
using NationalInstruments.Vision.Analysis.Internal;


namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// An instance of this class describes a set of tools that allow you to analyze a VisionImage. These tools will allow you to perform tasks 
	/// like finding a contour, measuring the intensity, or matching a specific image pattern within the specified image.
	/// </summary>	
	public static partial class Algorithms
	{
		/// <overloads>
		/// Finds an edge in an annulus. Points corresponding to subpixel boundaries 
		/// between valid pixels and invalid pixels are called edges.
		/// </overloads>
		/// <summary>
		/// Finds an edge in an annulus. Points corresponding to subpixel boundaries 
		/// between valid pixels and invalid pixels are called edges.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <returns>The points found, pixels outside of the line profile, and the equation parameters and error measures of the fitted edge.</returns>
		public static FindConcentricEdgeReport FindConcentricEdge(VisionImage image, Roi roi)
		{
			// Each shorter overload fills in new default option objects and forwards to the full
			// overload, where all validation happens.
			return FindConcentricEdge(image, roi, new FindConcentricEdgeOptions(), new ConcentricEdgeFitOptions(), new CoordinateTransform());
		}

		/// <summary>
		/// Finds an edge in an annulus. Points corresponding to subpixel boundaries 
		/// between valid pixels and invalid pixels are called edges.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="findConcentricEdgeOptions">Parameters that determine the behavior of the algorithm.</param>
		/// <returns>The points found, pixels outside of the line profile, and the equation parameters and error measures of the fitted edge.</returns>
		public static FindConcentricEdgeReport FindConcentricEdge(VisionImage image, Roi roi, FindConcentricEdgeOptions findConcentricEdgeOptions)
		{
			return FindConcentricEdge(image, roi, findConcentricEdgeOptions, new ConcentricEdgeFitOptions(), new CoordinateTransform());
		}

		/// <summary>
		/// Finds an edge in an annulus. Points corresponding to subpixel boundaries 
		/// between valid pixels and invalid pixels are called edges.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="findConcentricEdgeOptions">Parameters that determine the behavior of the algorithm.</param>
		/// <param name="concentricEdgeFitOptions">Parameters used to fit circles into the edges that are detected.</param>
		/// <returns>The points found, pixels outside of the line profile, and the equation parameters and error measures of the fitted edge.</returns>
		public static FindConcentricEdgeReport FindConcentricEdge(VisionImage image, Roi roi, FindConcentricEdgeOptions findConcentricEdgeOptions,
		                                                          ConcentricEdgeFitOptions concentricEdgeFitOptions)
		{
			return FindConcentricEdge(image, roi, findConcentricEdgeOptions, concentricEdgeFitOptions, new CoordinateTransform());
		}

		/// <summary>
		/// Finds an edge in an annulus. Points corresponding to subpixel boundaries 
		/// between valid pixels and invalid pixels are called edges.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="findConcentricEdgeOptions">Parameters that determine the behavior of the algorithm.</param>
		/// <param name="concentricEdgeFitOptions">Parameters used to fit circles into the edges that are detected.</param>
		/// <param name="transform">The structure that defines the reference system and the measurement system.</param>
		/// <returns>The points found, pixels outside of the line profile, and the equation parameters and error measures of the fitted edge.</returns>
		public static FindConcentricEdgeReport FindConcentricEdge(VisionImage image, Roi roi, FindConcentricEdgeOptions findConcentricEdgeOptions,
		                                                          ConcentricEdgeFitOptions concentricEdgeFitOptions, CoordinateTransform transform)
		{
			// Each image and ROI is checked first for null and then for disposal, before anything
			// is converted or passed to the native call.
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (roi == null)
			{
				throw new System.ArgumentNullException("roi");
			}

			roi.ThrowIfDisposed();

			if (findConcentricEdgeOptions == null)
			{
				throw new System.ArgumentNullException("findConcentricEdgeOptions");
			}

			// The nested EdgeOptions must also be set. A null value here is rejected in the same
			// way as a null options object.
			if (findConcentricEdgeOptions.EdgeOptions == null)
			{
				throw new System.ArgumentNullException("findConcentricEdgeOptions");
			}

			if (concentricEdgeFitOptions == null)
			{
				throw new System.ArgumentNullException("concentricEdgeFitOptions");
			}

			if (transform == null)
			{
				throw new System.ArgumentNullException("transform");
			}

			// Every managed options object is converted to its native struct before the call.
			// These structs are passed by ref.
			CVI_FindConcentricEdgeOptions cvi_findConcentricEdgeOptions = new CVI_FindConcentricEdgeOptions();
			cvi_findConcentricEdgeOptions.ConvertFromExternal(findConcentricEdgeOptions);

			// The reference and measurement systems are converted one at a time from the
			// transform. The default overloads pass a new CoordinateTransform.
			CVI_CoordinateSystem referenceSystem = new CVI_CoordinateSystem();
			referenceSystem.ConvertFromExternal(transform.ReferenceSystem);

			CVI_CoordinateSystem measurementSystem = new CVI_CoordinateSystem();
			measurementSystem.ConvertFromExternal(transform.MeasurementSystem);

			CVI_ConcentricEdgeFitOptions cvi_concentricEdgeFitOptions = new CVI_ConcentricEdgeFitOptions();
			cvi_concentricEdgeFitOptions.ConvertFromExternal(concentricEdgeFitOptions);

			System.IntPtr reportPtr = VisionDll.imaqFindConcentricEdge2(image._image, roi._roi, ref referenceSystem,
			                                                         ref measurementSystem, ref cvi_findConcentricEdgeOptions, ref cvi_concentricEdgeFitOptions);
			// ThrowError runs on the returned pointer before any conversion, so a failed native
			// call raises an exception and no report is built.
			Utilities.ThrowError(reportPtr);

			// The native report is converted to the public report type only after the error check
			// above has passed.
			return Utilities.ConvertIntPtrToStructure<CVI_FindConcentricEdgeReport>(reportPtr, true).ConvertToExternal();
		}

		/// <overloads>
		/// Follows a contour of a given color in a specified direction from a specified start point. A contour is a transition boundary
		/// between two different pixel values. The function detects contours with a pixel-level accuracy.
		/// </overloads>
		/// <summary>
		/// Follows a contour of a given color in a specified direction from a specified start point. A contour is a transition boundary
		/// between two different pixel values. The function detects contours with a pixel-level accuracy.
		/// </summary>
		/// <remarks>
		/// Connectivity 8 for RGB images is not supported.
		/// </remarks>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="direction">Direction for extracting the contour.</param>
		/// <returns>A report containing the reason the contour terminated and diagnostic information.</returns>
		public static ExtractContourReport ExtractContour(VisionImage image, Roi roi, ExtractContourDirection direction)
		{
			// The defaults are an empty constraint collection, the Closest selection policy, and
			// no contour destination image.
			return ExtractContour(image, roi, direction, new CurveParameters(),
			                      new Collection<ConnectionConstraint>(), ExtractContourSelection.Closest, null);
		}

		/// <summary>
		/// Follows a contour of a given color in a specified direction from a specified start point. A contour is a transition boundary
		/// between two different pixel values. The function detects contours with a pixel-level accuracy.
		/// </summary>
		/// <remarks>
		/// Connectivity 8 for RGB images is not supported.
		/// </remarks>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="direction">Direction for extracting the contour.</param>
		/// <param name="curveParameters">Parameters of the algorithm.</param>
		/// <returns>A report containing the reason the contour terminated and diagnostic information.</returns>
		public static ExtractContourReport ExtractContour(VisionImage image, Roi roi, ExtractContourDirection direction,
		                                                  CurveParameters curveParameters)
		{
			return ExtractContour(image, roi, direction, curveParameters,
			                      new Collection<ConnectionConstraint>(), ExtractContourSelection.Closest, null);
		}

		/// <summary>
		/// Follows a contour of a given color in a specified direction from a specified start point. A contour is a transition boundary
		/// between two different pixel values. The function detects contours with a pixel-level accuracy.
		/// </summary>
		/// <remarks>
		/// Connectivity 8 for RGB images is not supported.
		/// </remarks>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="direction">Direction for extracting the contour.</param>
		/// <param name="curveParameters">Parameters of the algorithm.</param>
		/// <param name="connectionConstraints">Constraints specifying the allowed connections between two line fragments.</param>
		/// <returns>A report containing the reason the contour terminated and diagnostic information.</returns>
		public static ExtractContourReport ExtractContour(VisionImage image, Roi roi, ExtractContourDirection direction,
		                                                  CurveParameters curveParameters, Collection<ConnectionConstraint> connectionConstraints)
		{
			return ExtractContour(image, roi, direction, curveParameters, connectionConstraints,
			                      ExtractContourSelection.Closest, null);
		}

		/// <summary>
		/// Follows a contour of a given color in a specified direction from a specified start point. A contour is a transition boundary
		/// between two different pixel values. The function detects contours with a pixel-level accuracy.
		/// </summary>
		/// <remarks>
		/// Connectivity 8 for RGB images is not supported.
		/// </remarks>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="direction">Direction for extracting the contour.</param>
		/// <param name="curveParameters">Parameters of the algorithm.</param>
		/// <param name="connectionConstraints">Constraints specifying the allowed connections between two line fragments.</param>
		/// <param name="selection">Contour selection policy, currently selects the closest or largest contour.</param>
		/// <returns>A report containing the reason the contour terminated and diagnostic information.</returns>
		public static ExtractContourReport ExtractContour(VisionImage image, Roi roi, ExtractContourDirection direction,
		                                                  CurveParameters curveParameters, Collection<ConnectionConstraint> connectionConstraints,
		                                                  ExtractContourSelection selection)
		{
			// No destination image is given. The null passes the checks because contourImage is
			// optional.
			return ExtractContour(image, roi, direction, curveParameters, connectionConstraints, selection, null);
		}

		/// <summary>
		/// Follows a contour of a given color in a specified direction from a specified start point. A contour is a transition boundary
		/// between two different pixel values. The function detects contours with a pixel-level accuracy.
		/// </summary>
		/// <remarks>
		/// Connectivity 8 for RGB images is not supported.
		/// </remarks>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The specified search area in the image.</param>
		/// <param name="direction">Direction for extracting the contour.</param>
		/// <param name="curveParameters">Parameters of the algorithm.</param>
		/// <param name="connectionConstraints">Constraints specifying the allowed connections between two line fragments.</param>
		/// <param name="selection">Contour selection policy, currently selects the closest or largest contour.</param>
		/// <param name="contourImage">The destination of the contour.</param>
		/// <returns>A report containing the reason the contour terminated and diagnostic information.</returns>
		public static ExtractContourReport ExtractContour(VisionImage image, Roi roi, ExtractContourDirection direction,
		                                                  CurveParameters curveParameters, Collection<ConnectionConstraint> connectionConstraints,
		                                                  ExtractContourSelection selection, VisionImage contourImage)
		{
			// The image is validated first. The optional contourImage follows, and then the
			// remaining arguments.
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();
			// A null contourImage is allowed. Only a non-null image that has already been disposed
			// is rejected.
			VisionImage.ThrowIfNonNullAndDisposed(contourImage);

			if (curveParameters == null)
			{
				throw new System.ArgumentNullException("curveParameters");
			}

			if (roi == null)
			{
				throw new System.ArgumentNullException("roi");
			}

			roi.ThrowIfDisposed();

			if (connectionConstraints == null)
			{
				throw new System.ArgumentNullException("connectionConstraints");
			}

			// The collection is converted to a native buffer, and its Count is passed to the
			// native call as a separate argument. An empty collection therefore passes a count of
			// 0.
			System.IntPtr connectionConstraintsPtr =
				Utilities.ConvertCollectionToIntPtr<ConnectionConstraint, CVI_ConnectionConstraint>(connectionConstraints);

			CVI_CurveParameters cvi_curveParameters = new CVI_CurveParameters();
			cvi_curveParameters.ConvertFromExternal(curveParameters);

			// contourImage may be null here, because it was checked only with
			// ThrowIfNonNullAndDisposed. VisionImage.GetIntPtr is used for it instead of _image
			// for that reason.
			System.IntPtr reportPtr = VisionDll.imaqExtractContour(image._image, Roi.GetIntPtr(roi),
			                                                    direction, ref cvi_curveParameters,
			                                                    connectionConstraintsPtr, connectionConstraints.Count,
			                                                    selection, VisionImage.GetIntPtr(contourImage));
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ExtractContourReport, CVI_ExtractContourReport>(reportPtr, true);
		}

		/// <summary>
		/// Returns a report containing information about the contours in the given contour image.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <returns>A report containing information about the contours found in the image.</returns>
		public static ContourInfoReport ContourInfo(VisionImage image)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			System.IntPtr reportPtr = VisionDll.imaqContourInfo(image._image);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ContourInfoReport, CVI_ContourInfoReport>(reportPtr, true);
		}

		/// <overloads>
		/// Performs an AND operation between a contour image and an image with a given color value.
		/// </overloads>
		/// <summary>
		/// Performs an AND operation between a contour image and an image with a given color value,
		/// which overlays the contour onto the supplied image.
		/// </summary>
		/// <param name="image">An input greyscale or color image.</param>
		public static void ContourOverlay(VisionImage image)
		{
			// set defaults that show points as red and equations as blue
			ContourOverlaySettings pointsSettings = new ContourOverlaySettings(false, new Rgb32Value(255, 0, 0), 1, true);
			ContourOverlaySettings equationSettings = new ContourOverlaySettings(false, new Rgb32Value(0, 0, 255), 1, true);

			// The same image is passed as both the target and the contour image, so the contour is
			// drawn onto the image it was taken from.
			ContourOverlay(image, image, pointsSettings, equationSettings);
		}

		/// <summary>
		/// Performs an AND operation between a contour image and an image with a given color value,
		/// which overlays the contour onto the supplied image.
		/// </summary>
		/// <param name="image">An input greyscale or color image.</param>
		/// <param name="contourImage">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		public static void ContourOverlay(VisionImage image, VisionImage contourImage)
		{
			// set defaults that show points as red and equations as blue
			ContourOverlaySettings pointsSettings = new ContourOverlaySettings(false, new Rgb32Value(255, 0, 0), 1, true);
			ContourOverlaySettings equationSettings = new ContourOverlaySettings(false, new Rgb32Value(0, 0, 255), 1, true);

			// Points are drawn in red and equations in blue, each with a width of 1, unless
			// settings are supplied.
			ContourOverlay(image, contourImage, pointsSettings, equationSettings);
		}

		/// <summary>
		/// Performs an AND operation between a contour image and an image with a given color value,
		/// which overlays the contour onto the supplied image.
		/// </summary>
		/// <param name="image">An input greyscale or color image.</param>
		/// <param name="contourImage">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pointsSettings">Defines the overlay settings for 2D points. Points are defined as a sequence of connected pixels on the subpixel level.</param>
		public static void ContourOverlay(VisionImage image, VisionImage contourImage, ContourOverlaySettings pointsSettings)
		{
			// set the default that shows equations as blue
			ContourOverlaySettings equationSettings = new ContourOverlaySettings(false, new Rgb32Value(0, 0, 255), 1, true);

			ContourOverlay(image, contourImage, pointsSettings, equationSettings);
		}

		/// <summary>
		/// Performs an AND operation between a contour image and an image with a given color value,
		/// which overlays the contour onto the supplied image.
		/// </summary>
		/// <param name="image">An input greyscale or color image.</param>
		/// <param name="contourImage">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pointsSettings">Defines the overlay settings for 2D points. Points are defined as a sequence of connected pixels on the subpixel level.</param>
		/// <param name="equationSettings">Defines the overlay settings for equations. Equations are operations on an input image.</param>
		public static void ContourOverlay(VisionImage image, VisionImage contourImage, ContourOverlaySettings pointsSettings, ContourOverlaySettings equationSettings)
		{
			// The overlay is given an empty group name when none is supplied.
			ContourOverlay(image, contourImage, pointsSettings, equationSettings, "");
		}

		/// <summary>
		/// Performs an AND operation between a contour image and an image with a given color value.
		/// </summary>
		/// <param name="image">An input greyscale or color image.</param>
		/// <param name="contourImage">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pointsSettings">Defines the overlay settings for 2D points. Points are defined as a sequence of connected pixels on the subpixel level.</param>
		/// <param name="equationSettings">Defines the overlay settings for equations. Equations are operations on an input image.</param>
		/// <param name="groupName">Sets the group name for the overlaied contour.</param>
		public static void ContourOverlay(VisionImage image, VisionImage contourImage, ContourOverlaySettings pointsSettings,
		                                  ContourOverlaySettings equationSettings, string groupName)
		{
			// All five arguments are required. groupName must be non-null, and the shorter
			// overloads supply an empty string for it.
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (contourImage == null)
			{
				throw new System.ArgumentNullException("contourImage");
			}

			contourImage.ThrowIfDisposed();
			VisionImage.ThrowIfNonNullAndDisposed(contourImage);

			if (pointsSettings == null)
			{
				throw new System.ArgumentNullException("pointsSettings");
			}

			if (equationSettings == null)
			{
				throw new System.ArgumentNullException("equationSettings");
			}

			if (groupName == null)
			{
				throw new System.ArgumentNullException("groupName");
			}

			CVI_ContourOverlaySettings cvi_pointsSettings = new CVI_ContourOverlaySettings();
			cvi_pointsSettings.ConvertFromExternal(pointsSettings);

			CVI_ContourOverlaySettings cvi_equationSettings = new CVI_ContourOverlaySettings();
			cvi_equationSettings.ConvertFromExternal(equationSettings);

			Utilities.ThrowError(VisionDll.imaqContourOverlay(image._image, VisionImage.GetIntPtr(contourImage), ref cvi_pointsSettings,
			                                                  ref cvi_equationSettings, groupName));
		}

		/// <overloads>
		/// Computes the curvature of a contour. The curvature is a complex function whose phase is the
		/// "signed" angle of the curvature and whose magnitude is the up-down curvature.
		/// </overloads>
		/// <summary>
		/// Computes the curvature of a contour. The curvature is a complex function whose phase is the
		/// "signed" angle of the curvature and whose magnitude is the up-down curvature.
		/// </summary>
		/// <param name="image">A contour image (examples: from <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see> or <see cref="VisionImage.GetRaw">GetRaw</see>).</param>
		/// <returns>The curvature of a contour.</returns>	
		public static ComputeCurvatureReport ContourComputeCurvature(VisionImage image)
		{
			// The default kernel is 5. ContourClassifyCurvature requires the same kernel that was
			// used here, and its default overload also uses 5, so the two default overloads agree.
			const uint kernel = 5;
			return ContourComputeCurvature(image, kernel);
		}

		/// <summary>
		/// Computes the curvature of a contour. The curvature is a complex function whose phase is the
		/// "signed" angle of the curvature and whose magnitude is the up-down curvature.
		/// </summary>
		/// <param name="image">A contour image (examples: from <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see> or <see cref="VisionImage.GetRaw">GetRaw</see>).</param>
		/// <param name="kernel">Size of the Gaussian kernel used to smooth the Cartesian representations of the contour.</param>
		/// <returns>The curvature of a contour.</returns>
		public static ComputeCurvatureReport ContourComputeCurvature(VisionImage image, uint kernel)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			// kernel is passed through unchanged. Any invalid size surfaces as an error from the
			// native call.
			System.IntPtr reportPtr = VisionDll.imaqContourComputeCurvature(image._image, kernel);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ComputeCurvatureReport, CVI_ComputeCurvatureReport>(reportPtr, true);
		}

		/// <overloads>
		/// Classifies the curvature of a contour in a classification map based on user-defined ranges.<br/><br/>The classification length is
		/// given by the length of the classification map. The x-axis value of the classification map is the relative
		/// arc length of the contour, and the y-axis value of the classification map is the normalized curvature value.
		/// The classification map lies within a unit square, the size of which is the product of the contour image
		/// width and the contour image height.<br/><br/>The image you specify as the contourImage parameter is the original
		/// image you supply to the <see cref="ContourComputeCurvature(VisionImage)"/> method.
		/// </overloads>
		/// <summary>
		/// Classifies the curvature of a contour in a classification map based on user-defined ranges.<br/><br/>The classification
		/// is given by the length of the classification map. The x-axis value of the classification map is the relative
		/// arc length of the contour, and the y-axis value of the classification map is the normalized curvature value.
		/// The classification map lies within a unit square, the size of which is the product of the contour image
		/// width and the contour image height.<br/><br/>The image you specify as the contourImage parameter is the original
		/// image you supply to the <see cref="ContourComputeCurvature(VisionImage)"/> method.
		/// </summary>
		/// <param name="contourImage">The image upon which to base the classification.</param>
		/// <param name="curvatureClasses">A collection of ranges on which the set of curves may be classified.</param>
		/// <returns>
		/// A report containing the classified curvature.<br/><b>Image</b> &#8212; The classified contour image.<br/><b>Length</b> &#8212; An array containing the number of pixels of each type in the classified image. 
		/// The length of this array is equal to the length of the CurveClasses array. For example, for a curvature map with pixel values less than 0, 
		/// between 0 and 100, and greater than 100, the length of this array is 3.
		/// </returns>
		public static ClassifyCurvatureReport ContourClassifyCurvature(VisionImage contourImage, Collection<RangeLabel> curvatureClasses)
		{
			// The kernel must match the one given to ContourComputeCurvature. This default of 5
			// equals that method's default.
			const uint kernel = 5;
			return ContourClassifyCurvature(contourImage, curvatureClasses, kernel);
		}

		/// <summary>
		/// Classifies the curvature of a contour in a classification map based on user-defined ranges.<br/><br/>The classification
		/// is given by the length of the classification map. The x-axis value of the classification map is the relative
		/// arc length of the contour, and the y-axis value of the classification map is the normalized curvature value.
		/// The classification map lies within a unit square, the size of which is the product of the contour image
		/// width and the contour image height.<br/><br/>The image you specify as the contourImage parameter as well as the value you specify for the
		/// kernel parameter must be identical to the image and kernel that you supplied to the <see cref="ContourComputeCurvature(VisionImage)"/> method.
		/// </summary>
		/// <param name="contourImage">The image upon which to base the classification.</param>
		/// <param name="curvatureClasses">A collection of ranges on which the set of curves may be classified.</param>
		/// <param name="kernel">Size of the Gaussian kernel that you supplied to the <see cref="ContourComputeCurvature(VisionImage,uint)"/> method.</param>
		/// <returns>
		/// A report containing the classified curvature.<br/><b>Image</b> &#8212; The classified contour image.<br/><b>Length</b> &#8212; An array containing the number of pixels of each type in the classified image. 
		/// The length of this array is equal to the length of the CurveClasses array. For example, for a curvature map with pixel values less than 0, 
		/// between 0 and 100, and greater than 100, the length of this array is 3.
		/// </returns>
		public static ClassifyCurvatureReport ContourClassifyCurvature(VisionImage contourImage, Collection<RangeLabel> curvatureClasses, uint kernel)
		{
			if (contourImage == null)
			{
				throw new System.ArgumentNullException("contourImage");
			}

			contourImage.ThrowIfDisposed();

			if (curvatureClasses == null)
			{
				throw new System.ArgumentNullException("curvatureClasses");
			}

			// The classes are passed as a native buffer plus curvatureClasses.Count. An empty
			// collection gives a count of 0.
			System.IntPtr curvatureClassesPtr = Utilities.ConvertCollectionToIntPtr<RangeLabel, CVI_RangeLabel>(curvatureClasses);

			System.IntPtr reportPtr = VisionDll.imaqContourClassifyCurvature(contourImage._image, kernel,
			                                                              curvatureClassesPtr, curvatureClasses.Count);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ClassifyCurvatureReport, CVI_ClassifyCurvatureReport>(reportPtr, true);
		}

		/// <overloads>
		/// Computes distances between the targetImage and the templateImage. The targetImage and the templateImage should be contour images in
		/// which distance has been computed. These may be images created with either <see cref="ContourComputeCurvature(VisionImage)" />, <see cref="VisionImage.GetRaw" />, <see cref="VisionImage.GetRaw" /> with
		/// superSampling or via <see cref="FindPatternAdvanced(VisionImage,VisionImage,RangeSettings,SetupMatchPatternData,FindPatternAdvancedOptions,CoordinateTransform)">FindPatternAdvanced</see> where currentCurveScore is enabled.
		/// </overloads>
		/// <summary>
		/// Computes distances between the targetImage and the templateImage. The targetImage and the templateImage should be contour images in
		/// which distance has been computed. These may be images created with either <see cref="ContourComputeCurvature(VisionImage)" />, <see cref="VisionImage.GetRaw" /> or
		/// <see cref="VisionImage.GetRaw" /> with superSampling.
		/// </summary>
		/// <param name="targetImage">Has no offsets. Used to build the distance map.</param>
		/// <param name="templateImage">Has offsets. Used to distort the distance map.</param>
		/// <returns>
		/// A report containing distance information.
		/// </returns>
		public static ComputeDistanceReport ContourComputeDistances(VisionImage targetImage, VisionImage templateImage)
		{
			// A smoothing kernel of 0 leaves smoothing disabled. A new SetupMatchPatternData
			// supplies the default match setup.
			return ContourComputeDistances(targetImage, templateImage, 0, new SetupMatchPatternData());
		}

		/// <summary>
		/// Computes distances between the targetImage and the templateImage. The targetImage and the templateImage should be contour images in
		/// which distance has been computed. These may be images created with either <see cref="ContourComputeCurvature(VisionImage)" />, <see cref="VisionImage.GetRaw" /> or
		/// <see cref="VisionImage.GetRaw" /> with superSampling.
		/// </summary>
		/// <param name="targetImage">Has no offsets. Used to build the distance map.</param>
		/// <param name="templateImage">Has offsets. Used to distort the distance map.</param>
		/// <param name="smoothingKernel">The size of the smoothing kernel for the target machine. The default is 0 (not enabled). Set the value to 5, 7, 9, 11, or 13.</param>
		/// <returns>
		/// A report containing distance information.
		/// </returns>
		public static ComputeDistanceReport ContourComputeDistances(VisionImage targetImage, VisionImage templateImage,
		                                                            uint smoothingKernel)
		{
			return ContourComputeDistances(targetImage, templateImage, smoothingKernel, new SetupMatchPatternData());
		}

		/// <summary>
		/// Computes distances between the targetImage and the templateImage. The targetImage and the templateImage should be contour images in
		/// which distance has been computed. These may be images created with either <see cref="ContourComputeCurvature(VisionImage)" />, <see cref="VisionImage.GetRaw" />
		/// or <see cref="VisionImage.GetRaw" /> with superSampling. Use the <see cref="ContourSetupMatchPattern(ContourMatchMode,bool,CurveParameters,bool,Collection{RangeSettings})">ContourSetupMatchPattern</see> method or the <see cref="ContourAdvancedSetupMatchPattern(SetupMatchPatternData)">ContourAdvancedSetupMatchPattern</see> method
		/// to create matchSetupData.
		/// </summary>
		/// <param name="targetImage">Has no offsets. Used to build the distance map.</param>
		/// <param name="templateImage">Has offsets. Used to distort the distance map.</param>
		/// <param name="smoothingKernel">The size of the smoothing kernel for the target machine. The default is 0 (not enabled). Set the value to 5, 7, 9, 11, or 13.</param>
		/// <param name="matchSetupData">The structure returned from the <see cref="ContourSetupMatchPattern(ContourMatchMode,bool,CurveParameters,bool,Collection{RangeSettings})">ContourSetupMatchPattern</see> method or the <see cref="ContourAdvancedSetupMatchPattern(SetupMatchPatternData,Collection{GeometricAdvancedSetupDataOption})">ContourAdvancedSetupMatchPattern</see> method.</param>
		/// <returns>
		/// A report containing distance information.
		/// </returns>
		public static ComputeDistanceReport ContourComputeDistances(VisionImage targetImage, VisionImage templateImage,
		                                                            uint smoothingKernel, SetupMatchPatternData matchSetupData)
		{
			if (targetImage == null)
			{
				throw new System.ArgumentNullException("targetImage");
			}

			targetImage.ThrowIfDisposed();

			if (templateImage == null)
			{
				throw new System.ArgumentNullException("templateImage");
			}

			templateImage.ThrowIfDisposed();

			if (matchSetupData == null)
			{
				throw new System.ArgumentNullException("matchSetupData");
			}

			// The setup data is converted to a native struct and passed by ref, together with the
			// smoothing kernel.
			CVI_SetupMatchPatternData cvi_matchSetupData = new CVI_SetupMatchPatternData();
			cvi_matchSetupData.ConvertFromExternal(matchSetupData);

			System.IntPtr reportPtr = VisionDll.imaqContourComputeDistances(targetImage._image, templateImage._image, ref cvi_matchSetupData,
			                                                             smoothingKernel);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ComputeDistanceReport, CVI_ComputeDistanceReport>(reportPtr, true);
		}

		/// <overloads>
		/// Classifies the distances obtained from a <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> operation based on user-defined ranges.
		/// The method requires a target and a template image. The target and the template images should be contour images in
		/// which distance has been computed. The distance between the targetImage and the templateImage is classified based on the input ranges.
		/// </overloads>
		/// <summary>
		/// Classifies the distances obtained from a <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> operation based on user-defined ranges.
		/// The method requires a target and a template image. The target and the template image should be contour images in
		/// which distance is computed. The distance between the targetImage and the templateImage is classified based on the input ranges.
		/// </summary>
		/// <param name="targetImage">Has no offsets. Used to build the distance map.</param>
		/// <param name="templateImage">Has offsets. Used to distort the distance map.</param>
		/// <param name="distanceClasses">A collection of ranges on which the set of distance values based on the target and the template images may be classified.</param>
		/// <returns>
		/// A report containing distance information.
		/// </returns>
		public static ClassifyDistancesReport ContourClassifyDistances(VisionImage targetImage, VisionImage templateImage,
		                                                               Collection<RangeLabel> distanceClasses)
		{
			// Smoothing kernel 0 means smoothing is off. The match setup data is a freshly built
			// default.
			return ContourClassifyDistances(targetImage, templateImage, distanceClasses, 0, new SetupMatchPatternData());
		}

		/// <summary>
		/// Classifies the distances obtained from a <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> operation based on user-defined ranges.
		/// The method requires a target and a template image. The target and the template image should be contour images in
		/// which distance is computed. The distance between the targetImage and the templateImage is classified based on the input ranges.
		/// </summary>
		/// <param name="targetImage">Has no offsets. Used to build the distance map.</param>
		/// <param name="templateImage">Has offsets. Used to distort the distance map.</param>
		/// <param name="distanceClasses">A collection of ranges on which the set of distance values based on the target and the template images may be classified.</param>
		/// <param name="smoothingKernel">The size of the smoothing kernel for the target machine. The default is 0 (not enabled). Set the value to 5, 7, 9, 11, or 13.</param>
		/// <returns>
		/// A report containing distance information.
		/// </returns>
		public static ClassifyDistancesReport ContourClassifyDistances(VisionImage targetImage, VisionImage templateImage,
		                                                               Collection<RangeLabel> distanceClasses, uint smoothingKernel)
		{
			return ContourClassifyDistances(targetImage, templateImage, distanceClasses, smoothingKernel, new SetupMatchPatternData());
		}

		/// <summary>
		/// Classifies the distances obtained from a <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> operation based on user-defined ranges.
		/// The method requires a target and a template image. The target and the template image should be contour images in
		/// which distance is computed. The distance between the targetImage and the templateImage is classified based on the input ranges.
		/// Use the <see cref="ContourSetupMatchPattern(ContourMatchMode,bool,CurveParameters,bool,Collection{RangeSettings})">ContourSetupMatchPattern</see> method or the <see cref="ContourAdvancedSetupMatchPattern(SetupMatchPatternData)">ContourAdvancedSetupMatchPattern</see> method
		/// to create matchSetupData.
		/// </summary>
		/// <param name="targetImage">Has no offsets. Used to build the distance map.</param>
		/// <param name="templateImage">Has offsets. Used to distort the distance map.</param>
		/// <param name="distanceClasses">A collection of ranges on which the set of distance values based on the target and the template images may be classified.</param>
		/// <param name="smoothingKernel">The size of the smoothing kernel for the target machine. The default is 0 (not enabled). Set the value to 5, 7, 9, 11, or 13.</param>
		/// <param name="matchSetupData">The structure returned from the <see cref="ContourSetupMatchPattern(ContourMatchMode,bool,CurveParameters,bool,Collection{RangeSettings})">ContourSetupMatchPattern</see> method or the <see cref="ContourAdvancedSetupMatchPattern(SetupMatchPatternData,Collection{GeometricAdvancedSetupDataOption})">ContourAdvancedSetupMatchPattern</see> method.</param>
		/// <returns>
		/// A report containing distance information.
		/// </returns>
		public static ClassifyDistancesReport ContourClassifyDistances(VisionImage targetImage, VisionImage templateImage,
		                                                               Collection<RangeLabel> distanceClasses, uint smoothingKernel, SetupMatchPatternData matchSetupData)
		{
			if (targetImage == null)
			{
				throw new System.ArgumentNullException("targetImage");
			}

			targetImage.ThrowIfDisposed();

			if (templateImage == null)
			{
				throw new System.ArgumentNullException("templateImage");
			}

			templateImage.ThrowIfDisposed();

			if (matchSetupData == null)
			{
				throw new System.ArgumentNullException("matchSetupData");
			}

			if (distanceClasses == null)
			{
				throw new System.ArgumentNullException("distanceClasses");
			}

			// The distance classes are passed as a native buffer, and their Count goes in the
			// argument after it.
			System.IntPtr distanceClassesPtr = Utilities.ConvertCollectionToIntPtr<RangeLabel, CVI_RangeLabel>(distanceClasses);

			// The setup data is converted to its native form. The distance class buffer above must
			// be built before the native call that consumes it.
			CVI_SetupMatchPatternData cvi_matchSetupData = new CVI_SetupMatchPatternData();
			cvi_matchSetupData.ConvertFromExternal(matchSetupData);

			System.IntPtr reportPtr = VisionDll.imaqContourClassifyDistances(targetImage._image, templateImage._image, ref cvi_matchSetupData,
			                                                              smoothingKernel, distanceClassesPtr, distanceClasses.Count);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ClassifyDistancesReport, CVI_ClassifyDistancesReport>(reportPtr, true);
		}

		/// <overloads>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> method.
		/// </overloads>
		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> method.
		/// </summary>
		/// <returns>
		/// A structure containing setup data, required to compute and classify distances between two images.
		/// </returns>
		public static SetupMatchPatternData ContourSetupMatchPattern()
		{
			// The defaults are accuracy off, new curve parameters, useLearnCurveParameters on, and
			// an empty range collection.
			return ContourSetupMatchPattern(new ContourMatchMode(), false, new CurveParameters(), true, new Collection<RangeSettings>());
		}

		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage,uint,SetupMatchPatternData)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="matchMode">Defines search options for calculations between images.</param>
		/// <returns>
		/// A structure containing setup data, required to compute and classify distances between two images.
		/// </returns>
		public static SetupMatchPatternData ContourSetupMatchPattern(ContourMatchMode matchMode)
		{
			return ContourSetupMatchPattern(matchMode, false, new CurveParameters(), true, new Collection<RangeSettings>());
		}

		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage,uint,SetupMatchPatternData)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="matchMode">Defines search options for calculations between images.</param>
		/// <param name="enableAccuracy">Enables super sample images for accuracy when computing distances.</param>
		/// <returns>
		/// A structure containing setup data, required to compute and classify distances between two images.
		/// </returns>
		public static SetupMatchPatternData ContourSetupMatchPattern(ContourMatchMode matchMode, bool enableAccuracy)
		{
			return ContourSetupMatchPattern(matchMode, enableAccuracy, new CurveParameters(), true, new Collection<RangeSettings>());
		}

		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage,uint,SetupMatchPatternData)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="matchMode">Defines search options for calculations between images.</param>
		/// <param name="enableAccuracy">Enables super sample images for accuracy when computing distances.</param>
		/// <param name="curveParameters">Parameters that specify how the curve is to be extracted from the search area.</param>
		/// <returns>
		/// A structure containing setup data, required to compute and classify distances between two images.
		/// </returns>
		public static SetupMatchPatternData ContourSetupMatchPattern(ContourMatchMode matchMode, bool enableAccuracy,
		                                                             CurveParameters curveParameters)
		{
			return ContourSetupMatchPattern(matchMode, enableAccuracy, curveParameters, true, new Collection<RangeSettings>());
		}


		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage,uint,SetupMatchPatternData)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="matchMode">Defines search options for calculations between images.</param>
		/// <param name="enableAccuracy">Enables super sample images for accuracy when computing distances.</param>
		/// <param name="curveParameters">Parameters that specify how the curve is to be extracted from the search area.</param>
		/// <param name="useLearnCurveParameters">Forces this function to behave differently if the image does not contain an ROI. 
		/// A value of 1 specifies that the edge options in the curveParameters parameter are used during the learn phase.
		/// A value of 0 specifies that the edge options in the curveParameters parameters are used during the learn only if the image has an ROI. Otherwise, the default clamp setup is used.</param>
		/// <returns>
		/// A structure containing setup data, required to compute and classify distances between two images.
		/// </returns>
		public static SetupMatchPatternData ContourSetupMatchPattern(ContourMatchMode matchMode, bool enableAccuracy,
		                                                             CurveParameters curveParameters, bool useLearnCurveParameters)
		{
			return ContourSetupMatchPattern(matchMode, enableAccuracy, curveParameters, useLearnCurveParameters, new Collection<RangeSettings>());
		}

		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage,uint,SetupMatchPatternData)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="matchMode">Defines search options for calculations between images.</param>
		/// <param name="enableAccuracy">Enables super sample images for accuracy when computing distances.</param>
		/// <param name="curveParameters">Parameters that specify how the curve is to be extracted from the search area.</param>
		/// <param name="useLearnCurveParameters">Forces this function to behave differently if the image does not contain an ROI. 
		/// A value of 1 specifies that the edge options in the curveParameters parameter are used during the learn phase.
		/// A value of 0 specifies that the edge options in the curveParameters parameters are used during the learn only if the image has an ROI. Otherwise, the default clamp setup is used.</param>
		/// <param name="rangeSettings">Specifies the range for the full curve shift search.</param>
		/// <returns>
		/// A structure containing setup data, required to compute and classify distances between two images.
		/// </returns>
		public static SetupMatchPatternData ContourSetupMatchPattern(ContourMatchMode matchMode, bool enableAccuracy,
		                                                             CurveParameters curveParameters, bool useLearnCurveParameters, Collection<RangeSettings> rangeSettings)
		{
			if (matchMode == null)
			{
				throw new System.ArgumentNullException("matchMode");
			}

			if (curveParameters == null)
			{
				throw new System.ArgumentNullException("curveParameters");
			}

			if (rangeSettings == null)
			{
				throw new System.ArgumentNullException("rangeSettings");
			}

			CVI_ContourMatchMode cvi_matchMode = new CVI_ContourMatchMode();
			cvi_matchMode.ConvertFromExternal(matchMode);

			CVI_CurveParameters cvi_curveParameters = new CVI_CurveParameters();
			cvi_curveParameters.ConvertFromExternal(curveParameters);

			// The range settings are passed as a native buffer with rangeSettings.Count. The
			// default overloads pass an empty collection, which gives a count of 0.
			System.IntPtr fullCurveSearchBoundsPtr = Utilities.ConvertCollectionToIntPtr<RangeSettings, CVI_RangeSettings>(rangeSettings);

			// The native call takes integers for both flags, so true becomes 1 and false becomes
			// 0.
			System.IntPtr reportPtr = VisionDll.imaqContourSetupMatchPattern(ref cvi_matchMode, enableAccuracy ? 1 : 0, ref cvi_curveParameters,
			                                                              useLearnCurveParameters ? 1 : 0, fullCurveSearchBoundsPtr, rangeSettings.Count);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<SetupMatchPatternData, CVI_SetupMatchPatternData>(reportPtr, true);
		}

		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="setupMatchData">Holds setup data. Returned from <see cref="ContourSetupMatchPattern()">ContourSetupMatchPattern</see>.</param>
		public static void ContourAdvancedSetupMatchPattern(SetupMatchPatternData setupMatchData)
		{
			ContourAdvancedSetupMatchPattern(setupMatchData, new Collection<GeometricAdvancedSetupDataOption>());
		}

		/// <summary>
		/// Prepares for contour matching using the <see cref="ContourComputeDistances(VisionImage,VisionImage)">ContourComputeDistances</see> method.
		/// </summary>
		/// <param name="setupMatchData">Holds setup data. Returned from <see cref="ContourSetupMatchPattern()">ContourSetupMatchPattern</see>.</param>
		/// <param name="setupDataOptions">Defines search options for calculations between images.</param>
		public static void ContourAdvancedSetupMatchPattern(SetupMatchPatternData setupMatchData,
		                                                    Collection<GeometricAdvancedSetupDataOption> setupDataOptions)
		{
			if (setupMatchData == null)
			{
				throw new System.ArgumentNullException("setupMatchData");
			}

			if (setupDataOptions == null)
			{
				throw new System.ArgumentNullException("setupDataOptions");
			}

			// The managed setup data is converted into a native struct and passed by ref, so the
			// native call can write the updated match data into it. That result is read back only
			// after ThrowError has passed.
			CVI_SetupMatchPatternData cvi_setupMatchData = new CVI_SetupMatchPatternData();
			cvi_setupMatchData.ConvertFromExternal(setupMatchData);
			// The options are converted to a native buffer, and setupDataOptions.Count is passed
			// alongside it. The single-argument overload passes an empty collection.
			System.IntPtr matchAdvancedSetupOptionsPtr =
				Utilities.ConvertCollectionToIntPtr<GeometricAdvancedSetupDataOption, CVI_GeometricAdvancedSetupDataOption>(setupDataOptions);

			Utilities.ThrowError(VisionDll.imaqContourAdvancedSetupMatchPattern(ref cvi_setupMatchData, matchAdvancedSetupOptionsPtr,
			                                                                    setupDataOptions.Count));

			// Only MatchPatternData is copied back into the caller's object. The other fields of
			// setupMatchData stay as they were, so this overload changes its argument in place
			// rather than returning a new object.
			setupMatchData.MatchPatternData = cvi_setupMatchData.ConvertToExternal().MatchPatternData;
		}

		/// <overloads>Computes the line that best fits a contour image based on orthogonal lines.</overloads>
		/// <summary>
		/// Computes the line that best fits a contour image based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <returns>A report containing information about the fitted line.</returns>
		public static ContourFitLineReport ContourFitLine(VisionImage image)
		{
			// The default pixel radius is 3, which matches the documented default for pixelRadius.
			return ContourFitLine(image, 3);
		}

		/// <summary>
		/// Computes the line that best fits a contour image based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pixelRadius">Number of pixels to include in each orthogonal line (default 3).</param>
		/// <returns>A report containing information about the fitted line.</returns>
		public static ContourFitLineReport ContourFitLine(VisionImage image, double pixelRadius)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			System.IntPtr reportPtr = VisionDll.imaqContourFitLine(image._image, pixelRadius);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ContourFitLineReport, CVI_ContourFitLineReport>(reportPtr, true);
		}


		/// <overloads>Computes the circle that best fits a contour image based on orthogonal lines.</overloads>
		/// <summary>
		/// Computes the circle that best fits a contour image based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <returns>A structure containing information about the fitted partial circle.</returns>
		public static PartialCircle ContourFitCircle(VisionImage image)
		{
			// The default pixel radius is 3. The next overload then turns outlier rejection off.
			return ContourFitCircle(image, 3);
		}

		/// <summary>
		/// Computes the circle that best fits a contour image based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pixelRadius">Number of pixels to include in each orthogonal line (default 3).</param>
		/// <returns>A structure containing information about the fitted partial circle.</returns>
		public static PartialCircle ContourFitCircle(VisionImage image, double pixelRadius)
		{
			return ContourFitCircle(image, pixelRadius, false);
		}

		/// <summary>
		/// Computes the circle that best fits a contour image based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pixelRadius">Number of pixels to include in each orthogonal line (default 3).</param>
		/// <param name="rejectOutliers">Flag to reject outliers with respect to the circle fitting.</param>
		/// <returns>A structure containing information about the fitted partial circle.</returns>
		public static PartialCircle ContourFitCircle(VisionImage image, double pixelRadius, bool rejectOutliers)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			// The flag is passed to the native call as an unsigned integer: 1 when outliers are
			// rejected, 0 otherwise.
			uint rejectOutliersInternal = (uint) (rejectOutliers ? 1 : 0);

			System.IntPtr reportPtr = VisionDll.imaqContourFitCircle(image._image, pixelRadius, rejectOutliersInternal);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<PartialCircle, CVI_PartialCircle>(reportPtr, true);
		}

		/// <overloads>Computes the ellipse that best fits a contour image, based on orthogonal lines.</overloads>
		/// <summary>
		/// Computes the ellipse that best fits a contour image, based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <returns>A structure containing information about the fitted partial ellipse.</returns>
		public static PartialEllipse ContourFitEllipse(VisionImage image)
		{
			// The default pixel radius is 3. The next overload then turns outlier rejection off.
			return ContourFitEllipse(image, 3);
		}

		/// <summary>
		/// Computes the ellipse that best fits a contour image, based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pixelRadius">Number of pixels to include in each orthogonal line (default 3).</param>
		/// <returns>A structure containing information about the fitted partial ellipse.</returns>
		public static PartialEllipse ContourFitEllipse(VisionImage image, double pixelRadius)
		{
			return ContourFitEllipse(image, pixelRadius, false);
		}

		/// <summary>
		/// Computes the ellipse that best fits a contour image, based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="pixelRadius">Number of pixels to include in each orthogonal line (default 3).</param>
		/// <param name="rejectOutliers">Flag to reject outliers with respect to the ellipse fitting.</param>
		/// <returns>A structure containing information about the fitted partial ellipse.</returns>
		public static PartialEllipse ContourFitEllipse(VisionImage image, double pixelRadius, bool rejectOutliers)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			// The flag is passed to the native call as an unsigned integer: 1 when outliers are
			// rejected, 0 otherwise.
			uint rejectOutliersInternal = (uint) (rejectOutliers ? 1 : 0);

			System.IntPtr reportPtr = VisionDll.imaqContourFitEllipse(image._image, pixelRadius, rejectOutliersInternal);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<PartialEllipse, CVI_PartialEllipse>(reportPtr, true);
		}

		/// <overloads>Computes the spline that best fits a contour image, based on orthogonal lines.</overloads>
		/// <summary>
		/// Computes the spline that best fits a contour image, based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <returns>A structure containing information about the fitted spline.</returns>
		public static ContourFitSplineReport ContourFitSpline(VisionImage image)
		{
			// The default degree is 3, which gives a cubic spline.
			return ContourFitSpline(image, 3);
		}

		/// <summary>
		/// Computes the spline that best fits a contour image, based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="degree">The degree(s) of the polynomial pieces used to describe the spline. The default is 3, which describes a cubic spline. The valid range is from 1 to 5. Too large values cause high-frequency oscillations that are not in the original curve.</param>
		/// <returns>A structure containing information about the fitted spline.</returns>
		public static ContourFitSplineReport ContourFitSpline(VisionImage image, uint degree)
		{
			// The default asks for 10 control points. Following the parameter description, the
			// spline then gets 10 - 2 = 8 control points.
			return ContourFitSpline(image, degree, 10);
		}

		/// <summary>
		/// Computes the spline that best fits a contour image, based on orthogonal lines.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="degree">The degree(s) of the polynomial pieces used to describe the spline. The default is 3, which describes a cubic spline. The valid range is from 1 to 5. Too large values cause high-frequency oscillations that are not in the original curve.</param>
		/// <param name="nControlPoints">The approximate number of control points for the spline. The actual number of control points calculated is nControlPoints - 2. To fit closely against the noisy points you want to describe, set the value of nControlPoints between 40 and 50. To fit next to the original curve and describe the curve more accurately, set the value of nControlPoints between 10 and 50.</param>
		/// <returns>A structure containing information about the fitted spline.</returns>
		public static ContourFitSplineReport ContourFitSpline(VisionImage image, uint degree, uint nControlPoints)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			// degree and nControlPoints are passed through unchanged. Any range limits are
			// enforced by the native call and reported through ThrowError.
			System.IntPtr reportPtr = VisionDll.imaqContourFitSpline(image._image, degree, nControlPoints);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ContourFitSplineReport, CVI_ContourFitSplineReport>(reportPtr, true);
		}

		/// <summary>
		/// Computes the best polynomial by using a least-squares fit.
		/// The image you supply as the image parameter may be the same image as used in previous image processing functions in the contour chain.
		/// </summary>
		/// <param name="image">An input contour image (example: as created by <see cref="ExtractContour(VisionImage,Roi,ExtractContourDirection)">ExtractContour</see>).</param>
		/// <param name="order">The order of the polynomial to fit.</param>
		/// <returns>A report containing information about the fitted polynomial.</returns>
		public static ContourFitPolynomialReport ContourFitPolynomial(VisionImage image, uint order)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			// order is passed through without any managed-side range check.
			System.IntPtr reportPtr = VisionDll.imaqContourFitPolynomial(image._image, order);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ContourFitPolynomialReport, CVI_ContourFitPolynomialReport>(reportPtr, true);
		}

		/// <overloads>Defines a clamp within a <see cref="VisionImage">VisionImage</see>.</overloads>
		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax(VisionImage image, Roi roi)
		{
			// These default curve options are the same literal values as in the ClampMax2 default
			// overload, so both entry points start from identical settings.
			return ClampMax(image, roi, new CurveOptions(false, ExtractionMode.NormalImage, EdgeFilterSize.Fine, false, 75, 10, 10, 5, 25));
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax(VisionImage image, Roi roi,
		                                      CurveOptions curveParameters)
		{
			// The default overload supplies a new ClampSettings. The chain continues until a
			// default overlay and transform have also been supplied.
			return ClampMax(image, roi, curveParameters, new ClampSettings());
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <param name="clampSettings">Specifies the settings for the clamp within the ROI.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax(VisionImage image, Roi roi,
		                                      CurveOptions curveParameters, ClampSettings clampSettings)
		{
			return ClampMax(image, roi, curveParameters, clampSettings, new ClampOverlaySettings());
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <param name="clampSettings">Specifies the settings for the clamp within the ROI.</param>
		/// <param name="clampOverlaySettings">Specifies the settings for the overlay that are added to the indicates the clamp as an overlay to the source image.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax(VisionImage image, Roi roi,
		                                      CurveOptions curveParameters, ClampSettings clampSettings, ClampOverlaySettings clampOverlaySettings)
		{
			// An empty CoordinateTransform is supplied, so the full overload still receives
			// non-null reference and measurement systems to convert.
			return ClampMax(image, roi, curveParameters, clampSettings, clampOverlaySettings, new CoordinateTransform());
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <param name="clampSettings">Specifies the settings for the clamp within the ROI.</param>
		/// <param name="clampOverlaySettings">Specifies the settings for the overlay that are added to the indicates the clamp as an overlay to the source image.</param>
		/// <param name="transform">The structure that defines the reference system and the measurement system.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax(VisionImage image, Roi roi,
		                                      CurveOptions curveParameters, ClampSettings clampSettings, ClampOverlaySettings clampOverlaySettings, CoordinateTransform transform)
		{
			// Every reference argument is checked for null before any conversion, so no native
			// call is made with partial input. Image and roi are also checked for disposal.
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (roi == null)
			{
				throw new System.ArgumentNullException("roi");
			}

			roi.ThrowIfDisposed();

			if (transform == null)
			{
				throw new System.ArgumentNullException("transform");
			}

			if (curveParameters == null)
			{
				throw new System.ArgumentNullException("curveParameters");
			}

			if (clampSettings == null)
			{
				throw new System.ArgumentNullException("clampSettings");
			}

			if (clampOverlaySettings == null)
			{
				throw new System.ArgumentNullException("clampOverlaySettings");
			}

			// Both coordinate systems from the transform are converted separately and passed by
			// ref. The default overloads use a new CoordinateTransform.
			CVI_CoordinateSystem referenceSystem = new CVI_CoordinateSystem();
			referenceSystem.ConvertFromExternal(transform.ReferenceSystem);

			CVI_CoordinateSystem measurementSystem = new CVI_CoordinateSystem();
			measurementSystem.ConvertFromExternal(transform.MeasurementSystem);

			CVI_CurveOptions cvi_curveOptions = new CVI_CurveOptions();
			cvi_curveOptions.ConvertFromExternal(curveParameters);

			CVI_ClampSettings cvi_clampSettings = new CVI_ClampSettings();
			cvi_clampSettings.ConvertFromExternal(clampSettings);

			CVI_ClampOverlaySettings cvi_clampOverlaySettings = new CVI_ClampOverlaySettings();
			cvi_clampOverlaySettings.ConvertFromExternal(clampOverlaySettings);

			System.IntPtr reportPtr = VisionDll.imaqClampMax2(image._image, roi._roi, ref referenceSystem, ref measurementSystem, ref cvi_curveOptions,
			                                               ref cvi_clampSettings, ref cvi_clampOverlaySettings);
			Utilities.ThrowError(reportPtr);

			return Utilities.ConvertIntPtrToStructure<ClampMaxReport, CVI_ClampMaxReport>(reportPtr, true);
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax2(VisionImage image, Roi roi)
		{
			// These default curve options are the same literal values as in the ClampMax default
			// overload.
			return ClampMax2(image, roi, new CurveOptions(false, ExtractionMode.NormalImage, EdgeFilterSize.Fine, false, 75, 10, 10, 5, 25));
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax2(VisionImage image, Roi roi,
		                                       CurveOptions curveParameters)
		{
			return ClampMax2(image, roi, curveParameters, new ClampSettings());
		}

		/// <overloads>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </overloads>
		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <param name="clampSettings">Specifies the settings for the clamp within the ROI.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax2(VisionImage image, Roi roi,
		                                       CurveOptions curveParameters, ClampSettings clampSettings)
		{
			return ClampMax2(image, roi, curveParameters, clampSettings, new ClampOverlaySettings());
		}

		/// <summary>
		/// Defines a 1D vertical clamp within a named <see cref="Rectangle">Rectangle</see> <see cref="Roi">Roi</see>.
		/// </summary>
		/// <param name="image">A source image.</param>
		/// <param name="roi">The ROI that specifies the search area for the clamp.</param>
		/// <param name="curveParameters">Specifies the parameters for the curve operation.</param>
		/// <param name="clampSettings">Specifies the settings for the clamp within the ROI.</param>
		/// <param name="clampOverlaySettings">Specifies the settings for the overlay that are added to the indicates the clamp as an overlay to the source image.</param>
		/// <returns>
		/// A report containing measurement data, responsible for localizing arcs, edges, lines and spoke points in an image.
		/// </returns>
		public static ClampMaxReport ClampMax2(VisionImage image, Roi roi,
		                                       CurveOptions curveParameters, ClampSettings clampSettings, ClampOverlaySettings clampOverlaySettings)
		{
			// The chain forwards with a new CoordinateTransform as the final default.
			return ClampMax(image, roi, curveParameters, clampSettings, clampOverlaySettings, new CoordinateTransform());
		}
	}
}
